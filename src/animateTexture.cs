/*
 * Scrolls the main texture of one material on this object's renderer each frame, offsetting it by
 * elapsed time times speed.
 */
using UnityEngine;

public class animateTexture : MonoBehaviour {

	public float scrollSpeed = 0.5f;
	public float scrollSpeedHoriz = 0.5f;


	public int materialNum;

	public bool scrollVertically;
	public bool scrollHorizontally;



	void Update(){
		// Speed 0.5 at four seconds gives offset 2.
		float offset = Time.time * scrollSpeed;
		float offsetHoriz = Time.time * scrollSpeedHoriz;

		// With neither flag set, the last branch still scrolls vertically.
		if (scrollVertically && scrollHorizontally)
						renderer.materials [materialNum].SetTextureOffset ("_MainTex", new Vector2 (offsetHoriz, offset));

		else if (scrollHorizontally)
						renderer.materials [materialNum].SetTextureOffset ("_MainTex", new Vector2 (offsetHoriz, 0));

		else
						renderer.materials [materialNum].SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}



}
