/*
 * Walks the dough scene through the Play helpers. It checks the ingredient labels and that
 * ingredients dropped out of turn or off the bowl snap back. It also checks what the finished
 * dough stores in GameMenager and that the back buttons return to earlier panels with the chosen
 * dough kept. The idle hint is checked to hide once the player drags.
 */
using EngineHost;
using UnityEngine;
using Xunit;

public class DoughTests
{
    const string Slot = "Canvas/doughMaking/ingridient";

    [Fact]
    public void MakingTheDoughSetsItsNameAndShapeAndLeadsToTheSauce()
    {
        Play.ToDough();
        Play.Run("click Canvas/doughType/DoughTypes/#1/choose", "wait 1");
        Assert.Contains("text=\"面粉\"", Play.Show("Canvas/doughMaking/label0/text"));
        Assert.Contains("text=\"盐\"", Play.Show("Canvas/doughMaking/label2/text"));

        // Ingredient 1 is dragged before ingredient 0, so it must return to its place and the
        // ingredient index must stay at 0.
        Vector3 second = Play.Find(Slot + "1").transform.position;
        Play.Run($"drag {Slot}1 Canvas/doughMaking/bowl", "wait 5");
        Assert.Equal(second, Play.Find(Slot + "1").transform.position);
        Assert.Equal(0, Camera.main.GetComponent<DoughSceneController>().indexOfIngridient);

        Vector3 first = Play.Find(Slot + "0").transform.position;
        // A drop at a screen point away from the bowl also sends the ingredient back.
        Play.Run($"drag {Slot}0 900,1500", "wait 1.5");
        Assert.Equal(first, Play.Find(Slot + "0").transform.position);

        Play.Dough("无酵母", "star");
        Assert.Equal("MakeSauce", Engine.SceneName);
        Pizza made = GameMenager.instance.pizza;
        Assert.Equal("无酵母", made.dough.name);
        Assert.Equal(Shapes.Star, made.shape);
        Assert.Equal("star_dough", GameMenager.instance.ShapeMask.name);
        Assert.Equal("star_mask", GameMenager.instance.mask.name);

        // Back from the sauce scene reopens the dough scene on the stretching panel, not the dough
        // choice, and keeps the chosen dough.
        Play.Run("click Canvas/MakeSauce/backBtn", "wait 0.5");
        Assert.Equal("MakeDough", Engine.SceneName);
        Assert.Contains("active=True", Play.Show("Canvas/doughStretching/stretch"));
        Assert.Contains("active=False", Play.Show("Canvas/doughType"));
        Assert.Equal("无酵母", Camera.main.GetComponent<DoughSceneController>().choosenDough.name);

        // Two further backs reach the dough choice, and choosing again restarts the ingredient
        // labels from the first.
        Play.Run("click Canvas/doughStretching/backBtnStretch", "wait 0.5", "click Canvas/doughMaking/backBtn", "wait 0.5");
        Assert.Contains("active=True", Play.Show("Canvas/doughType"));
        Play.Run("click Canvas/doughType/DoughTypes/#1/choose", "wait 1");
        Assert.Contains("text=\"面粉\"", Play.Show("Canvas/doughMaking/label0/text"));
    }

    [Fact]
    public void IdleHintsShowAfterTheirWaitsAndHideWhenThePlayerActs()
    {
        Play.ToDough();
        Play.Run("click Canvas/doughType/DoughTypes/#0/choose", "wait 0.5");
        Assert.Contains("image=shown", Play.Show("Canvas/doughMaking/IngridientTutorial"));
        Play.Run($"drag {Slot}0 Canvas/doughMaking/bowl 5");
        Assert.Contains("image=hidden", Play.Show("Canvas/doughMaking/IngridientTutorial"));
    }
}
