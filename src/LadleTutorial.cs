/*
 * Animates an on-screen hint that shows how to use the ladle after the player has been idle.
 * waitFor7sec counts whole seconds while tutorialEnabled is true and, on reaching 7, starts
 * ShowTutorial2. ShowTutorial2 moves the hint from points[0] to points[1] and then plays the
 * "ladleMixing" animation. Ladle turns tutorialEnabled off when a drag begins and back on, with
 * counter reset, when it ends; while it is off, Update keeps the hint hidden at points[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class LadleTutorial : MonoBehaviour
{

    public Image image;

    /// <summary>
    /// Seconds of idle time counted by waitFor7sec. Ladle and Update reset it to 0, which restarts
    /// the 7 s wait.
    /// </summary>
    public int counter = 0;

    public bool tutorialEnabled = true;

    public GameObject startPoint;
    public List<GameObject> points;

    public int index = 0;
    /// <summary>
    /// Copy of the scene controller's tutorialsEnabled, taken in Start; when it is false, both
    /// waitFor7sec and ShowTutorial2 do nothing.
    /// </summary>
    public bool tuorialInThisSceneEnabled = true;
    
    void Start()
    {

        tuorialInThisSceneEnabled = CheckIfTutorialsEnabled();

    }


    /// <summary>
    /// points needs at least one entry whenever the image is assigned and the tutorial is disabled.
    /// </summary>
    void Update()
    {

        if (image != null)
        {
            if (!tutorialEnabled)
            {
                image.enabled = false;
                counter = 0;
                transform.position = points[0].transform.position;
            }
        }


    }


    /// <summary>
    /// Scenes other than the dough and sauce scenes count as enabled.
    /// </summary>
    public bool CheckIfTutorialsEnabled() {
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (!Camera.main.GetComponent<DoughSceneController>().tutorialsEnabled) return false;
        }else if(SceneManager.GetActiveScene().name == "MakeSauce")
        {
            if (!Camera.main.GetComponent<SauceSceneCotroller>().tutorialsEnabled) return false;
        }
        return true;
    }

    IEnumerator waitFor7sec()
    {

        if (tuorialInThisSceneEnabled) {
            image.enabled = false;
            transform.GetChild(0).gameObject.active = false;

            Debug.Log("waitFor7sec");

            // Seconds pass without being counted while the tutorial is disabled, and Update zeroes
            // counter in the meantime, so the hint needs 7 seconds in a row of enabled idle time.
            while (counter < 7)
            {
                yield return new WaitForSeconds(1f);
                if (tutorialEnabled)
                    counter++;
            }

            if (counter == 7) {
                StartCoroutine("ShowTutorial2");
            }

        }


    }

    public IEnumerator ShowTutorial2()
    {
        if (tuorialInThisSceneEnabled) {

        Debug.Log("Pocinje");

        if (image != null)
            image.enabled = true;
        else
        {
            image = GetComponent<Image>();
            image.enabled = true;
        }

        // The Animator is off while the code moves the transform and is turned back on to play the
        // mixing loop.
        GetComponent<Animator>().enabled = false;


        transform.GetChild(0).gameObject.active = true;
        float moveTime = 0f;

        counter = 0;


        while (moveTime < 2f && tutorialEnabled)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            // t is moveTime itself, so the hint reaches points[1] after 1 s, and the exact-match
            // check ends the loop there instead of waiting the full 2 s.
            transform.position = Vector3.Lerp(points[0].transform.position, points[1].transform.position, moveTime);
            if (transform.position.x == points[1].transform.position.x && transform.position.y == points[1].transform.position.y)
                moveTime = 2f;
        }

        GetComponent<Animator>().enabled = true;

        // If a drag disabled the tutorial during the move, the loop stopped early and no animation
        // is played.
        if (tutorialEnabled) {


            GetComponent<Animator>().Play("ladleMixing");
        }
        }
    }

    /// <summary>
    /// Returns the hint to its idle state and restarts the 7 s wait; image must already be
    /// assigned.
    /// </summary>
    public void goBackAndWait7Sec()
    {
        transform.GetChild(0).gameObject.active = false;
        GetComponent<Animator>().Play("entry");
        GetComponent<Animator>().enabled = false;
        StartCoroutine("waitFor7sec");
        image.enabled = false;
        index = 0;
        transform.position = points[0].transform.position;


    }

    public void startTutorial()
    {
        StartCoroutine("waitFor7sec");
    }
    public void startTutorialImidiatly() {

        // Reads the dough scene controller's flag, not tuorialInThisSceneEnabled.
        if(Camera.main.GetComponent<DoughSceneController>().tutorialsEnabled)
        StartCoroutine("ShowTutorial2");
    }

    /// <summary>
    /// Walks the hint along points one segment per call and restarts itself with index+1. With four
    /// points it moves 0→1, 1→2 and 2→3; index+2 then equals 4, so it hides the hint and starts
    /// waitFor7sec.
    /// </summary>
    public IEnumerator ShowTutorial()
    {
        Debug.Log("Pocinje");

        if (image != null)
            image.enabled = true;
        else
        {
            image = GetComponent<Image>();
            image.enabled = true;
        }


        transform.GetChild(0).gameObject.active = true;
        float moveTime = 0f;

        counter = 0;

        if (index == 0)
        {
            // The first segment uses moveTime/2 and takes the full 2 s. Later segments use
            // moveTime*2, arrive after 0.5 s and rest at the end point for the rest of the loop.
            while (moveTime < 2f && tutorialEnabled)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();


                transform.position = Vector3.Lerp(points[0].transform.position, points[index + 1].transform.position, moveTime / 2);

            }
        }
        else
        {
            while (moveTime < 2f && tutorialEnabled)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();

                transform.position = Vector3.Lerp(points[index].transform.position, points[index + 1].transform.position, moveTime * 2);

            }
        }


        counter = 0;

        if (index + 1 < points.Count && index + 2 < points.Count)
        {
            index++;
            StartCoroutine("ShowTutorial");

        }
        else
        {

            StartCoroutine("waitFor7sec");
            image.enabled = false;
            index = 0;
            transform.position = points[0].transform.position;

        }


    }




}
