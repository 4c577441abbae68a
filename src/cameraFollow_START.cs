/*
 * Moves a camera after a target transform, keeping it at the xShift and yShift offsets each frame,
 * and runs coroutines that tween those offsets or the camera position. The left and right shifts
 * ease xShift toward plus or minus shiftRightLeft, and each cancels the other through their flags.
 * moveCameraIN and moveCameraOUT keep a nesting count, so only the first IN and the matching last
 * OUT tween the z depth. zoomManage switches between a slowed-time view at a fixed point, during
 * which following stops, and a return to the followed position that restores following and normal
 * time.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cameraFollow_START : MonoBehaviour
{
    public float xShift;
    public float yShift;
    public Transform target;
    private float shiftRightLeft;
    private float shiftTime;
    private int cameraInOutCounter;
    private bool flagIsZooming;
    private bool flagIsZoomingOut;
    private bool flagIsZoomingIn;
    private bool flagIsShiftingRight;
    private bool flagIsShiftingLeft;
    /// <summary>
    /// Set by the zoom-out and by setFlagDoNotFollow; it is cleared only at the end of a zoom-in
    /// that no new zoom-out has overtaken.
    /// </summary>
    private bool flagDoNotFollow;
    private float newPosX;
    private float oldPosX;

    public cameraFollow_START ()
    {
        shiftRightLeft = 1.5F;
        shiftTime = 5;
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
        if (flagDoNotFollow) {
            return;
        }
        // Only x and y follow the target; z is left alone, so the depth set by the zoom coroutines
        // persists.
        var posForX = transform.position;
        posForX.x = target.position.x + xShift;
        transform.position = posForX;
        var posForY = transform.position;
        posForY.y = target.position.y + yShift;
        transform.position = posForY;
        oldPosX = target.position.x;
    }

    public virtual IEnumerator moveCameraRight ()
    {
        // A second right shift is refused while the flag is set; a left shift clears it and ends
        // this one, as this one ends a left shift.
        if (flagIsShiftingRight) {
            yield break;
        }
        flagIsShiftingRight = true;
        flagIsShiftingLeft = false;
        float i = 0;
        float time = shiftTime;
        var rate = 1 / time;
        float startPos = xShift;
        // i grows by deltaTime/5 each frame, so at normal time the shift takes about 5 seconds;
        // Mathf.Lerp clamps any i above 1.
        while ((i < 1) && (flagIsShiftingRight)) {
            i += (Time.deltaTime * rate);
            xShift = Mathf.Lerp(startPos, shiftRightLeft, i);
            yield return null;
        }
    }

    public virtual IEnumerator moveCameraLeft ()
    {
        if (flagIsShiftingLeft) {
            yield break;
        }
        flagIsShiftingLeft = true;
        flagIsShiftingRight = false;
        float i = 0;
        float time = shiftTime;
        var rate = 1 / time;
        float startPos = xShift;
        while ((i < 1) && (flagIsShiftingLeft)) {
            i += (Time.deltaTime * rate);
            xShift = Mathf.Lerp(startPos, -shiftRightLeft, i);
            yield return null;
        }
    }

    public virtual IEnumerator moveCameraIN (float z)
    {
        // Calls nest: an IN while the count is already above zero only raises the count. For
        // example, IN, IN, OUT leaves the count at 1 and moves nothing on the OUT.
        if (++cameraInOutCounter == 1) {
            float i = 0;
            float time = 3;
            var rate = 1 / time;
            float endPos = -300;
            while (i < 1) {
                flagIsZooming = true;
                i += (Time.deltaTime * rate);
                var pos = transform.position;
                pos.z = Mathf.Lerp(z, endPos, i);
                transform.position = pos;
                yield return null;
            }
            flagIsZooming = false;
        }
    }

    public virtual IEnumerator moveCameraOUT (float z)
    {
        // Surplus OUT calls clamp the count at zero, so the z tween to -600 runs again on each of
        // them.
        if (--cameraInOutCounter < 0) {
            cameraInOutCounter = 0;
        }
        if (cameraInOutCounter == 0) {
            float i = 0;
            float time = 1;
            var rate = 1 / time;
            float endPos = -600;
            while (i < 1) {
                flagIsZooming = true;
                i += (Time.deltaTime * rate);
                var pos = transform.position;
                pos.z = Mathf.Lerp(z, endPos, i);
                transform.position = pos;
                yield return null;
            }
            flagIsZooming = false;
        }
    }

    public virtual void zoomManage (bool zoomYes)
    {
        if (zoomYes) {
            StartCoroutine(moveCameraZoomOUT(new Vector3(0, 90, -190)));
        } else {
            StartCoroutine(moveCameraZoomIN());
        }
    }

    public virtual IEnumerator moveCameraZoomOUT (Vector3 zoomOutPos)
    {
        flagDoNotFollow = true;
        flagIsZoomingIn = false;
        flagIsZoomingOut = true;
        // A timeScale of 0.2 scales deltaTime, so the extra factor of 5 below cancels it: i gains
        // about elapsed real seconds divided by 4.5, and the move takes roughly 4.5 real seconds.
        Time.timeScale = 0.2F;
        yield return null;
        float i = 0;
        float time = 4.5F;
        var rate = 1 / time;
        var currentPos = transform.position;
        // Stops early if moveCameraZoomIN clears flagIsZoomingOut.
        while ((i < 1) && (flagIsZoomingOut)) {
            i += Time.deltaTime * rate * 5;
            transform.position = Vector3.Lerp(currentPos, zoomOutPos, i);
            yield return null;
        }
    }

    public virtual IEnumerator moveCameraZoomIN ()
    {
        flagIsZoomingIn = true;
        flagIsZoomingOut = false;
        yield return null;
        float i = 0;
        float time = 1;
        var rate = 1 / time;
        var currentPos = transform.position;
        while ((i < 1) && (flagIsZoomingIn)) {
            // Time still runs at 0.2 here, so the factor of 5 makes this take about one real
            // second; the end point is recomputed from the target each frame, with z fixed at -13.
            i += Time.deltaTime * rate * 5;
            transform.position = Vector3.Lerp(currentPos, new Vector3(target.position.x + xShift, target.position.y + yShift, -13), i);
            yield return null;
        }
        // Following and normal time resume only if no new zoom-out started during this one.
        if (!flagIsZoomingOut) {
            flagDoNotFollow = false;
            Time.timeScale = 1;
        }
    }

    public virtual void setFlagDoNotFollow ()
    {
        flagDoNotFollow = true;
    }
}
