/*
 * Shows the cheese hint animation after seven idle seconds. waitFor7sec disables the Animator and
 * counts whole seconds in counter while stopTutorial is false. At seven it enables the Animator
 * and plays action. startCourAgain stops any running wait, zeroes the counter, plays df, and
 * starts a new wait if the object is active. Setting counter to 0 from outside extends a wait that
 * is already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class CheeseTutorial : MonoBehaviour
{

    public bool stopTutorial = false;
     public int counter = 0;
     public Vector3 startPos;
        public Transform pointOfPizza;
    public bool tuorialInThisSceneEnabled = true;

    void Start()
    {
        startPos = gameObject.transform.position;

    }

    void Update()
    {
    
    }

    public void startCourAgain()
    {
        StopAllCoroutines();
        counter = 0;
        GetComponent<Animator>().Play("df");

        if (gameObject.active)StartCoroutine("waitFor7sec");
    }

    void startTutorial()
    {
        if (tuorialInThisSceneEnabled)
        {
            counter = 0;
            Debug.Log("Tutorial start");
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("action");
        }

	}

    public IEnumerator waitFor7sec()
    {
		
		if (tuorialInThisSceneEnabled)
        {
			
		GetComponent<Animator>().enabled = false;
			if (!stopTutorial)
			{
				Debug.Log("waitFor7sec");
				while (counter < 7)
				{
					yield return new WaitForSeconds(1);
					if(!stopTutorial)counter++;
				}
				// Fires only when counter is exactly 7. Once stopTutorial is set, the counter
				// stops rising and the loop keeps waiting one second at a time.
				if (counter == 7)
				{
					startTutorial();
				}
			}
		}
    }
}
