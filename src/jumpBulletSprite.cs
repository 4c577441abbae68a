/*
 * Shows one jump indicator as active or disabled by comparing the remaining jump count with its
 * index.
 */
using UnityEngine;

public class jumpBulletSprite : MonoBehaviour {

	public int bulletNum;
	
	public Sprite disabledSprite;
	public Sprite activeSprite;


	
	public virtual void Start (){
	
	}
	


	public virtual void Update (){

	}
	
	// get a jump event: # number of bullets left;
	public virtual void  showBullet (int num){
		// E.g. with bulletNum 2, two or more jumps left shows active.
		if(num>=bulletNum)
		{
			GetComponent<SpriteRenderer>().sprite=activeSprite;
		}
		else {
					
			GetComponent<SpriteRenderer>().sprite=disabledSprite;
		}
	}

}
