/*
 * Plays the sauce scene, where ingredients go in a fixed order: the tomato is cut four times, then
 * the garlic once, salt is ground by circling the mill, then oregano and oil, then the ladle
 * mixes. The tests read the scene controller's counters and the cut and salt components to check
 * each step. They also check that out-of-turn ingredients, drops off the bowl and circles in the
 * wrong direction count for nothing.
 */
using EngineHost;
using UnityEngine;
using Xunit;

public class SauceTests
{
    /// <summary>
    /// The scene controller on the main camera, read fresh at each use since the scene changes.
    /// </summary>
    static SauceSceneCotroller Sauce => Camera.main.GetComponent<SauceSceneCotroller>();

    static void ToSauce()
    {
        Play.ToDough();
        Play.Dough("无酵母", "circle");
        Assert.Equal("MakeSauce", Engine.SceneName);
    }

    [Fact]
    public void MakingTheSauceCutsGrindsPoursAndMixesThenLeadsToPainting()
    {
        ToSauce();
        Play.Run("click Canvas/MakeSauce/tomato", "wait 0.5");
        Assert.Contains("active=True", Play.Show("Canvas/PanelCut"));
        // 5.5 s later the cut hint is hidden.
        Play.Run("wait 5.5");
        Assert.Contains("image=hidden", Play.Show("Canvas/PanelCut/CutTutorial"));
        Play.Run(Play.Knife, "wait 1.5");
        ObjForCutting cut = Play.Find("Canvas/PanelCut").GetComponent<ObjForCutting>();
        // After one stroke the cut index is 1, and the hint has moved to the start point of the
        // second cut.
        Assert.Equal(1, cut.index);
        Assert.Equal(cut.points[1].p1.transform.position, Play.Find("Canvas/PanelCut/CutTutorial").transform.position);
        Play.Run(Play.Knife, "wait 4.5");
        // Two strokes finish the first cut step, so the controller's cut index reaches 1.
        Assert.Equal(1, Sauce.indexForCut);
        Play.Run(Play.Knife, "wait 1.5", Play.Knife, "wait 4.5");
        Assert.Contains("active=True", Play.Show("Canvas/MakeSauce"));
        Assert.Contains("sprite=tomato_cut", Play.Show("Canvas/MakeSauce/tomato"));
        Assert.Contains("active=True", Play.Show("Canvas/MakeSauce/tomato/cut"));
        Play.Run("drag Canvas/MakeSauce/tomato Canvas/MakeSauce/bowl", "wait 5");
        // The cut tomato dropped in the bowl moves the ingredient index from 0 to 1.
        Assert.Equal(1, Sauce.indexOfIngridient);
        Assert.Contains("active=True", Play.Show("Canvas/MakeSauce/bowl/TomatosInBowl/pieces/piece4"));

        Play.Run("click Canvas/MakeSauce/garlic", "wait 2", Play.Knife, "wait 3",
            "drag Canvas/MakeSauce/garlic Canvas/MakeSauce/bowl", "wait 5", "click Canvas/MakeSauce/salt", "click Canvas/MakeSauce/salt");
        Assert.Contains("image=hidden", Play.Show("Canvas/MakeSauce/salt/marker0"));
        Play.Run("wait 1.2");
        Assert.Contains("image=shown", Play.Show("Canvas/MakeSauce/salt/marker0"));
        // Two full circles finish the salt. Tomato, garlic and salt make the ingredient index 3,
        // and the markers are hidden again.
        Play.Run(Play.Circle(2), "wait 2");
        Assert.Equal(3, Sauce.indexOfIngridient);
        Assert.Contains("active=False", Play.Show("Canvas/MakeSauce/salt/marker0"));

        // The ladle is dragged to two spots away from the bowl and must come back to its rest
        // position.
        Play.Run("drag Canvas/MakeSauce/oregano Canvas/MakeSauce/bowl", "wait 5", "drag Canvas/MakeSauce/slotOil Canvas/MakeSauce/bowl", "wait 5",
            "drag Canvas/MakeSauce/ladle Canvas/MakeSauce/ladle@-100,0 5", "drag Canvas/MakeSauce/ladle 300,700 5");
        Assert.Equal(new Vector3(-240, -260, 0), Play.Find("Canvas/MakeSauce/ladle").transform.position);
        Play.Run("drag Canvas/MakeSauce/ladle Canvas/MakeSauce/bowl Canvas/MakeSauce/bowl@40,0 520", "wait 2.5");
        // Stirring over the bowl fills the mixing slider to 1.
        Assert.Contains("value=1", Play.Show("Canvas/MakeSauce/slider"));
        Play.Run("click Canvas/MakeSauce/forwardBtnFinishedSauce", "wait 2.5");
        Assert.Equal("PaintWithSauce", Engine.SceneName);
    }

    [Fact]
    public void OutOfTurnIngredientsAndMarkersCountNothing()
    {
        ToSauce();
        Vector3 oregano = Play.Find("Canvas/MakeSauce/oregano").transform.position;
        // Oregano is dropped before its turn and salt is clicked early: oregano snaps back, the
        // index stays 0 and the marker stays hidden.
        Play.Run("drag Canvas/MakeSauce/oregano Canvas/MakeSauce/bowl", "wait 5", "click Canvas/MakeSauce/salt", "wait 1.2");
        Assert.Equal(oregano, Play.Find("Canvas/MakeSauce/oregano").transform.position);
        Assert.Equal(0, Sauce.indexOfIngridient);
        Assert.Contains("image=hidden", Play.Show("Canvas/MakeSauce/salt/marker0"));

        Play.Run("click Canvas/MakeSauce/tomato", "wait 2", Play.Knife, "wait 1.5", Play.Knife, "wait 4.5", Play.Knife, "wait 1.5", Play.Knife, "wait 4.5",
            "drag Canvas/MakeSauce/tomato Canvas/MakeSauce/bowl", "wait 5", "click Canvas/MakeSauce/garlic", "wait 2", Play.Knife, "wait 3",
            "drag Canvas/MakeSauce/garlic Canvas/MakeSauce/bowl", "wait 5", "click Canvas/MakeSauce/salt", "wait 1.2");
        SaltAndPepperController salt = Play.Find("Canvas/MakeSauce/salt").GetComponent<SaltAndPepperController>();
        // Markers visited in reverse order do not count: remainingTimes stays 2 and the next
        // expected marker stays 0.
        Play.Run(Play.Circle(2, "92,-92", "-92,-92", "-92,92"));
        Assert.Equal(2, salt.remainingTimes);
        Assert.Equal(0, salt.indexForNext);
        // One round in the default order, 92,92 → -92,92 → -92,-92 → 92,-92, brings remainingTimes
        // down to 1.
        Play.Run(Play.Circle(1));
        Assert.Equal(1, salt.remainingTimes);
    }

    [Fact]
    public void BackOpensTheDoughSceneOnItsStretchingPanel()
    {
        ToSauce();
        Play.Run("click Canvas/MakeSauce/backBtn", "wait 0.5");
        Assert.Equal("MakeDough", Engine.SceneName);
        Assert.Contains("active=True", Play.Show("Canvas/doughStretching"));
    }
}
