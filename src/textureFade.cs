/*
 * Fades one material of this object's renderer to transparent by lerping its alpha from the start
 * value to zero, once per frame.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class textureFade : MonoBehaviour {
	
	
	public float fadeSpeed = 2;
	public int materialNum; // material position in GameObject!
	
//--------------------------x-------------------------------
	public IEnumerator fadeTexture() {
		
		float i = 0;
		float time = fadeSpeed;
		// With fadeSpeed 2, rate is 0.5, so i reaches 1 after about two seconds.
		float rate = 1f/time;
		float oldAlpha = renderer.materials[materialNum].color.a;
		
		while (i < 1) {
			i += Time.deltaTime * rate;
			Color color = renderer.materials[materialNum].color;
			color.a = 
				Mathf.Lerp (oldAlpha, 0, i);
			renderer.materials[materialNum].color = color;
			yield return null;
		}
	}
//--------------------------x-------------------------------
	
	
	
}
