/*
 * Works as a toggle switch. Each accepted trigger entry by an object named "Person" or
 * "ColliderNoJump" either presses or releases the child named "button", recolours it, moves the
 * portal shield and plays this object's AudioSource. Start captures the released material and
 * heights that the release branch restores, and a one-second lockout coroutine stops repeat
 * toggles.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class button : MonoBehaviour
{
    public Material greenMat;
    public GameObject portalShield;
    public bool hasRigidBody;
    /// <summary>
    /// Set for one second after every toggle, and trigger entries are ignored while it is set.
    /// </summary>
    private bool flagDoNotCollide;
    /// <summary>
    /// True means the next accepted entry presses the button; the constructor starts it true and
    /// each toggle flips it.
    /// </summary>
    private bool flagButtonOff;
    private Material origMat;
    private float origButtonPos;
    private float origPortalShieldPos;

    public button ()
    {
        flagButtonOff = true;
    }

    public virtual void Start ()
    {
        // Only children named "button" are recorded; if there are several, the last one's values
        // are kept.
        foreach (Transform child  in transform) {
            if (child.name == "button") {
                origMat = child.renderer.material;
                origButtonPos = child.transform.localPosition.y;
            }
        }
        origPortalShieldPos = portalShield.transform.localPosition.y;
    }

    /// <summary>
    /// The lockout lasts one second of scaled game time, since WaitForSeconds follows
    /// Time.timeScale.
    /// </summary>
    public virtual IEnumerator setFlagDoNotCollide ()
    {
        flagDoNotCollide = true;
        yield return new WaitForSeconds(1);
        flagDoNotCollide = false;
    }

    public virtual void OnTriggerEnter (Collider collision)
    {
        if (flagDoNotCollide) {
            return;
        }
        if ((collision.gameObject.name == "Person") || (collision.gameObject.name == "ColliderNoJump")) {
            // The pressed state uses fixed local heights, 0.04 for the button and -35.45 for the
            // shield, together with greenMat.
            if (flagButtonOff) {
                foreach (Transform child  in transform) {
                    if (child.name == "button") {
                        var buttonPos = child.transform.localPosition;
                        buttonPos.y = 0.04F;
                        child.transform.localPosition = buttonPos;
                        child.renderer.material = greenMat;
                        var shieldPos = portalShield.transform.localPosition;
                        shieldPos.y = -35.45F;
                        portalShield.transform.localPosition = shieldPos;
                        ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
                    }
                }
            } else {
                // Releasing restores the material and heights captured in Start.
                foreach (Transform child  in transform) {
                    if (child.name == "button") {
                        var buttonPos = child.transform.localPosition;
                        buttonPos.y = origButtonPos;
                        child.transform.localPosition = buttonPos;
                        child.renderer.material = origMat;
                        var shieldPos = portalShield.transform.localPosition;
                        shieldPos.y = origPortalShieldPos;
                        portalShield.transform.localPosition = shieldPos;
                        ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
                    }
                }
            }
            // The flip and the lockout happen once per accepted entry, after the child loop.
            flagButtonOff = !flagButtonOff;
            StartCoroutine(setFlagDoNotCollide());
        }
    }
}
