/*
 * Drives a hint image that waits until seven counted seconds have passed, then slides from point1
 * to point2, and keeps repeating while the tutorial stays on. ChangePoints sets the path and
 * restarts the wait. waitFor7sec adds one per second while tutorialEnabled is true, then starts
 * ShowTutorial, which moves the image for two seconds and hands control back to waitFor7sec.
 * Update hides the image, clears the counter and parks it at startPoint whenever tutorialEnabled
 * is false. tuorialInThisSceneEnabled gates both coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CuttingTutorial : MonoBehaviour
{
    /// <summary>
    /// Seconds counted toward the seven-second threshold; both coroutines share it, and Update and
    /// ShowTutorial reset it to zero.
    /// </summary>
    public int counter = 0;
    public GameObject startPoint, point1, point2;
    public Image image;
    public bool tutorialEnabled = true;
    public GameObject HolderForCut;
    int index = 0;
    public bool tuorialInThisSceneEnabled = true;

    private void Start()
    {
        image = GetComponent<Image>();
    }

    public void ChangePoints(GameObject p1, GameObject p2)
    {
        point1 = p1;
        point2 = p2;
        this.transform.position = point1.transform.position;
        // Making the hint the last sibling draws it above every other child of the same parent.
        this.transform.SetSiblingIndex(this.transform.parent.childCount - 1);
        // Only one wait runs at a time. Coroutines cannot start on an inactive object, so the hint
        // only begins once the object is active.
        StopAllCoroutines();
        if(this.gameObject.active)
            StartCoroutine("waitFor7sec");
    }

    void Update()
    {
        if(image != null)        
        {           
            if (!tutorialEnabled)
            {
               
                image.enabled = false;
                counter = 0;
                this.transform.position = startPoint.transform.position;
            }
        }
    }

   
    IEnumerator waitFor7sec()
    {
        // When this flag is false the coroutine ends at once and the hint never shows.
        if (tuorialInThisSceneEnabled)
        {
            this.transform.SetSiblingIndex(this.transform.parent.childCount - 1);
            Debug.Log("waitFor7sec");
            while (counter < 7)
            {
                // While tutorialEnabled is false the count does not rise, and Update holds it at
                // zero, so the full seven seconds start again once the tutorial is back on.
                yield return new WaitForSeconds(1f);
                if (tutorialEnabled)
                    counter++;
            }
            if (counter == 7)
            {
                StartCoroutine("ShowTutorial");
            }
        }
    }

    public IEnumerator ShowTutorial()
    {
        if (tuorialInThisSceneEnabled)
        {
            if (image != null)
                image.enabled = true;
            else{
                image = GetComponent<Image>();
                image.enabled = true;
            }
            float moveTime = 0f;
            counter = 0;
            this.transform.position = point1.transform.position;
            // The slide lasts two seconds and moveTime / 2 runs the Lerp factor from 0 to 1; for
            // example, at 1 s the image sits halfway between point1 and point2. Turning
            // tutorialEnabled off ends the slide early.
            while (moveTime < 2 && tutorialEnabled)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
                this.transform.position = Vector3.Lerp(point1.transform.position, point2.transform.position, moveTime / 2);
            }
            counter = 0;
            // Starting the wait again makes the hint repeat every cycle until the tutorial is
            // switched off.
            StartCoroutine("waitFor7sec");   
            image.enabled = false;
            index = 0;
        }
    }
}
