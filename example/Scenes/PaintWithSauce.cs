/*
 * Builds the sauce-painting scene and hands its parts to PaintSauceSceneController. Inside the
 * pizza shape is a mask, and inside that mask CanvasMachine carries a RawImage and
 * AdvancedMobilePaint. A separate pictureParent holding drawPicture and picturePaint shares the
 * same centre. The sauce bowl starts at the bottom right with its stream sprites and a hidden
 * sauce image, and the sauce button sits at the bottom left.
 */
using UnityEngine;
using UnityEngine.UI;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>Scene 4: the sauce bowl is dragged over the pizza and paints it.</summary>
        public static void PaintWithSauce()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<PaintSauceSceneController>();
            // PaintDemoController is added to the canvas object itself.
            c.paintController = canvas.AddComponent<PaintDemoController>();
            UI("topy", canvas, 0, 700, 10, 10);

            GameObject shape = UI("pizzaShape", canvas, 0, 0, 500, 500);
            shape.Img();
            GameObject mask = UI("mask", shape, 0, 0, 500, 500);
            mask.Img();
            c.CanvasMachine = UI("CanvasMachine", mask, 0, 0, 500, 500);
            c.CanvasMachine.AddComponent<RawImage>();
            c.advencedPaint = c.CanvasMachine.AddComponent<AdvancedMobilePaint.AdvancedMobilePaint>();
            // The plate's 400x400 collider is not stored on the controller.
            UI("Plate", canvas, 0, 0, 400, 400).Box(400, 400);

            c.pictureParent = UI("pictureParent", canvas, 0, 0, 500, 500);
            c.drawPicture = UI("drawPicture", c.pictureParent, 0, 0, 256, 256);
            c.picture = UI("picture", c.drawPicture, 0, 0, 256, 256);
            c.picture.Img();
            c.picturePaint = UI("picturePaint", c.pictureParent, 0, 0, 256, 256);
            c.picturePaint.Img();

            GameObject bowl = UI("bowlWithSauce", canvas, 350, -600, 200, 150);
            bowl.Img(Data.Sprite("sauce_bowl"));
            bowl.Box(150, 150);
            bowl.Audio().enabled = false;
            bowlWithSaucePaint pour = bowl.AddComponent<bowlWithSaucePaint>();
            pour.sprites = List(Data.Sprite("stream1"), Data.Sprite("stream2"), Data.Sprite("stream3"));
            // The stream image hangs below and left of the bowl, at (-60, -100), and starts
            // inactive.
            pour.sauceImage = UI("sauceImage", bowl, -60, -100, 60, 200).Inactive();
            pour.sauceImage.Img();

            c.btnSauce = UI("btnSauce", canvas, -350, -600, 200, 200);
            c.btnSauce.Img(Data.Sprite("sauce_button"));
            c.btnSauce.Btn(c, "BtnPaintPressed");
            // The tutorial hand starts at the bowl's position (350, -600) with its image disabled.
            c.tutorial = UI("tutorial", canvas, 350, -600, 120, 120);
            c.tutorial.Img(Data.Sprite("hand")).enabled = false;
            c.tutorial.Anim("PaintTutorial:2:AnimationFinished_startTimer");
            c.tutorial.AddComponent<PaintTutorial>();

            // Forward lists two handlers: tempFunc2 on the controller first, then GoToNext on the
            // menu.
            UI("forward", canvas, 400, -850, 160, 120).Btn((c, "tempFunc2", null), (menu, "GoToNext", null));
            UI("back", canvas, -400, -850, 160, 120).Btn(c, "GoBack");
            OrderSheet(canvas);
        }
    }
}
