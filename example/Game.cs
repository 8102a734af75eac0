/*
 * Holds the game's loaded data assets in static fields, along with the ordered list of scene names
 * and the methods that build them. Start resets the engine and the static game flags, optionally
 * reads prefs, rebuilds the prefabs, loads the data assets and opens the first scene. The order
 * matters: prefabs are registered before the JSON assets that name them are read, and every asset
 * is loaded before scene 0 is built.
 */
using System;
using EngineHost;
using UnityEngine;

namespace PizzaHost
{
    /// <summary>The game's build list, its data assets and its prefabs; Start is an app start.</summary>
    public static class Game
    {
        public static Doughs doughs;
        public static Sauces sauces;
        public static Cheeses cheeses;
        public static Toppings toppings;
        public static Seasonings seasonings;
        public static OrdersCombinations orders;
        public static Characters characters;

        /// <summary>
        /// An entry's position is its scene's build index, so LoadScene(0) builds Intro; the
        /// builders read the static asset fields above.
        /// </summary>
        public static readonly (string name, Action build)[] BuildList =
        {
            ("Intro", Scenes.Intro),
            ("MainScene", Scenes.MainScene),
            ("MakeDough", Scenes.MakeDough),
            ("MakeSauce", Scenes.MakeSauce),
            ("PaintWithSauce", Scenes.PaintWithSauce),
            ("CheesesAndToppings", Scenes.CheesesAndToppings),
            ("BakeAndSeasonings", Scenes.BakeAndSeasonings),
            ("checkOrderAndDeliverPizza", Scenes.Deliver),
            ("Splash", Scenes.Splash),
            ("TransitionScene", Scenes.Transition),
        };

        /// <summary>Starts the app at scene 0, with the prefs read from `prefsFile` when one is given.</summary>
        public static void Start(string prefsFile = null)
        {
            Engine.Reset(BuildList);
            // Static flags outlive a scene and a previous Start in the same process, so they are
            // reset here.
            GlobalVariables.mainsceneloaded = false;
            GlobalVariables.takeAnotherOrder = false;
            GlobalVariables.mainSceneToBeLoaded = false;
            Rate.alreadyRated = 0;
            Rate.appStartedNumber = 0;
            if (prefsFile != null) Engine.LoadPrefs(prefsFile);
            // Clearing first keeps a second Start from reusing sprites and prefabs cached by an
            // earlier one.
            Data.Clear();
            Prefabs.Make();
            doughs = Data.Load<Doughs>("doughs.json");
            sauces = Data.Load<Sauces>("sauces.json");
            cheeses = Data.Load<Cheeses>("cheeses.json");
            toppings = Data.Load<Toppings>("toppings.json");
            seasonings = Data.Load<Seasonings>("seasonings.json");
            orders = Data.Load<OrdersCombinations>("orders.json");
            characters = Data.Load<Characters>("characters.json");
            Engine.LoadScene(0);
        }
    }
}
