/*
 * Forwards a purchase request by message to the object named OpenIABEventManager. The product id
 * it passes ends with the inspector-set num.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buyZeds : MonoBehaviour
{
	public int num;
	private GameObject manager;
	
	public virtual void Start()
	{
		this.manager = GameObject.Find("Managers");
	}

	public virtual void touch()
	{
		GameObject.Find("OpenIABEventManager").SendMessage("MyPurchase", "com.welraria.dummyescapelite.zeds" + num);
	}
}
