/*
 * A trigger block that sends "die" to the player on contact and can put back its original material
 * after waitForSec seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class portalShield : MonoBehaviour {

	public Material materialOriginal;
	public GameObject person;
	public float waitForSec = 3;
	
    public virtual void Start () {
	
	}

	//changes cube`s material back to material_original
    public virtual IEnumerator changeMaterial()
    {
		yield return new WaitForSeconds (waitForSec);
		renderer.material = materialOriginal;
	}
	
    public virtual void OnTriggerEnter(Collider collision) {
		// Only these two collider names count; anything else passes through.
		if (collision.gameObject.name == "Person" || collision.gameObject.name == "ColliderNoJump") {
			print ("portalShield.js");
			person.SendMessage ("die");
			
			
		}
	}
}
