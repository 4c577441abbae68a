/*
 * Ends the level when the Player enters this trigger. Start finds the Managers object. On entry,
 * it tells Managers to finish the level, fades this object and plays its sound.
 */
using System;

[Serializable]
public class portalCollider : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject manager;

    public virtual void Start() => this.manager = UnityEngine.GameObject.Find("Managers");

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collider)
    {
        if (collider.gameObject.tag == "Player") {
            this.manager.SendMessage("finishLvl");
            gameObject.SendMessage("fadeTexture");
            ((UnityEngine.AudioSource)gameObject.GetComponent(typeof(UnityEngine.AudioSource))).Play();
        }
    }
}
