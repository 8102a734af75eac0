/*
 * Plays the baking and seasoning scene through the Play helpers. Every test first builds the same
 * pizza with ToBake: gluten-free heart dough, no sauce, one egg and one cheese. The tests check
 * the oven clock's cycle of labels and how the number of clock presses sets the baked option and
 * the baked sprites. They also check when the forward button appears and the idle hint that hides
 * and shows the oven lamp.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class BakeTests
{
    const string Clock = "Canvas/panelBaking/oven/clock";

    static void ToBake()
    {
        Play.ToDough();
        Play.Dough("无麸质", "heart");
        Play.Sauce();
        Play.Paint(false);
        Play.Toppings(new[] { "egg" }, new[] { "帕玛森" });
        Assert.Equal("BakeAndSeasonings", Engine.SceneName);
    }

    [Fact]
    public void TheClockReadsSoftPastFiveHardPastEightAndWrapsAtTwelve()
    {
        ToBake();
        Play.Run("wait 3.5");
        // The twelve labels expected on successive presses: presses one to five read 不烘烤, six to
        // eight 烤软, nine to eleven 烤硬, and the twelfth wraps back to the first label.
        string[] expected = { "不烘烤", "不烘烤", "不烘烤", "不烘烤", "不烘烤", "烤软", "烤软", "烤软", "烤硬", "烤硬", "烤硬", "不烘烤" };
        foreach (string text in expected)
        {
            Play.Run("click " + Clock);
            Assert.Contains("text=\"" + text + "\"", Play.Show(Clock + "/clockText"));
        }
        // Five more presses after the full cycle leave the clock on press five, still in the
        // no-bake range, so switching the oven on must not start the timer.
        for (int i = 0; i < 5; i++) Play.Run("click " + Clock);
        Play.Run("click Canvas/panelBaking/oven/OnOff", "wait 2");
        Assert.False(Camera.main.GetComponent<Baking_Seasoning_SceneController>().timeStarted);
    }

    [Theory]
    [InlineData(6, BakedOption.Medium, "heart_baked")]
    [InlineData(9, BakedOption.High, "heart_more_baked")]
    public void BakingSetsTheBakedOptionAndSeasoningsGoOnThePizza(int presses, BakedOption baked, string sprite)
    {
        ToBake();
        Play.Run("wait 3.5", "click Canvas/panelBaking/oven/temperature", "click Canvas/panelBaking/oven/heaters");
        // Six presses fall in the soft range and nine in the hard range. Bake waits presses × 1.3
        // + 1 seconds before going forward, e.g. 6 → 8.8 s.
        Play.Bake(presses, new[] { "辣椒粉" });
        Assert.Equal("checkOrderAndDeliverPizza", Engine.SceneName);
        Pizza made = GameMenager.instance.pizza;
        Assert.Equal(baked, made.bakedOption);
        Assert.Equal("辣椒粉", made.seasoning.Single().name);
    }

    [Fact]
    public void BakingTurnsThePizzaAndItsEggsBakedAndShowsForward()
    {
        ToBake();
        Play.Run("wait 3.5");
        for (int i = 0; i < 9; i++) Play.Run("click " + Clock);
        // After nine presses and 8.5 s only the first baked sprite is reached and forward is still
        // hidden. Four more seconds bring the more-baked sprite and show forward.
        Play.Run("click Canvas/panelBaking/oven/OnOff", "wait 8.5");
        Assert.Contains("sprite=heart_baked", Play.Show("Canvas/panelBaking/heart"));
        // #0 is the pizza's first child, the egg tapped on in ToBake.
        Assert.Contains("sprite=egg_baked", Play.Show("Canvas/panelBaking/heart/mask/pizza/#0"));
        Assert.Contains("active=False", Play.Show("Canvas/panelBaking/forwardBtnBakePanel"));
        Play.Run("wait 4");
        Assert.Contains("sprite=heart_more_baked", Play.Show("Canvas/panelBaking/heart"));
        Assert.Contains("active=True", Play.Show("Canvas/panelBaking/forwardBtnBakePanel"));
        Play.Run("click Canvas/panelBaking/forwardBtnBakePanel");
        Assert.Contains("text=\"罗勒\"", Play.Show("Canvas/panelSeasoning/seasoningLabel0/text"));
    }

    [Fact]
    public void TheBakingHintHidesAndShowsTheOvenParts()
    {
        ToBake();
        // The lamp is hidden at 1.5 s, shown again by 4.5 s and hidden by 12 s.
        Play.Run("wait 1.5");
        Assert.Contains("active=False", Play.Show("Canvas/panelBaking/oven/lamp"));
        Play.Run("wait 3");
        Assert.Contains("active=True", Play.Show("Canvas/panelBaking/oven/lamp"));
        Play.Run("wait 7.5");
        Assert.Contains("active=False", Play.Show("Canvas/panelBaking/oven/lamp"));
    }
}
