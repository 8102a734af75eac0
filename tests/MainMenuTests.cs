/*
 * Plays the main menu from start to the dough scene. It checks that the phone gives no order
 * before play, that the order text matches one entry of the order list, and that taking it stores
 * that order and clears the pizza being made. The transition animation then leads into MakeDough.
 */
using EngineHost;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void TakingAnOrderShowsItAndLeadsToTheDoughScene()
    {
        Play.Start();
        Play.Run("wait 8", "click Canvas/phonepart1", "wait 1");
        // Clicking the phone before play shows an empty order text.
        Assert.Contains("text=\"\"", Play.Show("Canvas/order/orderText"));

        Play.Run("click Canvas/menuWithBtns/play", "wait 2.5");
        Assert.Contains("active=False", Play.Show("Canvas/logo") + Play.Show("Canvas/ShineLogo"));
        Play.Run("click Canvas/phonepart1", "wait 2.5");
        string order = Play.Show("Canvas/order/orderText");
        // Finds the listed order whose dough and shape lines appear in the shown text.
        Pizza ordered = GameMenager.instance.orders.orders.Find(p => order.Contains("面团: " + p.dough.name) && order.Contains("形状: " + p.shape));
        Assert.NotNull(ordered);
        Assert.Contains("烘烤: " + ordered.bakedOption, order);

        // A topping is added beforehand so the test can see taking the order empty the toppings
        // again.
        GameMenager.instance.pizza.toppings.Add(new Topping { name = "egg" });
        Play.Run("click Canvas/order/takeOrder");
        Assert.Same(ordered, GameMenager.instance.orderedPizza);
        Assert.Empty(GameMenager.instance.pizza.toppings);
        Play.Run("wait 1.2");
        Assert.Equal("TransitionShow", Engine.AnimatorState(Play.Find("Canvas/TransitionScreenHolder/AnimationHolder").GetComponent<UnityEngine.Animator>()));
        Play.Run("wait 2.5");
        Assert.Equal("MakeDough", Engine.SceneName);
    }
}
