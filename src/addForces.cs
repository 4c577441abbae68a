/*
 * Empty Start and Update; the component does nothing at runtime.
 */
using System;
[Serializable]
public class addForces : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
	}
}
