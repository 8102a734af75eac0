/*
 * Builds the sauce scene and two cuttable prefabs. CutPiece registers a factory whose object
 * carries ObjForCutting with one top/bottom point pair per cut line and three animated parts; the
 * tomato gets two lines and the garlic one. MakeSauce lays out five table slots in one row, each
 * with its own list of pour events. It turns the third slot into a salt mill with four tagged
 * markers on a circle, and adds the ladle, the ladle hint and an inactive cutting panel holding
 * the knife. SauceSceneCotroller receives the bowl, slots, labels and panels through its fields.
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
        /// <summary>A piece to cut: cut lines as p1 (top) and p2 (bottom, tagged "endPoint"), three parts with Animators.</summary>
        static GameObject CutPiece(string prefabName, string pieceName, params float[] lines) => Prefabs.Add(Engine.Prefab(() =>
        {
            GameObject g = UI(prefabName, null, 0, 0, 300, 300).Tagged("forCut");
            // For "Tomato" the sprite key is tomato_whole.
            g.Img(Data.Sprite(pieceName.ToLower() + "_whole"));
            ObjForCutting cut = g.AddComponent<ObjForCutting>();
            cut.name = pieceName;
            // Each x adds a cut line from p1 at (x, 120) to p2 at (x, -120); the tomato's lines
            // run at x -50 and 50.
            foreach (float x in lines)
            {
                GameObject p1 = UI("p1", g, x, 120, 10, 10);
                // Only the lower end gets the endPoint tag and a 20x20 collider.
                GameObject p2 = UI("p2", g, x, -120, 10, 10).Tagged("endPoint");
                p2.Box(20, 20);
                cut.points.Add(new Point { p1 = p1, p2 = p2 });
            }
            // The parts sit at x -100, 0 and 100, each 100 wide, so together they cover the
            // 300-wide piece. All three use the same _part sprite.
            for (int i = 1; i <= 3; i++)
            {
                GameObject part = UI("part" + i, g, -100 + 100 * (i - 1), 0, 100, 300);
                part.Img(Data.Sprite(pieceName.ToLower() + "_part"));
                Animator a = part.Anim();
                // part1 to part3 receive the Animators of the left, middle and right parts in that
                // order.
                if (i == 1) cut.part1 = a; else if (i == 2) cut.part2 = a; else cut.part3 = a;
            }
            return g;
        }));

        public static void MakeSaucePrefabs()
        {
            CutPiece("TomatoForCut", "Tomato", -50, 50);
            CutPiece("GarlicForCut", "Garlic", 0);
        }

        /// <summary>Bowl contents shown as the ingredients go in: a child 0 whose children appear one by one.</summary>
        static void Pieces(string name, GameObject bowl, int count)
        {
            GameObject holder = UI(name, bowl, 0, 0, 300, 200);
            // The holder itself stays active; only the pieces group and each piece start hidden.
            GameObject pieces = UI("pieces", holder, 0, 0, 300, 200).Inactive();
            // Pieces step 50 to the right from -100. Five tomatoes fill -100 to 100, four garlic
            // pieces fill -100 to 50. The sprite key is the holder name lowercased, for example
            // tomatosinbowl.
            for (int i = 0; i < count; i++) UI("piece" + i, pieces, -100 + 50 * i, 0, 40, 40).Inactive().Img(Data.Sprite(name.ToLower()));
        }

        /// <summary>Scene 3: cutting, the salt mill, pouring the rest into the bowl and mixing the sauce.</summary>
        public static void MakeSauce()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<SauceSceneCotroller>();
            c.sauces = Game.sauces;
            // Unlike the dough scene, these reference points are not stored on the controller.
            UI("topy", canvas, 0, 700, 10, 10);
            UI("topy2", canvas, 0, 650, 10, 10);

            GameObject make = c.MakeSauce = UI("MakeSauce", canvas, 0, 0, 1080, 1920);
            c.Scroll = UI("Scroll", make, 0, 650, 1000, 200);
            GameObject bowl = c.bowl = UI("bowl", make, 0, -100, 400, 300).Tagged("bowl");
            bowl.Img(Data.Sprite("bowl"));
            bowl.Box(300, 250);
            c.imageAfterIngridientsInBowl = UI("imageAfterIngridientsInBowl", bowl, 0, 0, 300, 200).Img(Data.Sprite("sauce_in_bowl"));
            c.imageAfterIngridientsInBowl.enabled = false;
            // The image is both disabled and fully transparent, so showing it needs both enabling
            // it and raising its alpha.
            c.imageAfterIngridientsInBowl.color = new Color(1, 1, 1, 0);
            UI("shakerPoint", bowl, 0, 0, 10, 10);
            Pieces("TomatosInBowl", bowl, 5);
            Pieces("GarlicsInBowl", bowl, 4);
            UI("OreganoInBowl", bowl, 0, 0, 300, 200).Anim();
            UI("OilInBowl", bowl, 0, 0, 300, 200).Anim();
            c.fillPoint = UI("fillPoint", make, 0, 0, 10, 10);
            c.fillPointAnimations = UI("fillPointAnimations", make, 0, 150, 10, 10);

            // slotNames and pours are paired by index and must stay the same length and order.
            string[] slotNames = { "tomato", "garlic", "salt", "oregano", "slotOil" };
            string[][] pours =
            {
                new[] { "action:0.1:startSound", "action:0.8:fillBowl", "action:0.9:fillBowlWithTomatosOrGarlic", "action:1.2:stopSound", "action:1.5:goBack" },
                new[] { "action:0.1:startSound", "action:0.8:fillBowl", "action:0.9:fillBowlWithTomatosOrGarlic", "action:1.2:stopSound", "action:1.5:goBack" },
                new string[0],
                new[] { "oregano:0.1:startSound", "oregano:0.8:fillBowl", "oregano:0.9:fillWithOregano", "oregano:1.2:stopSound", "oregano:1.5:goBack" },
                new[] { "action:0.1:startSound", "action:0.8:fillBowl", "action:0.9:fillWithOil", "action:1.2:stopSound", "action:1.5:goBack" },
            };
            c.ingridientsOnTable = new List<GameObject>();
            c.labelNames = new List<GameObject>();
            for (int i = 0; i < slotNames.Length; i++)
            {
                // x steps by 220 from -440: -440, -220, 0, 220 and 440.
                float x = -440 + 220 * i;
                GameObject slot = TableSlot(slotNames[i], make, x, 450, pours[i]);
                GameObject label = Label("label" + i, make, x, 340);
                // The sauce labels are shown from the start, unlike the hidden dough labels.
                label.SetActive(true);
                slot.GetComponent<IngridientDragController>().labelName = label;
                c.ingridientsOnTable.Add(slot);
                c.labelNames.Add(label);
                UI("shadow", slot, 0, -50, 120, 20).Img(Data.Sprite("shadow"));
                // Only the first two slots, tomato and garlic, get a hidden cut image (tomato_cut,
                // garlic_cut).
                if (i < 2) UI("cut", slot, 0, 0, 120, 120).Inactive().Img(Data.Sprite(slotNames[i] + "_cut"));
            }
            // Index 2 is salt only because of the order in slotNames.
            GameObject salt = c.ingridientsOnTable[2];
            salt.GetComponent<IngridientDragController>().salt_or_pepper = true;
            SaltAndPepperController mill = salt.AddComponent<SaltAndPepperController>();
            mill.circleTimes = 2;
            for (int i = 0; i < 4; i++)
            {
                // The markers sit at 45, 135, 225 and 315 degrees on a circle of radius 130; for i
                // = 0, 130 * cos 45 gives about (91.9, 91.9).
                double a = (45 + 90 * i) * System.Math.PI / 180;
                GameObject marker = UI("marker" + i, salt, (float)(130 * System.Math.Cos(a)), (float)(130 * System.Math.Sin(a)), 40, 40).Tagged("salt_pepper");
                marker.Img(Data.Sprite("star")).enabled = false;
                marker.Box(40, 40);
                marker.AddComponent<SaltPepperCollider>();
            }
            mill.mill = UI("mill", salt, 0, 0, 80, 80);
            mill.mill.Img(Data.Sprite("mill"));
            mill.mill.AddComponent<Rigidbody2D>();
            // The collider is moved 130 to the right, which puts it on the same radius-130 circle
            // as the markers, at 0 degrees between two of them.
            mill.mill.Box(40, 40, 130, 0);
            GameObject grind = UI("forAnimation", mill.mill, 0, 0, 80, 80);
            grind.Img(Data.Sprite("grinding")).enabled = false;
            // The grinding image, Animator and audio all start disabled.
            grind.Anim().enabled = false;
            grind.Audio().enabled = false;
            mill.mill.AddComponent<MillLunch>().forAnimation = grind;

            c.slider = UI("slider", make, 0, -700, 800, 60).Inactive().AddComponent<Slider>();
            c.ladle = LadleAt(make, 400, -500).gameObject;
            UI("fillRegion", make, 0, -100, 260, 220).Tagged("fillRegion").Box(260, 220);
            // The finished-sauce button starts hidden and moves on through menu.GoToNext.
            c.forwardBtnFinishedSauce = UI("forwardBtnFinishedSauce", make, 400, -850, 160, 120).Inactive();
            c.forwardBtnFinishedSauce.Btn(menu, "GoToNext");
            c.backBtn = UI("backBtn", make, -400, -850, 160, 120);
            c.backBtn.Btn(c, "GoBackOnDoughStretchScene");
            c.Tutorial = UI("IngridientTutorial", make, 0, 0, 120, 120);
            c.Tutorial.Img(Data.Sprite("hand")).enabled = false;
            c.Tutorial.AddComponent<IngridientTutorial>();
            c.ladleTutorial = LadleHint(make, "LadleTutorialPanel", bowl);

            // The cutting panel starts inactive and carries its own ObjForCutting besides the
            // prefab ones.
            GameObject cut = c.cuttingPanel = UI("PanelCut", canvas, 0, 0, 1080, 1920).Inactive();
            cut.AddComponent<ObjForCutting>();
            // The holder sits 700 to the left of the panel centre.
            c.CuttingObjHolder = UI("CuttingObjHolder", cut, -700, 0, 10, 10);
            GameObject stand = c.fruitStand = UI("knifeStand", cut, 350, -400, 60, 260);
            c.knife = UI("knife", stand, 0, 0, 40, 200);
            c.knife.Img(Data.Sprite("knife"));
            // The knife's 20x20 collider is much smaller than its 40x200 image.
            c.knife.Box(20, 20);
            c.knife.Audio();
            Knife knife = c.knife.AddComponent<Knife>();
            c.CutTutorial = knife.TutorialCut = UI("CutTutorial", cut, 0, 0, 120, 120);
            c.CutTutorial.Img(Data.Sprite("hand")).enabled = false;
            CuttingTutorial ct = c.CutTutorial.AddComponent<CuttingTutorial>();
            ct.startPoint = UI("cutHintStart", cut, 0, 200, 10, 10);
            // The cut hint is given the holder where the cut pieces are placed.
            ct.HolderForCut = c.CuttingObjHolder;
            OrderSheet(canvas);
        }
    }
}
