/*
 * Checks menu behaviour: the order sheet toggle, the rate prompt counter, the back key, pop-up
 * closing, the privacy link and the sound setting. Tests that must survive a restart use a
 * temporary prefs file. They save the engine prefs to that file after each run and start again
 * from it. Each test deletes the file when done.
 */
using System.IO;
using EngineHost;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Eight seconds let the menu slide in before anything is clicked.
    /// </summary>
    const string Menu = "wait 8";


    [Fact]
    public void TheRecipeButtonTogglesTheOrderSheetAtItsPoint()
    {
        Play.ToDough();
        Play.Run("click Canvas/recipe", "wait 0.2");
        Pizza order = GameMenager.instance.orderedPizza;
        string sheet = Play.Show("Canvas/OrderBook/text");
        Assert.Contains("面团: " + order.dough.name, sheet);
        Assert.Contains("烘烤: " + order.bakedOption, sheet);
        // The open sheet sits at the recipePoint marker's position.
        Assert.Equal(Play.Find("Canvas/recipePoint").transform.position, Play.Find("Canvas/OrderBook").transform.position);
        // A second click on the recipe button hides the sheet, and so does its close button.
        Play.Run("click Canvas/recipe");
        Assert.Contains("active=False", Play.Show("Canvas/OrderBook"));
        Play.Run("click Canvas/recipe", "click Canvas/OrderBook/close");
        Assert.Contains("active=False", Play.Show("Canvas/OrderBook"));
    }

    [Fact]
    public void TheSixthStartOpensTheRatePromptAndResetsTheCount()
    {
        string prefs = Play.TempPrefs();
        // Prefs are saved after every start, so the start counter carries over. Only the sixth
        // start shows the rate prompt, and the counter is stored back as "0".
        for (int start = 1; start <= 6; start++)
        {
            Play.Start(prefs);
            Play.Run(Menu);
            Assert.Equal(start == 6, Play.Find("Canvas/PopUps/PopUpRate").activeSelf);
            Engine.SavePrefs(prefs);
        }
        Assert.Equal("0", Engine.Prefs["appStartedNumber"]);
        File.Delete(prefs);
    }

    [Fact]
    public void TheBackKeyClosesPopUpsOrTogglesTheExitDialog()
    {
        Play.Start();
        // Escape opens the exit dialog. After its opening wait, a second escape closes it.
        Play.Run(Menu, "key escape");
        Assert.True(Play.Find("Canvas/PopUps/exitpopup").activeSelf);
        Play.Run("wait 1.6", "key escape", "wait 1.3");
        Assert.False(Play.Find("Canvas/PopUps/exitpopup").activeSelf);

        // With the rate pop-up open, escape closes that pop-up and does not open the exit dialog.
        Play.Run("wait 0.3", "click Canvas/menuWithBtns/rate", "key escape", "wait 1.3");
        Assert.False(Play.Find("Canvas/PopUps/PopUpRate").activeSelf);
        Assert.False(Play.Find("Canvas/PopUps/exitpopup").activeSelf);

        Play.Run("wait 0.3", "key escape", "click Canvas/PopUps/exitpopup/yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void APopUpClosesAfterItsClosingAnimation()
    {
        Play.Start();
        Play.Run(Menu, "click Canvas/menuWithBtns/rate");
        Menu rate = Play.Find("Canvas/PopUps/PopUpRate").GetComponent<Menu>();
        Assert.True(rate.IsOpen);
        // One second after close, IsOpen is already false, but the object stays active for another
        // 0.3 s while the closing animation runs.
        Play.Run("click Canvas/PopUps/PopUpRate/close", "wait 1");
        Assert.False(rate.IsOpen);
        Assert.True(rate.gameObject.activeSelf);
        Play.Run("wait 0.3");
        Assert.False(rate.gameObject.activeSelf);
    }

    [Fact]
    public void ThePrivacyButtonOpensThePrivacyAddress()
    {
        Play.Start();
        Play.Run(Menu, "click Canvas/menuWithBtns/privacy");
        Assert.Contains("OpenURL " + AdsManager.Instance.privacyPolicyLink, Play.Log);
    }

    [Fact]
    public void TheSoundButtonTurnsAllSoundOffAcrossAStartAndOnAgain()
    {
        string prefs = Play.TempPrefs();
        Play.Start(prefs);
        Play.Run(Menu);
        Assert.True(SoundManager.Instance.menuMusic.isPlaying);
        Play.Run("click Canvas/menuWithBtns/sound");
        Assert.Contains("active=True", Play.Show("Canvas/menuWithBtns/sound/soundOff"));
        Assert.False(SoundManager.Instance.menuMusic.isPlaying);
        // With sound off, pressing play adds no button-click sound, and the phone's audio source
        // is disabled.
        int clicks = Engine.Plays(SoundManager.Instance.buttonClick);
        Play.Run("click Canvas/menuWithBtns/play", "wait 2.5");
        Assert.Equal(clicks, Engine.Plays(SoundManager.Instance.buttonClick));
        Assert.False(Play.Find("Canvas/phonepart1").GetComponent<AudioSource>().enabled);
        Engine.SavePrefs(prefs);

        // After a restart from the same prefs, sound is still off. Turning it on brings back the
        // music, and the click count is one after the restart.
        Play.Start(prefs);
        Play.Run(Menu);
        Assert.Contains("active=True", Play.Show("Canvas/menuWithBtns/sound/soundOff"));
        Assert.False(SoundManager.Instance.menuMusic.isPlaying);
        Play.Run("click Canvas/menuWithBtns/sound");
        Assert.Contains("active=False", Play.Show("Canvas/menuWithBtns/sound/soundOff"));
        Assert.True(SoundManager.Instance.menuMusic.isPlaying);
        Assert.Equal(1, Engine.Plays(SoundManager.Instance.buttonClick));
        File.Delete(prefs);
    }
}
