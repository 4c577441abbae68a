/// <summary>
/// Turns the first touch into a press on this object's GUITexture. A touch that begins on the
/// texture raises its green channel and sets the began flag. A release over the texture with the
/// flag set sends touch and dims the green channel again.
/// </summary>
[System.Serializable]
public class touchButton : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only touches[0] is read, so other fingers are ignored.
        if (UnityEngine.Input.touchCount <= 0)
            return;
        var _touch = UnityEngine.Input.touches[0];
        if (_touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(_touch.position))
        {
            // Green 1 marks pressed and 0.5 idle; the other channels are kept.
            guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 1, guiTexture.color.b, guiTexture.color.a);
            flagBeganOnThisTexture = true;
        }
        else
        {
            // A press that begins elsewhere clears the flag. Dragging off the button dims it but
            // keeps the flag, so sliding back and releasing still fires.
            if (_touch.phase == UnityEngine.TouchPhase.Began)
                flagBeganOnThisTexture = false;
            if (_touch.phase == UnityEngine.TouchPhase.Moved && !guiTexture.HitTest(_touch.position))
                guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 0.5f, guiTexture.color.b, guiTexture.color.a);
            else if (_touch.phase == UnityEngine.TouchPhase.Ended && guiTexture.HitTest(_touch.position) &&
                     flagBeganOnThisTexture)
            {
                // The flag stays set here; only a later touch beginning off the button clears it.
                gameObject.SendMessage("touch");
                guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 0.5f, guiTexture.color.b,
                    guiTexture.color.a);
            }
        }
    }

    private bool flagBeganOnThisTexture;
}
