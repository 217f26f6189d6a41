/*
 * On each activation, shows the rate-us button only when rating is not done and the custom popup
 * is allowed, then deactivates this object after time seconds.
 */
using UnityEngine;

public class CloseThroughTime : MonoBehaviour
{
    public GameObject rateUsButton;
    public float time = 3.0f;
    void OnEnable()
    {
        if (PlayerPrefs.GetString("RateUsDone") != "true" && PlayerPrefs.GetString("CanshowCustomPopup") == "YES")
            rateUsButton.SetActive(true);
        else
            rateUsButton.SetActive(false);

        Invoke("Close", time);
    }
    void Close()
    {
        gameObject.SetActive(false);
    }
}
