using UnityEngine;
using System;

/// <summary>
/// Holds no state or behaviour, since Start and Update are empty.
/// </summary>
[Serializable]
public class soundVolume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
