/*
 * Sets GameManager's mode to setMode while this object is enabled and back to Playing when it is
 * disabled.
 */
using UnityEngine;

public class SetGameMode : MonoBehaviour {
	public enum SetMode
	{
		Welcome= 0,
		Playing = 1,
		ViewMenu = 2,
	};
    public SetMode setMode;


    void OnEnable()
    {
        if (GameManager.instance)
        {
            // The cast is by number, so Welcome, Playing and ViewMenu must keep GameMode's values
            // 0, 1 and 2.
            GameManager.instance.gameMode = (GameManager.GameMode)setMode;
        }
    }
    void OnDisable()
    {
        if (GameManager.instance)
        {
            GameManager.instance.gameMode = GameManager.GameMode.Playing;
        }
    }

}
