/*
 * Press-and-hold zoom button that polls touches itself. A press that starts on this sprite's 2D
 * collider tells the Person object it cannot move, sends zoomManage(true) to the main camera and
 * turns the sprite gray. Ending or cancelling that same touch reverses both messages and restores
 * white.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonZoom : MonoBehaviour
{
	private GameObject mainCamera;
	private GameObject person;
	public Camera cam;
	public bool setCamGUI;
	private bool flagBeganOnThisTexture;
	private Vector3 cursorPosition;
	private bool flagIsUnavailable;
	
	public virtual void Start()
	{
		this.mainCamera = Camera.main.gameObject;
		this.person = GameObject.Find("Person");
		// With no camera assigned, setCamGUI chooses between the main camera and the one on the
		// object named CameraGUI. That camera converts touch positions to world points.
		if (this.cam == null && !this.setCamGUI)
		{
			this.cam = Camera.main;
		}
		else if (this.cam == null && this.setCamGUI)
		{
			this.cam = GameObject.Find("CameraGUI").camera;
		}
		// An unavailable button is drawn at 0.2 alpha, and Update then ignores all touches.
		if (flagIsUnavailable)
		{
			Color objectColor = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
			objectColor.a = 0.2f;
			((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = objectColor;
		}
	}

	public virtual void Update()
	{
		if (this.flagIsUnavailable)
		{
			return;
		}
		// Only the first touch is examined. Its screen position is projected through cam and
		// compared with whichever 2D collider lies at that point.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			Vector3 wp = this.cam.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			// flagBeganOnThisTexture records that the press started here, so only a press this
			// button owns can later send touchStopped.
			if (touch.phase == TouchPhase.Began && this.collider2D == Physics2D.OverlapPoint(touchPos))
			{
				this.flagBeganOnThisTexture = true;
				this.gameObject.SendMessage("touch");
				((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = Color.gray;
			}
			else if (touch.phase == TouchPhase.Moved && (this.collider2D != Physics2D.OverlapPoint(touchPos)) && this.flagBeganOnThisTexture)
			{
				// Sliding off clears ownership and the gray tint; it sends no message.
				this.flagBeganOnThisTexture = false;
				((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = Color.white;
			}
			else if (touch.phase == TouchPhase.Ended && this.flagBeganOnThisTexture)
			{
				this.flagBeganOnThisTexture = false;
				this.gameObject.SendMessage("touchStopped");
				((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = Color.white;
			}
			else if (touch.phase == TouchPhase.Canceled && this.flagBeganOnThisTexture)
			{
				this.flagBeganOnThisTexture = false;
				this.gameObject.SendMessage("touchStopped");
				((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = Color.white;
			}
		}
	}

	/// <summary>
	/// Called by name through SendMessage from Update. The receivers are also reached by method
	/// name.
	/// </summary>
	public virtual void touch()
	{
		this.person.SendMessage("setFlagPersonCanMove", false);
		this.mainCamera.SendMessage("zoomManage", true);
	}

	public virtual void touchStopped()
	{
		this.person.SendMessage("setFlagPersonCanMove", true);
		this.mainCamera.SendMessage("zoomManage", false);
	}
}
