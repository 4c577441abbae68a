/// <summary>
/// Makes a 2D sprite with a collider act as a tap button. The first touch is mapped to world space
/// through cam and tested with Physics2D.OverlapPoint. A touch that begins on this collider greys
/// the sprite and sends touch on release. setFlagIsUnavailable switches the button off or on,
/// setting the sprite's alpha to 0.2 or back to 1. While it is off, Update ignores all input.
/// </summary>
[System.Serializable]
public class touchSprite : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // An assigned cam is kept; otherwise setCamGUI picks the object named CameraGUI over the
        // main camera.
        if (cam == null && !setCamGUI)
            cam = UnityEngine.Camera.main;
        else if (cam == null && setCamGUI)
            cam = UnityEngine.GameObject.Find("CameraGUI").camera;
        // Applies the faded look if setFlagIsUnavailable(true) ran before Start.
        if (flagIsUnavailable)
        {
            UnityEngine.Color color =
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color;
            // Only alpha changes, so the sprite's tint is kept.
            color.a = 0.2f;
            ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color = color;
        }
    }

    public virtual void Update()
    {
        if (flagIsUnavailable)
            return;
        if (UnityEngine.Input.touchCount > 0)
        {
            var _touch = UnityEngine.Input.touches[0];
            UnityEngine.Vector3 worldPoint = cam.ScreenToWorldPoint(_touch.position);
            var _touchPos = new UnityEngine.Vector2(worldPoint.x, worldPoint.y);
            // OverlapPoint yields one collider at the point, so where colliders overlap this one
            // may not be chosen.
            if (_touch.phase == UnityEngine.TouchPhase.Began && collider2D == UnityEngine.Physics2D.OverlapPoint(_touchPos))
            {
                flagBeganOnThisTexture = true;
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color =
                    UnityEngine.Color.gray;
            }
            else if (_touch.phase == UnityEngine.TouchPhase.Moved &&
                     collider2D != UnityEngine.Physics2D.OverlapPoint(_touchPos) && flagBeganOnThisTexture)
            {
                // Sliding off ends the press: with the flag cleared, coming back and releasing
                // sends nothing.
                flagBeganOnThisTexture = false;
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color =
                    UnityEngine.Color.white;
            }
            else if (_touch.phase == UnityEngine.TouchPhase.Ended && flagBeganOnThisTexture)
            {
                // Release position is not tested here; the began flag alone decides.
                flagBeganOnThisTexture = false;
                gameObject.SendMessage("touch");
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color =
                    UnityEngine.Color.white;
            }
            else if (_touch.phase == UnityEngine.TouchPhase.Canceled && flagBeganOnThisTexture)
            {
                // A cancelled touch restores white without sending touch.
                flagBeganOnThisTexture = false;
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color =
                    UnityEngine.Color.white;
            }
        }
    }

    public virtual void setFlagIsUnavailable(bool yesNo)
    {
        if (yesNo)
        {
            flagIsUnavailable = true;
            UnityEngine.Color color =
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color;
            color.a = 0.2f;
            ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color = color;
        }
        else
        {
            flagIsUnavailable = false;
            UnityEngine.Color color =
                ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color;
            // Restores full opacity while keeping the current RGB.
            color.a = 1;
            ((UnityEngine.SpriteRenderer) GetComponent(typeof(UnityEngine.SpriteRenderer))).color = color;
        }
    }

    public UnityEngine.Camera cam;

    public bool setCamGUI;

    private bool flagBeganOnThisTexture;

    private UnityEngine.Vector3 cursorPosition;

    private bool flagIsUnavailable;
}
