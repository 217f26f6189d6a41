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
            foreach (Transform child in transform)
                child.gameObject.SetActive(false);
        }
        else
        {
            foreach (Transform child in transform)
                child.gameObject.SetActive(true);
        }
    }
}
