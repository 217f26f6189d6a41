/*
 * Holds one AppMenu in a static field and keeps it alive across scene loads; UserName defaults to
 * "Anonymous".
 */
using UnityEngine;

public class AppMenu : MonoBehaviour
{
    public static AppMenu instance;
    public static string UserName = "Anonymous";

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        Debug.Log("Unity : AppMenu.Start()");
    }
    public void ShowPromotion()
    {
    }
}
