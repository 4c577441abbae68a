/*
 * Draws a number string as a row of GUITexture digits, one clone of digitTexture per character,
 * parented to this object. Each call first destroys the previous digits, then places each clone
 * from this object's pixel inset and picks its texture from digit0 to digit9.
 */
using System;

[Serializable]
public class guiDigits : UnityEngine.MonoBehaviour
{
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

    public virtual void Start()
    {}

    public virtual void Update()
    {}

    public virtual void drawDigits(string number)
    {
        // Old digits are removed before any new clone is parented, so the new row is not destroyed
        // with them.
        foreach (UnityEngine.Transform child in transform)
            UnityEngine.Object.Destroy(child.gameObject);
        int length = number.Length;
        int index = 0;
        while (index < length)
        {
            string character = number.Substring(index, 1);
            UnityEngine.GUITexture digit = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(digitTexture, transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Rect inset = digit.pixelInset;
            inset.x = guiTexture.pixelInset.x;
            digit.pixelInset = inset;
            inset = digit.pixelInset;
            inset.y = guiTexture.pixelInset.y;
            digit.pixelInset = inset;
            inset = digit.pixelInset;
            // Shifts right by index times width: with width 20, the digits of 305 start 0, 20 and
            // 40 pixels in.
            inset.x = digit.pixelInset.x + index * digit.pixelInset.width;
            digit.pixelInset = inset;
            digit.transform.parent = transform;
            index++;
            // A character outside 0 to 9, such as a minus sign, keeps the prefab's texture but
            // still takes a slot.
            if (character == "0")
                digit.texture = digit0;
            else if (character == "1")
                digit.texture = digit1;
            else if (character == "2")
                digit.texture = digit2;
            else if (character == "3")
                digit.texture = digit3;
            else if (character == "4")
                digit.texture = digit4;
            else if (character == "5")
                digit.texture = digit5;
            else if (character == "6")
                digit.texture = digit6;
            else if (character == "7")
                digit.texture = digit7;
            else if (character == "8")
                digit.texture = digit8;
            else if (character == "9")
                digit.texture = digit9;
        }
    }
}
