/// <summary>
/// Counts a level's time down one second at a time. Start finds the Seconds and Managers objects,
/// sends giveLvlTime to Managers, waits a frame and starts timer. getLvlTime stores the time, timer
/// draws minutes and seconds until myTime falls below zero or gameOver is set, and stopTimer
/// reports the last shown time to Managers.
/// </summary>
[System.Serializable]
public class Timer : UnityEngine.MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        yield return null;
        secondsObj = UnityEngine.GameObject.Find("Seconds");
        managers = UnityEngine.GameObject.Find("Managers");
        managers.SendMessage("giveLvlTime");
        // A second frame passes before timer first reads myTime.
        yield return null;
        StartCoroutine_Auto(this.timer());
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator timer()
    {
        string minutesStr = null;
        string secondsStr = null;
        while (!gameOver)
        {
            // For myTime 125 this gives minutes 2 and seconds 5, drawn as "2" and "05".
            minutes = (int) (myTime / 60);
            seconds = (int) (myTime % 60);
            minutesStr = string.Format("{0:0}", minutes);
            secondsStr = string.Format("{0:00}", seconds);
            gameObject.SendMessage("drawDigits", minutesStr);
            secondsObj.SendMessage("drawDigits", secondsStr);
            yield return new UnityEngine.WaitForSeconds(1);
            myTime--;
            // 0 is still shown; the loop ends one second later at -1.
            if (!(myTime >= 0))
                gameOver = true;
        }
    }

    public virtual void stopTimer()
    {
        gameOver = true;
        // Uses the last drawn minutes and seconds, not myTime, which may already be one lower.
        float _time = minutes * 60 + seconds;
        managers.SendMessage("getTimeLeft", _time);
    }

    public virtual void getLvlTime(float _time)
    {
        myTime = _time;
    }

    private float myTime;

    private UnityEngine.GameObject secondsObj;

    private UnityEngine.GameObject managers;

    private int minutes;

    private int seconds;

    private bool gameOver;
}
