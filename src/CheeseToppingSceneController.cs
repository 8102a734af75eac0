/*
 * Runs the scene where toppings and then cheeses are placed on the pizza by clicking. Start takes
 * the shape, dough colour, texture and masks from the game manager. It also uses the recorded
 * scene index to tell a return from a later scene, where toppings are kept and redrawn and the
 * cheese panel opens, from a fresh entry, where both lists are cleared. Each click on the pizza
 * instantiates the chosen item under the pizza image and appends a copy with its local position to
 * the game manager's pizza, which later redraws rely on. forward and back move between the two
 * panels and the neighbouring scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class CheeseToppingSceneController : MonoBehaviour
{
	public Cheese currentCheese;
	public Topping currentTopping;
	public GameObject pizzaParent;
	public GameObject pizza;
	public Cheeses cheeses;
	public Toppings toppings;
	public GameObject meatBtnCat;
	/// <summary>
	/// Update places an item on a click only while the matching panel is active and the matching
	/// flag is true.
	/// </summary>
	public bool cheeseCanBePuttedOnPizza = false;
	public bool toppingsCanBePuttedOnPizza = false;


	public GameObject checkedImage;
	public GameObject toppingPrefab;
	public GameObject toppingsPanel;
	public GameObject cheesesPanel;

	public GameObject categoryBtnsToppings;
	public GameObject toppingMenuBtnPrefab;

	public GameObject cheesesHolder;

    [Header("Scrolls")]
	public GameObject scrollMeat;
	public GameObject scrollVege;
	public GameObject scrollSea;

	/// <summary>
	/// Set to the scroll of the most recently chosen category.
	/// </summary>
	public GameObject activeScroll;

	/// <summary>
	/// Each category's buttons are built once. These flags stop a second build when the same
	/// category is chosen again.
	/// </summary>
	bool meatLoaded = false;
	bool vegeLoaded = false;
	bool seaLoaded = false;
	public GameObject maska;

	public GameObject CanvasMachine;

	/// <summary>
	/// Candidates matched by name against the pizza's shape. The match becomes pizzaParent, and its
	/// grandchild becomes pizza.
	/// </summary>
	public List<GameObject> shapes;
	public List<GameObject> cheesesOnTable;

	public GameObject TutorialTopping;
	public GameObject TutorialCheeses;
	public bool tutorialsEnabled = true;
	public GameObject PopUpVideo;
	/// <summary>
	/// Filled by position alongside cheesesOnTable, so it needs at least as many entries as the
	/// slots that get filled.
	/// </summary>
	public List<GameObject> cheesesLabelsNames;
    void Start()
    {
		// The tutorial flag is read here and cleared further down, so only an entry made while it
		// is set shows the hints.
		if (!GameMenager.instance.TutorialEnabledOnCheeseAndToppingsScene)
        {
			tutorialsEnabled = false;
			TutorialTopping.GetComponent<ToppingTutorial>().tuorialInThisSceneEnabled = false;
			TutorialCheeses.GetComponent<CheeseTutorial>().tuorialInThisSceneEnabled = false;
        }

		GameMenager.instance.pizza.seasoning = new List<Seasoning>();
		GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");

		// Applied again inside InitTexturesForPizzaShapes once the right shape's image is known.
		if(GameMenager.instance.textura!=null)pizza.GetComponent<RawImage>().texture = GameMenager.instance.textura;

		makeCategoriesBtns();
		InitTexturesForPizzaShapes();

		GameMenager.instance.TutorialEnabledOnCheeseAndToppingsScene = false;

        // A recorded index above this scene's build index means a return from a later scene. For
        // example, recorded 3 and current 2 takes this branch. Cheeses are cleared before the
        // redraw, so only the stored toppings reappear and the cheeses can be placed again.
        if (GameMenager.instance.indexOfScene>SceneManager.GetActiveScene().buildIndex)
        {
			ChangeToCheesePanel();
			GameMenager.instance.pizza.cheeses = new List<Cheese>();
			initToppingsIfBackFromBakeScene();

		}
        else
        {
			GameMenager.instance.pizza.toppings = new List<Topping>();
			GameMenager.instance.pizza.cheeses = new List<Cheese>();
		}
        // Recorded so the comparison above works on the next entry into this scene.
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;

	}

    /// <summary>
    /// The shape text is lower-cased but the object name is not, so shape objects must have all
    /// lower-case names. If nothing matches, pizza keeps its inspector value and only the texture
    /// and masks are applied.
    /// </summary>
    private void InitTexturesForPizzaShapes()
    {

		foreach (GameObject go in shapes)
        {
            if (GameMenager.instance.pizza.shape.ToString().ToLower()==go.name)
            {
				pizzaParent = go;
				pizza = go.transform.GetChild(0).transform.GetChild(0).gameObject;
				go.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
				pizza.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;
				go.active = true;
            }

        }
		pizza.GetComponent<RawImage>().texture = GameMenager.instance.textura;
		  // The pizza's parent gets the game manager's mask, and the grandparent gets the shape
		  // mask.
		  pizza.transform.parent.gameObject.GetComponent<Image>().sprite  =GameMenager.instance.mask;
		  pizza.transform.parent.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
    }

    void Update()
    {
		// The mouse position is mapped to world space. The toppings panel is tested first, so at
		// most one item is placed per click.
		if (Input.GetMouseButtonDown(0))
		{
			if (toppingsPanel.active&&toppingsCanBePuttedOnPizza)
            {
				putToppingOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}else
            if (cheesesPanel.active&&cheeseCanBePuttedOnPizza)
            {
				if (currentCheese.name != string.Empty) { 
					Debug.Log("STAVILI SIR");
					putCheeseOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				}
            }
        }
		
    }

    /// <summary>
    /// Fills the table slots in the asset's order. Cheeses beyond the slot count are skipped,
    /// because i only advances when a slot is filled.
    /// </summary>
    public void initCheeses()
    {
		int i=0;
		foreach (Cheese c in cheeses.cheeses)
        {
            if (i < cheesesOnTable.Count)
            {
				cheesesOnTable[i].GetComponent<CheeseController>().cheese = c;
				cheesesOnTable[i].GetComponent<Image>().sprite = c.MenuSprite;
				cheesesLabelsNames[i].active = true;
				cheesesLabelsNames[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = c.name;
				 i++;

			}
        }

    }


	/// <summary>
	/// Places a cheese only when one is chosen, the cheese panel is open, the game manager's limit
	/// for that name is not yet reached, and the cheese has a prefab.
	/// </summary>
	public void putCheeseOnPizza(Vector3 pos)
	{
		if (currentCheese.name != string.Empty)
		{
			if (cheesesPanel.active)
			{
				if (!GameMenager.instance.checkIfMaxNumberOfCheese(currentCheese.name))
				{
					if (currentCheese.prefab != null)
					{
						SoundManager.Instance.Play_ButtonClick2();
						TutorialCheeses.GetComponent<CheeseTutorial>().stopTutorial = true;
						// Instantiated under the pizza image so that its local position is
						// relative to the pizza, which is what the redraw path assigns back.
						GameObject toppGO = Instantiate(currentCheese.prefab, pizza.transform, false);
						toppGO.GetComponent<Image>().sprite = currentCheese.OnPizzaSprite;
						toppGO.transform.position = new Vector3(pos.x, pos.y, 0);

						Cheese newCheese = new Cheese();
						newCheese.name = currentCheese.name;
						newCheese.OnPizzaSprite = currentCheese.OnPizzaSprite;
						newCheese.posOnPizza = new Vector3(pos.x, pos.y, 0);
						// The stored position is the local one, read after the world position is
						// set, because redraws put it back as localPosition under the same parent.
						newCheese.posOnPizza = toppGO.transform.localPosition;
						GameMenager.instance.pizza.cheeses.Add(newCheese);

						toppGO.GetComponent<Image>().preserveAspect = true;
						toppGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
						// The cheese hint is hidden for good after the first cheese is placed.
						if (TutorialCheeses.active)
						{
							TutorialCheeses.GetComponent<CheeseTutorial>().stopTutorial = true;

							TutorialCheeses.active = false;
						}
					}

				}
			}
		}
	}

	public void putToppingOnPizza(Vector3 pos)
	{ 
		Debug.Log("POS: "+pos.x+"  "+pos.y);
		// ChangeCategory sets currentTopping to null, so a click before a topping button is
		// pressed places nothing.
		if (currentTopping != null)
			if (currentTopping.name != string.Empty)
			{
				if (toppingsPanel.active)
				{
					if (!GameMenager.instance.checkIfMaxNumberOfTopping(currentTopping.name))
					if (currentTopping.prefab != null)
					{
						SoundManager.Instance.Play_ButtonClick2();
						TutorialTopping.GetComponent<ToppingTutorial>().stopTutorial = true;
						// Same parenting as for cheeses, so the stored local position stays valid
						// for initToppingsIfBackFromBakeScene.
						GameObject toppGO = Instantiate(currentTopping.prefab, pizza.transform,false);
						toppGO.GetComponent<Image>().sprite = currentTopping.OnPizzaSprite;
						toppGO.transform.position = new Vector3(pos.x,pos.y,0);

						Topping newTopping = new Topping();
						newTopping.name = currentTopping.name;
						newTopping.OnPizzaSprite = currentTopping.OnPizzaSprite;
						newTopping.posOnPizza = new Vector3(pos.x, pos.y, 0);
						newTopping.posOnPizza = toppGO.transform.localPosition;

						Vector2 originVel = toppGO.GetComponent<RectTransform>().sizeDelta;
						// Small sprites are enlarged. A 20 pixel side becomes 40 and a 10 pixel
						// side becomes 30. A side above 32 keeps the prefab's size.
						Vector2 v = currentTopping.OnPizzaSprite.textureRect.size;
						float x = originVel.x;
						float y=originVel.y;
						bool changed = false;
						if (v.x <= 32 && v.x > 16)
                        {
							x=v.x * 2;
							changed = true;
						}
						else if (v.x <=16)
						{
							x = v.x * 3;
							changed = true;
						}

						if (v.y <= 32 && v.y > 16)
						{
							y = v.y * 2;
							changed=true;
						}
						else if (v.y <= 16)
						{
							y = v.y * 3;
							changed = true;
						}

						 if(changed)toppGO.GetComponent<RectTransform>().sizeDelta = new Vector2(x,y);
						else toppGO.GetComponent<RectTransform>().sizeDelta = originVel;
						 
						// The entry is added after sizing. The redraw path repeats the same sizing
						// from its stored sprite.
						GameMenager.instance.pizza.toppings.Add(newTopping);
						// Eggs are drawn at 3x scale and other toppings at 1.4x.
						// initToppingsIfBackFromBakeScene uses the same values, so redrawn
						// toppings match placed ones.
						if (newTopping.name == "egg") toppGO.transform.localScale = new Vector3(3f, 3f, 3f);
						else  toppGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
						toppGO.GetComponent<Image>().preserveAspect = true;
						// Only the topping hint's counter is reset here, while the cheese path
						// hides its hint instead.
						if (TutorialTopping.active)
						{
							TutorialTopping.GetComponent<ToppingTutorial>().counter = 0;
						}
					}

				}
			}
	}
	/// <summary>
	/// Lock badges are set before the table is filled. The pizza is reparented under the cheese
	/// panel so it stays visible once the toppings panel is hidden.
	/// </summary>
	public void ChangeToCheesePanel()
	{
		ShowLockADForCheesesThetAreLocked();
		toppingsPanel.active = false;
		cheesesPanel.active = true;
		// Replaces the chosen topping with a new object, dropping the previous choice.
		currentTopping = new Topping();
		pizzaParent.transform.SetParent(cheesesPanel.transform);
		initCheeses();
		
		// Uses the cheese panel's child count as the last index, which puts the hint on top when
		// it shares that parent.
		TutorialCheeses.transform.SetSiblingIndex(cheesesPanel.transform.childCount-1);
		// String-named coroutines are looked up by name, so this must match
		// CheeseTutorial.waitFor7sec exactly.
		TutorialCheeses.GetComponent<CheeseTutorial>().StartCoroutine("waitFor7sec");
	}

	/// <summary>
	/// Pairs the holder's children with the asset's cheeses by index, so the holder needs at least
	/// as many children as there are cheeses. i advances for every cheese, and unlocked ones are
	/// left as they are.
	/// </summary>
	public void ShowLockADForCheesesThetAreLocked()
    {
		int i = 0;
		List<GameObject> l = new List<GameObject>();
		foreach (Transform child in cheesesHolder.transform)
        {
			l.Add(child.gameObject);
        }
        foreach (Cheese c in cheeses.cheeses)
        {
            if (c.video_unlocked)
            {
				l[i].transform.GetChild(0).gameObject.active = true;
			l[i].GetComponent<CheeseController>().cheese.video_unlocked = true;
			}
			i++;
        }

	}
	public void ChangeToToppingsPanel()
	{
		toppingsPanel.active = true;
		cheesesPanel.active = false;
		// Replaces the chosen cheese with a new object, dropping the previous choice.
		currentCheese = new Cheese();
		
		pizzaParent.transform.SetParent(toppingsPanel.transform);
	}

	/// <summary>
	/// With the toppings panel open this switches to cheeses. Otherwise it loads the bake scene by
	/// name, which must exist in the build settings.
	/// </summary>
	public void forward()
    {
        if (toppingsPanel.active)
        {
			SoundManager.Instance.Play_ButtonClick();
			toppingsPanel.active = false;
			cheesesPanel.active = true;
			ChangeToCheesePanel();
        }
        else
        {
			SoundManager.Instance.Play_ButtonClick();
			SceneManager.LoadScene("BakeAndSeasonings");
		} 
    }

    public void back()
    {
        if (cheesesPanel.active)
        {
			SoundManager.Instance.Play_ButtonClick();
			// The check mark is moved out of the cheese table before the panel is hidden, so it is
			// not hidden along with it.
			checkedImage.transform.SetParent(toppingsPanel.transform.parent);
			checkedImage.transform.SetSiblingIndex(0);
			toppingsPanel.active = true;
			cheesesPanel.active = false;
			// Every item drawn on the pizza is destroyed before the stored toppings are redrawn,
			// so nothing is drawn twice.
			foreach (Transform child in pizza.transform)
			{
				Destroy(child.gameObject);
			}
			// The cheeses are cleared before the rebuild call, so only the toppings are redrawn
			// here.
			GameMenager.instance.pizza.cheeses = new List<Cheese>();
			initToppingsIfBackFromBakeScene();
			ChangeToToppingsPanel();
		}
        else {
			SoundManager.Instance.Play_ButtonClick();
			// Loads the previous scene by name, which must exist in the build settings.
			SceneManager.LoadScene("PaintWithSauce"); 
		}
	
    }

	public void ChangeCategoryMeat(Topping_Category tc)
	{
        // Builds one menu button per topping under the meat scroll, once. The lock badge shows
        // when video_unlocked is set. The badge is cleared again when the saved toppingsUnlocked
        // string contains the topping's name. These writes change the Topping object itself, not a
        // copy.
        if (!meatLoaded)
        {
			foreach (Topping t in tc.toppings)
			{
				GameObject toppingMenuBtnGO = Instantiate(toppingMenuBtnPrefab, scrollMeat.transform, false);
				toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping = t;
				if (t.video_unlocked)
				{
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = true;
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
				}
				toppingMenuBtnGO.GetComponent<Image>().sprite = t.MenuSprite;
				toppingMenuBtnGO.GetComponent<Image>().type = Image.Type.Simple;
				toppingMenuBtnGO.GetComponent<Image>().preserveAspect = true;
                if (PlayerPrefs.GetString("toppingsUnlocked").Contains(t.name))
                {
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = false;
				}
			}
		}
		meatLoaded = true;
	}

	/// <summary>
	/// Same as ChangeCategoryMeat, but for the vegetable scroll.
	/// </summary>
	public void ChangeCategoryVege(Topping_Category tc)
	{
		if (!vegeLoaded)
		{
			foreach (Topping t in tc.toppings)
			{
				GameObject toppingMenuBtnGO = Instantiate(toppingMenuBtnPrefab, scrollVege.transform, false);
				toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping = t;
				if (t.video_unlocked)
				{
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = true;
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
				}
				toppingMenuBtnGO.GetComponent<Image>().sprite = t.MenuSprite;
				toppingMenuBtnGO.GetComponent<Image>().type = Image.Type.Simple;
				toppingMenuBtnGO.GetComponent<Image>().preserveAspect = true;
				if (PlayerPrefs.GetString("toppingsUnlocked").Contains(t.name))
				{
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = false;
				}
			}
		}
		vegeLoaded = true;
	}

	/// <summary>
	/// Same as ChangeCategoryMeat, but for the sea scroll.
	/// </summary>
	public void ChangeCategorySea(Topping_Category tc)
	{
		if (!seaLoaded)
		{
			foreach (Topping t in tc.toppings)
			{
				GameObject toppingMenuBtnGO = Instantiate(toppingMenuBtnPrefab, scrollSea.transform, false);
				toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping = t;
				if (t.video_unlocked)
				{
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = true;
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
				}
				toppingMenuBtnGO.GetComponent<Image>().sprite = t.MenuSprite;
				toppingMenuBtnGO.GetComponent<Image>().type = Image.Type.Simple;
				toppingMenuBtnGO.GetComponent<Image>().preserveAspect = true;
				if (PlayerPrefs.GetString("toppingsUnlocked").Contains(t.name))
				{
					toppingMenuBtnGO.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
					toppingMenuBtnGO.transform.GetChild(0).gameObject.active = false;
				}
			}
		}
		seaLoaded = true;
	}
	/// <summary>
	/// Chooses the branch by the category's name. Any name other than the two checked ones goes to
	/// the sea scroll. Each branch clears currentTopping, resets its scroll's x to 345, shows only
	/// that scroll's parent, and builds the buttons on first use.
	/// </summary>
	public void ChangeCategory(Topping_Category tc)
	{
		SoundManager.Instance.Play_ButtonClick2();
		if (tc.name == "肉和蛋")
		{
			currentTopping = null;
			activeScroll = scrollMeat;

			scrollMeat.transform.localPosition = new Vector2(345, scrollMeat.transform.localPosition.y);
			scrollMeat.transform.parent.gameObject.active = true;
			scrollVege.transform.parent.gameObject.active = false;
			scrollSea.transform.parent.gameObject.active = false;
			ChangeCategoryMeat(tc);
			meatLoaded = true;
		}
		else if (tc.name == "蔬菜")
		{
			currentTopping = null;
			activeScroll = scrollVege;

			scrollVege.transform.localPosition = new Vector2(345, scrollVege.transform.localPosition.y);
			scrollMeat.transform.parent.gameObject.active = false;
			scrollVege.transform.parent.gameObject.active = true;
			scrollSea.transform.parent.gameObject.active = false;
			ChangeCategoryVege(tc);
			vegeLoaded = true;
		}
		else
		{
			currentTopping = null;
			activeScroll = scrollSea;

			scrollSea.transform.localPosition = new Vector2(345, scrollSea.transform.localPosition.y);
			scrollMeat.transform.parent.gameObject.active = false;
			scrollVege.transform.parent.gameObject.active = false;
			scrollSea.transform.parent.gameObject.active = true;
			ChangeCategorySea(tc);
			seaLoaded = true;
		}
	}

	/// <summary>
	/// Copies the categories onto the category button children in order. Children beyond the
	/// category count keep their existing category. Each button shares its category's toppings list
	/// rather than a copy.
	/// </summary>
	public void makeCategoriesBtns()
    {
		int i = 0;
		foreach (Transform child in categoryBtnsToppings.transform)
        {
			child.gameObject.GetComponent<ToppingCategoryBtn>().name = child.name;
			if (i < toppings.toppingsCatgegories.Count)
            {
				child.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.name= toppings.toppingsCatgegories[i].name;
				child.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.toppings = new List<Topping>();
				child.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.toppings = toppings.toppingsCatgegories[i].toppings;
				i++;
            }
        }
    }

	/// <summary>
	/// Redraws the stored items with toppingPrefab at their stored local positions. Toppings get
	/// the same egg scale and small-sprite sizing as putToppingOnPizza. A sprite side of 10 becomes
	/// 30, of 20 becomes 40, and above 32 keeps the prefab size.
	/// </summary>
	public void initToppingsIfBackFromBakeScene()
    {
		foreach (Topping t in GameMenager.instance.pizza.toppings)
        {
			GameObject toppGO = Instantiate(toppingPrefab, pizza.transform, false);
			toppGO.transform.localPosition = t.posOnPizza;
			toppGO.GetComponent<Image>().sprite = t.OnPizzaSprite;
            if (t.name == "egg")
            {
				toppGO.transform.localScale = new Vector3(3f, 3f, 3f);
			}
            else toppGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

			Vector2 originVel = toppGO.GetComponent<RectTransform>().sizeDelta;
			Vector2 v = t.OnPizzaSprite.textureRect.size;
			float x = originVel.x;
			float y = originVel.y;
			bool changed = false;
			if (v.x <= 32 && v.x > 16)
			{
				x = v.x * 2;
				changed = true;
			}
			else if (v.x <= 16)
			{
				x = v.x * 3;
				changed = true;
			}

			if (v.y <= 32 && v.y > 16)
			{
				y = v.y * 2;
				changed = true;
			}
			else if (v.y <= 16)
			{
				y = v.y * 3;
				changed = true;
			}

			if (changed)toppGO.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
		
			else toppGO.GetComponent<RectTransform>().sizeDelta = originVel;


		}

		// Cheeses are drawn with the topping prefab at 1.4x scale, without resizing.
		foreach (Cheese c in GameMenager.instance.pizza.cheeses)
		{
			GameObject toppGO = Instantiate(toppingPrefab, pizza.transform, false);
			toppGO.transform.localPosition = c.posOnPizza;
			toppGO.GetComponent<Image>().sprite = c.OnPizzaSprite;
			toppGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		
		}
	}
}
