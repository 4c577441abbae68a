/// <summary>
/// Handles presses like a plain touch button, but hit-tests this object's GUITexture while drawing
/// the highlight on GUIButton_Higher and, if found, ButtonPowerJumpOff. Start looks both up once.
/// The optional one stays null when absent at start, and each color change checks it first. A
/// release over this texture after a press that began on it sends touch to this object and dims
/// both images.
/// </summary>
[System.Serializable]
public class touchButtonPJTexture : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Used without a null check, so GUIButton_Higher must exist when Start runs.
        guiJumpIMG = UnityEngine.GameObject.Find("GUIButton_Higher");
        // The first Find only tests whether the object exists; the second stores it.
        if (UnityEngine.GameObject.Find("ButtonPowerJumpOff"))
            guiJumpTutorialButton = UnityEngine.GameObject.Find("ButtonPowerJumpOff");
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount <= 0)
            return;
        var _touch = UnityEngine.Input.touches[0];
        if (_touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(_touch.position))
        {
            // Green 1 on both images marks the pressed state; 0.5 below is the idle value.
            guiJumpIMG.guiTexture.color = new UnityEngine.Color(guiJumpIMG.guiTexture.color.r, 1,
                guiJumpIMG.guiTexture.color.b, guiJumpIMG.guiTexture.color.a);
            if (guiJumpTutorialButton)
                guiJumpTutorialButton.guiTexture.color = new UnityEngine.Color(guiJumpTutorialButton.guiTexture.color.r,
                    1, guiJumpTutorialButton.guiTexture.color.b, guiJumpTutorialButton.guiTexture.color.a);
            flagBeganOnThisTexture = true;
        }
        else
        {
            // A press that begins elsewhere clears the began flag. Leaving the hit area dims both
            // images, but the flag stays set, so returning and releasing still sends touch.
            if (_touch.phase == UnityEngine.TouchPhase.Began)
                flagBeganOnThisTexture = false;
            if (_touch.phase == UnityEngine.TouchPhase.Moved && !guiTexture.HitTest(_touch.position))
            {
                guiJumpIMG.guiTexture.color = new UnityEngine.Color(guiJumpIMG.guiTexture.color.r, 0.5f,
                    guiJumpIMG.guiTexture.color.b, guiJumpIMG.guiTexture.color.a);
                if (guiJumpTutorialButton)
                    guiJumpTutorialButton.guiTexture.color = new UnityEngine.Color(
                        guiJumpTutorialButton.guiTexture.color.r, 0.5f, guiJumpTutorialButton.guiTexture.color.b,
                        guiJumpTutorialButton.guiTexture.color.a);
            }
            else if (_touch.phase == UnityEngine.TouchPhase.Ended && guiTexture.HitTest(_touch.position) &&
                     flagBeganOnThisTexture)
            {
                // Logs this object's name each time touch is sent.
                print("sendTouch! GO: " + gameObject.name);
                gameObject.SendMessage("touch");
                guiJumpIMG.guiTexture.color = new UnityEngine.Color(guiJumpIMG.guiTexture.color.r, 0.5f,
                    guiJumpIMG.guiTexture.color.b, guiJumpIMG.guiTexture.color.a);
                if (guiJumpTutorialButton)
                    guiJumpTutorialButton.guiTexture.color = new UnityEngine.Color(
                        guiJumpTutorialButton.guiTexture.color.r, 0.5f, guiJumpTutorialButton.guiTexture.color.b,
                        guiJumpTutorialButton.guiTexture.color.a);
            }
        }
    }

    /// <summary>
    /// Stays true after a release; cleared only when a later touch begins outside this texture.
    /// </summary>
    private bool flagBeganOnThisTexture;

    private UnityEngine.GameObject guiJumpIMG;

    private UnityEngine.GameObject guiJumpTutorialButton;
}
