/*
 * Once at Start, moves this object to the world point under Target's UIBase rectangle, as seen
 * through the camera on UIManager.
 */
using UnityEngine;

public class ShakeReposition : MonoBehaviour {
    public GameObject Target;
    void Start()
    {
        if (UIManager.instance)
        {
            Camera camera = UIManager.instance.transform.gameObject.GetComponent<Camera>();
            if (camera != null && Target)
            {
                UIBase uiBase = Target.GetComponent<UIBase>();
                if (uiBase != null)
                {
                    Vector2 pos = new Vector2(uiBase.RectElement.x, uiBase.RectElement.y);

                    // RectElement's y counts from the top, while screen points count from the
                    // bottom. With a height of 1080 and y 100, the screen y is 980. Depth is the
                    // near clip plane.
                    Vector3 vec = camera.ScreenToWorldPoint(new Vector3(pos.x, Screen.height - pos.y, camera.nearClipPlane));
                    // Keeps this object's own z.
                    transform.position = new Vector3(vec.x, vec.y, transform.position.z);
                }
            }
        }
    }
}
