/*
 * Drives one ingredient in the dough or sauce scene: the player drags it toward the bowl, or taps
 * it if it is salt or pepper. It then glides to a fill point, plays a pour animation, glides home
 * and hands the turn to the next ingredient. Per-step state lives in the flags below and in the
 * scene controller on the main camera. That controller's indexOfIngridient says which ingredient
 * is current, and its ingridientsOnTable list is indexed by this component's index. The public
 * methods goBack and salt_pepper_finished end a step by running MoveBackIngridientOnStartPlace,
 * which finishes with fillBowlAndPrepareNextIng; a release outside the bowl uses
 * MoveBackIngridientOnStartPlace2, which returns the item without advancing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class IngridientDragController : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    private Animator animator;

    /// <summary>
    /// Captured in Start; both glide-home coroutines and the pause handler put the item back at
    /// this position.
    /// </summary>
    public Vector3 startPos;

    private bool scattering = false;
    /// <summary>
    /// True while the item glides to the fill point after entering the bowl; OnDrag ignores input
    /// while it is set, and both glide-home coroutines clear it.
    /// </summary>
    public bool learping = false;
    /// <summary>
    /// Set on entering the bowl trigger; OnEndDrag and pausedFunc only send the item home while
    /// this is false.
    /// </summary>
    public bool bowlCollEntered = false;
    /// <summary>
    /// In MakeSauce water pours from 1.5 units right of the fill point, and unlike other items it
    /// is not lowered by 1 unit.
    /// </summary>
    public bool water = false;
    /// <summary>
    /// Gates dragging and the bowl trigger; fillBowlAndPrepareNextIng and salt_pepper_finished
    /// clear it here and set it on the next entry of ingridientsOnTable.
    /// </summary>
    public bool enabledForDrag = false;
    /// <summary>
    /// Salt and pepper are tapped rather than dragged: OnDrag ignores them, a tap moves them over
    /// the bowl, and they get no pour animation.
    /// </summary>
    public bool salt_or_pepper = false;
    /// <summary>
    /// Set when a drag ends while the making panel is active, so the item passing through the bowl
    /// trigger on its way home cannot start a fill; cleared by OnBeginDrag and at the end of
    /// MoveBackIngridientOnStartPlace2.
    /// </summary>
    private bool returnStreightToStart = false;

    /// <summary>
    /// Used as this item's position in the controller's ingridientsOnTable, since index + 1 reaches
    /// the next item, and compared with indexOfIngridient to tell whether it is this item's turn.
    /// </summary>
    public int index;

    public Ingridient ingridient;

    /// <summary>
    /// While above zero in the sauce scene, a tap or drag start on the current item opens cutting
    /// instead of carrying it to the bowl.
    /// </summary>
    public int RemainingCutts;

    public GameObject bowl;
    public GameObject labelName;
    /// <summary>
    /// Upper bound for dragging; OnDrag clamps the item's y to this object's y.
    /// </summary>
    public GameObject topy;

    /// <summary>
    /// Draw-order slot saved at drag start and restored once the item is back home after a
    /// completed step.
    /// </summary>
    private int siblingsIndex = 0;

    // Start is called before the first frame update
    void Start()
    {

        FindTopy();


        animator = GetComponent<Animator>();
        // The home position is whatever the transform holds when Start runs.
        startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        // Outside MakeDough the bowl is read from the sauce controller; salt and pepper later move
        // to its second child.
        if (SceneManager.GetActiveScene().name != "MakeDough")
            bowl = Camera.main.GetComponent<SauceSceneCotroller>().bowl as GameObject;
    }

    private void Update()
    {
    }

    /// <summary>
    /// Items whose object name contains Oil use the separate topy2 limit; every other item uses
    /// topy.
    /// </summary>
    public void FindTopy()
    {
        if (gameObject.name.Contains("Oil"))
        {
            topy = GameObject.Find("topy2");
        }
        else
            topy = GameObject.Find("topy");
    }


    /// <summary>
    /// Moves the item under the pointer, keeping its own z, but never above topy: with topy at y =
    /// 2 and the pointer at y = 3 the item sits at y = 2 with the pointer's x. Does nothing unless
    /// drag is enabled and the item is neither gliding to the fill point nor a shaker.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {

        Vector3 newCursorPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (enabledForDrag)
        {
            {
                if (!learping && !salt_or_pepper)
                {
                    if (topy.transform.position.y > newCursorPosition.y)
                        transform.position = new Vector3(newCursorPosition.x, newCursorPosition.y, transform.position.z);
                    else
                        transform.position = new Vector3(newCursorPosition.x, topy.transform.position.y, transform.position.z);
                }
            }
        }
    }

    /// <summary>
    /// A release outside the bowl glides the item home without advancing the sequence. If the
    /// making panel is still active, the tutorial hint is re-enabled with counter 5 and
    /// returnStreightToStart blocks the bowl trigger until the item is home.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {

        if (!bowlCollEntered && enabledForDrag)
        {
            StartCoroutine("MoveBackIngridientOnStartPlace2");
        }
        if (SceneManager.GetActiveScene().name == "MakeDough")
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().counter = 5;
                returnStreightToStart = true;
            }
        if (SceneManager.GetActiveScene().name == "MakeSauce")
            if (Camera.main.GetComponent<SauceSceneCotroller>().MakeSauce.active)
            {
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 5;

                returnStreightToStart = true;
            }


    }

    /// <summary>
    /// Saves the draw slot and, in MakeDough, moves the item to the last sibling so it draws above
    /// the others; while the panel is active its label is raised too and the tutorial hint is
    /// stopped for the drag.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        returnStreightToStart = false;

        siblingsIndex = transform.GetSiblingIndex();

        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            transform.SetSiblingIndex(transform.parent.childCount - 1);

            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = false;
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;

                transform.SetSiblingIndex(transform.parent.childCount - 1);
                labelName.transform.SetSiblingIndex(transform.parent.childCount - 1);
            }

        }

        // In MakeSauce only the current item raises itself and stops the hint.
        if (SceneManager.GetActiveScene().name == "MakeSauce" && Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient == index)
            if (Camera.main.GetComponent<SauceSceneCotroller>().MakeSauce.active)
            {
                transform.SetSiblingIndex(transform.parent.childCount - 1);
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = false;
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
            }
        // If the current item still needs cutting, starting a drag opens the cutting step from cut
        // 0.
        if (RemainingCutts > 0 && index == Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient && Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient == index)
        {
            transform.SetSiblingIndex(transform.parent.childCount - 1);
            Camera.main.GetComponent<SauceSceneCotroller>().indexForCut = 0;
            Camera.main.GetComponent<SauceSceneCotroller>().GoToCutting();
        }
    }


    /// <summary>
    /// Only the current sauce ingredient reacts to taps. A shaker starts moving to the bowl and
    /// sets the hint counter to 5; any other item with cuts left opens cutting.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (SceneManager.GetActiveScene().name == "MakeSauce" && Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient == index)
        {
            if (index == Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient)
            {
                if (salt_or_pepper)
                {
                    Debug.Log("Click salt");
                    StartCoroutine("MoveSaltOrPepperToBowlPos");
                    Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 5;
                    Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().salt_pepper = false;
                }
                else
                {
                    if (RemainingCutts > 0 && index == Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient)
                    {
                        Debug.Log("Click cut");
                        Camera.main.GetComponent<SauceSceneCotroller>().indexForCut = 0;
                        Camera.main.GetComponent<SauceSceneCotroller>().GoToCutting();
                    }
                }
                // Also makes this the controller's current ingredient whenever cuts remain,
                // including for a shaker.
                if (SceneManager.GetActiveScene().name == "MakeSauce" && RemainingCutts > 0)
                {
                    Debug.Log("Click cut");
                    Camera.main.GetComponent<SauceSceneCotroller>().currentIngridient = ingridient;
                }
            }
        }
    }

    /// <summary>
    /// Entering a collider tagged bowl while draggable and not returning home commits the item:
    /// drag is locked, learping stops OnDrag from moving it, and reachFillPoint glides it to the
    /// pour position.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (enabledForDrag && !returnStreightToStart)
        {
            if (col.gameObject.tag == "bowl")
            {
                if (SceneManager.GetActiveScene().name == "MakeDough")
                    Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
                if (SceneManager.GetActiveScene().name == "MakeSauce")
                    Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
                Debug.Log("ENTERED IN BOWL");
                Debug.Log("Animacije sipaj");
                enabledForDrag = false;
                scattering = false;
                learping = true;
                bowlCollEntered = true;
                StartCoroutine("reachFillPoint");
            }
        }
    }

    /// <summary>
    /// Leaving the bowl before release clears bowlCollEntered so OnEndDrag sends the item home;
    /// once the item is committed drag is off and exits are ignored.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (enabledForDrag)
        {
            if (col.gameObject.tag == "bowl")
                bowlCollEntered = false;
        }
    }

    /// <summary>
    /// Each frame the item covers a growing share of its remaining distance home, from near 0 up to
    /// 1/8 when moveTime reaches 1 second, then snaps exactly to startPos. After 0.2 seconds it
    /// restores its draw slot and calls fillBowlAndPrepareNextIng to advance the sequence.
    /// </summary>
    IEnumerator MoveBackIngridientOnStartPlace()
    {
        float moveTime = 0.0f;
        while (moveTime < 1f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(transform.position, startPos, moveTime / 8);
        }

        transform.position = startPos;

        learping = false;

        yield return new WaitForSeconds(.2f);

        transform.SetSiblingIndex(siblingsIndex);
        fillBowlAndPrepareNextIng();
    }

    /// <summary>
    /// Same glide as MoveBackIngridientOnStartPlace, but for a release outside the bowl: it clears
    /// returnStreightToStart so the bowl trigger works again, and neither restores the draw slot
    /// nor advances the sequence.
    /// </summary>
    IEnumerator MoveBackIngridientOnStartPlace2()
    {
        float moveTime = 0.0f;
        while (moveTime < 1f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(transform.position, startPos, moveTime / 8);
        }

        transform.position = startPos;

        learping = false;

        returnStreightToStart = false;

        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Runs only if the shaker is still draggable and clears that flag first. The lerp goes from
    /// startPos to the bowl's second child with fraction moveTime * 3, which reaches 1 after about
    /// a third of a second; the loop then holds it there until moveTime reaches 1.
    /// </summary>
    IEnumerator MoveSaltOrPepperToBowlPos()
    {
        if (enabledForDrag)
        {

            enabledForDrag = false;

            float moveTime = 0.0f;
            while (moveTime < 1f)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
                transform.position = Vector3.Lerp(startPos, bowl.transform.GetChild(1).transform.position, moveTime * 3);
            }

            // Shows the circling colliders only after the shaker has arrived, so sprinkling cannot
            // begin early; a tap while it moves or returns does nothing.
            foreach (GameObject ob in GetComponent<SaltAndPepperController>().collidersForCircling)
                ob.GetComponent<Image>().enabled = true;

            // Marks the shaker ready for the circling interaction and moves the hint counter to 6.
            GetComponent<SaltAndPepperController>().onRightPlaceForUse = true;
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 6;
        }
    }

    /// <summary>
    /// Ends the salt or pepper step. It hides the stars and, in MakeSauce, enables the next
    /// ingredient and makes it current, locks this shaker, and hides the tutorial image while
    /// keeping its object active. The glide home then calls fillBowlAndPrepareNextIng, which
    /// advances indexOfIngridient.
    /// </summary>
    public void salt_pepper_finished()
    {
        Debug.Log("salt_pepper_finished");

        if (salt_or_pepper)
            GetComponent<SaltAndPepperController>().DisableAllStars();
        Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 5;

        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            // On the last item index + 1 equals the list count, so no next item is enabled.
            if (index + 1 < Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable.Count)
            {
                Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().enabledForDrag = true;
                Camera.main.GetComponent<SauceSceneCotroller>().currentIngridient = Camera.main.GetComponent<SauceSceneCotroller>()
                    .ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().ingridient;
            }

            GetComponent<SaltAndPepperController>().onRightPlaceForUse = false;
            enabledForDrag = false;

            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<Image>().enabled = false;
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.active = true;
        }

        StartCoroutine("MoveBackIngridientOnStartPlace");
    }

    /// <summary>
    /// Ends a poured step by showing the tutorial again. It then disables the animator so it no
    /// longer drives the transform, clears the tilt left by the pour, and glides home, which then
    /// advances the sequence.
    /// </summary>
    public void goBack()
    {
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            Camera.main.GetComponent<DoughSceneController>().Tutorial.active = true;
        }
        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.active = true;
        }
        GetComponent<Animator>().enabled = false;
        transform.rotation = Quaternion.identity;
        StartCoroutine("MoveBackIngridientOnStartPlace");
    }

    /// <summary>
    /// Only non-shaker objects named exactly tomato or garlic trigger a fill; other names do
    /// nothing.
    /// </summary>
    public void fillBowlWithTomatosOrGarlic()
    {
        if (!salt_or_pepper)
        {
            if (gameObject.name == "tomato")
            {
                StartCoroutine("fillWithTomatos");
            }
            if (gameObject.name == "garlic")
            {
                StartCoroutine("fillWithGarlics");
            }
        }
    }

    /// <summary>
    /// Activates the bowl's garlic container, then reveals its children one at a time 0.04 seconds
    /// apart, so ten pieces take about 0.4 seconds.
    /// </summary>
    IEnumerator fillWithGarlics()
    {
        GameObject.Find("GarlicsInBowl").transform.GetChild(0).gameObject.active = true;
        foreach (Transform t in GameObject.Find("GarlicsInBowl").transform.GetChild(0).transform)
        {
            yield return new WaitForSeconds(0.04f);
            t.gameObject.active = true;
        }
    }

    /// <summary>
    /// Same reveal for tomatoes with 0.02-second steps, twice as fast as garlic.
    /// </summary>
    IEnumerator fillWithTomatos()
    {
        GameObject.Find("TomatosInBowl").transform.GetChild(0).gameObject.active = true;
        foreach (Transform t in GameObject.Find("TomatosInBowl").transform.GetChild(0).transform)
        {
            yield return new WaitForSeconds(0.02f);
            t.gameObject.active = true;
        }
    }

    /// <summary>
    /// Plays the bowl state on the OreganoInBowl animator, only in MakeSauce.
    /// </summary>
    public void fillWithOregano()
    {
        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            GameObject oreganoInBowl = GameObject.Find("OreganoInBowl").gameObject;
            oreganoInBowl.GetComponent<Animator>().Play("bowl");
        }
    }

    /// <summary>
    /// Plays the bowl state on the OilInBowl animator in any scene.
    /// </summary>
    public void fillWithOil()
    {
        GameObject oreganoInBowl = GameObject.Find("OilInBowl").gameObject;
        oreganoInBowl.GetComponent<Animator>().Play("bowl");
    }

    /// <summary>
    /// Advances the scene to the next ingredient. Both scenes increment indexOfIngridient and
    /// enable dragging for ingridientsOnTable[index + 1] when it exists. They then lock this item
    /// and ask the controller whether every ingredient is in the bowl.
    /// </summary>
    public void fillBowlAndPrepareNextIng()
    {
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            Debug.Log("FILLBOWLANDPREPARENEXT DOUGH");
            Camera.main.GetComponent<DoughSceneController>().indexOfIngridient++;
            if ((index + 1) < Camera.main.GetComponent<DoughSceneController>().ingridientsOnTable.Count)
            {
                if (!Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.enabled)
                {
                    Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.enabled = true;
                }
            }
            if ((index + 1) < Camera.main.GetComponent<DoughSceneController>().ingridientsOnTable.Count)
            {
                Camera.main.GetComponent<DoughSceneController>().moveTutorialToNextIngridient();
                Camera.main.GetComponent<DoughSceneController>().ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().enabledForDrag = true;
            }
            enabledForDrag = false;
            Camera.main.GetComponent<DoughSceneController>().CheckIfAllIngridientsAreInBowl();

            // The dough tutorial restarts only if the chosen dough has another ingredient after
            // this one; the hint counter is reset to 0 either way.
            if (index + 1 < Camera.main.GetComponent<DoughSceneController>().choosenDough.ingridients.Count)
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().startTutorial();
            Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().counter = 0;
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().stopTutorial = false;
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = true;
            if (!salt_or_pepper)
            {
                if (gameObject.name == "tomato")
                {
                    // Activates the container directly, without the staggered child reveal of
                    // fillWithTomatos or fillWithGarlics.
                    GameObject.Find("TomatosInBowl").transform.GetChild(0).gameObject.active = true;
                }
                if (gameObject.name == "garlic")
                {
                    GameObject.Find("GarlicsInBowl").transform.GetChild(0).gameObject.active = true;
                }
                Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient++;
                if (index + 1 < Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable.Count)
                {
                    Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().enabledForDrag = true;
                    Camera.main.GetComponent<SauceSceneCotroller>().currentIngridient = Camera.main.GetComponent<SauceSceneCotroller>()
                        .ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().ingridient;
                    Camera.main.GetComponent<SauceSceneCotroller>().moveTutorialToNextIngridient();
                }
                enabledForDrag = false;
                Camera.main.GetComponent<SauceSceneCotroller>().CheckIfAllIngridientsAreInBowl();
            }
            else if (salt_or_pepper)
            {
                // Shakers follow the same advance but also reset the hint counter to 0 and make no
                // bowl contents visible.
                Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient++;
                if (index + 1 < Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable.Count)
                {
                    Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().enabledForDrag = true;
                    Camera.main.GetComponent<SauceSceneCotroller>().currentIngridient = Camera.main.GetComponent<SauceSceneCotroller>()
                        .ingridientsOnTable[index + 1].GetComponent<IngridientDragController>().ingridient;
                    Camera.main.GetComponent<SauceSceneCotroller>().moveTutorialToNextIngridient();
                }
                enabledForDrag = false;

                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 0;
                Camera.main.GetComponent<SauceSceneCotroller>().CheckIfAllIngridientsAreInBowl();
            }
        }
    }

    /// <summary>
    /// The target is the scene's fill point; in MakeSauce water is shifted 1.5 units right, and
    /// anything but water is lowered 1 unit. Over 2 seconds the item covers a share of its
    /// remaining distance each frame, reaching 1/4 at the end, with no final snap. Non-shaker items
    /// then play oregano or action on their animator.
    /// </summary>
    IEnumerator reachFillPoint()
    {
        Vector3 pos = new Vector3(0, 0, 0);
        enabledForDrag = false;
        if (SceneManager.GetActiveScene().name == "MakeDough")
            pos = Camera.main.GetComponent<DoughSceneController>().fillPointAnimations.transform.position;
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            pos = Camera.main.GetComponent<SauceSceneCotroller>().fillPointAnimations.transform.position;
            if (water)
                pos = new Vector3(pos.x + 1.5f, pos.y, pos.z);
        }

        if (!water)
            pos = new Vector3(pos.x, pos.y - 1, pos.z);

        float moveTime = 0.0f;
        while (moveTime < 2f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(transform.position, pos, moveTime / 8);
        }
        if (!salt_or_pepper)
        {
            GetComponent<Animator>().enabled = true;
            if (ingridient.name == "oregano")
            {
                GetComponent<Animator>().Play("oregano");
            }
            else
            {
                GetComponent<Animator>().Play("action");
            }


        }

    }

    /// <summary>
    /// In MakeDough, unless this is the last item, shows the bowl image with this ingredient's
    /// WhenInBowl sprite. The sprite is replaced only when its name differs, and from the second
    /// item on it is tinted with the pizza dough color. Both scenes then hide the tutorial object.
    /// </summary>
    public void fillBowl()
    {

        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if ((index + 1) < Camera.main.GetComponent<DoughSceneController>().ingridientsOnTable.Count)
            {
                if (Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.sprite.name ==
                    Camera.main.GetComponent<DoughSceneController>().choosenDough.ingridients[index].WhenInBowl.name)
                    Debug.Log("ISTE SLIKE");
                else
                {
                    Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.sprite = Camera.main.GetComponent<DoughSceneController>().choosenDough.ingridients[index].WhenInBowl;
                    if (index > 0)
                        Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.color = GameMenager.instance.pizza.dough.color;
                }
                Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl.enabled = true;
            }
            Camera.main.GetComponent<DoughSceneController>().Tutorial.active = false;
        }
        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.active = false;
        }
    }

    /// <summary>
    /// Acts like an instant OnEndDrag: a draggable item not in the bowl jumps straight home, and
    /// with the panel active the hint restarts at counter 0 instead of 5.
    /// </summary>
    private void pausedFunc()
    {
        if (!bowlCollEntered && enabledForDrag)
        {
            transform.position = startPos;
        }
        if (SceneManager.GetActiveScene().name == "MakeDough")
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().Tutorial.GetComponent<IngridientTutorial>().counter = 0;

                returnStreightToStart = true;
            }
        if (SceneManager.GetActiveScene().name == "MakeSauce")
            if (Camera.main.GetComponent<SauceSceneCotroller>().MakeSauce.active)
            {
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().counter = 0;

                returnStreightToStart = true;
            }

    }

    /// <summary>
    /// Unity calls this on both pause and resume; only the pause side is handled.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
            pausedFunc();
    }

    /// <summary>
    /// Plays looping audio only when both musicOn and soundOn equal 1; stopSound stops it
    /// regardless of those settings.
    /// </summary>
    public void startSound()
    {
        if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = true;
        }
    }
    public void stopSound()
    {
        GetComponent<AudioSource>().Stop();
    }
}
