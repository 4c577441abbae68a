using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class sABanner : UnityEngine.MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        // Shows this scene for half a second, then loads sSTART.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UnityEngine.Application.LoadLevel("sSTART");
    }

    public virtual void Update()
    {
    }
}
