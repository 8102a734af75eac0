/*
 * Builds the bake-and-season scene in code: a canvas, plus a camera carrying
 * Baking_Seasoning_SceneController, whose public fields are filled with the objects it drives. The
 * baking panel holds the pizza, one hidden object per pizza shape, the oven with its clock,
 * temperature, heaters and on/off buttons, a slider and a tutorial hand. The seasoning panel
 * starts hidden and gets one button and label per loaded seasoning. Buttons call controller
 * methods by name, so those names must match methods on their target components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>Scene 6: setting the clock, baking, then seasonings tapped onto the pizza.</summary>
        public static void BakeAndSeasonings()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<Baking_Seasoning_SceneController>();
            c.seassonings = Game.seasonings;
            c.afterBake = new Color(0.9f, 0.7f, 0.45f, 1);
            c.MoreBaked = new Color(0.7f, 0.5f, 0.3f, 1);
            // Both fields share the one ItemOnPizza prefab, which Prefabs.Make must already have
            // registered, since Data.Prefab throws otherwise.
            c.toppingPrefab = c.cheesePrefab = Data.Prefab("ItemOnPizza");
            c.bakedEggSprite = Data.Sprite("egg_baked@24x24");
            c.pizza_shapesBaked = new List<Sprite>();
            c.pizza_shapesMoreBaked = new List<Sprite>();
            // Sprites are added in enum value order, so index i in both lists belongs to the i-th
            // Shapes value; a member X gets "x_baked@256x256" and "x_more_baked@256x256".
            foreach (Shapes shape in System.Enum.GetValues(typeof(Shapes)))
            {
                c.pizza_shapesBaked.Add(Data.Sprite(shape.ToString().ToLower() + "_baked@256x256"));
                c.pizza_shapesMoreBaked.Add(Data.Sprite(shape.ToString().ToLower() + "_more_baked@256x256"));
            }

            GameObject bake = c.panelBaking = UI("panelBaking", canvas, 0, 0, 1080, 1920);
            c.pizzaParent = UI("pizzaParent", bake, 0, 100, 500, 500);
            c.pizza = UI("pizza", c.pizzaParent, 0, 0, 500, 500);
            c.pizza.Img();
            c.shapes = PizzaShapes(bake);
            GameObject oven = UI("oven", bake, 0, -500, 1000, 600);
            GameObject clock = UI("clock", oven, -300, 0, 200, 200);
            clock.Img(Data.Sprite("clock"));
            // The clock carries an AudioSource, but it starts disabled.
            clock.Audio().enabled = false;
            clock.Btn(c, "changeTime");
            c.clockText = UI("clockText", clock, 0, -130, 200, 60);
            c.clockText.Txt("不烘烤");
            c.timerArrowForChange = UI("timerArrowForChange", clock, 0, 0, 20, 150);
            c.timeArrow = UI("timeArrow", oven, 0, 200, 20, 150);
            c.temperatureBtn = UI("temperature", oven, 300, 0, 200, 200);
            c.temperatureBtn.Btn(c, "ChangeTemperature");
            c.heatersBtn = UI("heaters", oven, 0, 0, 200, 200);
            c.heatersBtn.Btn(c, "Heaters");
            c.posOfHeaters = new List<GameObject>();
            c.heatersImages = new List<Image>();
            // Three heaters: position markers at x -100, 0 and 100 in the oven, and images at x
            // -300, 0 and 300 on the panel; each image starts inactive.
            for (int i = 0; i < 3; i++)
            {
                c.posOfHeaters.Add(UI("heaterPos" + i, oven, -100 + 100 * i, 150, 10, 10));
                // The chain ends in Img, so the list holds the Image components, not their
                // objects.
                c.heatersImages.Add(UI("heater" + i, bake, -300 + 300 * i, 450, 300, 60).Inactive().Img(Data.Sprite("heater")));
            }
            c.startTimeBtn = UI("OnOff", oven, 300, 250, 150, 150);
            c.startTimeBtn.Btn(c, "startTime");
            c.lamp = UI("lamp", oven, 0, 280, 80, 80);
            c.slider = UI("slider", bake, 0, -850, 600, 40).AddComponent<Slider>();
            // The forward button starts hidden.
            c.forwardBtnBakePanel = UI("forwardBtnBakePanel", bake, 400, -850, 160, 120).Inactive();
            c.forwardBtnBakePanel.Btn(c, "ChangeToSeasonsPanel");
            c.bakingTutorial = UI("bakingTutorial", bake, 0, -500, 120, 120);
            c.bakingTutorial.Img(Data.Sprite("hand"));
            // Both events are on the "action" state, at 0.1 s and 3 s.
            c.bakingTutorial.Anim("action:0.1:HideElements", "action:3:ShowElements");
            BakingTutorial bt = c.bakingTutorial.AddComponent<BakingTutorial>();
            bt.obj1 = c.timeArrow;
            bt.obj2 = c.lamp;
            bt.obj3 = c.timerArrowForChange;
            bt.obj4 = UI("ovenDoor", oven, 0, -200, 400, 100);
            bt.obj5 = UI("ovenLight", oven, 0, 100, 100, 50);
            bt.buttonClock = clock;
            bt.heaters = c.heatersBtn.transform;
            bt.OnOff = c.startTimeBtn.transform;
            bt.temperature = c.temperatureBtn.transform;
            // DownSide gets an AudioSource but is not stored in any controller field.
            UI("DownSide", canvas, 0, -900, 1080, 100).Audio();
            PizzaCollider(canvas);

            GameObject season = c.panelSeasoning = UI("panelSeasoning", canvas, 0, 0, 1080, 1920).Inactive();
            UI("PointForPizzaSeasonings", season, 0, 100, 10, 10);
            GameObject content = UI("SeasoningContent", season, 0, -600, 1000, 250);
            c.labelsNames = new List<GameObject>();
            // One button and label per loaded seasoning, spaced 300 apart from x -300: indices 0,
            // 1 and 2 sit at -300, 0 and 300.
            for (int i = 0; i < c.seassonings.seasonings.Count; i++)
            {
                GameObject s = UI("seasoning" + i, content, -300 + 300 * i, 0, 200, 200);
                s.Img();
                UI("lock", s, 0, 0, 80, 80).Img(Data.Sprite("lock"));
                // Each button calls the SeasoningsController added to its own object.
                s.Btn(s.AddComponent<SeasoningsController>(), "setCurrentSeasoning");
                GameObject label = UI("seasoningLabel" + i, season, -300 + 300 * i, -750, 250, 60);
                UI("text", label, 0, 0, 250, 60).Txt();
                c.labelsNames.Add(label);
            }
            c.checkedImage = UI("checkedImage", season, 0, 0, 60, 60);
            c.checkedImage.Img(Data.Sprite("check"));
            c.seassoningTutorial = UI("seassoningTutorial", season, 0, 0, 120, 120);
            c.seassoningTutorial.Img(Data.Sprite("hand"));
            c.seassoningTutorial.Anim("action:3:startCourAgain");
            c.seassoningTutorial.AddComponent<CheeseTutorial>();
            UI("next", season, 400, -850, 160, 120).Btn(c, "NextScene");

            // "PopUps" is the child that Canvas created; the popup starts inactive.
            c.popUpVideo = PopUp("PopUpVideo", canvas.transform.Find("PopUps").gameObject).Inactive();
            UI("back", canvas, -400, -850, 160, 120).Btn(c, "Back");
            OrderSheet(canvas);
        }
    }
}
