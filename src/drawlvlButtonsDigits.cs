/// <summary>
/// Draws a level-select button whose number is built from one child GUITexture per digit, and opens
/// or offers that level when touched. Start waits a frame, then reads the level's saved value from
/// PlayerPrefs key "s" plus butNum to dim or tint the button. It then calls drawDigits, which reads
/// the same flags to fade the digits. touch loads scene "s" plus butNum directly up to 11; higher
/// numbers need a bought or unlock flag, or else the shared buy button is shown.
/// </summary>
[System.Serializable]
public class drawlvlButtonsDigits : UnityEngine.MonoBehaviour
{
    public int butNum;
    private bool flagUnavailable;
    private bool flagNotGold;
    private UnityEngine.GameObject guiButtonBuyLevel;
    public UnityEngine.GUITexture digitTexture;
    public UnityEngine.Texture2D digit0;
    public UnityEngine.Texture2D digit1;
    public UnityEngine.Texture2D digit2;
    public UnityEngine.Texture2D digit3;
    public UnityEngine.Texture2D digit4;
    public UnityEngine.Texture2D digit5;
    public UnityEngine.Texture2D digit6;
    public UnityEngine.Texture2D digit7;
    public UnityEngine.Texture2D digit8;
    public UnityEngine.Texture2D digit9;
    public float xShift;
    public float yShift;
    
    public System.Collections.IEnumerator Start()
    {
        // Everything below runs one frame after Start begins, so guiButtonBuyLevel stays null
        // until then and touch's buy branch depends on it.
        yield return null;
        guiButtonBuyLevel = UnityEngine.GameObject.Find("guiButtonBuyLevel");
        // A negative saved value locks the level: button alpha drops to 0.2, and the flag also
        // blocks touch and fades the digits.
        if (UnityEngine.PlayerPrefs.GetInt("s" + butNum) < 0)
        {
            UnityEngine.Color buttonColor = guiTexture.color;
            buttonColor.a = 0.2f;
            guiTexture.color = buttonColor;
            flagUnavailable = true;
        }
        else if (UnityEngine.PlayerPrefs.GetInt("s" + butNum) == 2 && UnityEngine.PlayerPrefs.GetInt("TimedMode") == 1)
        {
            // A saved value of 2 in timed mode replaces the whole color, alpha included, with
            // opaque green.
            guiTexture.color = new UnityEngine.Color(0.1f, 1f, 0.1f, 1f);
        }
        this.drawDigits(butNum.ToString());
    }
    
    public void Update()
    {
    }
    
    public void drawDigits(string number)
    {
        // Removes digits from an earlier call; Destroy takes effect at the end of the frame, so
        // iterating the children here is not disturbed.
        foreach (UnityEngine.Transform child in transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        int length = number.Length;
        int index = 0;
        while (index < length)
        {
            string digit = number.Substring(index, 1);
            // Each character copies the template at the button's inset plus xShift and yShift,
            // moved right by index widths: for 12 with width 20, "1" sits at x+xShift and "2" at
            // x+xShift+20.
            UnityEngine.GUITexture digitObject = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(digitTexture, transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Rect inset = digitObject.pixelInset;
            inset.x = guiTexture.pixelInset.x + xShift;
            digitObject.pixelInset = inset;
            inset = digitObject.pixelInset;
            inset.y = guiTexture.pixelInset.y + yShift;
            digitObject.pixelInset = inset;
            inset = digitObject.pixelInset;
            inset.x = digitObject.pixelInset.x + index * digitObject.pixelInset.width;
            digitObject.pixelInset = inset;
            digitObject.transform.parent = transform;
            index++;
            // A character outside 0-9, such as the minus sign of a negative number, keeps the
            // template's own texture.
            if (digit == "0") digitObject.texture = digit0; else if (digit == "1") digitObject.texture = digit1; else if (digit == "2") digitObject.texture = digit2; else if (digit == "3") digitObject.texture = digit3; else if (digit == "4") digitObject.texture = digit4; else if (digit == "5") digitObject.texture = digit5; else if (digit == "6") digitObject.texture = digit6; else if (digit == "7") digitObject.texture = digit7; else if (digit == "8") digitObject.texture = digit8; else if (digit == "9") digitObject.texture = digit9;
            // Locked levels fade digits to alpha 0.1, otherwise flagNotGold gives 0.6; other color
            // channels are kept.
            if (flagUnavailable)
            {
                UnityEngine.Color digitColor = digitObject.color;
                digitColor.a = 0.1f;
                digitObject.color = digitColor;
            }
            else
            {
                if (flagNotGold)
                {
                    UnityEngine.Color digitColor = digitObject.color;
                    digitColor.a = 0.6f;
                    digitObject.color = digitColor;
                }
            }
        }
    }
    
    public void touch()
    {
        if (flagUnavailable) return;
        // Levels above 11 open only if this level's bought flag or the global unlock flag equals
        // 1.
        if (butNum > 11)
        {
            if (EncryptedPlayerPrefs.GetInt("_lvlBOUGHT_" + butNum, 0) == 1 || EncryptedPlayerPrefs.GetInt("_UNLOCKED_") == 1)
            {
                UnityEngine.GameObject.Find("Managers").SendMessage("loading");
                UnityEngine.Application.LoadLevel("s" + butNum);
            }
            else
            {
                // The buy button is moved to height 0.5 and told which level to sell.
                UnityEngine.Vector3 position = guiButtonBuyLevel.transform.position;
                position.y = 0.5f;
                guiButtonBuyLevel.transform.position = position;
                guiButtonBuyLevel.SendMessage("setLvlNum", butNum);
            }
        }
        else
        {
            UnityEngine.GameObject.Find("Managers").SendMessage("loading");
            UnityEngine.Application.LoadLevel("s" + butNum);
        }
    }
    
    public void setFlagUnavailable(bool yesNo)
    {
        // Only the flag changes; alpha and existing digits stay as they are until drawDigits runs
        // again, while touch honours it at once.
        if (yesNo) flagUnavailable = true; else flagUnavailable = false;
    }
    
}
