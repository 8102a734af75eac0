/*
 * Builds the main menu scene under the canvas from Canvas() and fills the fields of
 * MainSceneController, which the camera carries. The logo and each menu button are created off
 * screen and given OnMainSceneScriptForMoveObjects plus an on-screen point to start from; the
 * order cloud gets the same script with the character_or_order flag. Buttons are bound by method
 * name to the controller, to the menu object from Canvas(), to SoundSettings or to MyReward. The
 * three pop-ups hang under the canvas's PopUps child and are opened and closed by passing the
 * pop-up itself as the argument.
 */
using UnityEngine;
using UnityEngine.UI;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>A menu button that slides in from (x, y) to its point and out again.</summary>
        static GameObject MenuButton(string name, GameObject parent, GameObject point, float x, float y)
        {
            GameObject b = UI(name, parent, x, y, 200, 200);
            // The logo and order cloud get a child named dest in the same way; here it sits at the
            // button's own centre.
            UI("dest", b, 0, 0, 10, 10);
            // The button's name doubles as its sprite key, so "play" loads the sprite named play.
            b.Img(Data.Sprite(name));
            b.AddComponent<Button>();
            b.AddComponent<OnMainSceneScriptForMoveObjects>().pointForStart = point.transform;
            return b;
        }

        static GameObject PopUp(string name, GameObject popUps)
        {
            // The pop-up fills an 800x600 area at the centre of PopUps, and its name is also its
            // sprite key.
            GameObject p = UI(name, popUps, 0, 0, 800, 600);
            p.Img(Data.Sprite(name));
            p.Anim();
            p.AddComponent<Menu>();
            return p;
        }

        /// <summary>Scene 1: the main menu, the phone, the customer and the order cloud.</summary>
        public static void MainScene()
        {
            // Canvas() returns both the canvas object and the menu component whose methods the
            // pop-up, privacy and quit buttons call.
            var (canvas, menu) = Canvas();
            var main = Camera<MainSceneController>();
            main.canvas = canvas;
            main.charsPrefabs = Game.characters;
            main.character = UI("character", canvas, -800, -300, 300, 500);

            GameObject btns = UI("menuWithBtns", canvas);
            main.menuWithBtns = btns;
            // Each on-screen point shares its button's x, so the buttons travel straight up: play
            // goes from (0, -1200) to (0, -200), 1000 units, and rate goes from (-300, -1200) to
            // (-300, -600), 600 units.
            main.playPoint = UI("playPoint", canvas, 0, -200, 10, 10).transform;
            main.ratePoint = UI("ratePoint", canvas, -300, -600, 10, 10).transform;
            main.soundPoint = UI("soundPoint", canvas, 0, -600, 10, 10).transform;
            main.privacyPoint = UI("privacyPoint", canvas, 300, -600, 10, 10).transform;
            main.playBtn = MenuButton("play", btns, main.playPoint.gameObject, 0, -1200);
            // Handlers are named by string, so renaming BtnPlay or any other bound method needs
            // the same change here.
            main.playBtn.Btn(main, "BtnPlay");
            main.rateBtn = MenuButton("rate", btns, main.ratePoint.gameObject, -300, -1200);
            main.soundBtn = MenuButton("sound", btns, main.soundPoint.gameObject, 0, -1200);
            main.privacyBtn = MenuButton("privacy", btns, main.privacyPoint.gameObject, 300, -1200);
            main.privacyBtn.Btn(menu, "OpenPrivacyPolicyLink");
            SoundSettings sound = main.soundBtn.AddComponent<SoundSettings>();
            // The soundOff overlay covers the whole 200x200 button and starts inactive, so the
            // plain sound sprite shows until ToggleSound changes it.
            sound.soundOff = UI("soundOff", main.soundBtn, 0, 0, 200, 200).Inactive();
            sound.soundOff.Img(Data.Sprite("sound_off"));
            main.soundBtn.Btn(sound, "ToggleSound");

            main.logo = UI("logo", canvas, 0, 500, 800, 400);
            UI("dest", main.logo, 0, 0, 10, 10);
            main.logo.Img(Data.Sprite("logo"));
            var logoMove = main.logo.AddComponent<OnMainSceneScriptForMoveObjects>();
            logoMove.logo = true;
            // The logo has its own start point at y 1400, above its resting y of 500, instead of
            // one shared with the buttons.
            logoMove.pointForStart = UI("logoOut", canvas, 0, 1400, 10, 10).transform;
            // ShineLogo uses the logo's rectangle but is a sibling under the canvas rather than a
            // child, so it does not travel with the logo's mover.
            main.ShineLogo = UI("ShineLogo", canvas, 0, 500, 800, 400);
            main.ShineLogo.Img(Data.Sprite("shine"));

            main.phonepart1 = UI("phonepart1", canvas, 300, 200, 200, 200);
            main.phonepart1.Img(Data.Sprite("phone"));
            main.phonepart1.Btn(main, "PhoneTap");
            main.phonepart1.Anim();
            // The phone's audio source starts disabled.
            main.phonepart1.Audio().enabled = false;
            main.phonepart2 = UI("phonepart2", canvas, 300, 300, 200, 100);
            main.phonepart2.Img(Data.Sprite("phone_handset"));
            main.phonepart2.Anim();
            main.tutorialForPhone = UI("tutorialForPhone", canvas, 300, 150, 120, 120).Inactive();
            main.tutorialForPhone.Img(Data.Sprite("hand"));

            main.orderDialogCloud = UI("order", canvas, 900, 300, 600, 500);
            // With the cloud at x 900, this dest child at local x -600 lies at canvas x 300.
            UI("dest", main.orderDialogCloud, -600, 0, 10, 10);
            UI("orderText", main.orderDialogCloud, 0, 50, 550, 400).Txt();
            UI("takeOrder", main.orderDialogCloud, 0, -200, 300, 100).Btn(main, "TakeOrder");
            main.orderDialogCloud.Img(Data.Sprite("cloud"));
            main.orderDialogCloud.AddComponent<OnMainSceneScriptForMoveObjects>().character_or_order = true;
            // This spawn point sits at the character's position (-800, -300); the character
            // prefabs come from Game.characters.
            main.PosForPrefabInst = UI("PosForPrefabInst", canvas, -800, -300, 10, 10);

            // Find returns null when the canvas has no PopUps child, and reading gameObject then
            // throws.
            GameObject popUps = canvas.transform.Find("PopUps").gameObject;
            GameObject rate = PopUp("PopUpRate", popUps);
            // The tuple form passes the pop-up as the argument, so one ClosePopUpMenu serves all
            // three pop-ups.
            UI("close", rate, 300, 250, 80, 80).Btn((menu, "ClosePopUpMenu", rate));
            main.rateBtn.Btn((menu, "ShowPopUpMenu", rate));
            GameObject interstitial = PopUp("PopUpInterstitial", popUps);
            UI("close", interstitial, 300, 250, 80, 80).Btn((menu, "ClosePopUpMenu", interstitial));
            GameObject exit = PopUp("exitpopup", popUps);
            UI("yes", exit, -150, -150, 200, 100).Btn(menu, "QuitApp");
            UI("no", exit, 150, -150, 200, 100).Btn((menu, "ClosePopUpMenu", exit));
            // disabledObjects lists every pop-up built here.
            menu.disabledObjects = Array(rate, interstitial, exit);

            // The gift icon gets only an image and no button.
            GameObject libao = UI("libao", canvas, -350, 700, 200, 200);
            libao.Img(Data.Sprite("gift"));
            GameObject unlockAll = UI("unlockAll", canvas, 350, 700, 200, 200);
            unlockAll.Img(Data.Sprite("unlock_all"));
            MyReward reward = unlockAll.AddComponent<MyReward>();
            // The lock overlay covers the whole unlock button.
            reward.lockall = UI("lockall", unlockAll, 0, 0, 200, 200);
            reward.lockall.Img(Data.Sprite("lock"));
            unlockAll.Btn(reward, "lockAllBuy");
        }
    }
}
