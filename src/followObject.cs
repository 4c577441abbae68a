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
        // Each axis becomes target plus shift: target (1,2,3) with shift (0,5,-10) puts this
        // object at (1,7,-7). Target must be assigned.
        float newX = target.position.x + shiftX;
        UnityEngine.Vector3 posX = transform.position;
        posX.x = newX;
        transform.position = posX;
        float newY = target.position.y + shiftY;
        UnityEngine.Vector3 posY = transform.position;
        posY.y = newY;
        transform.position = posY;
        float newZ = target.position.z + shiftZ;
        UnityEngine.Vector3 posZ = transform.position;
        posZ.z = newZ;
        transform.position = posZ;
    }
}
