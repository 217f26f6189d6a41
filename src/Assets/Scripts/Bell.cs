/*
 * Drives a power bell: an Image fill level charges through CheckBell and is spent in 0.33 steps by
 * SetPress. Each spent charge shakes the main bet through GameManager and plays the shake sound.
 * While at least one charge is stored, Update keeps a coroutine pulsing the bell's scale. Awake
 * must find GameManager and have Indicator assigned before any of this can run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Bell : MonoBehaviour
{
    //Game Manager instance
    private GameManager gameManager;
    //Power indicator
    public Image Indicator;
    //Bell original size
    private Vector3 OriginalSize;
    //Animation helper var
    private int animNumber;
    /// <summary>
    /// True while the pulse coroutine chain is meant to run; Update sets and clears it.
    /// </summary>
    private Boolean animating;

    //Power indicator speed decrementation
    public float SpeedDecrement = 5.0f;


    void Awake()
    {
        gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        if (gameManager == null)
        {
            Debug.LogError("GameManager is not found!");
        }
        if (Indicator == null)
        {
            Debug.LogError("Indicator is not assigned!");
        }
        // Saved so the pulse and SetPress can restore the unshrunk scale.
        OriginalSize = this.gameObject.transform.localScale;
        animNumber = 1;
        animating = false;

    }
    //Bell pressment
    public void SetPress()
    {
        // A press counts only with a full charge stored; a weaker press just resets the scale
        // below.
        if (Indicator.fillAmount >= 0.33f)
        {
            gameManager.VibroCollisionCount = 20;
            gameManager.VibrateMainBet();
            Decrement();
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_Shake, transform.position);
            }
        }
        // Always restores the scale, so a press during the shrunk half of the pulse does not leave
        // the bell small.
        this.gameObject.transform.localScale = OriginalSize;
    }

    /// <summary>
    /// Each call adds one step of charge; the caller decides how often it runs.
    /// </summary>
    public void CheckBell()
    {
        Increment();
    }

    //Indicator fillAmount incrementation
    private void Increment()
    {
        if (Indicator.fillAmount != 1.0f)
        {
            // Each call adds deltaTime*SpeedDecrement/100. With the default 5 and one call per
            // frame that is 0.05 per second, so one 0.33 charge takes about 6.6 seconds.
            Indicator.fillAmount += ((Time.deltaTime * SpeedDecrement) / 100.0f);
        }
    }

    //Indicator fillAmount decrementation
    private void Decrement()
    {
        Indicator.fillAmount -= 0.33f;
    }

    void Update()
    {
        // Starts the pulse once when the fill crosses 0.33, and clears the flag when it drops
        // below.
        if ((Indicator.fillAmount >= 0.33f) && (animating == false))
        {
            animating = true;
            StartCoroutine(startAnim());
        }
        else if ((Indicator.fillAmount < 0.33f) && animating == true)
        {
            StopCoroutine(startAnim());
            animating = false;
        }

    }


    /// <summary>
    /// Every 0.35 seconds it alternates between dividing the scale by 1.2 and restoring
    /// OriginalSize, then starts itself again. The chain ends when a new run begins with animating
    /// false.
    /// </summary>
    private IEnumerator startAnim()
    {
        if (animating == true)
        {
            yield return new WaitForSeconds(0.35f);
            //The Bell animation (Runs from 1-2-1-2)
            if (animNumber == 1)
            {
                this.gameObject.transform.localScale = this.gameObject.transform.localScale / 1.2f;
                animNumber = 2;
            }
            else if (animNumber == 2)
            {
                this.gameObject.transform.localScale = OriginalSize;
                animNumber = 1;
            }
            StopCoroutine(startAnim());
            StartCoroutine(startAnim());
        }
    }
}
