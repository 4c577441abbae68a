/*
 * Spends one stored _UPGRADE1_ charge per touch: it plays the MegajumpParticles effect, sends
 * setFlagMegaJump1 to the Person object and redraws the remaining count through numOfJumpsDraw.
 * The button moves to y 0.75 when enabled with charges and to y -5 when the last one is spent.
 */
using System;

[Serializable]
public class buttonMegaJump1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject numOfJumpsDraw;
    private UnityEngine.GameObject person;
    private UnityEngine.ParticleSystem particlesMegaJump;

    public virtual System.Collections.IEnumerator Start()
    {
        person = UnityEngine.GameObject.Find("Person");
        particlesMegaJump = (UnityEngine.ParticleSystem)UnityEngine.GameObject.Find("MegajumpParticles").GetComponent(typeof(UnityEngine.ParticleSystem));
        yield return null;
        int _num = EncryptedPlayerPrefs.GetInt("_UPGRADE1_", 0);
        numOfJumpsDraw.SendMessage("drawDigits", _num.ToString());
    }

    public virtual void OnEnable()
    {
        StartCoroutine(onEnableCheck());
    }

    public virtual System.Collections.IEnumerator onEnableCheck()
    {
        // Reads the count one frame after enabling; with no charges the button keeps its current
        // position.
        yield return null;
        if (EncryptedPlayerPrefs.GetInt("_UPGRADE1_", 0) > 0)
        {
            UnityEngine.Vector3 position = transform.position;
            position.y = 0.75f;
            transform.position = position;
        }
    }

    public virtual void touch()
    {
        int _num = EncryptedPlayerPrefs.GetInt("_UPGRADE1_", 0);
        // Zero or fewer charges make a touch do nothing; with 3 it stores 2, draws "2" and stays
        // in place.
        if (_num <= 0)
            return;
        particlesMegaJump.Play();
        EncryptedPlayerPrefs.SetInt("_UPGRADE1_", _num - 1);
        person.SendMessage("setFlagMegaJump1");
        numOfJumpsDraw.SendMessage("drawDigits", (_num - 1).ToString());
        if (_num - 1 <= 0)
        {
            UnityEngine.Vector3 position = gameObject.transform.position;
            position.y = -5;
            gameObject.transform.position = position;
        }
    }
}
