/*
 * Wipes every PlayerPrefs entry on start, then saves 50 under one key.
 */
using UnityEngine;
using System;

[Serializable]
public class clearPrefabs : MonoBehaviour
{

	public virtual void Start ()
	{
		PlayerPrefs.DeleteAll ();
		EncryptedPlayerPrefs.SetInt ("_ZEDS_", 50);
	}

	public virtual void Update ()
	{
	}
}
