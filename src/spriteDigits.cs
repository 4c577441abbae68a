/*
 * Draws a number string as a row of sprite digits, one clone of spriteDigit per character, spacing
 * units apart along x and parented to this object. Each call removes the previous digits, takes
 * each sprite from digitSprites by digit value and copies this object's SpriteRenderer color. With
 * neither alignCenter nor alignRight set, the first digit sits on this object.
 */
using System;

[Serializable]
public class spriteDigits : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject spriteDigit;
    /// <summary>
    /// Indexed by digit value, so it needs entries for 0 to 9.
    /// </summary>
    public UnityEngine.Sprite[] digitSprites;
    public bool alignLeft;
    public bool alignCenter;
    public bool alignRight;
    public float spacing;

    public virtual void drawSpriteDigits(string number)
    {
        foreach (UnityEngine.Transform child in transform)
            UnityEngine.Object.Destroy(child.gameObject);
        int length = number.Length;
        int index = 0;
        while (index < length)
        {
            string character = number.Substring(index, 1);
            UnityEngine.GameObject digit = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(spriteDigit, transform.position, UnityEngine.Quaternion.identity);
            int digitValue;
            UnityEngine.Vector3 position = digit.transform.position;
            position.x = digit.transform.position.x + index * spacing;
            digit.transform.position = position;
            digit.transform.parent = transform;
            if (alignCenter)
            {
                UnityEngine.Vector3 localPosition = digit.transform.localPosition;
                // Shifts by half the span: three digits at spacing 0.5 each move 0.5 left,
                // centring the middle digit on this object.
                localPosition.x = digit.transform.localPosition.x - (length - 1f) * (spacing / 2);
                digit.transform.localPosition = localPosition;
            }
            // Right alignment shifts by the whole span, so the last digit sits at this object.
            if (alignRight)
            {
                UnityEngine.Vector3 localPosition = digit.transform.localPosition;
                localPosition.x = digit.transform.localPosition.x - (length - 1f) * spacing;
                digit.transform.localPosition = localPosition;
            }
            index++;
            // Parse throws on any non-digit character, and this object needs a SpriteRenderer for
            // the color copy below.
            digitValue = int.Parse(character);
            ((UnityEngine.SpriteRenderer)digit.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = digitSprites[digitValue];
            ((UnityEngine.SpriteRenderer)digit.GetComponent(typeof(UnityEngine.SpriteRenderer))).color = ((UnityEngine.SpriteRenderer)digit.transform.parent.GetComponent(typeof(UnityEngine.SpriteRenderer))).color;
        }
    }

    public virtual void clearDigits()
    {
        foreach (UnityEngine.Transform child in transform)
            UnityEngine.Object.Destroy(child.gameObject);
    }

    /// <summary>
    /// Values set in the Inspector replace these defaults.
    /// </summary>
    public spriteDigits()
    {
        alignLeft = true;
        spacing = 0.5f;
    }
}
