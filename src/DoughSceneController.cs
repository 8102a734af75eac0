/*
 * Runs the dough scene across three panels: choosing a dough type, dropping its ingredients into a
 * bowl and mixing with the ladle, and stretching. Start picks the entry point. Arriving from a
 * scene with a higher build index reapplies the saved dough and jumps straight to stretching;
 * otherwise it builds the choice buttons. chooseDough lays out the dough's ingredients,
 * CheckIfAllIngridientsAreInBowl starts mixing once indexOfIngridient equals the ingredient count,
 * and Mix fills the slider. Foward and Back switch panels through activePanelIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DoughSceneController : MonoBehaviour
{
    /// <summary>
    /// Counts the ingredients already dropped in the bowl. It selects the next tutorial target and
    /// is compared with the ingredient count to detect the end.
    /// </summary>
    public int indexOfIngridient = 0;
    public bool isDoughReadyForMixing = false;
    public Doughs doughs;
    public Dough choosenDough;
    public GameObject Scroll;
    public List<GameObject> ingridientsOnTable;
    public List<GameObject> labelsNamesOnTable;
    public GameObject choseDoughBtnPrefab;
    /// <summary>
    /// 0 means the mixing panel and 1 the stretching panel; Foward and Back branch on it.
    /// </summary>
    public int activePanelIndex = 0;
    public Slider slider;
    public GameObject ladle;
    public Image imageAfterIngridientsInBowl;
    public GameObject fillPointAnimations;
    public bool tutorialsEnabled = true;
    public GameObject pointForSliderIfAscpect3_4;
    public GameObject DoughTypes;
    public GameObject DoughPrefBtn;
    public GameObject forwardBtn;
    public GameObject backBtn;
    public GameObject forwardBtnStretch;
    public GameObject backBtnStretch;
    public GameObject doughType;
    public GameObject doughMaking; 
    public GameObject doughStretching; 
    public GameObject Tutorial; 
    public GameObject fillPoint; 
    public GameObject LadleTutorialPanel;
    public GameObject LadleTutorial;
    public GameObject TutorialStretch;
    public GameObject topy;
    public GameObject DoughShapeInBowl;

    void Start()
    {
        SoundManager.Instance.Stop_MenuMusic();
        SoundManager.Instance.gameplayMusic.Play();
        SoundManager.Instance.gameplayMusic.loop = true;

        if (!GameMenager.instance.TutorialEnabledOnDoughScene)
        {
            tutorialsEnabled = false;
            // With the manager's flag off, all three tutorial hints are switched off for this
            // scene.
            Tutorial.GetComponent<IngridientTutorial>().tuorialInThisSceneEnabled = false;
            LadleTutorial.GetComponent<LadleTutorial>().tuorialInThisSceneEnabled = false;
            TutorialStretch.GetComponent<DoughStretchTutorial>().tuorialInThisSceneEnabled = false;
        }
        // An aspect ratio between 0.73 and 0.77 covers 3:4 (0.75); on such screens the slider
        // moves to a dedicated point.
        if (Camera.main.aspect > 0.73 && Camera.main.aspect < 0.77)
        {
            pointForSliderIfAscpect3_4.active = true;
            slider.transform.position = pointForSliderIfAscpect3_4.transform.position;   
        }
        // The hide transition plays only when the scene was entered from a different scene.
        if (GameMenager.instance.indexOfScene != SceneManager.GetActiveScene().buildIndex)
            GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");

        doughMaking.active = false;
        doughStretching.active = false;
        doughType.active = true;

        ingridientsOnTable[0].GetComponent<IngridientDragController>().enabledForDrag = true;

        // Every ingredient starts hidden; chooseDough shows only as many as the chosen dough has.
        foreach(var ingr in ingridientsOnTable)
            ingr.active = false;
       // A larger stored index means the player came back from a later scene, so the dough has
       // already been chosen and mixed.
       if(GameMenager.instance.indexOfScene > SceneManager.GetActiveScene().buildIndex)
       {
           chooseDough(GameMenager.instance.pizza.dough);
           GoToStretchScreen();
       }
       else
            ChooseDoughsInit();
        // The index is stored after the comparison above, so that check still saw the previous
        // scene's index.
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        // Later loads of this scene start with tutorials disabled.
        GameMenager.instance.TutorialEnabledOnDoughScene = false;
    }

    public void GoToStretchScreen()
    {
        activePanelIndex = 1;
        doughMaking.active = false;
        doughStretching.active = true;
       
        activePanelIndex = 1;

        forwardBtnStretch.active = false;
      
        TutorialStretch.active = true;
        doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().DoughBeforeStretch.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
        var colour = GameMenager.instance.pizza.dough.color;
        // The stretched dough gets the dough colour with alpha 0, so it starts invisible while the
        // pre-stretch dough shows.
        doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().Dough.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0);
        TutorialStretch.GetComponent<DoughStretchTutorial>().StopAllCoroutines();
        // Starting the counter at 5 makes the stretch hint appear after two more counted seconds
        // instead of seven.
        TutorialStretch.GetComponent<DoughStretchTutorial>().counter = 5;
        TutorialStretch.GetComponent<DoughStretchTutorial>().StartCoroutine("waitFor7sec");
    }
   
    public void moveTutorialToNextIngridient()
    {
        // Once every ingredient is used, the index equals Count, and the guard stops a lookup past
        // the end of the list.
        if (indexOfIngridient < ingridientsOnTable.Count)
        {     
            Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[indexOfIngridient].transform.position, fillPoint, false);
        }
    }

    public void GoBackToDoughMaking()
    {
        activePanelIndex = 0;
        doughMaking.active = true;
        doughStretching.active = false;
        activePanelIndex = 0;
        
        forwardBtn.active = false;

        
        slider.value = 0;
        slider.gameObject.active = false;
        Scroll.active = true;
    }

    public void GoNextScene()
    {

    }

    public void chooseDough(Dough d)
    {
        Debug.Log("CHOOSEDOUGH");
        indexOfIngridient = 0;
        choosenDough = d;
        int i = 0;
        // One pass per ingredient, so ingridientsOnTable and labelsNamesOnTable need at least as
        // many entries as the dough has ingredients. Only the first ingredient is made draggable
        // here.
        foreach(Ingridient k in d.ingridients)
        {
            ingridientsOnTable[i].active = true;
            ingridientsOnTable[i].GetComponent<IngridientDragController>().index = i;
           
            if (i == 0) ingridientsOnTable[i].GetComponent<IngridientDragController>().enabledForDrag = true;
          
            ingridientsOnTable[i].GetComponent<Image>().sprite = k.tableSprite;
            labelsNamesOnTable[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = k.name;
            labelsNamesOnTable[i].active = true;
            i++;
           
        }
        doughMaking.active = true;
        doughType.active = false;
        Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[0].transform.position, fillPoint, true);
       DoughShapeInBowl.GetComponent<Image>().sprite = d.DoughPicture;
        // The bowl's dough image takes the dough's colour with alpha 0, so it starts hidden.
        DoughShapeInBowl.GetComponent<Image>().color = new Color(d.color.r, d.color.g, d.color.b, 0);
    }

    public void CheckIfAllIngridientsAreInBowl()
    {
        // For example, with a four-ingredient dough this branch runs once the fourth drop brings
        // indexOfIngridient to 4.
        if (indexOfIngridient == choosenDough.ingridients.Count)
        {
            Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
            Debug.Log("Napravljeno testo");

            slider.gameObject.active = true;
           
            ladle.GetComponent<Ladle>().fillreadyforMixing = true;
            ladle.GetComponent<Ladle>().learping = false;
            if(tutorialsEnabled)
                LadleTutorialPanel.active = true;

            // Sprites for the stretching panel are prepared here so they are ready before that
            // panel opens.
            doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().Dough.GetComponent<Image>().sprite = choosenDough.StetchDough;
            doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().DoughBeforeStretch.GetComponent<Image>().sprite = choosenDough.DoughPicture;

            doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().doughImage = choosenDough.StetchDough;
            doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().doughImageBeforeStretch = choosenDough.DoughPicture;
            LadleTutorial.GetComponent<LadleTutorial>().startTutorialImidiatly();
        }
    }

    public void Back()
    {
        if(activePanelIndex == 1)
        {
            GoBackToDoughMaking();
        }
    }

    public void Foward()
    {
        if (activePanelIndex == 0)
        {
            SoundManager.Instance.Play_ButtonClick();
            GoToStretchScreen();
        }
        else if (activePanelIndex == 1)
        {
            SoundManager.Instance.Play_ButtonClick();
            GoNextScene();
        }
    }

    public void DoughStretched()
    {
        forwardBtnStretch.active = true;
    }

    public void Mix()
    {
        if (slider.value < 1)
        {
            // Each call adds 0.002, so about 500 calls fill the slider from 0 to 1. Calls after
            // that show the forward button, reset the ladle and hide the ladle tutorial.
            slider.value += 0.002f;
        }
        else
        {
            forwardBtn.active = true;
            ladle.GetComponent<Ladle>().setonstart();
            LadleTutorial.active = false;
        }

    }
    public void ChooseDoughsInit()
    {
        // Creates one button per dough in the asset. Child 3 of each button holds its
        // DoughChooseBtn, child 1 shows the tinted picture and child 2 the text sprite.
        foreach(Dough d in doughs.testa)
        {
            GameObject dought = Instantiate(DoughPrefBtn, DoughTypes.transform, false);
            DoughChooseBtn btnpref = dought.transform.GetChild(3).gameObject.GetComponent<DoughChooseBtn>();
            btnpref.dough.name = d.name;
            btnpref.dough.DoughPicture = d.DoughPicture;
            btnpref.dough.DoughText = d.DoughText;
            btnpref.dough.ingridients = new List<Ingridient>();
            btnpref.dough.ingridients = d.ingridients;
            dought.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = d.DoughPicture;
            dought.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = d.DoughText;
            btnpref.dough.StetchDough = d.StetchDough;
            btnpref.dough.color = d.color;
            dought.transform.GetChild(1).gameObject.GetComponent<Image>().color = d.color;
        }


    }

    public void GoToFirstPanel()
    {
        SoundManager.Instance.Play_ButtonClick();
        // Reloading the scene rebuilds every panel from scratch.
        SceneManager.LoadScene("MakeDough", LoadSceneMode.Single);
    }
}
