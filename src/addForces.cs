using System;
/// <summary>
/// Empty component; it has no behaviour.
/// </summary>
[Serializable]
public class addForces : UnityEngine.MonoBehaviour
{
	public addForces ()
	{
	}
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
	}
}
