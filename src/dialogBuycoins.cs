/*
 * A dialog whose Start only waits one frame and whose other methods do nothing.
 */
using System;

[Serializable]
public class dialogBuycoins : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject zeds;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return null;
    }

    public virtual void zedsDraw()
    {}

    public virtual void refresh()
    {}
}
