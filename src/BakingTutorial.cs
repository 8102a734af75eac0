using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Hides scene objects while the baking hint animation plays, then replays the hint after an idle
/// wait each time it has been shown; it stops waiting once baking starts.
/// </summary>
public class BakingTutorial : MonoBehaviour
{
    [Header("Obejcts to hide while animation is running")]
    public GameObject obj1;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5;
    public Transform heaters;
    public Transform OnOff;
    public Transform temperature;
    public Vector3 startPos;
    public Transform pointOfPizza;
    public bool stopTutorial = false;
    public int counter = 0;
    public bool bakingStartedStopTutorial = false;
    public GameObject buttonClock;
    public bool tutorialPlaying = false;
    bool alreadyPlayed = false;
    public bool tuorialInThisSceneEnabled = true;
    void Start()
    {
        startPos = gameObject.transform.position;
        // The first hint waits only one second; later replays go through waitFor7Sec after
        // ShowElements.
        StartCoroutine("waitFor1Sec");

    }

    private void Update()
    {
     
    }

    /// <summary>
    /// Locks the clock button so baking cannot start while the hint animation covers the scene.
    /// </summary>
    public void HideElements()
    {
        tutorialPlaying = true;
        buttonClock.GetComponent<Button>().interactable = false;
        obj1.active = false;
        obj2.active = false;
        obj3.active = false;
        obj4.active = false;
        obj5.active = false;

    }
    public void ShowElements()
    {
        tutorialPlaying = false;
        buttonClock.GetComponent<Button>().interactable = true;
        obj1.active = true;
        obj2.active = true;
        obj3.active = true;
        obj4.active = true;
        obj5.active = true;
        GetComponent<Animator>().Play("def");
        // Stops any pending wait before starting a new one, so only one countdown runs at a time.
        StopAllCoroutines();
        alreadyPlayed = false;
        // StartCoroutine fails on an inactive object, hence the active check.
        if(gameObject.active)StartCoroutine("waitFor7Sec");

    }

    IEnumerator waitFor7Sec()
    {
        if (tuorialInThisSceneEnabled)
        {
            // alreadyPlayed is set by whichever wait runs first; ShowElements clears it, so the
            // hint replays after each seven idle seconds.
            if (!alreadyPlayed)
            {
                alreadyPlayed = true;
                counter = 0;

                while (counter < 7)
                {
                    // Once baking starts, this loop ends together with every other coroutine on
                    // this object.
                    if (!bakingStartedStopTutorial)
                    {
                        yield return new WaitForSeconds(1);
                        counter++;
                    }
                    else { StopAllCoroutines(); yield break; }
                }
                // Re-checked after the wait because the scene flag can be switched off during the
                // countdown.
                if (tuorialInThisSceneEnabled) GetComponent<Animator>().Play("action");

            }
        }
    }
    IEnumerator waitFor1Sec()
    {
        if (tuorialInThisSceneEnabled)
        {
            if (!alreadyPlayed)
            {
                alreadyPlayed = true;
                counter = 0;

                while (counter < 1)
                {
                    if (!bakingStartedStopTutorial)
                    {
                        yield return new WaitForSeconds(1);
                        counter++;
                    }
                    else { StopAllCoroutines(); yield break; }
                }
                if (tuorialInThisSceneEnabled) GetComponent<Animator>().Play("action");

            }
        }
    }
}
