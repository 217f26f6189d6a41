/*
 * Activates every listed object when this one is enabled and deactivates them when it is disabled.
 */
using UnityEngine;

public class EnableDisableGo : MonoBehaviour {
    public GameObject[] EnableObjects;
    void OnEnable () {
        if(EnableObjects.Length>0){
            foreach (GameObject obj in EnableObjects) {
                obj.SetActive(true);
            }
        }
    }
    void OnDisable () {
        if(EnableObjects.Length>0){
            foreach (GameObject obj in EnableObjects) {
                // Objects already destroyed test false and are skipped during teardown.
                if(obj)
                    obj.SetActive(false);
            }
        }
    }
}
