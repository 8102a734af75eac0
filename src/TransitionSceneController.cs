/*
 * Waits one second and then loads the next scene. It goes to "MainScene" when the stored scene
 * index is 7 or mainSceneToBeLoaded is set, otherwise to the build index after the stored one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionSceneController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(waitForSecThenGoNextScene());
    }


    IEnumerator waitForSecThenGoNextScene()
    {
        yield return new WaitForSeconds(1f);
        if (GameMenager.instance.indexOfScene == 7 || GlobalVariables.mainSceneToBeLoaded)
        {
            if (GlobalVariables.mainSceneToBeLoaded)
            {
                // MainSceneAlreadyLoadedOnce is cleared only when the main scene is requested
                // through the global flag, not when the stored index is 7.
                GameMenager.instance.MainSceneAlreadyLoadedOnce = false;
            }
            SceneManager.LoadScene("MainScene");
        }
        else
        { 
            // Loads by build order, so a stored index of 3 loads build index 4.
            SceneManager.LoadScene(GameMenager.instance.indexOfScene + 1);
        }
        // Cleared after LoadScene is called, so the flag affects only this one transition.
        GlobalVariables.mainSceneToBeLoaded = false;
    }
}
