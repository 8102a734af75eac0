/*
 * Plays the toppings and cheeses scene on a sauced circle pizza. It checks that taps add toppings
 * only after one is picked and only on the pizza, up to the per-name cap. It also checks the scale
 * and size of the placed pieces and how the back buttons step between the toppings, cheeses and
 * baking panels. Going back from baking rebuilds the pizza and clears the cheeses, while the
 * toppings stay.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class ToppingsTests
{
    const string Pizza = "Canvas/toppingsPanel/circle/mask/pizza";

    static void ToToppings()
    {
        Play.ToDough();
        Play.Dough("无麸质", "circle");
        Play.Sauce();
        Play.Paint(true);
        Assert.Equal("CheesesAndToppings", Engine.SceneName);
    }

    [Fact]
    public void ToppingsAndCheesesTappedOnThePizzaAreAddedUpToTheCap()
    {
        ToToppings();
        Assert.Contains("active=True", Play.Show("Canvas/toppingsPanel/circle"));
        Assert.Same(GameMenager.instance.textura, Play.Find(Pizza).GetComponent<UnityEngine.UI.RawImage>().texture);
        // A tap before any topping is picked adds nothing.
        Play.Run(Play.TapPizza, "click Canvas/toppingsPanel/categoryBtnsToppings/meat");
        Assert.Empty(GameMenager.instance.pizza.toppings);
        Assert.Contains("text=\"香肠\"", Play.Show("Canvas/toppingsPanel/meatParent/scrollMeat/#1/label/text"));

        // Tapping at 100,100 after picking a topping misses the pizza and adds nothing.
        Play.Run("click Canvas/toppingsPanel/meatParent/scrollMeat/#0", "tap 100 100");
        Assert.Empty(GameMenager.instance.pizza.toppings);
        // Two taps more than the cap, each 10 pixels further right, still leave exactly the cap's
        // number of toppings.
        for (int i = 0; i < GameMenager.instance.maxNumberOfOneKind + 2; i++) Play.Run("tap " + (500 + 10 * i) + " 1060");
        Assert.Equal(GameMenager.instance.maxNumberOfOneKind, GameMenager.instance.pizza.toppings.Count);
        Assert.Equal(3f, Play.Find(Pizza + "/#0").transform.localScale.x);

        Play.Toppings(new[] { "蘑菇" }, new[] { "切达" });
        Assert.Equal("BakeAndSeasonings", Engine.SceneName);
        // The capped pieces are meat #0, the egg, followed by the mushroom.
        Assert.Equal(new[] { "egg", "蘑菇" }, GameMenager.instance.pizza.toppings.Select(t => t.name).Distinct());
        Assert.Equal("切达", GameMenager.instance.pizza.cheeses.Single().name);
        // The pieces copied onto the baking panel's pizza use a smaller scale than on the toppings
        // panel.
        Assert.Equal(1.4f, Play.Find("Canvas/panelBaking/circle/mask/pizza/#6").transform.localScale.x);
    }

    static Vector2 Size(string path) => ((RectTransform)Play.Find(path).transform).sizeDelta;

    [Fact]
    public void BackFromTheCheesesReturnsToToppingsAndBackFromBakingRebuildsThem()
    {
        ToToppings();
        Play.Run("click Canvas/toppingsPanel/categoryBtnsToppings/vege", "click Canvas/toppingsPanel/vegeParent/scrollVege/#1", Play.TapPizza);
        Assert.Equal(new Vector2(48, 48), Size(Pizza + "/#0"));
        // Back from cheeses discards the tapped cheese but keeps the one topping, and rebuilds it
        // at the same size.
        Play.Run("click Canvas/forward", "click Canvas/cheesesPanel/cheesesHolder/cheese0", Play.TapPizza, "click Canvas/back");
        Assert.Equal("青椒", GameMenager.instance.pizza.toppings.Single().name);
        Assert.Empty(GameMenager.instance.pizza.cheeses);
        Assert.Equal(1, Play.Find(Pizza).transform.childCount);
        Assert.Equal(new Vector2(48, 48), Size(Pizza + "/#0"));

        Play.Toppings(new[] { "虾" }, new[] { "马苏里拉" });
        Assert.Equal(new Vector2(48, 48), Size("Canvas/panelBaking/circle/mask/pizza/#0"));
        // Back from baking reopens the cheese panel with both toppings on the pizza and no cheese.
        Play.Run("click Canvas/back", "wait 0.5");
        Assert.Equal("CheesesAndToppings", Engine.SceneName);
        Assert.Contains("active=True", Play.Show("Canvas/cheesesPanel"));
        Assert.Equal(2, Play.Find("Canvas/cheesesPanel/circle/mask/pizza").transform.childCount);
        Assert.Empty(GameMenager.instance.pizza.cheeses);

        // Back from cheeses then returns to the toppings panel.
        Play.Run("click Canvas/back");
        Assert.Contains("active=True", Play.Show("Canvas/toppingsPanel"));
        Assert.Contains("active=False", Play.Show("Canvas/cheesesPanel"));
    }

    [Fact]
    public void IdleHintsPlayAfterSevenSeconds()
    {
        ToToppings();
        // Each panel's hint animation is in its action state after 7.5 s idle.
        Play.Run("wait 7.5");
        Assert.Equal("action", Engine.AnimatorState(Play.Find("Canvas/toppingsPanel/TutorialTopping").GetComponent<Animator>()));
        Play.Run("click Canvas/forward", "wait 7.5");
        Assert.Equal("action", Engine.AnimatorState(Play.Find("Canvas/cheesesPanel/TutorialCheeses").GetComponent<Animator>()));
    }
}
