/*
 * Drives a physics character that is launched upward, tipped by touch, bounced off floor triggers
 * and stopped by die triggers. Update turns the first touch into two rotate flags; FixedUpdate
 * reads them to apply torque, plays the jump animation from the z angle and counts full flips as
 * power jumps. OnTriggerEnter spends those jumps on landing, and the count reaches manager and
 * buttonHigher by SendMessage. Start's two-second launch sequence re-enables the colliders and
 * finds the mesh that die uses.
 */
using System;
using System.Collections;
[Serializable]
public class personMoveIK_lastBACKUP : UnityEngine.MonoBehaviour
{
	public float speed;
	public float rotationSpeed;
	public UnityEngine.GameObject floorCollider;
	public UnityEngine.GameObject portalCollider;
	public UnityEngine.GameObject portalLift;
	public UnityEngine.GameObject manager;
	public UnityEngine.GameObject buttonHigher;
	public UnityEngine.GameObject particles1;
	public UnityEngine.ParticleSystem particlesDie;
	public UnityEngine.ParticleSystem particlesDieSmoke;
	public UnityEngine.Texture dieTexture;
	public UnityEngine.GameObject wellDoneTexture;
	private float scrWidth;
	private float scrHeight;
	private float flipAngle;
	private bool flagRotateCW;
	private bool flagRotateCCW;
	private bool flagButtonHigherClicked;
	private float turnFactor;
	private bool flagAnimating;
	private bool flagPersonCanMove;
	/// <summary>
	/// Rises by one per full flip, capped at 13, and falls by one per powered landing, floored at
	/// 0; setNumOfPowerJumps writes it without limits.
	/// </summary>
	private int numOfPowerJumps;
	private bool flagDoNotCollide;
	private bool flagDead;
	private bool flagStabilize;
	private UnityEngine.GameObject mesh;
	public UnityEngine.GameObject guiPause;
	public personMoveIK_lastBACKUP ()
	{
		speed = 5;
		rotationSpeed = 50;
		flagButtonHigherClicked = true;
		turnFactor = 1.5f;
		flagPersonCanMove = true;
	}
	public virtual IEnumerator Start ()
	{
		floorCollider.collider.active = false;
		this.portalCollider.collider.active = false;
		scrWidth = UnityEngine.Screen.width;
		scrHeight = UnityEngine.Screen.height;
		rigidbody.AddForce (UnityEngine.Vector3.up * 1100, UnityEngine.ForceMode.Impulse);
		yield return new UnityEngine.WaitForSeconds (1);
		UnityEngine.ParticleSystem psLift = (UnityEngine.ParticleSystem)portalLift.GetComponent (typeof (UnityEngine.ParticleSystem));
		psLift.Stop ();
		portalLift.SendMessage ("fadeTexture");
		yield return new UnityEngine.WaitForSeconds (1);
		floorCollider.collider.active = true;
		this.portalCollider.collider.active = true;
		// The last child named Cube_005 becomes mesh, whose material index 1 gets the die texture.
		foreach (UnityEngine.Transform child in transform) {
			if (child.gameObject.name == "Cube_005") {
				mesh = child.gameObject;
			}
		}
		guiPause = UnityEngine.GameObject.Find ("GUI_PAUSE");
	}
	public virtual void FixedUpdate ()
	{
		// Checked before the move flag, so a sleeping body shows the restart button even after die
		// has stopped movement.
		if (rigidbody.IsSleeping ())
			showRestartButton ();
		if (!flagPersonCanMove)
			return;
		if (flagRotateCW || (flagRotateCCW))
			if (!flagStabilize) {
				// Multiplying by 1 leaves turnFactor unchanged; the sign flips below pick the
				// direction, so turnFactor is positive for CCW and negative for CW.
				turnFactor *= 1;
				if (!(turnFactor >= 0))
					turnFactor = -turnFactor;
				if (flagRotateCW)
					turnFactor = -turnFactor;
				// With both rotate flags set, CW wins; with the defaults the torque is 50 × 1.5 =
				// 75 about z, negative for CW.
				rigidbody.AddTorque (UnityEngine.Vector3.fwd * rotationSpeed * turnFactor);
			}
		float zAngle = transform.eulerAngles.z;
		// The two conditions split z at 50 and 310: z in (50, 310) counts as tipped and starts the
		// jump, while z at or below 50 or at or above 310 counts as upright.
		if ((!(zAngle <= 50) && zAngle <= 180) || (!(zAngle < 180) && !(zAngle >= 310)))
			if (!flagAnimating) {
				animation ["jump"].speed = 1;
				animation.Play ("jump");
				flipAngle = zAngle;
				flagAnimating = true;
				return;
			}
		if ((zAngle <= 50 || !(zAngle <= 180)) && (zAngle < 180 || !(zAngle < 310)))
			if (flagAnimating) {
				animation ["jump"].speed = -1;
				// Playing backwards from 70% of its length reverses the jump pose as the body
				// comes upright.
				animation ["jump"].time = animation ["jump"].length * 0.7f;
				animation.Play ("jump");
				// A gap beyond 200 degrees means the angle wrapped past 0/360, a full flip:
				// tipping at 55 and coming upright at 315 gives -260, while falling back to 45
				// gives only 10.
				if (flipAngle - zAngle > 200 || (!(flipAngle - zAngle >= -200))) {
					numOfPowerJumps++;
					if (numOfPowerJumps > 13) {
						numOfPowerJumps = 13;
					}
					this.manager.SendMessage ("setNumOfBullets", numOfPowerJumps);
					buttonHigher.SendMessage ("zero", 1);
					((UnityEngine.ParticleSystem)particles1.GetComponent (typeof (UnityEngine.ParticleSystem))).Play ();
				}
				flagAnimating = false;
			}
	}
	/// <summary>
	/// Only the first touch is read, and it presses only in the lower 60% of the screen; the left
	/// half sets CCW and the right half CW, and lifting or cancelling anywhere clears both.
	/// </summary>
	public virtual void Update ()
	{
		if (UnityEngine.Input.touchCount > 0) {
			if (!(UnityEngine.Input.GetTouch (0).position.y >= scrHeight * 0.6f) || UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Canceled)
				if (UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Began) {
					if (!(UnityEngine.Input.GetTouch (0).position.x >= scrWidth / 2))
						flagRotateCCW = true;
					if (!(UnityEngine.Input.GetTouch (0).position.x < scrWidth / 2))
						flagRotateCW = true;
				} else if (UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Moved) {
					if (!(UnityEngine.Input.GetTouch (0).position.x >= scrWidth / 2))
						flagRotateCCW = true;
					if (!(UnityEngine.Input.GetTouch (0).position.x < scrWidth / 2))
						flagRotateCW = true;
				} else if (UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Ended) {
					flagRotateCCW = false;
					flagRotateCW = false;
				} else if (UnityEngine.Input.GetTouch (0).phase == UnityEngine.TouchPhase.Canceled) {
					flagRotateCCW = false;
					flagRotateCW = false;
				}
		}
	}
	public virtual IEnumerator preStart ()
	{
		UnityEngine.Time.timeScale = 0.0000001f;
		// WaitForSeconds runs on scaled time, so 0.0000003 seconds at a scale of 0.0000001 lasts
		// about 3 real seconds before normal speed returns.
		yield return new UnityEngine.WaitForSeconds (0.0000003f);
		UnityEngine.Time.timeScale = 1;
	}
	public virtual void OnTriggerEnter (UnityEngine.Collider collision)
	{
		if (flagDoNotCollide)
			return;
		if (collision.gameObject.tag == "floor") {
			float zAngle = transform.eulerAngles.z;
			float yVelocity = rigidbody.velocity.y;
			animation.Play ("land");
			// Velocity y is negative when falling, so these push back in proportion to impact:
			// falling at -4 gives 320 along world up plus 240 along the body's up.
			rigidbody.AddForce (UnityEngine.Vector3.up * - yVelocity * 80, UnityEngine.ForceMode.Impulse);
			rigidbody.AddForce (transform.up * - yVelocity * 60, UnityEngine.ForceMode.Impulse);
			if (flagButtonHigherClicked) {
				if (numOfPowerJumps > 0)
					rigidbody.AddForce (UnityEngine.Vector3.up * 390, UnityEngine.ForceMode.Impulse);
				//extra jump
				numOfPowerJumps--;
				if (numOfPowerJumps <= 0) {
					numOfPowerJumps = 0;
					buttonHigher.SendMessage ("zero", 0);
				}
				this.manager.SendMessage ("setNumOfBullets", numOfPowerJumps);
			}
			((UnityEngine.AudioSource)gameObject.GetComponent (typeof (UnityEngine.AudioSource))).Play ();
		} else if (collision.gameObject.tag == "die") {
			print ("else if!!!");
			die ();
		}
	}
	public virtual void setFlagButtonHigherClicked (bool yesNo)
	{
		if (yesNo)
			flagButtonHigherClicked = true;
		else
			flagButtonHigherClicked = false;
	}
	public virtual void die ()
	{
		// flagDead lets the death effects run once; the two flags set below then stop trigger
		// handling and player torque.
		if (flagDead)
			return;
		showRestartButton ();
		mesh.renderer.materials [1].mainTexture = dieTexture;
		particlesDie.Play ();
		particlesDieSmoke.Play ();
		print ("DIE!!! mat name: " + mesh.renderer.materials [1]);
		flagPersonCanMove = false;
		flagDoNotCollide = true;
		flagDead = true;
	}
	public virtual void showRestartButton ()
	{
		UnityEngine.GameObject restartButton = null;
		foreach (UnityEngine.Transform child in guiPause.transform) {
			if (child.name == "guiButtonRestart_") {
				restartButton = child.gameObject;
			}
		}
		restartButton.gameObject.active = true;
	}
	public virtual void setFlagPersonCanMove (bool yesNo)
	{
		if (yesNo)
			flagPersonCanMove = true;
		else
			flagPersonCanMove = false;
	}
	public virtual void setNumOfPowerJumps (int num)
	{
		numOfPowerJumps = num;
	}
	public virtual IEnumerator stabilize ()
	{
		flagStabilize = true;
		float oldDrag = rigidbody.angularDrag;
		if (flagStabilize) {
			if (!(transform.eulerAngles.z > 180)) {
				// A -50 torque each fixed step pushes z toward 0 until it is within 2 degrees or
				// reaches 178; starting at 179 no torque is applied.
				while (!(transform.eulerAngles.z <= 2) && transform.eulerAngles.z < 178) {
					float oldAngleCW = transform.eulerAngles.z;
					rigidbody.AddTorque (UnityEngine.Vector3.fwd * (-50));
					yield return new UnityEngine.WaitForFixedUpdate ();
					if (oldAngleCW == transform.eulerAngles.z) {
						//SLOPE, for example
						break;
					}
				}
				// An angular drag of 100 for one fixed step damps leftover spin before the
				// original drag is put back.
				rigidbody.angularDrag = 100;
				flagStabilize = false;
				yield return new UnityEngine.WaitForFixedUpdate ();
				rigidbody.angularDrag = oldDrag;
			} else if (!(transform.eulerAngles.z <= 180)) {
				// Mirror case above 180: a +50 torque pushes z up toward 360 until it reaches 358
				// or falls to 182.
				while (!(transform.eulerAngles.z >= 358) && transform.eulerAngles.z > 182) {
					float oldAngleCCW = transform.eulerAngles.z;
					rigidbody.AddTorque (UnityEngine.Vector3.fwd * 50);
					yield return new UnityEngine.WaitForFixedUpdate ();
					if (oldAngleCCW == transform.eulerAngles.z) {
						//SLOPE, for example
						break;
					}
				}
				rigidbody.angularDrag = 100;
				flagStabilize = false;
				yield return new UnityEngine.WaitForFixedUpdate ();
				rigidbody.angularDrag = oldDrag;
			}
		}
	}
}
