/// <summary>
/// Holds play behind a tutorial screen. Start hides the GUI tree, shows both kinoramka objects and
/// nearly stops time. touch restores time scale 1, reactivates the GUI and destroys this object.
/// </summary>
[System.Serializable]
public class tutorial : UnityEngine.MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        gui = UnityEngine.GameObject.Find("GUI");
        kinoramka1 = UnityEngine.GameObject.Find("kinoramka1");
        kinoramka2 = UnityEngine.GameObject.Find("kinoramka2");
        gui.SetActiveRecursively(false);
        kinoramka1.active = true;
        kinoramka2.active = true;
        UnityEngine.Time.timeScale = 0.000001f;
        yield return new UnityEngine.WaitForSeconds(0.000001f);
    }

    public virtual void touch()
    {
        UnityEngine.Time.timeScale = 1;
        gui.SetActiveRecursively(true);
        UnityEngine.Object.Destroy(gameObject);
    }

    private UnityEngine.GameObject gui;

    private UnityEngine.GameObject kinoramka1;

    private UnityEngine.GameObject kinoramka2;
}
