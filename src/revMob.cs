/*
 * Declares a serializable MonoBehaviour with no fields or methods.
 */
using System;

[Serializable]
public class revMob : UnityEngine.MonoBehaviour
{
}
