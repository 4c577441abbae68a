using System;

/// <summary>
/// Draws a numeric string as one GUITexture child per character, laid out left to right from this
/// object's own inset.
/// </summary>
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
        // Destroy takes effect at frame end, so old digits still exist during this call.
        foreach (UnityEngine.Transform child in ((UnityEngine.Component)this).transform)
            UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)child).gameObject);
        int length = number.Length;
        int index = 0;
        while (index < length)
        {
            string character = number.Substring(index, 1);
            // Needs a GUITexture on this object, since its inset gives the starting corner.
            UnityEngine.GUITexture digit = (UnityEngine.GUITexture)(object)UnityEngine.Object.Instantiate((UnityEngine.Object)digitTexture, ((UnityEngine.Component)this).transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Rect inset = digit.pixelInset;
            inset.x = ((UnityEngine.Component)this).guiTexture.pixelInset.x;
            digit.pixelInset = inset;
            inset = digit.pixelInset;
            inset.y = ((UnityEngine.Component)this).guiTexture.pixelInset.y;
            digit.pixelInset = inset;
            inset = digit.pixelInset;
            // Each digit shifts by its own width. With base x 10 and width 20, "345" lands at 10,
            // 30 and 50.
            inset.x = digit.pixelInset.x + index * digit.pixelInset.width;
            digit.pixelInset = inset;
            ((UnityEngine.Component)digit).transform.parent = ((UnityEngine.Component)this).transform;
            index++;
            // A character other than 0–9 keeps the texture copied from digitTexture.
            if (character == "0")
                digit.texture = (UnityEngine.Texture)digit0;
            else if (character == "1")
                digit.texture = (UnityEngine.Texture)digit1;
            else if (character == "2")
                digit.texture = (UnityEngine.Texture)digit2;
            else if (character == "3")
                digit.texture = (UnityEngine.Texture)digit3;
            else if (character == "4")
                digit.texture = (UnityEngine.Texture)digit4;
            else if (character == "5")
                digit.texture = (UnityEngine.Texture)digit5;
            else if (character == "6")
                digit.texture = (UnityEngine.Texture)digit6;
            else if (character == "7")
                digit.texture = (UnityEngine.Texture)digit7;
            else if (character == "8")
                digit.texture = (UnityEngine.Texture)digit8;
            else if (character == "9")
                digit.texture = (UnityEngine.Texture)digit9;
        }
    }

    public guiDigits() { }
}
