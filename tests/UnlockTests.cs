/*
 * Drives the game through Play to check dough unlocking: a video reward after clicking a locked
 * dough sets that dough's pref to "1" and hides only its lock, while the unlock-all purchase
 * writes nothing until RewardNode.buySuccess runs. The persistence tests save a temp prefs file,
 * restart from it, check the locks again and then delete it. The last test only checks that ad and
 * banner calls log no exception.
 */
using System.IO;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class UnlockTests
{
    const string Locked = "Canvas/doughType/DoughTypes/#2/choose";
    const string OtherLocked = "Canvas/doughType/DoughTypes/#3/choose";


    [Fact]
    public void AWatchedVideoUnlocksOnlyTheDoughThatAskedForIt()
    {
        string prefs = Play.TempPrefs();
        Play.Start(prefs);
        Play.ToOrder();
        // The first "reward" comes before any locked dough was clicked, so the lock checked next
        // must still be shown.
        Play.Run("click Canvas/order/takeOrder", "wait 3.5", "reward");
        Assert.Contains("active=True", Play.Show(Locked + "/lock"));

        // Clicking a locked dough keeps the dough panel open and its lock shown until a reward
        // arrives.
        Play.Run("click " + Locked);
        Assert.Contains("active=True", Play.Show("Canvas/doughType"));
        Assert.Contains("active=True", Play.Show(Locked + "/lock"));
        Play.Run("reward");
        Assert.Equal("1", Engine.Prefs["全麦"]);
        Assert.Contains("active=False", Play.Show(Locked + "/lock"));
        Assert.Contains("active=True", Play.Show(OtherLocked + "/lock"));
        Play.Run("click " + Locked);
        Assert.Equal("全麦", GameMenager.instance.pizza.dough.name);
        // Saving before the second Start is what lets the reload prove the unlock persisted.
        Engine.SavePrefs(prefs);

        Play.Start(prefs);
        Play.ToOrder();
        Play.Run("click Canvas/order/takeOrder", "wait 3.5");
        Assert.Contains("active=False", Play.Show(Locked + "/lock"));
        Assert.Contains("active=True", Play.Show(OtherLocked + "/lock"));
        File.Delete(prefs);
    }

    [Fact]
    public void TheUnlockAllPurchaseStaysUnpaidUntilBuySuccess()
    {
        string prefs = Play.TempPrefs();
        Play.Start(prefs);
        // The click alone must not write "lockall"; only buySuccess ends the purchase.
        Play.Run("wait 8", "click Canvas/unlockAll", "wait 1");
        Assert.False(Engine.Prefs.ContainsKey("lockall"));
        Assert.Contains("active=True", Play.Show("Canvas/unlockAll/lockall"));

        Play.Find("RewardNode").GetComponent<RewardNode>().buySuccess();
        Assert.Contains("active=False", Play.Show("Canvas/libao"));
        Engine.SavePrefs(prefs);

        Play.Start(prefs);
        Play.Run("wait 8");
        Assert.Contains("active=False", Play.Show("Canvas/unlockAll/lockall"));
        Play.Run("click Canvas/menuWithBtns/play", "wait 2.5", "click Canvas/phonepart1", "wait 2.5", "click Canvas/order/takeOrder", "wait 3.5");
        // Unlike the video path, the purchase also clears the lock on #3.
        Assert.Contains("active=False", Play.Show(OtherLocked + "/lock"));
        File.Delete(prefs);
    }

    [Fact]
    public void AdCallsAreSkippedWithoutAnError()
    {
        Play.ToDough();
        Play.Run("click Canvas/recipe", "click Canvas/recipe", "click Canvas/doughType/DoughTypes/#3/choose");
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.ShowVideoReward();
        Constant.instance.openBanner();
        Constant.instance.destroyBanner();
        Assert.DoesNotContain(Play.Log, l => l.Contains("Exception"));
    }
}
