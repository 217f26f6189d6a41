using UnityEngine;

public class LevelUpView : MonoBehaviour 
{
    void OnEnable()
    {
    }
    void Update()
    {
        //only visible if you play
        if (GameManager.instance.gameMode == GameManager.GameMode.ViewMenu)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
