using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Game state kept across scenes: the order, the pizza being made and the flags of each step.
/// </summary>
public class GameMenager : MonoBehaviour
{
    public static GameMenager instance;

    public OrdersCombinations orders;
    public Pizza pizza;
    public Pizza orderedPizza;
    public int indexOfScene;
    public bool MainSceneAlreadyLoadedOnce = false;
    public bool PaintSceneBack = false;
    public Sprite ShapeMask;
    public Sprite mask;
    public Texture2D textura;
    public Texture2D texturaIfBack;
    public Sprite sprite;

    public bool TutorialEnabledOnDoughScene = true;
    public bool TutorialEnabledOnMakeSauceScene = true;
    public bool TutorialEnabledOnPaintScene = true;
    public bool TutorialEnabledOnCheeseAndToppingsScene = true;
    public bool TutorialEnabledOnBakingScene = true;

    public int charPrefabIndex;
    public int lastOneIndexOfChars = -1;
    public int counterForInterstitial = 0;

    // Pieces of one topping, cheese or seasoning that fit on a pizza.
    public int maxNumberOfOneKind = 5;

    public UnlockType type;
    public Cheese currentCheeseToUnlock;
    public Topping currentToppingToUnlock;
    public Seasoning currentSeasoningToUnlock;
    public GameObject toUnlockIfCheeseOrSeasoning;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        PlayerPrefs.SetInt("appStartedNumber", PlayerPrefs.GetInt("appStartedNumber") + 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Dough, shape, sauce and baking must match, and so must the sets of topping, cheese and
    /// seasoning names; several pieces of one topping count as that topping.
    /// </summary>
    public bool CheckIfPizzaIsSameAsOrdered()
    {
        Pizza p = pizza;
        Pizza o = orderedPizza;
        if (p.dough == null || o.dough == null || p.dough.name != o.dough.name)
            return false;
        if (p.shape != o.shape || p.putSauceOnPizza != o.putSauceOnPizza || p.bakedOption != o.bakedOption)
            return false;
        return SameNames(p.toppings.Select(t => t.name), o.toppings.Select(t => t.name))
            && SameNames(p.cheeses.Select(c => c.name), o.cheeses.Select(c => c.name))
            && SameNames(p.seasoning.Select(s => s.name), o.seasoning.Select(s => s.name));
    }

    static bool SameNames(IEnumerable<string> made, IEnumerable<string> ordered)
    {
        return new HashSet<string>(made).SetEquals(ordered);
    }

    public bool checkIfMaxNumberOfTopping(string name)
    {
        return pizza.toppings.Count(t => t.name == name) >= maxNumberOfOneKind;
    }

    public bool checkIfMaxNumberOfCheese(string name)
    {
        return pizza.cheeses.Count(c => c.name == name) >= maxNumberOfOneKind;
    }

    public bool checkIfMaxNumberOfSeasoning(string name)
    {
        return pizza.seasoning.Count(s => s.name == name) >= maxNumberOfOneKind;
    }

    /// <summary>
    /// Makes sprite from the painted texture, cut at the given size from its lower left corner.
    /// </summary>
    public void CreateSpriteFromPaintTexture(float width, float height)
    {
        sprite = Sprite.Create(textura, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }
}
