/// <summary>
/// Shows one bullet of a counter as active or disabled.
/// </summary>
[System.Serializable]
public class jumpBullet : UnityEngine.MonoBehaviour
{
    public int bulletNum;
    public UnityEngine.Texture2D disabledTex;
    public UnityEngine.Texture2D activeTex;
    
    public void Start()
    {
    }
    
    public void Update()
    {
    }
    
    public void showBullet(int num)
    {
        // With bulletNum 3, any num of 3 or more shows activeTex.
        if (num >= bulletNum) guiTexture.texture = activeTex; else guiTexture.texture = disabledTex;
    }
    
}
