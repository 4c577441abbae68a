/*
 * Pauses the game behind a tap overlay and resumes it on a touch. Start lifts this object to y
 * 0.5, sets its guiTapToContinue child to local y 0.1 and stops time. One frame later it disables
 * the CameraGUI camera. touch, unless flagCanNotTouch is set, drops the overlay to y -5 and
 * restores time. After half a second it offers the level tutorial and re-enables CameraGUI, so
 * touch needs Start to have finished.
 */
using System;

[Serializable]
public class adsLoad : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject tutorial;
    private UnityEngine.GameObject tapImg;
    private bool flagCanNotTouch;
    private UnityEngine.Camera cameraGUI;

    public virtual void Awake()
    {}

    public virtual System.Collections.IEnumerator Start()
    {
        UnityEngine.Vector3 position = transform.position;
        position.y = 0.5f;
        transform.position = position;
        foreach (UnityEngine.Transform child in transform)
        {
            if (child.name == "guiTapToContinue")
            {
                tapImg = child.gameObject;
            }
        }
        UnityEngine.Time.timeScale = 0;
        UnityEngine.Vector3 tapPosition = tapImg.transform.localPosition;
        tapPosition.y = 0.1f;
        tapImg.transform.localPosition = tapPosition;
        yield return null;
        cameraGUI = UnityEngine.GameObject.Find("CameraGUI").camera;
        cameraGUI.enabled = false;
    }

    public virtual System.Collections.IEnumerator touch()
    {
        if (flagCanNotTouch)
            yield break;
        UnityEngine.Vector3 position = transform.position;
        position.y = -5;
        transform.position = position;
        UnityEngine.Time.timeScale = 1;
        print("Time.timeScale = 1");
        yield return new UnityEngine.WaitForSeconds(0.5f);
        showTutorial();
        cameraGUI.enabled = true;
    }

    public virtual void showTutorial()
    {
        if (this.tutorial != null)
        {
            // Spawns the tutorial only while this level's key, such as s3Tutorial in level s3, is
            // 1, and resets it to 0 so it spawns once.
            if (UnityEngine.PlayerPrefs.GetInt(UnityEngine.Application.loadedLevelName + "Tutorial") != 1)
                return;
            UnityEngine.PlayerPrefs.SetInt(UnityEngine.Application.loadedLevelName + "Tutorial", 0);
            UnityEngine.Object.Instantiate(this.tutorial);
        }
    }
}
