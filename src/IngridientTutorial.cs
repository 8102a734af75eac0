/*
 * Drives an animated hint image for the dough and sauce scenes. A countdown coroutine (waitFor7sec
 * or waitFor1sec) counts whole seconds into counter, then picks one of three animations from the
 * flags salt_pepperOnStart, salt_pepper and cuttingFinished and from the scene name. Each
 * animation ends by hiding the image and starting waitFor7sec again, so the hint repeats until
 * stopTutorial is set. setNewIngridientForTutorial places the hint on a new ingredient and starts
 * the cycle, reading positions and the current ingredient from the scene controller on the main
 * camera. Update hides and resets the hint every frame while tutorialEnabled or the scene's
 * setting is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IngridientTutorial : MonoBehaviour
{
    // 7 sec
    public int counter = 0;

    /// <summary>
    /// When false, the countdowns stop advancing and Update keeps the hint hidden at startPoint, so
    /// counting restarts from zero once it is turned back on.
    /// </summary>
    public bool tutorialEnabled = true;

    /// <summary>
    /// Checked when a countdown starts and again when it ends; true at either point cancels the
    /// next animation.
    /// </summary>
    public bool stopTutorial = false;

    public Vector3 startPoint;
    public GameObject endPoint;
    public UnityEngine.UI.Image image;

    public bool cuttingFinished = false;
    /// <summary>
    /// The countdowns test these flags in order: salt_pepperOnStart with salt_pepper false selects
    /// the circling hint, then salt_pepper selects the click hint, then cuttingFinished selects the
    /// drag hint.
    /// </summary>
    public bool salt_pepper = false;
    public bool salt_pepperOnStart = false;
    /// <summary>
    /// Cached scene setting; only Start writes it, and only when the scene controller has tutorials
    /// turned off.
    /// </summary>
    public bool tuorialInThisSceneEnabled = true;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<UnityEngine.UI.Image>();
        // Tutorials count as on by default; only a disabled setting in the scene controller hides
        // the image and clears the per-scene flag.
        if(!CheckIfTutorialsEnabled())
        {
            image.enabled = false;
            tuorialInThisSceneEnabled = CheckIfTutorialsEnabled();
        }
        
    }

    /// <summary>
    /// Reads tutorialsEnabled from the scene controller on the main camera for MakeDough or
    /// MakeSauce; any other scene name counts as enabled.
    /// </summary>
    public bool CheckIfTutorialsEnabled()
    {
        if(SceneManager.GetActiveScene().name == "MakeDough")
        {
            if(!Camera.main.GetComponent<DoughSceneController>().tutorialsEnabled)
                return false;
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            if(!Camera.main.GetComponent<SauceSceneCotroller>().tutorialsEnabled)
                return false;
        } 
        return true;

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so while either flag is off the hint cannot stay visible and counter
        // keeps being zeroed.
        if(image != null || !tuorialInThisSceneEnabled)
        {
            if(!(tutorialEnabled && tuorialInThisSceneEnabled))
            {
                 image.enabled = false;
                 counter = 0;
                 transform.position = startPoint;
            }

        }
        
       
    }

    /// <summary>
    /// Drag hint: after a one second pause the image slides from startPoint to endPoint. The lerp
    /// factor is moveTime * 1.5, so at moveTime 0.5 it is 75% of the way, it arrives after about
    /// 0.67 s, and it rests there until moveTime reaches 1.5 s.
    /// </summary>
    IEnumerator ShowTutorial()
    {
        if(!stopTutorial && tuorialInThisSceneEnabled)
        {
            Debug.Log("SHOWTUTORIAL");
            transform.position = startPoint;

            image.enabled = true;
            float moveTime = 0;
            counter = 0;
            yield return new WaitForSeconds(1);

            while(moveTime < 1.5f)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
                transform.position = Vector3.Lerp(startPoint, endPoint.transform.position, moveTime * 1.5f);

            }

            image.enabled = false;
            // Hands control back to the seven second countdown, which repeats the hint.
            StartCoroutine("waitFor7sec");

        }

    }

    //Format with circle and after some time it stays in the middle and slowly grows to standard size
    IEnumerator ClickTutorial()
    {
        // Marks the current sauce ingredient's SaltAndPepperController so it knows the click hint
        // has been shown.
        if(salt_pepper)
        {
            SaltAndPepperController sApC = Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient].GetComponent<SaltAndPepperController>();
            sApC.clickedTutorial = true;
        }

        transform.localScale = new Vector3(1, 1, 1);

        image.enabled = true;
        Debug.Log("Click tut");
        float moveTime = 0;
        counter = 0;

        // Pulse steps are per frame, not per second. At 60 fps about 30 frames shrink the scale
        // from 1 to roughly 0.7, then it grows back by 0.01 per frame until any axis reaches 1.03
        // or the second ends.
        while(moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if(moveTime< 0.5f)
            {
                transform.localScale -= new Vector3(0.01f,0.01f,0.01f);

            }else
            {
                if(transform.localScale.x < 1.03f && transform.localScale.y < 1.03f && transform.localScale.z < 1.03f)
                {
                    transform.localScale += new Vector3(0.01f,0.01f,0.01f);
                }
                
            }
            
        }
        image.enabled = false;
        // Clears other coroutines on this component before the new countdown starts, so only one
        // countdown is left running.
        StopAllCoroutines();
         StartCoroutine("waitFor7sec");

    }

    //Accecible from other cuttings scrips when we want all the time the tutorial to be visible
    public void startTutorial()
    {
        // stopTutorial must be cleared first, because waitFor1sec exits without counting while it
        // is set.
        stopTutorial = false;
        StartCoroutine("waitFor1sec");
    }


    /// <summary>
    /// Does nothing when the current ingredient has no collidersForCircling; otherwise it shows the
    /// image at the first collider and starts the circling sequence.
    /// </summary>
    public void startSalt_pepper_tutorial()
    {
        Debug.Log("startDragSaltPepper222");
        SaltAndPepperController sApC = Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient].GetComponent<SaltAndPepperController>();
        SauceSceneCotroller sSceneC = Camera.main.GetComponent<SauceSceneCotroller>();
        if(sSceneC.ingridientsOnTable[sSceneC.indexOfIngridient].GetComponent<SaltAndPepperController>().collidersForCircling.Count!=0)
        {
            transform.position = sSceneC.ingridientsOnTable[sSceneC.indexOfIngridient].GetComponent<SaltAndPepperController>().collidersForCircling[0].transform.position;

            image.enabled = true;
            StartCoroutine(startDragSaltPepper(sApC));
        }

    }

    IEnumerator startDragSaltPepper(SaltAndPepperController sApC)
    {

        Debug.Log("startDragSaltPepper");
        // Jumps to the last collider, because the circling starts from index Count - 1 and wraps
        // to 0.
        transform.position = sApC.collidersForCircling[sApC.collidersForCircling.Count - 1].transform.position;

        float moveTime = 0;
        // After 0.3 s the image shrinks by 0.003 per frame for the rest of the second, so the
        // final size depends on frame rate.
        while(moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            //Scale smaller
            if(moveTime> 0.3f)
                transform.localScale -= new Vector3(0.003f,0.003f,0.003f);

        }
        
        gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;

        StartCoroutine(salt_pepper_Tutorial(sApC.collidersForCircling.Count - 1, sApC));

    }

    //IndexNum Of current max circle
    IEnumerator salt_pepper_Tutorial(int index, SaltAndPepperController sApC)
    {

        // Moves the hint along one segment per call, then restarts itself with the next index
        // until it reaches the last collider.
        Debug.Log("salt_pep tut");
        float moveTime = 0;
        counter = 0;

        while(moveTime<0.6f)
        {
            Debug.Log("Circling");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            // The wrap case only runs on the first frame of a call that starts at the last index,
            // because index is reset to 0 inside the loop and later frames lerp collider 0 to 1.
            // With 4 colliders, calls run with index 3 (ending on the 0 to 1 move), then 1 (1 to
            // 2), then 2 (2 to 3); index then becomes 3 and the sequence stops.
            if(index == sApC.collidersForCircling.Count - 1)
            {
                transform.position = Vector3.Lerp(sApC.collidersForCircling[index].transform.position, sApC.collidersForCircling[0].transform.position, moveTime / 2);
                index = 0;

            }
            else
            {
                // moveTime * 2 reaches the end of the segment at 0.5 s and holds there until 0.6
                // s.
                transform.position = Vector3.Lerp(sApC.collidersForCircling[index].transform.position, sApC.collidersForCircling[index + 1].transform.position, moveTime * 2);

            }
        }

        index++;
        // Stops once index + 1 would pass the last collider, since the next segment reads index +
        // 1.
        if(index+1 > sApC.collidersForCircling.Count - 1)
        {
            image.enabled = false;
            transform.localScale = new Vector3(1, 1, 1);
            StartCoroutine("waitFor7sec");
        }
            

        else
            StartCoroutine(salt_pepper_Tutorial(index, sApC));
    
    }

    /// <summary>
    /// Counts one per real second, but only while tutorialEnabled is true. Update zeroing counter
    /// while it is false also restarts the count. No animation runs if tutorials are off for the
    /// scene, or if stopTutorial is set at the start or the end.
    /// </summary>
    public IEnumerator waitFor7sec()
    {
        if(CheckIfTutorialsEnabled())
        {
            counter = 0;
            if(!stopTutorial && tuorialInThisSceneEnabled)
            {
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                Debug.Log("waitFor7sec");

                while(counter < 7)
                {
                    yield return new WaitForSeconds(1);
                    if(tutorialEnabled)
                        counter++;
                }

                if(counter == 7 && !stopTutorial)
                {
                    // Order matters. The circling hint wins over the click hint, and a finished
                    // cut always gets the drag hint. An unfinished sauce ingredient gets the click
                    // hint, and the dough scene falls through to the drag hint.
                    if(salt_pepperOnStart && !salt_pepper)
                        startSalt_pepper_tutorial();
                    else if(salt_pepper)
                        StartCoroutine("ClickTutorial");
                    else if(cuttingFinished)
                        StartCoroutine("ShowTutorial");
                    else if(!cuttingFinished && SceneManager.GetActiveScene().name == "MakeSauce")
                        StartCoroutine("ClickTutorial");
                    else
                        StartCoroutine("ShowTutorial");
                }
                
                    
            }
        }
    }

    /// <summary>
    /// Same selection as waitFor7sec, after a single counted second. startTutorial and the salt or
    /// pepper path of setNewIngridientForTutorial use it for a quicker hint.
    /// </summary>
    public IEnumerator waitFor1sec()
    {
        if(CheckIfTutorialsEnabled())
        {
            counter = 0;
            if(!stopTutorial && tuorialInThisSceneEnabled)
            {
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                Debug.Log("waitFor1sec");

                while(counter < 1)
                {
                    yield return new WaitForSeconds(1);
                    if(tutorialEnabled)
                        counter++;
                }

                if(counter == 1 && !stopTutorial)
                {
                    if(salt_pepperOnStart && !salt_pepper)
                        startSalt_pepper_tutorial();
                    else if(salt_pepper)
                        StartCoroutine("ClickTutorial");
                    else if(cuttingFinished)
                        StartCoroutine("ShowTutorial");
                    else if(!cuttingFinished && SceneManager.GetActiveScene().name == "MakeSauce")
                        StartCoroutine("ClickTutorial");
                    else
                        StartCoroutine("ShowTutorial");
                }
                    
            }
        }
    }

    //Its activate only on entering the scene on the Dough and if we want to visible all the time only on Sauce scene
    public void setNewIngridientForTutorial(Vector3 start, GameObject end, bool sceneEntered)
    {
        // May run before Start has cached the image, so the image is fetched and hidden here.
        if(image == null)
        {
            image = GetComponent<UnityEngine.UI.Image>();
            image.enabled = false;

        }

        transform.position = start;
        startPoint = start;
        // Only MakeDough and MakeSauce set endPoint; in any other scene only the position changes.
        if(SceneManager.GetActiveScene().name == "MakeDough")
        {
            endPoint = Camera.main.GetComponent<DoughSceneController>().fillPoint;

            // On entering the dough scene the drag hint plays at once; otherwise only counter is
            // cleared.
            if(sceneEntered)
            {
                image.enabled = true;
                StartCoroutine("ShowTutorial");
            }

            else
            {
                counter = 0;
            }
                
           
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            endPoint = Camera.main.GetComponent<SauceSceneCotroller>().fillPoint;
            SauceSceneCotroller sauceController = Camera.main.GetComponent<SauceSceneCotroller>();
            // waitFor7sec sets counter to 0 when it starts, so a preset of 6 only shortens the
            // wait when it is assigned after StartCoroutine.
            counter = 6;
            Debug.Log(sauceController.ingridientsOnTable[sauceController.indexOfIngridient].name);
            transform.position = sauceController.ingridientsOnTable[sauceController.indexOfIngridient].transform.position;
           
            if(sceneEntered)// Nakon potpuno zavrsene scene daje tutorial kako da udje u scenu kretanja!
            {
                counter = 6;
                // Chooses the next hint. An ingredient with cuts left keeps the default (the click
                // hint in MakeSauce). Salt or pepper sets salt_pepper for the click hint. A fully
                // cut ingredient sets cuttingFinished, calls GoToMakeSauce and gets the drag hint
                // toward fillPoint.
                if(sauceController.ingridientsOnTable[sauceController.indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts > 0)
                {
                    image.enabled = false;
                    StartCoroutine("waitFor7sec");
                }
                else if (sauceController.ingridientsOnTable[sauceController.indexOfIngridient].GetComponent<IngridientDragController>().salt_or_pepper)
                {
                    image.enabled = false;
                    salt_pepper = true;
                    StartCoroutine("waitFor7sec");
                }
                else
                {
                    image.enabled = false;
                    cuttingFinished = true;
                    sauceController.GoToMakeSauce();
                    StartCoroutine("waitFor7sec");
                }
            }
                
            else
            {
                // StartCoroutine runs waitFor7sec up to its first wait, which sets counter to 0;
                // the assignment of 6 below then leaves about one second before the hint. Unity
                // cannot start a coroutine on an inactive GameObject, hence the active check.
                StopAllCoroutines();
                if(gameObject.active)
                    StartCoroutine("waitFor7sec");
                counter = 6;
                
                // Reads the slot before indexOfIngridient, so this path expects indexOfIngridient
                // to be at least 1. After a salt or pepper ingredient, the countdown is replaced
                // by the one second wait.
                if(sauceController.ingridientsOnTable[sauceController.indexOfIngridient-1]!=null)
                {
                    if(sauceController.ingridientsOnTable[sauceController.indexOfIngridient-1].GetComponent<IngridientDragController>().salt_or_pepper)
                    {
                        StopAllCoroutines();
                        StartCoroutine("waitFor1sec");
                    }
                        
                }
                
            }
            
        }
    }
}
