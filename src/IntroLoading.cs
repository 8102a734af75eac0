/*
 * Waits a fixed 2.5 seconds after the scene starts, then loads the scene named in sceneToLoad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroLoading : MonoBehaviour
{
    public string sceneToLoad = "Splash";
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(sceneToLoad);
    }


}
