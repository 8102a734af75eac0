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
}
