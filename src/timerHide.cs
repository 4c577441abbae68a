/// <summary>
/// Removes this object at start when the stored TimedMode preference equals 1.
/// </summary>
[System.Serializable]
public class timerHide : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        if (UnityEngine.PlayerPrefs.GetInt("TimedMode") == 1)
            UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Update()
    {
    }
}
