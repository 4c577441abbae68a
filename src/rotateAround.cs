/*
 * Spins the object each frame around one local axis, chosen by the flags, at speed degrees per
 * second. setFlagRotate pauses or resumes the spin.
 */
using System;

[Serializable]
public class rotateAround : UnityEngine.MonoBehaviour
{
    public int speed = -100;
    public bool itIsUp = true;
    public bool itIsRight;
    public bool itIsForward;
    private bool flagRotate = true;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only the first true flag applies, in the order up, right, forward. The default speed
        // -100 turns the object 100 degrees per second in reverse.
        if (flagRotate)
            if (itIsUp) transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * speed);
            else if (itIsRight) transform.Rotate(UnityEngine.Vector3.right * UnityEngine.Time.deltaTime * speed);
            else if (itIsForward) transform.Rotate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
    }

    public virtual void setFlagRotate(bool trueFalse)
    {
        if (trueFalse) flagRotate = true;
        else flagRotate = false;
    }
}
