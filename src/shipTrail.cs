/*
 * Plays or stops the ParticleSystem on this same object when emitTrail or stopTrail is called on
 * it.
 */
using UnityEngine;

[System.Serializable]
public class shipTrail : MonoBehaviour {
//shipMove sends these to "Trail_Right" / "Trail_Left"
public virtual void  emitTrail (){
((ParticleSystem) GetComponent(typeof(ParticleSystem))).Play();
}
public virtual void  stopTrail (){
((ParticleSystem) GetComponent(typeof(ParticleSystem))).Stop();
}
}
