/*
 * Shows a topping hint after seven idle seconds: waitFor7sec counts seconds in counter, and at 7
 * it enables the Animator and plays "action". Other buttons reset counter to 0 to restart the
 * count, startCounterAgain restarts it from scratch, and stopAll ends it for good by deactivating
 * the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToppingTutorial : MonoBehaviour
{
    public bool stopTutorial = false;
    public int counter = 0;
    public ToppingCategoryBtn tcB;
    public GameObject contentInScroll;
    public Transform pizzaTutorialPoint;
    public Vector3 startPos;
    /// <summary>
    /// On the first playthrough startTutorial also switches the shop to the meat button's category.
    /// </summary>
    private bool firstTime = true;
    public bool tuorialInThisSceneEnabled = true;
    // Start is called before the first frame update
    void Start()
    {
        this.startPos = this.gameObject.transform.position;
        StartCoroutine("waitFor7sec");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Restarts only while the object is active, so after stopAll deactivates it this does nothing
    /// further.
    /// </summary>
    public void startCounterAgain()
    {
        this.StopAllCoroutines();
        Debug.Log("START AGAIN");
        this.GetComponent<Animator>().enabled = false;
        this.counter = 0;
        this.transform.GetChild(0).gameObject.active = false;
        this.transform.GetChild(1).gameObject.active = false;
        if(this.gameObject.active)
            StartCoroutine("waitFor7sec");

    }

    private void startTutorial()
    {
        if(tuorialInThisSceneEnabled)
        {
            if (firstTime)
            {
                Camera.main.GetComponent<CheeseToppingSceneController>().ChangeCategory(Camera.main.GetComponent<CheeseToppingSceneController>().meatBtnCat.GetComponent<ToppingCategoryBtn>().topping_category);
                firstTime = false;
            }
            this.GetComponent<Animator>().Play("action");
        }
    }


    /// <summary>
    /// The enabled and stopped flags are checked only on entry. If stopTutorial turns true later,
    /// the loop keeps waiting each second without advancing counter. If counter is pushed past 7
    /// from outside, the loop ends without playing.
    /// </summary>
    public System.Collections.IEnumerator waitFor7sec()
    {
        if(tuorialInThisSceneEnabled)
        if(!stopTutorial)
        {
            Debug.Log("waitFor7sec");
            while(counter < 7)
            {
                yield return new WaitForSeconds(1);
                if(!this.stopTutorial)
                    counter += 1;
            }
            if(counter == 7)
            {
                this.GetComponent<Animator>().enabled = true;
                startTutorial();
            }
        }

    }

    public void stopAll()
    {
        this.stopTutorial = true;
        this.StopAllCoroutines();
        this.gameObject.active = false;
    }
}
