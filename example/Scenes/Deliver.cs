/*
 * Builds the delivery scene for DeliverSceneController: a customer slot, the courier with a child
 * marking where the pizza is held, the boxed pizza, marker points for the start, centre and right
 * positions, a hidden dialog cloud and a take-another-order button.
 */
using UnityEngine;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>Scene 7: the courier brings the pizza to the customer, who gives the verdict.</summary>
        public static void Deliver()
        {
            var (canvas, menu) = Canvas();
            var c = Camera<DeliverSceneController>();
            c.chars = Game.characters;
            c.canvas = canvas;
            // The customer starts on its start marker at (300,-200), and the courier below starts
            // on its marker at (-350,-200).
            c.Character = UI("character", canvas, 300, -200, 300, 500);
            c.deliveryPizza = UI("deliveryPizza", canvas, 0, -600, 300, 300);
            c.deliveryPizza.Img(Data.Sprite("pizza_box"));
            UI("pizzaOnTable", c.deliveryPizza, 0, 0, 300, 300).Img(Data.Sprite("pizza_on_table"));
            c.startPosOfDeliveryChar = UI("startPosOfDeliveryChar", canvas, -350, -200, 10, 10);
            c.startPosOfCharacter = UI("startPosOfCharacter", canvas, 300, -200, 10, 10);
            c.deliveryChar = UI("deliveryChar", canvas, -350, -200, 300, 500);
            c.deliveryChar.Img(Data.Sprite("courier"));
            c.deliveryCharPizzaPos = UI("deliveryCharPizzaPos", c.deliveryChar, 100, -50, 10, 10);
            c.centerPoint = UI("centerPoint", canvas, 0, -200, 10, 10).transform;
            c.right = UI("right", canvas, 700, -200, 10, 10).transform;
            c.dialogCloud = UI("dialogCloud", canvas, 0, 400, 600, 400).Inactive();
            c.dialogCloud.Img(Data.Sprite("cloud"));
            // The dialog cloud's picture is child 0 and its text is child 1.
            UI("picture", c.dialogCloud, 0, 50, 200, 200).Img();
            UI("text", c.dialogCloud, 0, -120, 550, 100).Txt();
            // The canvas is 1920 high, so its bottom edge is at -960; a 150-high button centred at
            // -1200 reaches up only to -1125 and starts fully below the screen.
            c.TakeAnotherOrderBtn = UI("TakeAnotherOrderBtn", canvas, 0, -1200, 400, 150);
            c.TakeAnotherOrderBtn.Img(Data.Sprite("take_another_order"));
            c.TakeAnotherOrderBtn.Anim();
            // Btn returns the Button, so the button is built non-interactable.
            c.TakeAnotherOrderBtn.Btn(c, "takeAnotherOrder").interactable = false;
        }
    }
}
