/*
 * Each frame shows its children outside ViewMenu and hides them inside it.
 */
using UnityEngine;

public class LevelUpView : MonoBehaviour 
{
    void OnEnable()
    {
    }
    void Update()
    {
        //only visible if you play
        foreach (Transform child in transform)
            child.gameObject.SetActive(GameManager.instance.gameMode != GameManager.GameMode.ViewMenu);
    }
}
