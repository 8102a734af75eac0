/*
 * Runs the sauce-making scene: Start lays out the first sauce's ingredients on the table, and the
 * player then drags them into the bowl, cutting some first, and mixes the result. Ingredients that
 * need cutting go through GoToCutting, then putFruitOnStandForCutting, then repeated
 * putNextCutObjOnStand calls, one per piece, and finally AllCutted, which returns to the sauce
 * panel. The cutting steps share indexOfIngridient, indexForCut, currentIngridient and
 * startPosOfNextFruit, so the table slot and the ingredient being cut must agree. Once
 * indexOfIngridient reaches the ingredient count, CheckIfAllIngridientsAreInBowl enables the ladle
 * and slider that Mix advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System;


public class SauceSceneCotroller : MonoBehaviour
{
    public GameObject bowl;
    public GameObject CuttingObjHolder;
    public Sauces sauces;
    public Sauce choosenSauce;
    public GameObject Scroll;
    public List<GameObject> ingridientsOnTable;
    public Slider slider;
    public GameObject ladle;
    public List<GameObject> cuttingPrefabs;
    public List<GameObject> ForCutting;
    public GameObject fruitStand;
    public GameObject knife;
    public GameObject SauceBtnPrefab;
    public int indexOfIngridient = 0;
    public int indexForCut = 0;
    public int activePanelIndex = 0;
    private Vector3 startPosOfNextFruit;
    public Ingridient currentIngridient;
    public GameObject ladleTutorial;
    public Color colorForFill;
    public GameObject cuttingPanel;
    public GameObject MakeSauce;
    public GameObject forwardBtn;
    public GameObject backBtn;
    public GameObject forwardBtnFinishedSauce;
    public GameObject Tutorial;
    public GameObject fillPoint;
    public GameObject fillPointAnimations;
    public bool tutorialsEnabled = true;
    public GameObject CutTutorial;
    public Image imageAfterIngridientsInBowl;
    public List<GameObject> labelNames;


    /// <summary>
    /// Setup order matters: tutorial flags are cleared before the ingredient tutorial is started,
    /// and the one-time tutorial flag in GameMenager is only switched off at the end, so only the
    /// first visit shows tutorials.
    /// </summary>
    void Start()
    {
        if(!GameMenager.instance.TutorialEnabledOnMakeSauceScene)
        {
            tutorialsEnabled = false;
            this.Tutorial.GetComponent<IngridientTutorial>().tuorialInThisSceneEnabled = false;
            this.ladleTutorial.GetComponent<LadleTutorial>().tuorialInThisSceneEnabled = false;
            this.CutTutorial.GetComponent<CuttingTutorial>().tuorialInThisSceneEnabled = false;
        }
        this.Tutorial.GetComponent<IngridientTutorial>().startTutorial();
        // Only for aspect ratios strictly between 0.73 and 0.77, the slider, the second table slot
        // and its label move up 120 local units. The slot's drag startPos is re-read afterwards so
        // a dropped ingredient returns to the shifted spot.
        if(Camera.main.aspect < 0.77 && Camera.main.aspect > 0.73)
        {
            this.slider.transform.localPosition = new Vector2(this.slider.transform.localPosition.x, this.slider.transform.localPosition.y + 120);
            this.ingridientsOnTable[1].transform.localPosition = new Vector2(this.ingridientsOnTable[1].transform.localPosition.x, this.ingridientsOnTable[1].transform.localPosition.y + 120);
            this.ingridientsOnTable[1].GetComponent<IngridientDragController>().startPos = this.ingridientsOnTable[1].transform.position;
            this.labelNames[1].transform.localPosition = new Vector2(this.labelNames[1].transform.localPosition.x, this.labelNames[1].transform.localPosition.y + 120);
        }
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        this.indexForCut = 0;
        this.MakeSauce.active = true;
        this.cuttingPanel.active = false;
        this.indexOfIngridient = 0;
        int i = 0;
        // Every slot is hidden first, and only one slot per ingredient of the first sauce is shown
        // again. A sauce with 3 ingredients shows slots 0 to 2, so both ingridientsOnTable and
        // labelNames need at least as many entries as the sauce has ingredients.
        foreach (GameObject ingG in this.ingridientsOnTable)
            ingG.active = false;

        this.choosenSauce = sauces.sauces[0];
        this.currentIngridient = sauces.sauces[0].ingridients[0];
        foreach (Ingridient ing in sauces.sauces[0].ingridients)
        {

            ingridientsOnTable[i].active = true;
            ingridientsOnTable[i].GetComponent<IngridientDragController>().RemainingCutts = ing.intCuttingTimes;
            ingridientsOnTable[i].GetComponent<IngridientDragController>().index = i;
            ingridientsOnTable[i].GetComponent<IngridientDragController>().ingridient = ing;
            // Only the first slot can start draggable, and only when it needs no cutting. Other
            // slots rely on code elsewhere to enable dragging.
            if (i == 0 && ing.intCuttingTimes < 1)
                ingridientsOnTable[i].GetComponent<IngridientDragController>().enabledForDrag = true;
            ingridientsOnTable[i].GetComponent<Image>().sprite = ing.tableSprite;
            labelNames[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = ing.name;
            i++;
        }
        this.Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[0].transform.position, fillPoint, true);
        GameMenager.instance.TutorialEnabledOnMakeSauceScene = false;
    }


    public void GoToMakeSauce()
    {
        this.MakeSauce.active = true;
        cuttingPanel.active = false;
    }


    /// <summary>
    /// Fires only when indexOfIngridient equals the ingredient count of the chosen sauce. It stops
    /// the ingredient tutorial, shows the mixing slider and switches the ladle into mixing mode,
    /// starting the ladle tutorial only when tutorials are on.
    /// </summary>
    public void CheckIfAllIngridientsAreInBowl()
    {
        if (indexOfIngridient == choosenSauce.ingridients.Count)
        {
            Debug.Log("Napravljen sos");
            this.Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
            this.slider.gameObject.active = true;
            this.ladle.GetComponent<Ladle>().fillreadyforMixing = true;
            this.ladle.GetComponent<Ladle>().learping = false;
            if (tutorialsEnabled)
            {
                this.ladleTutorial.transform.parent.gameObject.active = true;
                this.ladleTutorial.GetComponent<LadleTutorial>().startTutorial();
            }

        }

    }
    
    /// <summary>
    /// Each call adds 0.002 to the slider, so about 500 calls take it from 0 to 1. Once it reaches
    /// 1, further calls show the finish button and call the ladle's setonstart.
    /// </summary>
    public void Mix()
    {
        if (slider.value < 1)
        {
            slider.value += 0.002f;
            this.imageAfterIngridientsInBowl.GetComponent<Image>().enabled = true;
        }else{
            this.forwardBtnFinishedSauce.active = true;
            this.ladle.GetComponent<Ladle>().setonstart();

        }
    }

    public void moveTutorialToNextIngridient()
    {
        // The bounds check skips the update once indexOfIngridient has moved past the last table
        // slot. The tutorial's cuttingFinished is true exactly when the slot has no remaining cuts
        // left.
        if (indexOfIngridient < ingridientsOnTable.Count)
        {
            if (ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts > 0)
                this.Tutorial.GetComponent<IngridientTutorial>().cuttingFinished = false;
            else
                this.Tutorial.GetComponent<IngridientTutorial>().cuttingFinished = true;

            if (ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().salt_or_pepper)
            {
                this.Tutorial.GetComponent<IngridientTutorial>().salt_pepper = true;
                this.Tutorial.GetComponent<IngridientTutorial>().salt_pepperOnStart = true;
            }
            else
            {
                this.Tutorial.GetComponent<IngridientTutorial>().salt_pepper = false;
                this.Tutorial.GetComponent<IngridientTutorial>().salt_pepperOnStart = false;
            }

            this.Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[indexOfIngridient].transform.position, fillPoint,false);
        }
    }

    /// <summary>
    /// Increments before comparing, so GoToCutting's first piece counts as index 0. With
    /// intCuttingTimes 3, the first two calls spawn pieces 1 and 2 and the third call ends cutting,
    /// giving 3 pieces in all.
    /// </summary>
    public void putNextCutObjOnStand()
    {
        indexForCut += 1;
        if (indexForCut < currentIngridient.intCuttingTimes)
        {
            GameObject g;
            // Pieces after the first use the horizontal prefab when the ingredient has
            // cutHorizontal set.
            if (indexForCut > 0 && currentIngridient.cutHorizontal)
            {
                g = Instantiate(currentIngridient.prefabIfForCutHorizontal, GameObject.Find("Canvas/PanelCut").transform);
            }
            else
            {
                g = Instantiate(currentIngridient.prefabIfForCut, GameObject.Find("Canvas/PanelCut").transform);
            }
            g.transform.localScale = new Vector3(1, 1, 1);
            g.transform.position = CuttingObjHolder.transform.position;
            startPosOfNextFruit = g.transform.position;
            StartCoroutine(putFruitOnStandForCutting(g));
            this.knife.GetComponent<Knife>().forCut = g;
            // Each spawned piece takes one off the slot's RemainingCutts, which
            // moveTutorialToNextIngridient reads to decide whether cutting is finished.
            this.ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts -= 1;
        }
        else
        {
            knife.GetComponent<Knife>().horizontalCut = false;
            Debug.Log("Cutting finished");
            this.ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts = 0;
            // The second child of the slot is activated only if it exists.
            if (this.ingridientsOnTable[indexOfIngridient].transform.childCount > 1)
                this.ingridientsOnTable[indexOfIngridient].transform.GetChild(1).gameObject.active = true;
            this.Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[indexOfIngridient].transform.position, fillPoint, true);
            this.Tutorial.GetComponent<IngridientTutorial>().startTutorial();
            AllCutted();
        }
    }


    /// <summary>
    /// Starts cutting the current ingredient. It swaps panels, spawns its first piece at
    /// CuttingObjHolder and hands the piece to the knife. It also points the cut tutorial at the
    /// piece's first pair of points, keeping the tutorial image hidden.
    /// </summary>
    public void GoToCutting()
    {
        this.MakeSauce.active = false;
        this.cuttingPanel.active = true;
        knife.GetComponent<Knife>().horizontalCut = false;
        GameObject g = Instantiate(currentIngridient.prefabIfForCut, GameObject.Find("Canvas/PanelCut").transform);
        g.transform.localScale = new Vector3(1, 1, 1);
        Debug.Log("ROtate");
        this.knife.transform.Rotate(0f, 0f, 0f);
        g.transform.position = CuttingObjHolder.transform.position;
        startPosOfNextFruit = g.transform.position;
        StartCoroutine(putFruitOnStandForCutting(g));
        this.knife.GetComponent<Knife>().forCut = g;
        this.CutTutorial.GetComponent<CuttingTutorial>().ChangePoints(g.GetComponent<ObjForCutting>().points[0].p1, g.GetComponent<ObjForCutting>().points[0].p2);
        this.CutTutorial.GetComponent<UnityEngine.UI.Image>().enabled = false;

    }
    

    /// <summary>
    /// The lerp factor is moveTime times 1.8, so the piece reaches the world origin after about
    /// 0.56 s and stays there, because Vector3.Lerp clamps t, until the full second has passed.
    /// Only then are the piece's cut points copied onto the PanelCut ObjForCutting, its index
    /// reset, and the knife parented to the first point and enabled.
    /// </summary>
    IEnumerator putFruitOnStandForCutting(GameObject g)
    {
        float moveTime = 0f;
        while (moveTime < 1f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // Reads the shared startPosOfNextFruit on every frame, so this coroutine depends on
            // the caller having set it just before starting it.
            g.transform.position = Vector3.Lerp(startPosOfNextFruit, new Vector3(0f, 0f, 0f), moveTime * 1.8f);
        }
        GameObject cutPanel = GameObject.Find("Canvas/PanelCut");
        cutPanel.GetComponent<ObjForCutting>().points = g.GetComponent<ObjForCutting>().points;
        cutPanel.GetComponent<ObjForCutting>().index = 0;
        knife.transform.SetParent(cutPanel.GetComponent<ObjForCutting>().points[0].p1.transform);
        knife.GetComponent<Knife>().moveenabled = true;
        knife.GetComponent<Knife>().pozicioniran = true;
        knife.GetComponent<Knife>().cuting_possible = true;
        knife.GetComponent<Knife>().StartCoroutine("SetToNextStartPoint");
        
    }

    /// <summary>
    /// Shows the slot with its cut sprite and makes it draggable. It sets the ingredient tutorial's
    /// counter to 6 and returns to the sauce panel.
    /// </summary>
    public void AllCutted()
    {
        ingridientsOnTable[indexOfIngridient].GetComponent<Image>().sprite = currentIngridient.cuttedSprite;
        ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().enabledForDrag = true;
        Tutorial.GetComponent<IngridientTutorial>().counter = 6;
        GoToMakeSauce();
    }

    public void Forward()
    {
        SceneManager.LoadScene("BakeAndSeasonings");
    }


    public void back()
    {
        Debug.Log("Trenutno se vratiti na mozete");
    }


    /// <summary>
    /// Stores the current build index in GameMenager before loading "MakeDough", matching what
    /// Start records.
    /// </summary>
    public void GoBackOnDoughStretchScene()
    {
        SoundManager.Instance.Play_ButtonClick();
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene("MakeDough");
    }
}
