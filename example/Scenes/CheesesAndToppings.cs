/*
 * Builds the toppings-and-cheeses scene and the topping menu button prefab. PizzaShapes and
 * PizzaCollider are shared with the baking scene. PizzaShapes makes one hidden object per Shapes
 * value, each with mask and pizza children, and PizzaCollider puts a 450-square BoxCollider2D over
 * the pizza. The scene gives CheeseToppingSceneController a toppings panel with category buttons,
 * three hidden scroll parents and a tutorial. It also adds a hidden cheeses panel with one button
 * and label per loaded cheese.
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
        public static void MakeToppingPrefabs()
        {
            Prefabs.Add(Engine.Prefab(() =>
            {
                // Built with no parent; its name is the key the scene passes to Data.Prefab.
                GameObject b = UI("toppingMenuBtnPrefab", null, 0, 0, 180, 180);
                b.Img();
                UI("lock", b, 0, 0, 80, 80).Img(Data.Sprite("lock"));
                GameObject label = UI("label", b, 0, -110, 180, 50);
                UI("text", label, 0, 0, 180, 50).Txt();
                // The button calls the ToppingChooseFromMenuBtn added to the same object.
                b.Btn(b.AddComponent<ToppingChooseFromMenuBtn>(), "TakeThisTopping");
                return b;
            }));
        }

        /// <summary>One object a shape, named by its lower-cased name: Image, child 0 the mask (Image), its child the pizza (RawImage).</summary>
        static List<GameObject> PizzaShapes(GameObject parent)
        {
            var shapes = new List<GameObject>();
            foreach (Shapes shape in System.Enum.GetValues(typeof(Shapes)))
            {
                // Each shape sits at (0,100), the same point as pizzaCollider, so the collider
                // covers the pizza.
                GameObject s = UI(shape.ToString().ToLower(), parent, 0, 100, 500, 500).Inactive();
                s.Img();
                GameObject mask = UI("mask", s, 0, 0, 500, 500);
                mask.Img();
                UI("pizza", mask, 0, 0, 500, 500).AddComponent<RawImage>();
                shapes.Add(s);
            }
            return shapes;
        }

        /// <summary>The collider over the pizza whose pointer-over lets a tap put an item on it.</summary>
        static void PizzaCollider(GameObject canvas)
        {
            GameObject over = UI("pizzaCollider", canvas, 0, 100, 450, 450);
            over.Box(450, 450);
            over.AddComponent<puttingToppingsOrCheesesOnPizza>();
        }

        /// <summary>Scene 5: toppings by category, then cheeses, tapped onto the pizza.</summary>
        public static void CheesesAndToppings()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<CheeseToppingSceneController>();
            c.cheeses = Game.cheeses;
            c.toppings = Game.toppings;
            c.toppingPrefab = Data.Prefab("ItemOnPizza");
            c.toppingMenuBtnPrefab = Data.Prefab("toppingMenuBtnPrefab");

            GameObject tp = c.toppingsPanel = UI("toppingsPanel", canvas, 0, 0, 1080, 1920);
            c.shapes = PizzaShapes(tp);
            c.pizzaParent = c.shapes[0];
            // shapes[0] belongs to the first Shapes value; Child(0).Child(0) goes from the shape
            // to its mask, then to the pizza object with the RawImage.
            c.pizza = c.shapes[0].Child(0).Child(0);
            PizzaCollider(canvas);

            c.categoryBtnsToppings = UI("categoryBtnsToppings", tp, 0, 750, 1000, 150);
            string[] categories = { "meat", "vege", "sea" };
            for (int i = 0; i < categories.Length; i++)
            {
                GameObject b = UI(categories[i], c.categoryBtnsToppings, -300 + 300 * i, 0, 250, 120);
                b.Img(Data.Sprite("category_" + categories[i]));
                b.Btn(b.AddComponent<ToppingCategoryBtn>(), "ChangeCategory");
            }
            // Meat is child 0 because the buttons are made in the order meat, vege, sea.
            c.meatBtnCat = c.categoryBtnsToppings.Child(0);
            // The inner call makes the inactive parent and the outer one makes the scroll inside
            // it; the field holds the scroll, not the parent.
            c.scrollMeat = UI("scrollMeat", UI("meatParent", tp, 0, -600, 1000, 250).Inactive(), 0, 0, 1000, 250);
            c.scrollVege = UI("scrollVege", UI("vegeParent", tp, 0, -600, 1000, 250).Inactive(), 0, 0, 1000, 250);
            c.scrollSea = UI("scrollSea", UI("seaParent", tp, 0, -600, 1000, 250).Inactive(), 0, 0, 1000, 250);
            c.checkedImage = UI("checkedImage", tp, 0, 0, 60, 60);
            c.checkedImage.Img(Data.Sprite("check"));
            c.TutorialTopping = UI("TutorialTopping", tp, 0, 0, 120, 120);
            c.TutorialTopping.Anim("action:3:startCounterAgain");
            // The hand is child 0 and the arrow child 1 of the tutorial; both start inactive.
            UI("hand", c.TutorialTopping, 0, 0, 120, 120).Inactive().Img(Data.Sprite("hand"));
            UI("arrow", c.TutorialTopping, 0, 0, 60, 60).Inactive().Img(Data.Sprite("arrow"));
            c.TutorialTopping.AddComponent<ToppingTutorial>();

            GameObject cp = c.cheesesPanel = UI("cheesesPanel", canvas, 0, 0, 1080, 1920).Inactive();
            c.cheesesHolder = UI("cheesesHolder", cp, 0, -600, 1000, 250);
            c.cheesesOnTable = new List<GameObject>();
            c.cheesesLabelsNames = new List<GameObject>();
            // Same 300 spacing as the seasonings; unlike those, the cheese labels start inactive.
            for (int i = 0; i < c.cheeses.cheeses.Count; i++)
            {
                GameObject cheese = UI("cheese" + i, c.cheesesHolder, -300 + 300 * i, 0, 200, 200);
                cheese.Img();
                UI("lock", cheese, 0, 0, 80, 80).Img(Data.Sprite("lock"));
                cheese.Btn(cheese.AddComponent<CheeseController>(), "SetCurrentCheese");
                c.cheesesOnTable.Add(cheese);
                GameObject label = UI("cheeseLabel" + i, cp, -300 + 300 * i, -750, 250, 60).Inactive();
                UI("text", label, 0, 0, 250, 60).Txt();
                c.cheesesLabelsNames.Add(label);
            }
            c.TutorialCheeses = UI("TutorialCheeses", cp, 0, 0, 120, 120);
            c.TutorialCheeses.Img(Data.Sprite("hand"));
            c.TutorialCheeses.Anim("action:3:startCourAgain");
            c.TutorialCheeses.AddComponent<CheeseTutorial>();

            // The field here is PopUpVideo, spelt differently from popUpVideo in the baking
            // controller.
            c.PopUpVideo = PopUp("PopUpVideo", canvas.transform.Find("PopUps").gameObject).Inactive();
            UI("forward", canvas, 400, -850, 160, 120).Btn(c, "forward");
            UI("back", canvas, -400, -850, 160, 120).Btn(c, "back");
            OrderSheet(canvas);
        }
    }
}
