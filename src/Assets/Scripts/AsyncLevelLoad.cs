/*
 * Waits one second after the scene starts, then loads the "MainGame" scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class AsyncLevelLoad : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LoadLevel());
    }

    IEnumerator LoadLevel()
    {
        yield return new WaitForSeconds(1);
        AsyncOperation async = Application.LoadLevelAsync("MainGame");
        // Yielding the AsyncOperation suspends the coroutine until the load finishes.
        yield return async;
    }
}
