/*
 * Builds the first three scenes from code alone. Intro creates the loader, GameMenager (given the
 * order list), a SoundManager with four audio sources, AdsManager, and a RewardNode object that
 * also carries Constant, which AdsManager hands its ad calls to. GameMenager and AdsManager keep
 * themselves across scene loads. Splash plays one clip on a new object. Transition adds only its
 * controller.
 */
using UnityEngine;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>Scene 0: the loader and the objects kept across scenes.</summary>
        public static void Intro()
        {
            new GameObject("IntroLoading").AddComponent<IntroLoading>();
            // AddComponent runs Awake at once. If a GameMenager already exists, Awake marks this
            // new one for destruction, so these orders land on the discarded copy and the kept
            // instance holds its earlier ones.
            new GameObject("GameMenager").AddComponent<GameMenager>().orders = Game.orders;

            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            sound.menuMusic = sound.gameObject.Audio();
            sound.gameplayMusic = sound.gameObject.Audio();
            sound.buttonClick = sound.gameObject.Audio();
            sound.buttonClick2 = sound.gameObject.Audio();

            new GameObject("AdsManager").AddComponent<AdsManager>().privacyPolicyLink = "https://example.com/privacy-policy";

            var reward = new GameObject("RewardNode");
            reward.AddComponent<Constant>();
            reward.AddComponent<RewardNode>();
        }

        /// <summary>Scene 8: the splash clip ends in GoNextScene.</summary>
        public static void Splash()
        {
            var splash = new GameObject("Splash");
            splash.Anim("Splash:1.5:GoNextScene").Play("Splash");
            splash.AddComponent<animatorController>();
        }

        /// <summary>Scene 9: TransitionSceneController picks the next scene.</summary>
        public static void Transition()
        {
            new GameObject("TransitionSceneController").AddComponent<TransitionSceneController>();
        }
    }
}
