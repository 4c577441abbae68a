/*
 * Anchors an object to a point on the screen once, at Start. It projects the screen corners, edge
 * midpoints and centre through a camera into world space, moves the object to the chosen point and
 * adds the delta offsets. The nine two-part flags pin both x and y. TOP, RIGHT, BOTTOM and LEFT
 * pin one axis and keep the other at its current value plus its delta. Every case keeps the
 * object's z and shifts it by delta_Z.
 */
using System;
using UnityEngine;

[Serializable]
public class spritePosition : MonoBehaviour
{
	/// <summary>
	/// The flags are tested in a fixed order, the corner and centre ones before the four edge ones.
	/// When several are set, only the first match applies; with none set the object stays where it
	/// is.
	/// </summary>
	public bool TOP;
	public bool RIGHT;
	public bool BOTTOM;
	public bool LEFT;
	public bool LEFT_TOP;
	public bool LEFT_CENTER;
	public bool LEFT_BOTTOM;
	public bool RIGHT_TOP;
	public bool RIGHT_CENTER;
	public bool RIGHT_BOTTOM;
	public bool CENTER_TOP;
	public bool CENTER_CENTER;
	public bool CENTER_BOTTOM;
	/// <summary>
	/// World-unit offsets added after anchoring. For example, delta_X of -0.5 on a RIGHT_TOP sprite
	/// moves it half a unit left of the right edge.
	/// </summary>
	public float delta_X;
	public float delta_Y;
	public float delta_Z;
	public Camera cam;
	public bool setCamGUI;
	
	public virtual void Start()
	{
		// An assigned cam wins. Otherwise setCamGUI chooses the object named CameraGUI over the
		// main camera.
		if (this.cam == null && !this.setCamGUI)
		{
			this.cam = Camera.main;
		}
		else if (this.cam == null && this.setCamGUI)
		{
			this.cam = GameObject.Find("CameraGUI").camera;
		}
		// Screen points are projected at the near clip distance. Screen.height / 2 is integer
		// division, so a height of 1081 gives centre row 540.
		Vector3 tempPos_LEFT_TOP = this.cam.ScreenToWorldPoint(new Vector3(0, Screen.height, cam.nearClipPlane));
		Vector3 tempPos_LEFT_CENTER = this.cam.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, cam.nearClipPlane));
		Vector3 tempPos_LEFT_BOTTOM = this.cam.ScreenToWorldPoint(new Vector3(0, 0, cam.nearClipPlane));
		Vector3 tempPos_RIGHT_TOP = this.cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, cam.nearClipPlane));
		Vector3 tempPos_RIGHT_CENTER = this.cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, cam.nearClipPlane));
		Vector3 tempPos_RIGHT_BOTTOM = this.cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, cam.nearClipPlane));
		Vector3 tempPos_CENTER_TOP = this.cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, cam.nearClipPlane));
		Vector3 tempPos_CENTER_CENTER = this.cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, cam.nearClipPlane));
		Vector3 tempPos_CENTER_BOTTOM = this.cam.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, cam.nearClipPlane));
		if (this.LEFT_TOP)
		{
			this.transform.position = new Vector3(tempPos_LEFT_TOP.x + this.delta_X, tempPos_LEFT_TOP.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.LEFT_CENTER)
		{
			this.transform.position = new Vector3(tempPos_LEFT_CENTER.x + this.delta_X, tempPos_LEFT_CENTER.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.LEFT_BOTTOM)
		{
			this.transform.position = new Vector3(tempPos_LEFT_BOTTOM.x + this.delta_X, tempPos_LEFT_BOTTOM.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.RIGHT_TOP)
		{
			this.transform.position = new Vector3(tempPos_RIGHT_TOP.x + this.delta_X, tempPos_RIGHT_TOP.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.RIGHT_CENTER)
		{
			this.transform.position = new Vector3(tempPos_RIGHT_CENTER.x + this.delta_X, tempPos_RIGHT_CENTER.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.RIGHT_BOTTOM)
		{
			this.transform.position = new Vector3(tempPos_RIGHT_BOTTOM.x + this.delta_X, tempPos_RIGHT_BOTTOM.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.CENTER_TOP)
		{
			this.transform.position = new Vector3(tempPos_CENTER_TOP.x + this.delta_X, tempPos_CENTER_TOP.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.CENTER_CENTER)
		{
			this.transform.position = new Vector3(tempPos_CENTER_CENTER.x + this.delta_X, tempPos_CENTER_CENTER.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.CENTER_BOTTOM)
		{
			this.transform.position = new Vector3(tempPos_CENTER_BOTTOM.x + this.delta_X, tempPos_CENTER_BOTTOM.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.TOP)
		{
			// TOP takes only the top point's y and keeps x. If the top edge projects to y 5, an
			// object at x 3 with zero deltas moves to (3, 5).
			this.transform.position = new Vector3(this.transform.position.x + this.delta_X, tempPos_CENTER_TOP.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.RIGHT)
		{
			// RIGHT and LEFT take x from the edge midpoints at half height and keep the object's
			// own y.
			this.transform.position = new Vector3(tempPos_RIGHT_CENTER.x + this.delta_X, this.transform.position.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.BOTTOM)
		{
			// BOTTOM takes the bottom edge's y from the centre-bottom point and keeps x, mirroring
			// TOP.
			this.transform.position = new Vector3(this.transform.position.x + this.delta_X, tempPos_CENTER_BOTTOM.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
		else if (this.LEFT)
		{
			this.transform.position = new Vector3(tempPos_LEFT_CENTER.x + this.delta_X, this.transform.position.y + this.delta_Y, this.transform.position.z + this.delta_Z);
		}
	}
}
