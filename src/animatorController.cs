/*
 * Has one public method, which loads the scene named TransitionScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animatorController : MonoBehaviour
{
    public void GoNextScene()
    {
        SceneManager.LoadScene("TransitionScene");
    }
}
