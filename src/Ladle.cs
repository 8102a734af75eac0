/*
 * Lets the player drag a ladle over a bowl in the dough or sauce scene, and drives mixing while
 * the ladle sits inside a "fillRegion" trigger. Dragging moves the ladle only once
 * fillreadyforMixing is set. Entering the trigger sets fillMixing. Each drag frame then calls the
 * scene controller's Mix and, if none is running, starts a coroutine that swaps the bowl sprite
 * and shifts alpha every 0.3 s. Leaving the trigger clears the mixing flags and stops every
 * coroutine. Ending a drag or pausing the app returns the ladle to startPos and re-arms the
 * scene's LadleTutorial idle hint, which beginning a drag hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Ladle : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{



    public GameObject bowl;

    public bool fillreadyforMixing = false;
    public bool fillMixing = false;

    private Vector3 startPos;

    public bool learping = true;

    private int alphacColor = 0;

    private bool soundOn = false;
    /// <summary>
    /// Position in ingridientsWhenMixing of the sprite shown on the next tick; it wraps to 0 once
    /// it reaches the list's Count.
    /// </summary>
    public int indexForIngridientsWhenMixing = 0;
    public List<Sprite> ingridientsWhenMixing;
    public bool mixing = false;
    public Image imageForChangeIngWhenMixing;

    /// <summary>
    /// Keeps the sprite-cycle coroutine from being started twice; it is set when the cycle starts
    /// and cleared on drag end, trigger exit and pause.
    /// </summary>
    public bool changeIngStarted = false;

    public GameObject topy;


    void Start()
    {
      
        // While dragging, the ladle is never placed above this object's y, so a scene object named
        // "topy" must exist for OnDrag to work.
        topy = GameObject.Find("topy");
        // Home position for every return to rest; its z is also kept while dragging.
        startPos = transform.position;

        // In the two mixing scenes, the image that cycles sprites is taken from the camera's scene
        // controller, replacing any value set in the Inspector.
        if (SceneManager.GetActiveScene().name == "MakeDough")
            imageForChangeIngWhenMixing = Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl;

        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            imageForChangeIngWhenMixing = Camera.main.GetComponent<SauceSceneCotroller>().imageAfterIngridientsInBowl;
        }
            
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnDrag(PointerEventData eventData)
    {

        learping = false;

        if (fillreadyforMixing && !learping)
        {
            // The pointer position is converted to world space, and the ladle keeps its starting z
            // so only x and y follow the pointer.
            Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(v3.x, v3.y, startPos.z);


            // Clamps y to topy. With topy at y 2 and the pointer at y 3, the ladle sits at y 2;
            // with the pointer at y 1 it follows to 1.
            if (topy.transform.position.y > v3.y)
                transform.position = new Vector3(v3.x, v3.y, transform.position.z);
            else
                transform.position = new Vector3(v3.x, topy.transform.position.y, transform.position.z);

            // fillMixing is true only while the ladle is inside the fillRegion trigger, so Mix
            // runs only on drag frames spent over the bowl.
            if (fillMixing)
            {

                if (SceneManager.GetActiveScene().name == "MakeSauce")
                {


                    Camera.main.GetComponent<SauceSceneCotroller>().Mix();

                    mixing = true;

                    // The loop audio plays only when both the music and sound settings are on;
                    // trigger exit switches it off again.
                    if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                        GetComponent<AudioSource>().enabled = true;




                    if (!changeIngStarted)
                    {
                        changeIngStarted = true;
                        StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
                    }
                }
                else if (SceneManager.GetActiveScene().name == "MakeDough")
                {


                    Camera.main.GetComponent<DoughSceneController>().Mix();

                    // Unlike the sauce branch, dough audio also needs soundOn, which only trigger
                    // enter sets.
                    if (soundOn)
                        if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                            GetComponent<AudioSource>().enabled = true;

                    mixing = true;


                    if (!changeIngStarted)
                    {
                        changeIngStarted = true;
                        StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
                    }
                }
            }

     





        }
    }
    /// <summary>
    /// Runs one mixing tick and then restarts itself by name, so it repeats every 0.3 s until it is
    /// entered with mixing false or StopAllCoroutines runs. With three sprites the bowl shows
    /// indices 0, 1 and 2; the index then reaches 3 and wraps to 0. ingridientsWhenMixing needs at
    /// least one sprite, because index 0 is read after a wrap.
    /// </summary>
    IEnumerator waitForSecAndChangeSpriteInBowlWhenMixing()
    {
        if (mixing)
        {

            yield return new WaitForSeconds(0.3f);



            if (indexForIngridientsWhenMixing == ingridientsWhenMixing.Count)
                indexForIngridientsWhenMixing = 0;

            // mixing is checked again because it can be cleared during the 0.3 s wait.
            if (mixing)
            {

                if (indexForIngridientsWhenMixing < ingridientsWhenMixing.Count)
                    imageForChangeIngWhenMixing.sprite = ingridientsWhenMixing[indexForIngridientsWhenMixing];
                else
                {
                    indexForIngridientsWhenMixing = 0;
                    imageForChangeIngWhenMixing.sprite = ingridientsWhenMixing[indexForIngridientsWhenMixing];

                }
            }

            Color colorI = imageForChangeIngWhenMixing.color;
            // In the sauce scene the image gains 0.07 alpha per tick, so starting from 0 it passes
            // 1 on the 15th tick, about 4.5 s of mixing.
            if (SceneManager.GetActiveScene().name == "MakeSauce")
                imageForChangeIngWhenMixing.color = new Color(colorI.r, colorI.g, colorI.b, colorI.a + 0.07f);

            // In the dough scene the dough shape gains 0.3 alpha per tick, reaching full after 4
            // ticks from 0, while the ingredient image loses 0.035, so the dough appears as the
            // ingredients fade.
            if (SceneManager.GetActiveScene().name == "MakeDough")
            {
                Color colorD = Camera.main.GetComponent<DoughSceneController>().DoughShapeInBowl.GetComponent<Image>().color;
                Camera.main.GetComponent<DoughSceneController>().DoughShapeInBowl.GetComponent<Image>().color = new Color(colorD.r, colorD.g, colorD.b, colorD.a + 0.3f);
                imageForChangeIngWhenMixing.color = new Color(colorI.r, colorI.g, colorI.b, colorI.a - 0.035f);
            }

            indexForIngridientsWhenMixing++;

            StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
        }
    }

    /// <summary>
    /// Ending a drag starts the glide back to startPos and re-arms the idle tutorial. Clearing
    /// changeIngStarted lets the next drag over the bowl start a new sprite cycle.
    /// </summary>
    public void  OnEndDrag(PointerEventData eventData)
    {
        learping = true;
        StartCoroutine("setRollOnStartPos");


        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().counter = 0;
                // The counter is reset and the tutorial's parent is hidden, so the hint needs a
                // fresh idle period before LadleTutorial shows it again.
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;
      
                changeIngStarted = false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
            // The parent ends up inactive: it is activated, the counter is reset, and then it is
            // deactivated.
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().counter = 0;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
            changeIngStarted = false;
            
        }
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        // A new drag ends the return to startPos.
        StopCoroutine("setRollOnStartPos");
        // Moving the ladle to the last sibling draws it above the other UI children of its parent
        // while it is dragged.
        transform.SetSiblingIndex(transform.parent.childCount - 1);

        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {

                // With the tutorial disabled, LadleTutorial.Update hides its image and snaps it to
                // its first point every frame until it is re-enabled.
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = false;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;
            }
        }


        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = false;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
        }
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (fillreadyforMixing)
        {
            

        }
    }

    /// <summary>
    /// Leaving the bowl stops everything at once: StopAllCoroutines halts the sprite cycle and also
    /// any glide back to startPos that is running.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col) {
                 if (col.gameObject.tag == "fillRegion") {
             fillMixing = false;
            soundOn = false;
            mixing = false;
            learping = true;
            changeIngStarted = false;
            StopAllCoroutines();
            GetComponent<AudioSource>().enabled = false;
         }
    }

    /// <summary>
    /// Entering the bowl starts the sprite cycle before the next drag frame, and the guard keeps
    /// only one cycle running.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col) {
                if (col.gameObject.tag == "fillRegion") {
              fillMixing = true;
            mixing = true;
            soundOn = true;

            if (!changeIngStarted)
            {
                changeIngStarted = true;
                StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
            }
         }
    }

    /// <summary>
    /// Sends the ladle home and clears fillreadyforMixing, so later drags no longer move it.
    /// </summary>
    public void setonstart()
    {
        StartCoroutine("setRollOnStartPos");
        fillreadyforMixing = false;

    }

    /// <summary>
    /// Lerp with a t of 1 returns startPos itself, so the ladle snaps home on the first frame and
    /// is held there for 2 s of frame time. A new drag stops this through OnBeginDrag.
    /// </summary>
    IEnumerator setRollOnStartPos()
    {
        learping = true;
        float moveTime = 0f;
        while (moveTime < 2f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            transform.position = Vector3.Lerp(transform.position, startPos, 1f);
        }
        learping = false;
    }

    /// <summary>
    /// Snaps the ladle home at once instead of gliding, then applies the same tutorial resets as
    /// OnEndDrag.
    /// </summary>
    void pausedFunc()
    {
        learping = true;
        transform.position = startPos;
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().counter = 0;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;

                changeIngStarted = false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().counter = 0;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
            changeIngStarted = false;

        }
    }


    /// <summary>
    /// Only the pause transition is handled; resuming does nothing here.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            pausedFunc();
        }
    }

}
