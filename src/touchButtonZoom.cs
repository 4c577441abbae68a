/// <summary>
/// Treats the first touch as a hold. touch is sent as soon as a press begins on the GUITexture.
/// touchStopped is sent when a touch ends, so the receiver can act for as long as the finger is
/// down.
/// </summary>
[System.Serializable]
public class touchButtonZoom : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount <= 0)
            return;
        var _touch = UnityEngine.Input.touches[0];
        if (_touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(_touch.position))
        {
            guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 1, guiTexture.color.b, guiTexture.color.a);
            flagBeganOnThisTexture = true;
            // The press fires at once rather than waiting for release.
            gameObject.SendMessage("touch");
        }
        else if (_touch.phase == UnityEngine.TouchPhase.Moved && !guiTexture.HitTest(_touch.position))
        {
            // Dragging off only dims; touchStopped still waits for the release.
            guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 0.5f, guiTexture.color.b, guiTexture.color.a);
        }
        // A press begun here stops on release wherever the finger lifts.
        else if (_touch.phase == UnityEngine.TouchPhase.Ended && (guiTexture.HitTest(_touch.position) || flagBeganOnThisTexture))
        {
            // A release over the texture also sends touchStopped when the press began elsewhere.
            flagBeganOnThisTexture = false;
            gameObject.SendMessage("touchStopped");
            guiTexture.color = new UnityEngine.Color(guiTexture.color.r, 0.5f, guiTexture.color.b, guiTexture.color.a);
        }
    }

    private bool flagBeganOnThisTexture;
}
