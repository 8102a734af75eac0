using System.Collections.Generic;
using System.Linq;
using EngineHost;
using PizzaHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host and plays typed commands, keeping what it printed.</summary>
public static class Play
{
    public static readonly List<string> Log = new List<string>();

    public static void Start(string prefs = null)
    {
        Log.Clear();
        Engine.Output = Log.Add;
        Game.Start(prefs);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    /// <summary>A fresh prefs file name, for runs that restart the app with the same prefs.</summary>
    public static string TempPrefs() => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pizza-" + System.Guid.NewGuid() + ".prefs");

    public static GameObject Find(string path) => Engine.FindAny(path);
    public static string Show(string path) => Commands.Show(path, Find(path));

    /// <summary>From the start to the order cloud: the menu slides in, play, the phone rings, the customer comes.</summary>
    public static void ToOrder()
    {
        Run("wait 8", "click Canvas/menuWithBtns/play", "wait 2.5", "click Canvas/phonepart1", "wait 2.5");
    }

    /// <summary>From the start through taking the order to the dough scene.</summary>
    public static void ToDough()
    {
        Start();
        ToOrder();
        Run("click Canvas/order/takeOrder", "wait 3.5");
        Assert.Equal("MakeDough", Engine.SceneName);
    }

    /// <summary>Chooses the dough, pours its ingredients, mixes, rolls it and picks the shape; ends in MakeSauce.</summary>
    public static void Dough(string dough, string shape)
    {
        int index = Game.doughs.testa.FindIndex(d => d.name == dough);
        Run($"click Canvas/doughType/DoughTypes/#{index}/choose", "wait 1");
        for (int i = 0; i < Game.doughs.testa[index].ingridients.Count; i++)
            Run($"drag Canvas/doughMaking/ingridient{i} Canvas/doughMaking/bowl", "wait 5");
        Run("drag Canvas/doughMaking/ladle Canvas/doughMaking/bowl Canvas/doughMaking/bowl@40,0 520", "wait 2.5",
            "click Canvas/doughMaking/forwardBtn", "wait 1",
            "drag Canvas/doughStretching/stretch/rollingPin Canvas/doughStretching/stretch/doughArea Canvas/doughStretching/stretch/doughArea@0,100 230",
            "wait 2", $"click Canvas/doughStretching/stretch/ScrollShapes/{shape}", "click Canvas/doughStretching/forwardBtnStretch", "wait 2.5");
    }

    public const string Knife = "drag knife knife@0,-300";
    public const string Mill = "drag Canvas/MakeSauce/salt/mill";

    /// <summary>The mill's pointer legs around the shaker: `rounds` circles through the markers in order.</summary>
    public static string Circle(int rounds, params string[] corners)
    {
        var legs = new List<string>();
        for (int r = 0; r < rounds; r++)
            foreach (string c in corners.Length > 0 ? corners : new[] { "92,92", "-92,92", "-92,-92", "92,-92" })
                legs.Add("Canvas/MakeSauce/bowl/shakerPoint@" + c);
        return Mill + " " + string.Join(" ", legs) + " 10";
    }

    /// <summary>Cuts the tomato and the garlic, grinds the salt, pours the rest and mixes; ends in PaintWithSauce.</summary>
    public static void Sauce()
    {
        Run("click Canvas/MakeSauce/tomato", "wait 2", Knife, "wait 1.5", Knife, "wait 4.5", Knife, "wait 1.5", Knife, "wait 4.5",
            "drag Canvas/MakeSauce/tomato Canvas/MakeSauce/bowl", "wait 5",
            "click Canvas/MakeSauce/garlic", "wait 2", Knife, "wait 3",
            "drag Canvas/MakeSauce/garlic Canvas/MakeSauce/bowl", "wait 5",
            "click Canvas/MakeSauce/salt", "wait 1.2", Circle(2), "wait 2",
            "drag Canvas/MakeSauce/oregano Canvas/MakeSauce/bowl", "wait 5",
            "drag Canvas/MakeSauce/slotOil Canvas/MakeSauce/bowl", "wait 5",
            "drag Canvas/MakeSauce/ladle Canvas/MakeSauce/bowl Canvas/MakeSauce/bowl@40,0 520", "wait 2.5",
            "click Canvas/MakeSauce/forwardBtnFinishedSauce", "wait 2.5");
    }

    /// <summary>Paints the pizza (or not) and goes on; ends in CheesesAndToppings.</summary>
    public static void Paint(bool sauce)
    {
        if (sauce) Run("drag Canvas/bowlWithSauce Canvas/Plate Canvas/Plate@100,0 Canvas/Plate@-100,100 20", "wait 1");
        Run("click Canvas/forward", "wait 2.5");
    }

    public const string TapPizza = "tap 540 1060";

    /// <summary>Picks each topping from its category and taps it onto the pizza, then the cheeses; ends in BakeAndSeasonings.</summary>
    public static void Toppings(IEnumerable<string> toppings, IEnumerable<string> cheeses)
    {
        string[] categories = { "meat", "vege", "sea" };
        string[] scrolls = { "meatParent/scrollMeat", "vegeParent/scrollVege", "seaParent/scrollSea" };
        foreach (string name in toppings)
        {
            int c = Game.toppings.toppingsCatgegories.FindIndex(tc => tc.toppings.Exists(t => t.name == name));
            int t = Game.toppings.toppingsCatgegories[c].toppings.FindIndex(x => x.name == name);
            Run($"click Canvas/toppingsPanel/categoryBtnsToppings/{categories[c]}", $"click Canvas/toppingsPanel/{scrolls[c]}/#{t}", TapPizza);
        }
        Run("click Canvas/forward");
        foreach (string name in cheeses)
            Run($"click Canvas/cheesesPanel/cheesesHolder/cheese{Game.cheeses.cheeses.FindIndex(x => x.name == name)}", TapPizza);
        Run("click Canvas/forward", "wait 1");
    }

    /// <summary>Sets the clock with `presses` presses, bakes, and seasons; ends in checkOrderAndDeliverPizza.</summary>
    public static void Bake(int presses, IEnumerable<string> seasonings)
    {
        for (int i = 0; i < presses; i++) Run("click Canvas/panelBaking/oven/clock");
        Run("click Canvas/panelBaking/oven/OnOff", "wait " + (presses * 1.3 + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), "click Canvas/panelBaking/forwardBtnBakePanel");
        foreach (string name in seasonings)
            Run($"click Canvas/panelSeasoning/SeasoningContent/seasoning{Game.seasonings.seasonings.FindIndex(x => x.name == name)}", TapPizza);
        Run("click Canvas/panelSeasoning/next", "wait 0.5");
    }
}
