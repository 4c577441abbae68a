/*
 * A component whose Start and Update hooks do nothing.
 */
using System;

[Serializable]
public class adsShowOnStart : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {}

    public virtual void Update()
    {}
}
