/*
 * Builds the dough scene and registers the dough-choice button prefab. MakeDoughPrefabs adds a
 * factory for an object named DoughPrefBtn, and MakeDough later fetches a prefab by that same name
 * through Data.Prefab. The scene holds three full-screen panels that DoughSceneController
 * receives: choosing the dough type, mixing, and stretching. Mixing has four draggable table
 * slots, each tied to its label and to the bowl tagged "bowl", plus a ladle that mixes inside the
 * area tagged "fillRegion" and two hint hands. Stretching holds StretchDought with a rolling pin
 * and one shape button per Shapes value. The helpers TableSlot, Label, LadleAt and LadleHint are
 * shared with the sauce scene.
 */
using System.Collections.Generic;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        public static void MakeDoughPrefabs()
        {
            Prefabs.Add(Engine.Prefab(() =>
            {
                // A null parent makes the button a root object that the factory returns.
                GameObject b = UI("DoughPrefBtn", null, 0, 0, 240, 300);
                UI("frame", b, 0, 0, 240, 300).Img(Data.Sprite("dough_frame"));
                UI("picture", b, 0, 40, 200, 200).Img();
                UI("label", b, 0, -110, 200, 60).Img();
                // The choose layer covers the full 240x300 of the button and is created after
                // frame, picture and label, so it is drawn above them.
                GameObject choose = UI("choose", b, 0, 0, 240, 300);
                DoughChooseBtn btn = choose.AddComponent<DoughChooseBtn>();
                btn.lock1 = UI("lock", choose, 0, 0, 120, 120);
                btn.lock1.Img(Data.Sprite("lock"));
                // Both entries pass null as the argument: the first picks the dough type and the
                // second plays the click.
                choose.Btn((btn, "ChooseDoughType", null), (btn, "playSound", null));
                return b;
            }));
        }

        /// <summary>The dough's pour clip: "action" pours (fillBowl) and ends in goBack.</summary>
        static readonly string[] Pour = { "action:0.1:startSound", "action:0.8:fillBowl", "action:1.2:stopSound", "action:1.5:goBack" };

        /// <summary>A table slot dragged into the bowl; its Animator carries the given pour clip events.</summary>
        static GameObject TableSlot(string name, GameObject parent, float x, float y, string[] pour)
        {
            GameObject slot = UI(name, parent, x, y, 120, 120);
            slot.Img();
            slot.Audio();
            // The collider matches the 120x120 slot.
            slot.Box(120, 120);
            // The Animator starts disabled, so the pour events listed in pour do not fire until
            // something turns it on.
            slot.Anim(pour).enabled = false;
            // The callers set labelName on this component after it is added; MakeDough also sets
            // bowl.
            slot.AddComponent<IngridientDragController>();
            return slot;
        }

        static GameObject Label(string name, GameObject parent, float x, float y)
        {
            // The label starts hidden; the sauce scene turns its labels on, while the dough scene
            // leaves them hidden.
            GameObject label = UI(name, parent, x, y, 200, 60).Inactive();
            label.Img(Data.Sprite("label"));
            UI("text", label, 0, 0, 200, 60).Txt();
            return label;
        }

        /// <summary>The ladle, dragged in the region tagged "fillRegion" to mix.</summary>
        static Ladle LadleAt(GameObject parent, float x, float y)
        {
            GameObject ladle = UI("ladle", parent, x, y, 80, 240);
            ladle.Img(Data.Sprite("ladle"));
            // The 60x60 collider is moved down by 90 on an 80x240 ladle whose bottom edge is at
            // -120, so it spans -120 to -60, the lower end of the ladle.
            ladle.Box(60, 60, 0, -90);
            // The ladle's audio source starts disabled.
            ladle.Audio().enabled = false;
            Ladle l = ladle.AddComponent<Ladle>();
            // The three mixing sprites go in the order mixing1, mixing2, mixing3.
            l.ingridientsWhenMixing = List(Data.Sprite("mixing1"), Data.Sprite("mixing2"), Data.Sprite("mixing3"));
            return l;
        }

        /// <summary>The ladle hint: a panel with the hand (Image, Animator, child 0) walking its points.</summary>
        static GameObject LadleHint(GameObject parent, string panelName, GameObject bowl)
        {
            // The panel starts inactive; MakeDough reads it back through the hint's parent.
            GameObject panel = UI(panelName, parent).Inactive();
            GameObject hint = UI("LadleTutorial", panel, 0, 0, 120, 120);
            hint.Img(Data.Sprite("hand")).enabled = false;
            hint.Anim("ladleMixing:3:goBackAndWait7Sec");
            // The arrow starts hidden.
            UI("arrow", hint, 0, 0, 60, 60).Inactive();
            LadleTutorial t = hint.AddComponent<LadleTutorial>();
            t.image = hint.GetComponent<Image>();
            // Both points are children of parent, which is also the bowl's parent, so their local
            // coordinates line up. ladlePoint0 at (400, -500) is where LadleAt places the ladle in
            // both scenes. ladlePoint1 copies the bowl's position once at build time, so it does
            // not follow the bowl if the bowl moves later.
            t.points = List(UI("ladlePoint0", parent, 400, -500, 10, 10), UI("ladlePoint1", parent, bowl.transform.localPosition.x, bowl.transform.localPosition.y, 10, 10));
            return hint;
        }

        /// <summary>Scene 2: choosing the dough, mixing its ingredients, stretching it and choosing the shape.</summary>
        public static void MakeDough()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<DoughSceneController>();
            c.doughs = Game.doughs;
            c.DoughPrefBtn = Data.Prefab("DoughPrefBtn");
            c.topy = UI("topy", canvas, 0, 700, 10, 10);

            c.doughType = UI("doughType", canvas, 0, 0, 1080, 1920);
            c.DoughTypes = UI("DoughTypes", c.doughType, 0, 0, 1000, 1200);

            GameObject mixing = c.doughMaking = UI("doughMaking", canvas, 0, 0, 1080, 1920);
            c.Scroll = UI("Scroll", mixing, 0, 650, 1000, 200);
            // The "bowl" tag and the collider below are what the table slots are dropped onto.
            GameObject bowl = UI("bowl", mixing, 0, -100, 400, 300).Tagged("bowl");
            bowl.Img(Data.Sprite("bowl"));
            bowl.Box(300, 250);
            GameObject inBowl = UI("imageAfterIngridientsInBowl", bowl, 0, 0, 300, 200);
            c.imageAfterIngridientsInBowl = inBowl.Img(Data.Sprite("bowl_empty"));
            // The filled-bowl image starts disabled, so only the bowl sprite shows.
            c.imageAfterIngridientsInBowl.enabled = false;
            c.DoughShapeInBowl = UI("DoughShapeInBowl", bowl, 0, 0, 200, 150);
            c.DoughShapeInBowl.Img();
            // The fill point is 100 units above the bowl's centre at (0, -100), and the animation
            // point is 250 units above it.
            c.fillPoint = UI("fillPoint", mixing, 0, 0, 10, 10);
            c.fillPointAnimations = UI("fillPointAnimations", mixing, 0, 150, 10, 10);
            c.ingridientsOnTable = new List<GameObject>();
            c.labelsNamesOnTable = new List<GameObject>();
            // Slot x values step by 270 from -400: -400, -130, 140 and 410. Each label sits 110
            // lower at y 340, and both lists keep a slot and its label at the same index.
            for (int i = 0; i < 4; i++)
            {
                GameObject slot = TableSlot("ingridient" + i, mixing, -400 + 270 * i, 450, Pour);
                GameObject label = Label("label" + i, mixing, -400 + 270 * i, 340);
                slot.GetComponent<IngridientDragController>().labelName = label;
                slot.GetComponent<IngridientDragController>().bowl = bowl;
                c.ingridientsOnTable.Add(slot);
                c.labelsNamesOnTable.Add(label);
            }
            c.slider = UI("slider", mixing, 0, -700, 800, 60).Inactive().AddComponent<Slider>();
            // This extra slider position starts inactive.
            c.pointForSliderIfAscpect3_4 = UI("pointForSliderIfAscpect3_4", mixing, 0, -650, 10, 10).Inactive();
            c.ladle = LadleAt(mixing, 400, -500).gameObject;
            // The region shares the bowl's centre (0, -100), and its 260x220 box lies inside the
            // bowl's 300x250 collider.
            UI("fillRegion", mixing, 0, -100, 260, 220).Tagged("fillRegion").Box(260, 220);
            c.forwardBtn = UI("forwardBtn", mixing, 400, -850, 160, 120).Inactive();
            // "Foward" must match the controller's method name exactly; the forward button starts
            // hidden.
            c.forwardBtn.Btn(c, "Foward");
            c.backBtn = UI("backBtn", mixing, -400, -850, 160, 120);
            c.backBtn.Btn(c, "GoToFirstPanel");
            c.Tutorial = UI("IngridientTutorial", mixing, 0, 0, 120, 120);
            c.Tutorial.Img(Data.Sprite("hand")).enabled = false;
            c.Tutorial.AddComponent<IngridientTutorial>();
            c.LadleTutorial = LadleHint(mixing, "LadleTutorialPanel", bowl);
            // The panel is taken back from the hint's parent, since LadleHint returns only the
            // hand.
            c.LadleTutorialPanel = c.LadleTutorial.transform.parent.gameObject;

            GameObject stretching = c.doughStretching = UI("doughStretching", canvas, 0, 0, 1080, 1920);
            GameObject panel = UI("stretch", stretching, 0, 0, 1080, 1920);
            StretchDought s = panel.AddComponent<StretchDought>();
            s.DoughBeforeStretch = UI("DoughBeforeStretch", panel, 0, 0, 300, 300);
            s.DoughBeforeStretch.Img();
            s.Dough = UI("Dough", panel, 0, 0, 500, 500);
            s.Dough.Img();
            // The "dough" tag and the 400x400 collider mark the area where the rolling pin works.
            UI("doughArea", panel, 0, 0, 400, 400).Tagged("dough").Box(400, 400);
            s.maskForShape = UI("maskForShape", panel, 0, 0, 500, 500).Img();
            UI("shape", s.maskForShape.gameObject, 0, 0, 500, 500).Img();
            s.slider = UI("slider", panel, 0, -750, 800, 60).AddComponent<Slider>();
            s.ScrollShapes = UI("ScrollShapes", panel, 0, -600, 1000, 200).Inactive();
            // n is post-incremented, so shape buttons step 250 to the right from -375: the first
            // three sit at -375, -125 and 125.
            int n = 0;
            foreach (Shapes shape in System.Enum.GetValues(typeof(Shapes)))
            {
                // The lowercased enum name is the sprite key, so each Shapes value needs matching
                // _menu, _dough@256x256 and _mask@256x256 sprites.
                string name = shape.ToString().ToLower();
                GameObject b = UI(name, s.ScrollShapes, -375 + 250 * n++, 0, 200, 200);
                b.Img();
                ShapeChooseBtn sb = b.AddComponent<ShapeChooseBtn>();
                sb.shape = shape;
                sb.shapeInMenu = Data.Sprite(name + "_menu");
                sb.shapeDough = Data.Sprite(name + "_dough@256x256");
                sb.shapeMask = Data.Sprite(name + "_mask@256x256");
                b.Btn((sb, "SetShape", null), (sb, "playSound", null));
            }
            GameObject pin = UI("rollingPin", panel, 400, -450, 400, 80);
            pin.Img(Data.Sprite("rolling_pin"));
            pin.Box(300, 60);
            pin.Audio().enabled = false;
            pin.AddComponent<RollingPinController>();
            s.rollingPin = pin;
            // The same hidden forward button is stored on both the controller and StretchDought,
            // and it moves on through menu.GoToNext rather than through the controller.
            c.forwardBtnStretch = s.forwardBtn = UI("forwardBtnStretch", stretching, 400, -850, 160, 120).Inactive();
            c.forwardBtnStretch.Btn(menu, "GoToNext");
            c.backBtnStretch = UI("backBtnStretch", stretching, -400, -850, 160, 120);
            c.backBtnStretch.Btn(c, "Back");
            // The same stretch tutorial hand is shared by the controller and StretchDought in the
            // same way.
            c.TutorialStretch = s.Tutorial = UI("TutorialStretch", stretching, 300, -400, 120, 120).Inactive();
            c.TutorialStretch.Img(Data.Sprite("hand"));
            DoughStretchTutorial st = c.TutorialStretch.AddComponent<DoughStretchTutorial>();
            // The start point and stretchPoint0 both sit at (300, -400), the hand's own position,
            // so the hint begins where the hand already is.
            st.startPoint = UI("stretchStart", stretching, 300, -400, 10, 10);
            st.points = List(UI("stretchPoint0", stretching, 300, -400, 10, 10), UI("stretchPoint1", stretching, -200, 0, 10, 10), UI("stretchPoint2", stretching, 200, 0, 10, 10));
            OrderSheet(canvas);
        }
    }
}
