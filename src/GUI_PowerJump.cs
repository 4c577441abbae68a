/*
 * Passes a count to each direct child through the showBullet message; Start and Update do nothing.
 */
using System;

[Serializable]
public class GUI_PowerJump : UnityEngine.MonoBehaviour
{
    private int numOfBullets;

    public virtual void Start()
    {}

    public virtual void Update()
    {}

    public virtual void setNumOfBullets(int num)
    {
        foreach (UnityEngine.Transform child in transform)
            child.gameObject.SendMessage("showBullet", num);
    }
}
