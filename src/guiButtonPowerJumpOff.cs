/*
 * A button whose Start and touch handlers do nothing.
 */
using UnityEngine;

public class guiButtonPowerJumpOff : MonoBehaviour {

	public virtual void Start (){
		
	}

	public virtual void touch (){
	
    }

}
