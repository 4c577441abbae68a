/*
 * Waits half a second after the scene starts, then loads the sSTART scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class sABanner : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("sSTART");
    }

    public virtual void Update()
    {
    }
}
