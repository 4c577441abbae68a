/// <summary>
/// Level-select button for a fixed number: Awake fills its digit children from Resources, Start
/// dims it when locked, and touch loads scene "s" plus butNum.
/// </summary>
[System.Serializable]
public class levelButton : UnityEngine.MonoBehaviour
{
    public int butNum;
    private bool flagUnavailable;
    
    public void Awake()
    {
        // Single-digit numbers, negatives included, clear digit1 and digit3 and show only digit2,
        // loaded as "digit" + butNum + "_", e.g. "digit7_".
        if (butNum < 10)
        {
            foreach (UnityEngine.Transform child in transform)
            {
                if (child.gameObject.name == "digit1")
                {
                    child.gameObject.guiTexture.texture = null;
                }
                else
                {
                    if (child.gameObject.name == "digit3")
                    {
                        child.gameObject.guiTexture.texture = null;
                    }
                    else
                    {
                        if (child.gameObject.name == "digit2")
                        {
                            child.gameObject.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("digit" + butNum + "_");
                        }
                    }
                }
            }
        }
        // Two-digit numbers clear digit1 and give digit2 and digit3 the same resource named from
        // the whole number, e.g. "digit42_"; 100 and above leave all children unchanged.
        if (butNum >= 10 && butNum < 100)
        {
            foreach (UnityEngine.Transform child in transform)
            {
                if (child.gameObject.name == "digit1")
                {
                    child.gameObject.guiTexture.texture = null;
                }
                else
                {
                    if (child.gameObject.name == "digit3")
                    {
                        child.gameObject.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("digit" + butNum + "_");
                    }
                    else
                    {
                        if (child.gameObject.name == "digit2")
                        {
                            child.gameObject.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("digit" + butNum + "_");
                        }
                    }
                }
            }
        }
    }
    
    public void Start()
    {
        setButState();
    }
    
    public void Update()
    {
    }
    
    public void setButState()
    {
        // A negative saved value sets alpha 0.2 and blocks touch; any other value leaves the
        // button's color as it was.
        if (UnityEngine.PlayerPrefs.GetInt("s" + butNum) < 0)
        {
            UnityEngine.Color buttonColor = guiTexture.color;
            buttonColor.a = 0.2f;
            guiTexture.color = buttonColor;
            flagUnavailable = true;
        }
    }
    
    public void touch()
    {
        // Locked buttons ignore touches; others send "loading" to the object named Managers before
        // the scene load.
        if (flagUnavailable) return;
        UnityEngine.GameObject.Find("Managers").SendMessage("loading");
        UnityEngine.Application.LoadLevel("s" + butNum);
    }
    
}
