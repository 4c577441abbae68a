/*
 * Each frame, places this object at the target's position plus fixed per-axis offsets, so it
 * trails the target.
 */
using System;

[Serializable]
public class followObject : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;
    public float shiftX;
    public float shiftY;
    public float shiftZ;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // target must be assigned. Each axis is written back in turn, so target (1,2,3) with
        // shifts (0,5,-10) gives (1,7,-7).
        UnityEngine.Vector3 posX = transform.position;
        posX.x = target.position.x + shiftX;
        transform.position = posX;
        UnityEngine.Vector3 posY = transform.position;
        posY.y = target.position.y + shiftY;
        transform.position = posY;
        UnityEngine.Vector3 posZ = transform.position;
        posZ.z = target.position.z + shiftZ;
        transform.position = posZ;
    }
}
