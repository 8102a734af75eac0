/*
 * Drives the baking and seasoning steps for the pizza held in GameMenager.instance. Start finds
 * the shape object that matches the stored pizza, gives it the dough colour, texture and mask, and
 * rebuilds the saved toppings and cheeses on it. On the baking panel the player steps the
 * temperature, picks a heater and sets the timer. startTime then runs the timeStart coroutine,
 * which swaps in baked sprites as ticks pass and records the bake level. On the seasoning panel,
 * clicks caught in Update go to putSeasoningOnPizza, which places a seasoning and appends a record
 * of it to the stored pizza.
 */
using AdvancedMobilePaint;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Baking_Seasoning_SceneController : MonoBehaviour {
    /// <summary>
    /// Set once the countdown begins; Heaters and blinkHeaters read it to decide whether heater
    /// images stay lit.
    /// </summary>
    public bool timeStarted = false;
    public bool stopBaking = false;
    public Color MoreBaked;
    public Color afterBake;
    /// <summary>
    /// Source of the seasoning list; ChangeToSeasonsPanel reads it in order, one entry per slot
    /// under SeasoningContent.
    /// </summary>
    public Seasonings seassonings;
    public GameObject temperatureBtn;
    public GameObject heatersBtn;
    public GameObject clockText;
    public Slider slider;
    public Seasoning currentSeasoning;
    public GameObject pizzaParent;
    public GameObject pizza;
    public bool SeasoningCanBePuttedOnPizza;
    public GameObject timerArrowForChange;
    /// <summary>
    /// Number of timer steps chosen with changeTime, kept in 0..11 because it wraps to 0 on
    /// reaching 12; timeStart runs one tick per step.
    /// </summary>
    public int timerSet;
    public GameObject toppingPrefab;
    public GameObject cheesePrefab;
    public GameObject checkedImage;
    public GameObject panelSeasoning;
    public GameObject panelBaking;
    public GameObject forwardBtnBakePanel;
    public GameObject startTimeBtn;
    public GameObject lamp;
    public float angle;
    public GameObject timeArrow;
    public List<GameObject> posOfHeaters;
    public List<Image> heatersImages;
    /// <summary>
    /// Index into both posOfHeaters and heatersImages, so those two lists need the same length.
    /// </summary>
    private int indexOfPoss = 0;
    /// <summary>
    /// Shape roots, searched by object name in InitTexturesForPizzaShapes2 and indexed in step with
    /// pizza_shapesBaked and pizza_shapesMoreBaked during baking.
    /// </summary>
    public List<GameObject> shapes;
    public List<Sprite> pizza_shapesBaked;
    public List<Sprite> pizza_shapesMoreBaked;
    public Sprite bakedEggSprite;
    /// <summary>
    /// Oven setting, stepped by 50 from 50 up to 250 in ChangeTemperature.
    /// </summary>
    public int temperature = 50;

    /// <summary>
    /// Egg toppings created by initPizza, kept so baking can give them bakedEggSprite.
    /// </summary>
    private List<GameObject> eggsForBaking;

    public GameObject seassoningTutorial;
    public GameObject bakingTutorial;

    public bool tutorialsEnabled = true;

    public GameObject popUpVideo;

    public List<GameObject> labelsNames;

    /// <summary>
    /// Cleared the first time timeStart runs, and nothing here sets it back, so the countdown can
    /// run only once per scene load.
    /// </summary>
    private bool timerstartEnabled = true;
    // Use this for initialization
    void Start () {
        // Tutorials show on the first visit only, because the flag is cleared at the end of Start.
        if (!GameMenager.instance.TutorialEnabledOnBakingScene) {
            tutorialsEnabled = false;
            bakingTutorial.GetComponent<BakingTutorial>().tuorialInThisSceneEnabled = false;
            seassoningTutorial.GetComponent<CheeseTutorial>().tuorialInThisSceneEnabled = false;
        }
        // The hide transition plays only when arriving from a scene with a lower build index.
        if (GameMenager.instance.indexOfScene < SceneManager.GetActiveScene().buildIndex)
            GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");

        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        pizza.GetComponent<Image>().sprite = GameMenager.instance.sprite;
        eggsForBaking = new List<GameObject>();
        // Uses the pizzaParent assigned in the inspector, since InitTexturesForPizzaShapes2
        // replaces pizzaParent and pizza only afterwards.
        ChangeToBakePanel();
        // initPizza runs inside InitTexturesForPizzaShapes2, after pizza is replaced.
        InitTexturesForPizzaShapes2();
        temperature = 50;
        GameMenager.instance.TutorialEnabledOnBakingScene = false;        
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.anyKey)
        {	if(panelBaking.active)
            {
            }
	     }
        if (Input.GetMouseButtonDown(0))
        {
            // Needs a selected seasoning with a non-empty name; a missing currentSeasoning would
            // fail here.
            if (currentSeasoning.name != string.Empty && SeasoningCanBePuttedOnPizza)
            {
                // The mouse position becomes a world point; putSeasoningOnPizza later sets its z
                // to 0.
                putSeasoningOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
        }
    }

    /// <summary>
    /// pizza ends up as the RawImage two levels below the matching shape, so its grandparent is
    /// that shape root.
    /// </summary>
    private void InitTexturesForPizzaShapes2()
    {
        foreach (GameObject shape in shapes)
        {
            // The lowercased enum name must equal the object's name, for example a shape value
            // Round matches an object named "round"; if several match, the last one wins.
            if (GameMenager.instance.pizza.shape.ToString().ToLower() == shape.name)
            {
                pizzaParent = shape;
                shape.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = GameMenager.instance.mask;
                pizza = shape.transform.GetChild(0).GetChild(0).gameObject;
                pizza.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;
                shape.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
                shape.active = true;
            }
        }
        // The painted texture from earlier scenes replaces whatever the RawImage showed.
        if (pizza && pizza.GetComponent<RawImage>())
        {
            pizza.GetComponent<RawImage>().texture = GameMenager.instance.textura;
        }
        // When a shape matched, this grandparent is the shape root, so its sprite becomes
        // ShapeMask while the dough colour set above stays.
        pizza.transform.parent.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
        initPizza();
    }

    /// <summary>
    /// Rebuilds stored toppings and cheeses as children of pizza at their saved local positions, so
    /// they move with the pizza when it is reparented.
    /// </summary>
    public void initPizza()
    {
        foreach (Topping topping in GameMenager.instance.pizza.toppings)
        {
            var toppingObject = Instantiate(toppingPrefab, pizza.transform, false);
            toppingObject.transform.localPosition = topping.posOnPizza;
            toppingObject.GetComponent<Image>().sprite = topping.OnPizzaSprite;
            // The match is exact on the name "egg"; only such toppings get scale 3 and later swap
            // to the baked egg sprite.
            if (topping.name == "egg") {
                toppingObject.transform.localScale = new Vector3(3,3,3);
                eggsForBaking.Add(toppingObject);
            }
            else
                toppingObject.transform.localScale = new Vector3(1.4f,1.4f,1.4f);

            // t is the prefab's UI size and v the sprite's pixel size; the tests below compare
            // pixels from v.
            Vector2 t = toppingObject.GetComponent<RectTransform>().sizeDelta;
            Vector2 v = topping.OnPizzaSprite.textureRect.size;
            float newX = t.x;
            float newY = t.y;
            bool change = false;
            // Small sprites are scaled up: width 20 becomes 40 and width 12 becomes 36. Widths
            // over 32 keep the prefab's size.
            if (v.x <= 32 && v.x > 16) { 
                newX = v.x * 2;
                change = true;
            }
            else if(v.x <= 16) {
                newX = v.x * 3;
                change = true;
            }

            if (v.y <= 32 && v.y > 16)
            {
                newY = v.y * 2;
                change = true;
            }
            else if (v.y <= 16) {
                newY = v.y * 3;
                change = true;
            }

            // If only one axis is small, the other keeps the prefab's size.
            if (change) {
                toppingObject.GetComponent<RectTransform>().sizeDelta = new Vector2(newX, newY);
            }
            else
                toppingObject.GetComponent<RectTransform>().sizeDelta = t;

        }
        // Cheeses reuse the topping prefab at scale 1.4 and keep the prefab's size.
        foreach (Cheese topping in GameMenager.instance.pizza.cheeses)
        {
            var cheeseObject = Instantiate(toppingPrefab, pizza.transform, false);
            cheeseObject.transform.localPosition = topping.posOnPizza;
            cheeseObject.GetComponent<Image>().sprite = topping.OnPizzaSprite;
            cheeseObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
    }

    private void InitTexturesForPizzaShapes() {
        pizza.GetComponent<Image>().sprite = GameMenager.instance.sprite;
        pizza.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
        pizza.transform.parent.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
    }

    /// <summary>
    /// Places one instance of the current seasoning at a world position and stores a copy with its
    /// local position, so the seasoning can be rebuilt on the pizza in later scenes.
    /// </summary>
    public void putSeasoningOnPizza(Vector3 pos)
    {
        // Does nothing unless the seasoning panel is showing and GameMenager says this seasoning's
        // limit is not yet reached.
        if (currentSeasoning.name != string.Empty && panelSeasoning.active && !GameMenager.instance.checkIfMaxNumberOfSeasoning(currentSeasoning.name))
        {
            if (currentSeasoning.prefab != null)
            {
                SoundManager.Instance.Play_ButtonClick();
                seassoningTutorial.GetComponent<CheeseTutorial>().stopTutorial = true;
                // The instance is parented to pizza without keeping world space, and is moved
                // right after.
                var o = Instantiate(currentSeasoning.prefab, pizza.transform, false);
                o.GetComponent<Image>().sprite = currentSeasoning.OnPizzaSprite;
                o.transform.position = new Vector3(pos.x, pos.y, 0);
                Seasoning s = new Seasoning();
                s.name = currentSeasoning.name;
                s.OnPizzaSprite = currentSeasoning.OnPizzaSprite;
                // Read after the world position is set, so it is the position relative to pizza.
                s.posOnPizza = o.transform.localPosition;
                GameMenager.instance.pizza.seasoning.Add(s);
            }
        }
        // Runs even when nothing was placed, so any click through here ends the seasoning
        // tutorial.
        seassoningTutorial.GetComponent<CheeseTutorial>().stopTutorial = true;
    }

    public void ChangeTemperature()
    {
        SoundManager.Instance.Play_ButtonClick();
        if (temperatureBtn.transform.rotation.z == -240)
        {
            temperatureBtn.transform.Rotate(0, 0, 0);
            temperature = 50;
        }
        else
        {
            // Each press turns the knob 60 degrees and adds 50: 50 becomes 100, 150, 200, then
            // 250.
            temperatureBtn.transform.Rotate(0, 0, -60);
            if (temperature < 250)
            {
                temperature += 50;
            }
            else
            {
                // A press at 250 still turns the knob and returns the setting to 50.
                temperatureBtn.transform.Rotate(0, 0, -60);
                temperature = 50;
    }
            
        }
        
    }

    /// <summary>
    /// Starts baking only when the timer is past 5 steps and baking has not begun; the light for
    /// the heater at indexOfPoss turns on.
    /// </summary>
    public void startTime()
    {
        if (!timeStarted && timerSet > 5)
        { 
            SoundManager.Instance.Play_ButtonClick();
           
            lamp.active = false;
            heatersImages[indexOfPoss].gameObject.SetActive(true);
            StartCoroutine("timeStart");
            // Turns the start button by 15 degrees; timeStart turns it back when the countdown
            // ends.
            startTimeBtn.transform.Rotate(0,0,-15);
        }
    }

    /// <summary>
    /// Counts timerSet ticks of about 1.3 s each and turns timeArrow 30 degrees per tick. Baked
    /// sprites go in after tick 6 and more-baked ones after tick 9. For example, timerSet 7 gives
    /// about 9.1 s and ends at Medium, and timerSet 10 ends at High.
    /// </summary>
    IEnumerator timeStart()
    {
        if (timerSet > 0 && timerstartEnabled)
        {
            // The clock, temperature and heater controls are locked here, and this method never
            // unlocks them.
            bakingTutorial.active = false;
            // The ticking audio plays only when both the music and sound flags are 1.
            if(SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                clockText.transform.parent.gameObject.GetComponent<AudioSource>().enabled = true;
            GameObject.Find("clock").GetComponent<Button>().interactable = false;
            temperatureBtn.GetComponent<Button>().interactable = false;
            heatersBtn.GetComponent<Button>().enabled = false;
            bool spriteChanged = false;
            bool spriteChanged2 = false;
            
            if (!timeStarted && timerstartEnabled)
            {
                timeStarted = true;
                timerstartEnabled=false;
                Debug.Log("Start time");
                slider.value = 0;
                int i = 0;
                int timeInSec = temperature / 50;
                // Each pass waits 0.3 s, moves the arrow, then waits 1 s before checking the bake
                // thresholds.
                while (i < timerSet)
                {
                    yield return new WaitForSeconds(0.3f);
                    i++;
                    timeArrow.transform.Rotate(0, 0, -30);
                    yield return new WaitForSeconds(1);

                    // The flag makes this swap happen once, on the first tick past 5.
                    if (i > 5 && !spriteChanged)
                    {

                        // Every shape is changed, not only the active one, so shapes needs at
                        // least as many entries as pizza_shapesBaked.
                        for (int j = 0; j < pizza_shapesBaked.Count; j++)
                        {
                            shapes[j].GetComponent<Image>().sprite = pizza_shapesBaked[j];

                            // Without sauce the dough texture is replaced by the baked sprite;
                            // with sauce the painted texture stays and is only tinted.
                            if (!GameMenager.instance.pizza.putSauceOnPizza)
                            {
                                Texture2D tex = PaintUtils.ConvertSpriteToTexture2D(pizza_shapesBaked[j]);
                                shapes[j].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().texture = tex;
                            }

                            shapes[j].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().color = afterBake;
                        }
                            spriteChanged = true;
                        foreach(GameObject egg in eggsForBaking)
                        {
                            egg.GetComponent<Image>().sprite = bakedEggSprite;
                        }
                        // Later steps read this bake level from the stored pizza.
                        GameMenager.instance.pizza.bakedOption = BakedOption.Medium;
                    }
                    // Overrides the earlier bake, and the level becomes High.
                    if (i > 8 && !spriteChanged2)
                    {

                        for (int j = 0; j < pizza_shapesMoreBaked.Count; j++)
                        {

                            shapes[j].GetComponent<Image>().sprite = pizza_shapesMoreBaked[j];

                            if (!GameMenager.instance.pizza.putSauceOnPizza)
                            {
                                // The texture takes the more baked sprite, tinted MoreBaked.
                                Texture2D tex = PaintUtils.ConvertSpriteToTexture2D(pizza_shapesMoreBaked[j]);
                                shapes[j].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().texture = tex;
                            }

                            shapes[j].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().color = MoreBaked;
                        }
                        spriteChanged2 = true;
                        foreach (GameObject egg in eggsForBaking)
                        {
                            egg.GetComponent<Image>().sprite = bakedEggSprite;
                        }
                        GameMenager.instance.pizza.bakedOption = BakedOption.High;
                    }
                    if (i > 12)
                    {
                        stopBaking = true;
                        forwardBtnBakePanel.active = true;
                    }

                }
                // After the loop the lamp is back, the start button turns back and the forward
                // button appears.
                lamp.active = true;
                startTimeBtn.transform.Rotate(0, 0, 15);
                stopBaking = true;
                forwardBtnBakePanel.active = true;
                if (i > 11)
                {
                    Debug.Log("Prepecena");
                }
                else if (i < 3)
                    Debug.Log("Ne pecena");
            }
            if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                GameObject.Find("DownSide").GetComponent<AudioSource>().Play();
            clockText.transform.parent.gameObject.GetComponent<AudioSource>().enabled = false;
        }
        
    }

    /// <summary>
    /// Moves the pizza under the baking panel so it shows there.
    /// </summary>
    public void ChangeToBakePanel()
    {
        panelBaking.active = true;
        panelSeasoning.active = false;
        pizzaParent.transform.SetParent(panelBaking.transform);
    }

    /// <summary>
    /// Switches to the seasoning panel, moves the pizza to the PointForPizzaSeasonings marker, and
    /// fills each slot under SeasoningContent from seassonings in order.
    /// </summary>
    public void ChangeToSeasonsPanel() {
        SoundManager.Instance.Play_ButtonClick();
        panelBaking.active = false;
        panelSeasoning.active = true;
        pizzaParent.transform.SetParent(panelSeasoning.transform);
        pizzaParent.transform.position = GameObject.Find("PointForPizzaSeasonings").transform.position;
        int i = 0;
        // Each slot needs a matching entry in seassonings.seasonings and in labelsNames at the
        // same index.
        foreach (Transform child in GameObject.Find("SeasoningContent").transform)
        {
            SeasoningsController sc = child.gameObject.GetComponent<SeasoningsController>();
            sc.seasoning = seassonings.seasonings[i];
            child.gameObject.GetComponent<Image>().sprite = seassonings.seasonings[i].tableSprite;
            // For seasonings marked video_locked, the slot's first child is turned on.
            if (sc.seasoning.video_locked)
                child.GetChild(0).gameObject.active = true;

            labelsNames[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = sc.seasoning.name;
            i++;
        }

        // Moved to the last sibling so it draws over the rest of the panel.
        seassoningTutorial.transform.SetSiblingIndex(panelSeasoning.transform.childCount - 1);
        // The coroutine is started on the tutorial's own component, so it belongs to that object.
        seassoningTutorial.GetComponent<CheeseTutorial>().StartCoroutine("waitFor7sec");
    }

    public void NextScene()
    {
        SceneManager.LoadScene("checkOrderAndDeliverPizza"); 
    }

    /// <summary>
    /// Moves to the next heater, wrapping to 0 after the last. While baking, the new heater's light
    /// turns on and the previous one's turns off. Before baking, the chosen heater blinks, unless
    /// the baking tutorial is playing.
    /// </summary>
    public void Heaters()
    {

        indexOfPoss++;
        SoundManager.Instance.Play_ButtonClick();
        // On wrap, the previous light is the last in heatersImages, hence the separate index.
        if (indexOfPoss >= posOfHeaters.Count)
        {
            indexOfPoss = 0;
            if (timeStarted)
            {
                heatersImages[indexOfPoss].gameObject.active = true;
                heatersImages[heatersImages.Count - 1].gameObject.active = false;
            }
        }
        else {

            if (timeStarted)
            {
                heatersImages[indexOfPoss].gameObject.active = true;
                heatersImages[indexOfPoss - 1].gameObject.active = false;
            }
        }
        // The button is locked until blinkHeaters ends, so a second press can't start an
        // overlapping blink.
        if (!timeStarted)
        {
            if (!bakingTutorial.GetComponent<BakingTutorial>().tutorialPlaying)
            {
                heatersBtn.GetComponent<Button>().interactable = false;
                StartCoroutine(blinkHeaters(heatersImages[indexOfPoss]));
            }
        }
        
        // The knob's up axis is aimed at the chosen heater.
        heatersBtn.transform.up = posOfHeaters[indexOfPoss].transform.position - heatersBtn.transform.position;
    }


    public void ChangeHeaters()
    {
            if (heatersBtn.transform.rotation.z == -225)
            {
                heatersBtn.transform.Rotate(0, 0, 90);
            }
            else
            {
                heatersBtn.transform.Rotate(0, 0, (heatersBtn.transform.rotation.z - 90));
            }
    }

    /// <summary>
    /// Four half-second steps turn the light on, off, on, off, about 2 s in all. Once baking
    /// starts, the off steps are skipped so the light stays on.
    /// </summary>
    IEnumerator blinkHeaters(Image image)
    {
        Debug.Log("Blinking started");
        int i = 0;
        bool blink = true;
        while (i < 4)
        {
            yield return new WaitForSeconds(0.5f);
            if (blink)
            {
                image.gameObject.active = true;
                blink = false;
            }
            else
            {
                if(!timeStarted)
                    image.gameObject.active = false;
                blink = true;
            }
            i++;
        }
        // Unlocks the heater button that Heaters locked.
        heatersBtn.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Each press adds one step and turns the arrow 30 degrees. Twelve presses make a full
    /// 360-degree turn, and at 12 the count returns to 0.
    /// </summary>
    public void changeTime()
    {
        SoundManager.Instance.Play_ButtonClick();
        Debug.Log("Timer: " + timerSet);
        timerSet++;
        angle -= 30;
        timerArrowForChange.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -30));

        // Steps 6 to 8 show the first label and 9 to 11 the second, matching the thresholds at
        // which timeStart changes the bake level.
        if (timerSet > 5)
            clockText.GetComponent<Text>().text = "烤软";

        if (timerSet > 8)
            clockText.GetComponent<Text>().text = "烤硬";

        // At 12 the count resets to 0 and the no-bake label is shown, so startTime will refuse to
        // run.
        if (timerSet == 12)
        {
            timerArrowForChange.transform.eulerAngles.Set(0, 0, 0);
            timerSet = 0;
            angle = 0;
            clockText.GetComponent<Text>().text = "不烘烤";

        }
    }

    
    /// <summary>
    /// From the baking panel it loads CheesesAndToppings; from the seasoning panel it loads
    /// BakeAndSeasonings.
    /// </summary>
    public void Back()
    {
        if (panelBaking.active) {
            SoundManager.Instance.Play_ButtonClick();
            UnityEngine.SceneManagement.SceneManager.LoadScene("CheesesAndToppings");
        }
        else {
            SoundManager.Instance.Play_ButtonClick();
            UnityEngine.SceneManagement.SceneManager.LoadScene("BakeAndSeasonings");
        }
    }
}
