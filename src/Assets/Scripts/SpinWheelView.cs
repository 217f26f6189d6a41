/*
 * Switches the game to ViewMenu while this view is enabled and restores the previous mode when it
 * is disabled.
 */
using UnityEngine;

public class SpinWheelView : MonoBehaviour 
{
    private GameManager.GameMode mOldMode;

    void OnEnable()
    {
        mOldMode = GameManager.instance.gameMode;
        GameManager.instance.gameMode = GameManager.GameMode.ViewMenu;
    }

    void OnDisable()
    {
        GameManager.instance.gameMode = mOldMode;
    }
}
