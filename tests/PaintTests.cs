/*
 * Plays into the sauce-painting scene. It checks that dragging the sauce bowl over the plate
 * paints pixels on the shared pizza texture and records the sauce, whether or not the sauce button
 * was pressed first. It also checks that skipping painting leaves the texture white and that back
 * returns to the sauce scene.
 */
using EngineHost;
using UnityEngine;
using Xunit;

public class PaintTests
{
    static void ToPaint()
    {
        Play.ToDough();
        Play.Dough("无麸质", "square");
        Play.Sauce();
        Assert.Equal("PaintWithSauce", Engine.SceneName);
    }

    /// <summary>
    /// Counts the pixels that are not white, i.e. painted with sauce.
    /// </summary>
    static int Painted(Texture2D t)
    {
        int n = 0;
        foreach (Color c in t.GetPixels()) if (c != Color.white) n++;
        return n;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DraggingTheBowlOverThePizzaPaintsSauceOnIt(bool buttonFirst)
    {
        ToPaint();
        // Runs once with the sauce button pressed before dragging and once without, and expects
        // the same result.
        if (buttonFirst) Play.Run("click Canvas/btnSauce");
        Play.Paint(true);
        Assert.Equal("CheesesAndToppings", Engine.SceneName);
        GameMenager g = GameMenager.instance;
        Assert.True(g.pizza.putSauceOnPizza);
        Assert.True(Painted(g.textura) > 0);
        // The sprite is built on the painted texture itself, 256 pixels wide.
        Assert.Same(g.textura, g.sprite.texture);
        Assert.Equal(256, g.sprite.rect.width);
    }

    [Fact]
    public void GoingOnWithoutPaintingLeavesThePlainShape()
    {
        ToPaint();
        Play.Run("wait 7.5");
        // After 7.5 s idle, the tutorial animator is in its paint hint state.
        Assert.Equal("PaintTutorial", Engine.AnimatorState(Play.Find("Canvas/tutorial").GetComponent<Animator>()));
        Play.Paint(false);
        Assert.False(GameMenager.instance.pizza.putSauceOnPizza);
        // Without painting, every pixel of the texture stays white.
        Assert.Equal(0, Painted(GameMenager.instance.textura));
    }

    [Fact]
    public void BackOpensTheSauceScene()
    {
        ToPaint();
        Play.Run("click Canvas/back", "wait 0.5");
        Assert.Equal("MakeSauce", Engine.SceneName);
    }
}
