/*
 * Shows a hint that runs along the points list for the dough-stretching step after seven counted
 * seconds. waitFor7sec parks the hint at startPoint, hides it and counts. ShowTutorial moves along
 * one segment per run and restarts itself for the next segment until the list ends, then resets
 * and starts waiting again. Start turns the hint off in the MakeDough scene when that scene's
 * controller has tutorials disabled. Update holds the counter at zero while tutorialEnabled is
 * false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DoughStretchTutorial : MonoBehaviour
{
    public int counter = 0;
    public GameObject startPoint,pointUp, pointDown;
    public Image image;
    public bool tutorialEnabled = true;

    public List<GameObject> points;
    int index = 0;

    public bool tuorialInThisSceneEnabled = true;

    void Start()
    {
        image = GetComponent<Image>();
        image.enabled = false;
        // In MakeDough this follows the controller's tutorialsEnabled; in any other scene it is
        // true.
        tuorialInThisSceneEnabled = CheckIfTutorialsEnabled();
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

    public bool CheckIfTutorialsEnabled()
    {
        if(SceneManager.GetActiveScene().name == "MakeDough")
        {
          if(!Camera.main.GetComponent<DoughSceneController>().tutorialsEnabled)
                return false;
        }
         return true;
    }

      IEnumerator waitFor7sec()
    {
        if (tuorialInThisSceneEnabled)
        {
            if (image == null)
                image = GetComponent<Image>();

            this.transform.position = startPoint.transform.position;
            image.enabled = false;

            Debug.Log("waitFor7sec");
            while (counter < 7)
            {
                yield return new WaitForSeconds(1f);
                if (tutorialEnabled)
                    counter++;
            }
            // The count can only leave the loop at exactly 7, so this check passes whenever the
            // loop finishes.
            if (counter == 7)
            {
                StartCoroutine("ShowTutorial");
            }
        }        
    }

    public IEnumerator ShowTutorial()
    {
        if (image != null)
            image.enabled = true;
        else
        {
            image = GetComponent<Image>();
            image.enabled = true;
        }
        float moveTime = 0f;
        counter = 0;
        while (moveTime < 2 && tutorialEnabled)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // The first segment eases from the current position toward points[1] with a factor of
            // at most 2/6 per frame, so it approaches without snapping. Later segments go in a
            // straight line from points[index] to points[index + 1] and arrive after one second.
            if (index == 0)
                this.transform.position = Vector3.Lerp(this.transform.position, points[index + 1].transform.position, (moveTime / 6));
            else
                this.transform.position = Vector3.Lerp(points[index].transform.position, points[index + 1].transform.position, (moveTime));
        }
        counter = 0;


        // With four points the segments run 0→1, 1→2 and 2→3. At index 2 the check 4 < 4 fails, so
        // the cycle resets.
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
            this.transform.position = startPoint.transform.position;
        }
    }
}
