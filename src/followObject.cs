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
        UnityEngine.Vector3 posX = base.transform.position;
        posX.x = newX;
        base.transform.position = posX;
        float newY = target.position.y + shiftY;
        UnityEngine.Vector3 posY = base.transform.position;
        posY.y = newY;
        base.transform.position = posY;
        float newZ = target.position.z + shiftZ;
        UnityEngine.Vector3 posZ = base.transform.position;
        posZ.z = newZ;
        base.transform.position = posZ;
    }
}
