/*
 * Drives a physics body that is launched upward at start, flips under z torque from touch input
 * and bounces on floor triggers. Update sets flagRotateCW or flagRotateCCW from the first touch.
 * FixedUpdate turns those flags into torque and counts a full flip when the z angle leaves the
 * upright band and comes back on the other side. Each full flip adds a power jump, which a later
 * floor landing spends as an extra upward impulse and reports to manager through setNumOfBullets.
 * A die trigger, or the rigidbody going to sleep, shows the restart button.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class personMoveIK_last : MonoBehaviour
{
	// public variables are globals and are reachable in the Inspector!!!
	public float speed = 5;
	public float rotationSpeed = 50;
	public GameObject floorCollider;
	public GameObject portalCollider;
	public GameObject portalLift;
	public GameObject manager;
	public GameObject buttonHigher;
	public GameObject particles1;
	public ParticleSystem particlesDie;
	public ParticleSystem particlesDieSmoke;
	public Texture dieTexture;
	public GameObject wellDoneTexture;
	
	
	// these are the private variables...who cannot be seen in the Inspector or by other objects
	private float scrWidth;
	private float scrHeight;
	private float flipAngle;
	private bool flagRotateCW = false;
	private bool flagRotateCCW = false;
	private bool flagButtonHigherClicked = true;
	private float turnFactor = 1.5f;
	private bool flagAnimating = false;
	private bool flagPersonCanMove = true;
	private bool flagMegaJump1 = false;
	private bool flagMegaJump2 = false;
	private int numOfPowerJumps = 0;
	private bool flagDoNotCollide = false;
	private bool flagDead = false;
	private bool flagStabilize = false;
	private bool flagDoNotStabilizeTwice = false;
	private GameObject mesh;
	public GameObject guiPause;

	
	//////
//	Use this for initialization
	public IEnumerator Start() {
	
		
		// Both colliders stay off through the two one-second waits of the lift, then are turned
		// back on.
		floorCollider.collider.active = false;
		this.portalCollider.collider.active = false;
		

		scrWidth = Screen.width;
		scrHeight = Screen.height;
		
		
		// A single impulse of 1100 straight up starts the lift.
		rigidbody.AddForce(Vector3.up * 1100, ForceMode.Impulse);
		
		yield return new WaitForSeconds(1f);
		
		ParticleSystem psLift = (ParticleSystem) portalLift.GetComponent(typeof(ParticleSystem));
		psLift.Stop();
		portalLift.SendMessage("fadeTexture");
		
		yield return new WaitForSeconds(1f);
		
		floorCollider.collider.active = true;
		this.portalCollider.collider.active = true;
		
		

		
		// If several children are named Cube_005, the last one found is kept; die uses mesh, which
		// is only set once Start gets past its waits.
		foreach (Transform child in transform)
		{
			if (child.gameObject.name == "Cube_005"){
				mesh = child.gameObject;
			}
			

		}
		guiPause = GameObject.Find("GUI_PAUSE");
		

	} //END OF START
	
	public void FixedUpdate() {
		
		// The sleep check comes before the movement gate, so a resting body moves the restart
		// button on every physics step, even after die.
		if (rigidbody.IsSleeping()) showRestartButton();
		
		if (flagPersonCanMove==false) return;
		
		// turnFactor keeps magnitude 1.5 and is negated for clockwise. With rotationSpeed 50 the z
		// torque is -75 or +75, and clockwise wins if both flags are set.
		if ((flagRotateCW || flagRotateCCW) && (!flagStabilize)) {
			turnFactor *= 1; if (turnFactor<0) turnFactor = -turnFactor;
			if (flagRotateCW) turnFactor = -turnFactor;
			rigidbody.AddTorque(Vector3.forward * rotationSpeed * turnFactor);
		}
		
		
		
		float zAngle = transform.eulerAngles.z;
		
		if (((zAngle <= 180 && zAngle > 50) || // right part of the sphere
				(zAngle < 310 && zAngle >= 180))) { // left part of the sphere
		
			if (flagAnimating == false) {
				animation["jump"].speed = 1f;
				animation.Play("jump");
				// flipAngle is where the body left the band. Counterclockwise it leaves near 51
				// and returns near 310: 51 - 310 = -259, a flip. Clockwise it leaves near 309 and
				// returns near 50, giving 259. Falling back the way it came counts nothing.
				flipAngle = zAngle;
				flagAnimating = true;
				return;
			}
		}
		
		if (zAngle <= 50 || zAngle >= 310) // higher part of the sphere
		{
			if (flagAnimating == true) {
				animation["jump"].speed = -1f;
				animation["jump"].time = animation["jump"].length * 0.7f;
				animation.Play("jump");
				if ((flipAngle - zAngle > 200) || (flipAngle - zAngle < -200)) { 
					numOfPowerJumps++;
					// The count is capped at 13 here, while setNumOfPowerJumps stores any value.
					if (numOfPowerJumps > 13) numOfPowerJumps = 13;
					this.manager.SendMessage("setNumOfBullets", numOfPowerJumps);
					buttonHigher.SendMessage("zero", 1);
					ParticleSystem ps1 = (ParticleSystem) particles1.GetComponent(typeof(ParticleSystem));
					ps1.Play();
					
					
				}
				flagAnimating = false;
			}
		}
		
	}
	
	public void Update() {

		// Only the first touch counts, and it presses only below 60% of the screen height, since
		// screen y grows upward; it lifts anywhere. The left half spins counterclockwise, the right
		// half clockwise.
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).position.y < (scrHeight * 0.6f) || Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) { 
				TouchPhase touchPhase = Input.GetTouch(0).phase;
				// Began and Moved only ever set flags, so a finger dragged from one half to the
				// other turns clockwise until it lifts.
				if (touchPhase == TouchPhase.Began){ 
					if (Input.GetTouch(0).position.x < (scrWidth / 2)) {
						flagRotateCCW = true;
					}
					if (Input.GetTouch(0).position.x >= (scrWidth / 2)) {
						flagRotateCW = true;
					}
				} 
				else if (touchPhase == TouchPhase.Moved){ 
					if (Input.GetTouch(0).position.x < (scrWidth / 2)) {
						flagRotateCCW = true;
					}
					if (Input.GetTouch(0).position.x >= (scrWidth / 2)) {
						flagRotateCW = true;
					}
				}
				else if (touchPhase == TouchPhase.Ended){ 
					// Both flags are cleared, wherever the touch ends, since a drag across the
					// middle sets both.
					flagRotateCCW = false;
					flagRotateCW = false;
				} 
				else if (touchPhase == TouchPhase.Canceled) { 
					flagRotateCCW = false;
					flagRotateCW = false;
				}
			}
		}
	}

	/// <summary>
	/// With y velocity -10, a floor landing adds impulses of 800 straight up plus 600 along the
	/// body's own up, so a tilted body bounces sideways.
	/// </summary>
	public void OnTriggerEnter (Collider collision){
		if (flagDoNotCollide) return;
		if (collision.gameObject.tag == "floor"){
			float zAngle = transform.eulerAngles.z;
			float yVelocity = rigidbody.velocity.y;
			animation.Play("land");
			
			
			rigidbody.AddForce(Vector3.up * -yVelocity * 80, ForceMode.Impulse);
			rigidbody.AddForce(transform.up * -yVelocity * 60, ForceMode.Impulse);
			// Each mega jump flag adds one diagonal impulse, right or left, on the next floor
			// landing and is then cleared.
			if (flagMegaJump1) {
				rigidbody.AddForce(new Vector3(600,600,0), ForceMode.Impulse);
				flagMegaJump1 = false;
			}
			if (flagMegaJump2) {
				rigidbody.AddForce(new Vector3(-600,600,0), ForceMode.Impulse);
				flagMegaJump2 = false;
			}
				
			// With flagButtonHigherClicked true, its default, each landing spends one power jump
			// on an extra 390 upward. At zero no force is added, the count stays 0 and
			// buttonHigher receives zero(0).
			if (flagButtonHigherClicked) {
				if (numOfPowerJumps > 0) rigidbody.AddForce(Vector3.up * 390, ForceMode.Impulse);
				numOfPowerJumps--;
				if (numOfPowerJumps <= 0) {
					numOfPowerJumps = 0;
					buttonHigher.SendMessage("zero", 0);
				}
				this.manager.SendMessage("setNumOfBullets", numOfPowerJumps);
			}
			
			AudioSource audioSource = (AudioSource) this.gameObject.GetComponent(typeof(AudioSource));
			
			audioSource.Play();
		}
		else if(collision.gameObject.tag == "die") {
			 print("else if!!!");
		     die();
		}
	}
	
	
	public void setFlagButtonHigherClicked(bool yesNo)
	{
		if (yesNo == true) flagButtonHigherClicked = true; else flagButtonHigherClicked = false;
	}
	
	/// <summary>
	/// flagDead makes this run once. It puts dieTexture on the mesh's second material, plays both
	/// death particle systems, and stops both movement and trigger handling.
	/// </summary>
	public void die() {
		
		if (flagDead) return; //only do it once
		showRestartButton();
		mesh.renderer.materials[1].mainTexture = dieTexture;
		
		particlesDie.Play();
		particlesDieSmoke.Play();
		
		print("DIE!!! mat name: " + mesh.renderer.materials[1]);
		
		flagPersonCanMove = false;
		flagDoNotCollide = true;
		
		flagDead = true;
		
	}
	
	/// <summary>
	/// Sets the y of the object named b_Restart to -0.13, keeping its x and z, so repeated calls
	/// leave it in the same place.
	/// </summary>
	public void showRestartButton() {
		
		//show the guiTexture of Reset button
		float newHeight = -0.13f; //magic trick!
		Vector3 newPos = GameObject.Find("b_Restart").transform.position;
		newPos.y = newHeight;
		GameObject.Find("b_Restart").transform.position = newPos;
		
	}
	
	public void setFlagPersonCanMove(bool yesNo)
	{
		if (yesNo == true) flagPersonCanMove = true; else flagPersonCanMove = false;
	}
	
	public void setNumOfPowerJumps(int num) {
		numOfPowerJumps = num;
	}
	

	/// <summary>
	/// Turns the body toward upright by the shorter way. At or below 180 it pushes -50 while z is
	/// in (2, 178); above 180 it pushes +50 while z is in (182, 358). A physics step that leaves z
	/// unchanged ends the loop. Angular drag 100 then damps the spin for one step before the old
	/// drag is restored and flagStabilize is cleared.
	/// </summary>
	public IEnumerator stabilize() {
		
		// A call that comes while one is already running does nothing.
		if (flagDoNotStabilizeTwice == false) {
		flagStabilize = true;
		flagDoNotStabilizeTwice = true;
		
		
		float oldDrag = rigidbody.angularDrag;

		
		if (transform.eulerAngles.z <= 180) {
			
			while (transform.eulerAngles.z > 2 && transform.eulerAngles.z < 178) {
				
				float oldAngleCW = transform.eulerAngles.z;
				
				rigidbody.AddTorque(Vector3.forward * (-50));
				
				yield return new WaitForFixedUpdate();
				
				if (oldAngleCW == transform.eulerAngles.z) {
					break;
				}
				
			}
			
				
			
			rigidbody.angularDrag = 100; //max
			flagStabilize = false;
			yield return new WaitForFixedUpdate();
			rigidbody.angularDrag = oldDrag;
		}
		
		
		else if (transform.eulerAngles.z >= 180) {
			
			while (transform.eulerAngles.z < 358 && transform.eulerAngles.z > 182) {
				
				float oldAngleCCW = transform.eulerAngles.z;
				
				rigidbody.AddTorque(Vector3.forward * (50));
				
				yield return new WaitForFixedUpdate();
				
				if (oldAngleCCW == transform.eulerAngles.z) {
					break;
				}
				
			}
			
			
			rigidbody.angularDrag = 100; //max
			flagStabilize = false;
			yield return new WaitForFixedUpdate();
			rigidbody.angularDrag = oldDrag;
		}
		
		flagDoNotStabilizeTwice = false;
			
		}
		
	
	
	}
	
	
	
	/// <summary>
	/// Read and cleared by the next floor trigger.
	/// </summary>
	public void setFlagMegaJump1() {
		flagMegaJump1 = true;
	}
	
	public void setFlagMegaJump2() {
		flagMegaJump2 = true;
	}
	
}
