/*
 * A one-time trigger button. When Person or ColliderNoJump first enters, the child named button
 * sinks and turns green, and wallArrows shows the thank-you material. After a 1.5 second wait, an
 * external store page opens. Every later contact is ignored.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class buttonRateUs : MonoBehaviour
{

	public Material greenMat;
	public Material thankYou;
	public GameObject wallArrows;
	public bool hasRigidBody;
	/// <summary>
	/// Once set, every trigger entry exits at once. It is set on the first contact by Person or
	/// ColliderNoJump, before the wait begins.
	/// </summary>
	private bool flagDoNotCollide;
	private bool flagButtonOff;
	private Material origMat;
	private float origButtonPos;
	private float origPortalShieldPos;

	public buttonRateUs ()
	{
		flagButtonOff = true;
	}

	public virtual void Start ()
	{
		// Each loop keeps the value from the last child visited, so with several children the
		// saved material and height come from the last one.
		foreach (Transform child in transform) {
			origMat = child.renderer.material;
		}
		foreach (Transform child in transform) {
			origButtonPos = child.transform.localPosition.y;
		}
	}

	public virtual void setFlagDoNotCollide ()
	{
		flagDoNotCollide = true;
	}

	public virtual IEnumerator OnTriggerEnter (Collider collision)
	{
		if (flagDoNotCollide) {
			yield break;
		}
		if (collision.gameObject.name == "Person" || collision.gameObject.name == "ColliderNoJump") {
			if (flagButtonOff) {
				foreach (Transform child in transform) {
					if (child.name == "button") {
						var localPos = child.transform.localPosition;
						localPos.y = 0.04f;
						child.transform.localPosition = localPos;
						child.renderer.material = greenMat;
						wallArrows.renderer.material = thankYou;
						setFlagDoNotCollide ();
						// WaitForSeconds counts scaled time, so this delay stretches when
						// Time.timeScale is lowered.
						yield return new WaitForSeconds (1.5f);
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.WelraRia.DummyEscapeLite");
					}
				}
			} else {
				foreach (Transform child in transform) {
					if (child.name == "button") {
						var localPos = child.transform.localPosition;
						localPos.y = origButtonPos;
						child.transform.localPosition = localPos;
						child.renderer.material = origMat;
					}
				}
			}
			// Toggles the button state for a later contact, but the flag set on the next line
			// blocks any such contact.
			flagButtonOff = !flagButtonOff;
			setFlagDoNotCollide ();
		}
	}
}
