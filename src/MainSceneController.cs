/*
 * Runs the main menu and the order-taking step. Start sets up the music, the buttons and a random
 * customer. On the first load the menu buttons slide in; when the player returns for another
 * order, the menu is skipped and the phone rings straight away. Pressing play slides the menu out
 * and rings the phone 2 s later; tapping the phone brings in the customer with a text order from
 * GameMenager's orders. Taking the order stores that pizza on GameMenager, empties the working
 * pizza's lists and loads the next scene, while until the phone is tapped an idle loop pulses a
 * hint over it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainSceneController : MonoBehaviour
{

    /// <summary>
    /// Seconds already counted toward the phone hint. Starting at 6 makes the first wait7sec last 1
    /// s; it is then reset to 0, so later waits last 7 s.
    /// </summary>
    private int counter = 6;

    /// <summary>
    /// Once true, the phone hint is never shown; it is set on a repeat visit to this scene and when
    /// the phone is tapped.
    /// </summary>
    private bool tutorialDisabled = false;

    private bool GameM_SoundM_init = false;

    private bool playClicked = false;
    public GameObject menuWithBtns;
    public GameObject logo;

    public bool Clicked_on_phone = false;

    public GameObject orderDialogCloud;

    public GameObject character;
    public GameObject ShineLogo;
    public GameObject PosForPrefabInst;

    public GameObject canvas;

    public GameObject phonepart1, phonepart2;

    public Pizza pizza;


    [Header("Points For Btns")]
    public Transform playPoint;
    public Transform ratePoint;
    public Transform soundPoint;
    public Transform privacyPoint;





    public GameObject rateBtn;
    public GameObject playBtn;
    public GameObject soundBtn;
    public GameObject privacyBtn;

    public GameObject tutorialForPhone;

    public Vector3 startPosOfTut;

    public GameObject native;
    public GameObject ToHideInOrder;
    public GameObject btns;

    void Start()
    {

        Clicked_on_phone = false;

        if (GameMenager.instance.MainSceneAlreadyLoadedOnce)
        {
            tutorialDisabled = true;
        }

        if (PlayerPrefs.GetInt("alreadyRated") == 1)
        {

            rateBtn.active = false;


        }

        if (SoundManager.soundOn == 0)
            soundBtn.GetComponent<SoundSettings>().soundOff.active = true;

        SoundManager.Instance.gameplayMusic.Stop();
        SoundManager.Instance.menuMusic.Play();
        SoundManager.Instance.menuMusic.loop = true;
    

        Input.multiTouchEnabled = false;

        startPosOfTut = tutorialForPhone.transform.position;

        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;

        TakeRandomChar();

        // The phone cannot be tapped until waitFor3Sec starts it ringing.
        phonepart1.GetComponent<UnityEngine.UI.Button>().interactable = false;

        Debug.Log("Ponovo smo na main sceni");

        // This branch runs when an earlier Start has set mainsceneloaded, and it hides the
        // transition screen.
        if (GlobalVariables.mainsceneloaded)
        {
            Debug.Log("Ponovo smo na main sceni 2");

            GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");


            // Taking another order hides the logo and the play and rate buttons, places the sound
            // and privacy buttons at their start points, and rings the phone without waiting for
            // play.
            if (GlobalVariables.takeAnotherOrder)
            {
                ShineLogo.active = false;
                playBtn.active = false;
                rateBtn.active = false;
                logo.active = false;

                soundBtn.transform.position = soundBtn.GetComponent<OnMainSceneScriptForMoveObjects>().pointForStart.position;
                privacyBtn.transform.position = privacyBtn.GetComponent<OnMainSceneScriptForMoveObjects>().pointForStart.position;




                StartCoroutine("waitFor3Sec");




            }
            else
            {




            }

            // Cleared so that a later return shows the normal menu unless the flag is set again.
            GlobalVariables.takeAnotherOrder = false;

        }


        // The menu buttons slide in only while GameMenager has not yet recorded a visit to this
        // scene.
        if (!GameMenager.instance.MainSceneAlreadyLoadedOnce)
        {

            if (!GameM_SoundM_init)
            {
            }

            GameMenager.instance.MainSceneAlreadyLoadedOnce = true;


            Debug.Log("Load all");

            StartCoroutine(
                LoadScene());

        }



        if (Camera.main.aspect == 0.75f)
            Debug.Log("3:4");
        else
            Debug.Log(Camera.main.aspect);


        if (!GlobalVariables.mainsceneloaded)
            GlobalVariables.mainsceneloaded = true;

    }

    public void startCourutineWaitFor3Sec()
    {
        StartCoroutine("waitFor3Sec");
    }

    /// <summary>
    /// Waits for the end of one frame, then starts each active button's slide-in; every active
    /// child of menuWithBtns needs OnMainSceneScriptForMoveObjects.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForEndOfFrame();

        foreach (Transform t in  menuWithBtns.transform)
        {


                if (t.gameObject.active)
                {
                        if(t.gameObject.active)
                   t.gameObject.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");
                }

        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Slides the logo and the active menu buttons out and starts the phone sequence; playClicked
    /// also lets startRingingPhone turn the sound on.
    /// </summary>
    public void BtnPlay()
    {
        playClicked = true;
        SoundManager.Instance.Play_ButtonClick();

        ShineLogo.active = false;


        if (logo.active)
            logo.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");

        foreach (Transform t in  menuWithBtns.transform)
        {


                if (t.gameObject.active)
                {
                   t.gameObject.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");
                }

        }


        StartCoroutine("waitFor3Sec");


    }

    /// <summary>
    /// Waits 2 s, then rings the phone, makes it tappable and starts the idle hint loop.
    /// </summary>
    IEnumerator waitFor3Sec()
    {
        yield return new WaitForSeconds(2f);
        start_stop_Ringing();
        phonepart1.GetComponent<UnityEngine.UI.Button>().interactable = true;
        StartCoroutine("wait7sec");

    }

    IEnumerator waitFor2SecAndTakeOrders()
    {
        Debug.Log("WaitAndLOadNExT");
        yield return new WaitForSeconds(2f);
        GameObject.Find("Canvas").GetComponent<MenuManager>().LoadNextScene();
    }

    /// <summary>
    /// Toggles the phone between ringing and silent, choosing the direction from phonepart1's
    /// "ringing" Animator bool; both phone parts always receive the same value. The ringing sound
    /// starts only when sound is on.
    /// </summary>
    public void start_stop_Ringing()
    {

        if (!phonepart1.GetComponent<Animator>().GetBool("ringing"))
        {

            if (SoundManager.soundOn == 1)
                phonepart1.GetComponent<AudioSource>().enabled = true;


            phonepart1.GetComponent<Animator>().SetBool("ringing", true);
            phonepart2.GetComponent<Animator>().SetBool("ringing", true);


        }
        else
        {

            phonepart1.GetComponent<AudioSource>().enabled = false;
            phonepart1.GetComponent<Animator>().SetBool("ringing", false);
            phonepart2.GetComponent<Animator>().SetBool("ringing", false);


        }
    }

    /// <summary>
    /// Marks the tap, stops the hint for good and locks the button, then toggles ringing through
    /// start_stop_Ringing before bringing in the customer and the order.
    /// </summary>
    public void PhoneTap()
    {

        Clicked_on_phone = true;
        SoundManager.Instance.Play_ButtonClick();

        tutorialDisabled = true;

        tutorialForPhone.active = false;

        phonepart1.GetComponent<UnityEngine.UI.Button>().interactable = false;

        phonepart1.GetComponent<Animator>().enabled = false;
        phonepart2.GetComponent<Animator>().enabled = false;


        start_stop_Ringing();



        character.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");

        GetRandomOrder();




        orderDialogCloud.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");



    }

    /// <summary>
    /// Stores a random pizza from GameMenager's orders and writes it into the dialog's second child
    /// as labelled lines: dough, shape, sauce or no sauce, toppings, cheeses, baking option and
    /// seasonings.
    /// </summary>
    public void GetRandomOrder()
    {
        Pizza p = GameMenager.instance.orders.returnRandomPizza();

        pizza = p;

        string contentForTxt = "";

        contentForTxt = "面团: " + p.dough.name + "  ";

        contentForTxt += " \n";

        contentForTxt += "形状: " + p.shape;
        contentForTxt += " \n";

        contentForTxt += "酱汁: ";

        if (p.putSauceOnPizza)
            contentForTxt += "带酱汁的";
        else
            contentForTxt += "不加酱汁";



        contentForTxt += " \n";

        contentForTxt += "馅料: ";



        // Items are comma-separated with no trailing comma, so toppings A and B give "A, B".
        // IndexOf finds the first match, so if the last item also appears earlier, a comma follows
        // it.
        foreach (Topping t in p.toppings)
        {
            contentForTxt += t.name;
            if (p.toppings.IndexOf(t) != p.toppings.Count - 1)
                contentForTxt += ", ";
        }




        contentForTxt += " \n";
        contentForTxt += "奶酪: ";
        foreach (Cheese cheese in p.cheeses)
        {
            contentForTxt += cheese.name;
            if (p.cheeses.IndexOf(cheese) != p.cheeses.Count - 1)
                contentForTxt += ", ";
        }


        contentForTxt += " \n";

        contentForTxt += "烘烤: " + p.bakedOption.ToString();
        contentForTxt += " \n";

        contentForTxt += "调料品: ";

        foreach (Seasoning sea in p.seasoning)
        {
            contentForTxt += sea.name;
            if (p.seasoning.IndexOf(sea) != p.seasoning.Count - 1)
                contentForTxt += ", ";
        }


        contentForTxt += " \n";



        orderDialogCloud.transform.GetChild(1).gameObject.GetComponent<Text>().text = contentForTxt;
    }

    /// <summary>
    /// Two timers follow: the transition screen shows after 1 s and the next scene loads after 2 s.
    /// The working pizza's cheese, topping and seasoning lists are emptied for the new order.
    /// </summary>
    public void TakeOrder()
    {
        SoundManager.Instance.Play_ButtonClick();

        GameMenager.instance.orderedPizza = pizza;

        orderDialogCloud.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");

        character.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");



        StartCoroutine("waitFor2SecAndTakeOrders");


        GameMenager.instance.pizza.cheeses.Clear();
        GameMenager.instance.pizza.toppings.Clear();
        GameMenager.instance.pizza.seasoning.Clear();

        StartCoroutine("waitForOneSecThenLoadNext");





    }

    IEnumerator waitForOneSecThenLoadNext()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");
    }


    public Characters charsPrefabs;

    /// <summary>
    /// Replaces the current customer with a randomly chosen prefab, using returnNext when the pick
    /// repeats lastOneIndexOfChars.
    /// </summary>
    public void TakeRandomChar()
    {


        Destroy(character);

        System.Random r = new System.Random();

        // The upper bound is exclusive, so halving gives 0 to Count-2. With 4 prefabs, Next(0, 6)
        // yields 0 to 5 and the index is 0, 1 or 2; with one prefab, Next(0, 0) returns 0.
        int randomNumber = r.Next(0, 2 * (charsPrefabs.chars.Count - 1));

        if (GameMenager.instance.lastOneIndexOfChars != -1)
        {
            if (randomNumber / 2 != GameMenager.instance.lastOneIndexOfChars)
            {
                GameMenager.instance.charPrefabIndex = randomNumber / 2;
                GameMenager.instance.lastOneIndexOfChars = randomNumber / 2;
            }
            else
            {
                GameMenager.instance.charPrefabIndex = charsPrefabs.returnNext(randomNumber / 2);
                GameMenager.instance.lastOneIndexOfChars = charsPrefabs.returnNext(randomNumber / 2);
            }
        }
        else
        {
            GameMenager.instance.charPrefabIndex = randomNumber / 2;
            GameMenager.instance.lastOneIndexOfChars = randomNumber / 2;
        }

        character = Instantiate(charsPrefabs.chars[GameMenager.instance.charPrefabIndex], canvas.transform);
        character.transform.localScale = new Vector3(1f, 1f, 1f);

        // Sibling index 2 sets where the customer draws among the canvas's children.
        character.transform.SetSiblingIndex(2);
        character.transform.position = PosForPrefabInst.transform.position;



    }


    /// <summary>
    /// Pulses the phone hint over about 1 s. For the first 0.5 s it shrinks by 0.01 per frame, then
    /// it grows by 0.01 per frame while every axis is below 1.03, so the amount depends on the
    /// frame rate. It then returns to wait7sec, which repeats the loop until tutorialDisabled is
    /// set.
    /// </summary>
    IEnumerator phoneTutorial()
    {


        tutorialForPhone.active = true;


        tutorialForPhone.transform.position = startPosOfTut;

        float moveTime = 0f;



        moveTime = 0f;
        while (moveTime < 1f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            if (moveTime < 0.5f)
            {
                tutorialForPhone.transform.localScale = new Vector3(tutorialForPhone.transform.localScale.x - 0.01f * 1f, tutorialForPhone.transform.localScale.y - 0.01f * 1f, tutorialForPhone.transform.localScale.z - 0.01f * 1f);
            }
            else
            {

                if (tutorialForPhone.transform.localScale.x < 1.03f && tutorialForPhone.transform.localScale.y < 1.03f && tutorialForPhone.transform.localScale.z < 1.03f)

                {
                    tutorialForPhone.transform.localScale = new Vector3(tutorialForPhone.transform.localScale.x + 0.01f * 1f, tutorialForPhone.transform.localScale.y + 0.01f * 1f, tutorialForPhone.transform.localScale.z + 0.01f * 1f);
                }
            }

        }

        StartCoroutine("wait7sec");





    }

    IEnumerator wait7sec()
    {

        tutorialForPhone.active = false;


        // counter mirrors i so the progress is kept on the field.
        int i = counter;
        while (i < 7)
        {
            yield return new WaitForSeconds(1f);
            i++;
            counter++;
        }

        counter = 0;


        if (!tutorialDisabled)
        {
            StartCoroutine("phoneTutorial");
        }




    }

    /// <summary>
    /// Only mutes the phone audio; the ringing animation is not touched.
    /// </summary>
    public void stopRingingPhone() {


        phonepart1.GetComponent<AudioSource>().enabled = false;
    }
    /// <summary>
    /// Unmutes the phone only after play has been pressed and while sound is on.
    /// </summary>
    public void startRingingPhone()
    {

        if (playClicked)
            if (SoundManager.soundOn == 1)
                phonepart1.GetComponent<AudioSource>().enabled = true;


    }
}
