/*
 * Bobs an object up and down between its starting height and amplitude above it. move runs the
 * upward leg and then the downward leg through moveObject, and checkMoveAgain starts move again.
 * Setting DoNotMove stops the motion on the next frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class moveUpDown : MonoBehaviour
{
    public float amplitude = 2f;
    public bool DoNotMove;
    public float speed = 5f;
    private float topPOS;
    private float bottomPOS;

    public virtual void Start()
    {
        bottomPOS = transform.position.y;
        // With amplitude 2 and a start y of 1, the object moves between y 1 and y 3.
        topPOS = bottomPOS + amplitude;
        if (!DoNotMove) StartCoroutine_Auto(move());
    }
    
    public virtual IEnumerator move()
    {
        yield return StartCoroutine_Auto(moveObject(transform, transform.position, new Vector3(transform.position.x, topPOS, transform.position.z), speed));
        if (DoNotMove) yield break;
        yield return StartCoroutine_Auto(moveObject(transform, transform.position, new Vector3(transform.position.x, bottomPOS, transform.position.z), speed));
        checkMoveAgain();
    }

    public virtual void checkMoveAgain()
    {
        if (!DoNotMove) StartCoroutine_Auto(move());
    }

    public virtual IEnumerator moveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0f;
        // time is the length of one leg in seconds, so speed 5 gives five-second legs.
        float rate = 1f / time;
        while (!(i >= 1f) && !DoNotMove)
        {
            i += Time.deltaTime * rate;
            // Lerp clamps i to 1, so an overshoot on the last frame still lands exactly on endPos.
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
}
