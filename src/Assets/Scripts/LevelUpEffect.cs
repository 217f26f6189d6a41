/*
 * Grows this object from zero to full x and y scale each time it is enabled; z is kept.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour {

    private UIDrawTexture sourceTexture;

    private Vector3 scale;

    private Vector3 pos;

    private bool init = false;

    void OnEnable()
    {
        sourceTexture = transform.gameObject.GetComponent<UIDrawTexture>();
        pos = transform.position;
        // Cleared here so the next Update collapses the scale to zero and the growth restarts on
        // every activation.
        init = false;
    }

    void Update()
    {
        if (!init)
        {
            transform.localScale = Vector3.zero;
            init = true;
        }
        scale = transform.localScale;
        // Grows by 0.2 per second, so reaching 1 takes about five seconds. It can end slightly
        // above 1.
        if (scale.x < 1)
        {
            Vector3 newScale = new Vector3(scale.x + Time.deltaTime * 0.2f, scale.y + Time.deltaTime * 0.2f, scale.z);
            transform.localScale = newScale;
            Debug.Log("!!!!! effect position = " + transform.position);
        }
    }
}
