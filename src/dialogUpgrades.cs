/*
 * Shows the stored _UPGRADE1_ and _UPGRADE2_ counts as strings through drawSpriteDigits on the
 * DigitsYouHave1 and DigitsYouHave2 objects. Start finds both objects before drawing, so
 * upgrade1Draw and upgrade2Draw need Start to have run first.
 */
using System;

[Serializable]
public class dialogUpgrades : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject zeds;
    private UnityEngine.GameObject youHave1;
    private UnityEngine.GameObject youHave2;

    public virtual System.Collections.IEnumerator Start()
    {
        youHave1 = UnityEngine.GameObject.Find("DigitsYouHave1");
        youHave2 = UnityEngine.GameObject.Find("DigitsYouHave2");
        yield return null;
        upgrade1Draw();
        upgrade2Draw();
    }

    public virtual void zedsDraw()
    {}

    public virtual void upgrade1Draw()
    {
        int _num = EncryptedPlayerPrefs.GetInt("_UPGRADE1_", 0);
        youHave1.SendMessage("drawSpriteDigits", _num.ToString());
    }

    public virtual void upgrade2Draw()
    {
        int _num = EncryptedPlayerPrefs.GetInt("_UPGRADE2_", 0);
        youHave2.SendMessage("drawSpriteDigits", _num.ToString());
    }

    /// <summary>
    /// Calls zedsDraw once a second for as long as the coroutine keeps running.
    /// </summary>
    public virtual System.Collections.IEnumerator refresh()
    {
        for (; ; )
        {
            yield return new UnityEngine.WaitForSeconds(1);
            zedsDraw();
        }
    }
}
