/*
 * Redraws the stored _ZEDS_ balance once a second, forever, by sending it as a string to
 * drawSpriteDigits on this same object.
 */
using System;

[Serializable]
public class drawCoins : UnityEngine.MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        for (; ; )
        {
            int _num = EncryptedPlayerPrefs.GetInt("_ZEDS_", 0);
            SendMessage("drawSpriteDigits", _num.ToString());
            yield return new UnityEngine.WaitForSeconds(1);
        }
    }

    public virtual void Update()
    {}
}
