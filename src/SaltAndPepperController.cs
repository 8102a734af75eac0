/*
 * Runs a circling mini game. Child objects tagged salt_pepper become an ordered list of
 * checkpoints, each told its index. Only the checkpoint flagged collBehindPassed can be passed
 * next. When one is passed, SaltPepperCollider calls changeIndexForNext, which arms the next
 * checkpoint. After the last one, a circle is taken off remainingTimes, and either a new circle
 * starts or the game ends. Ending disables the mill, hides its animation and calls
 * IngridientDragController.salt_pepper_finished. clicked follows the left mouse button.
 * DisableAllStars resets and silences the mill and deactivates every checkpoint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SaltAndPepperController : MonoBehaviour
{
    public List<GameObject> collidersForCircling;
    public int indexForNext;
    public int circleTimes;
    public int remainingTimes;
    public bool onRightPlaceForUse = false;
    public bool clicked = false;
    public bool clickedTutorial = false;
    public GameObject mill;
    bool MillEnabled = false;

    void Start()
    {
        int i = 0;
        // foreach over a Transform visits its direct children in hierarchy order, and that order
        // sets the order the checkpoints must be passed in.
        foreach(Transform t in transform)
        {
           if(t.gameObject.tag == "salt_pepper")
            {
                collidersForCircling.Add(t.gameObject);
                // Only the first checkpoint is armed at the start, so the circle has to begin
                // there.
                if(i == 0)
                    t.gameObject.GetComponent<SaltPepperCollider>().collBehindPassed = true;
                t.gameObject.GetComponent<SaltPepperCollider>().index = i;
                i++;
            }
        }
        // For example, a circleTimes of 3 requires three full passes over the checkpoints.
        remainingTimes = circleTimes;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            clicked = true;
        }
        if(Input.GetMouseButtonUp(0))
        {   
            clicked = false;
        }
    }

    public void CheckIfCircleFinished()
    {
    }

    public void changeIndexForNext()
    {
        indexForNext++;
        // Example with four checkpoints: passing index 3 raises indexForNext to 4. That equals
        // Count, so the pass counts as a finished circle instead of arming a checkpoint.
        if(indexForNext < collidersForCircling.Count)
            collidersForCircling[indexForNext].GetComponent<SaltPepperCollider>().collBehindPassed = true;
        else
        {
            remainingTimes--;
            if(remainingTimes > 0)
            {
                startNewCircle();
            }
            else
            {
                Debug.Log("FINISH");
                mill.GetComponent<MillLunch>().enabled = false;
                GetComponent<IngridientDragController>().salt_pepper_finished();
                mill.GetComponent<MillLunch>().forAnimation.GetComponent<Animator>().enabled = false;
                mill.GetComponent<MillLunch>().forAnimation.GetComponent<Image>().enabled = false;
            }
        }
    }

    void startNewCircle()
    {
        foreach(GameObject g in collidersForCircling)
        {
            // Shows every checkpoint again after PassedColl hid them. It also resets the index to
            // 0 and arms the first checkpoint for the next circle.
            g.GetComponent<Image>().enabled = true;
            indexForNext = 0;
            collidersForCircling[indexForNext].GetComponent<SaltPepperCollider>().collBehindPassed = true;
        }
    }

    public void DisableAllStars()
    {
        // Puts the mill back to zero rotation before the checkpoints are switched off.
        mill.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        mill.GetComponent<MillLunch>().forAnimation.GetComponent<AudioSource>().enabled = false;
        foreach(GameObject g in collidersForCircling)
        {
            g.active = false;
        }
    }
}
