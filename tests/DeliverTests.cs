/*
 * Plays a whole order from the start, either as ordered or with its last distinct topping left
 * out. It then checks the customer's reaction and the way back to the main scene, where the phone
 * rings for the next order. MakeOrder reads the drawn order from GameMenager and passes its parts
 * to the Play helpers, so the made pizza follows whichever order was drawn.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

public class DeliverTests
{
    /// <summary>Makes the ordered pizza from the start, leaving out its last topping when `wrong`.</summary>
    static void MakeOrder(bool wrong)
    {
        Play.ToDough();
        Pizza order = GameMenager.instance.orderedPizza;
        Play.Dough(order.dough.name, order.shape.ToString().ToLower());
        Play.Sauce();
        Play.Paint(order.putSauceOnPizza);
        // Each topping name is tapped once; GameRulesTests shows the match ignores how many pieces
        // of one topping there are.
        var toppings = order.toppings.Select(t => t.name).Distinct().ToList();
        if (wrong) toppings.RemoveAt(toppings.Count - 1);
        Play.Toppings(toppings, order.cheeses.Select(c => c.name));
        Play.Run("wait 3.5");
        // Nine presses reach the hard range and six the soft one, as BakeTests checks.
        Play.Bake(order.bakedOption == BakedOption.High ? 9 : 6, order.seasoning.Select(s => s.name));
        Assert.Equal("checkOrderAndDeliverPizza", Engine.SceneName);
    }

    [Theory]
    [InlineData(false, "happy")]
    [InlineData(true, "unhappy")]
    public void TheCustomerJudgesThePizzaAndTheNextOrderRings(bool wrong, string face)
    {
        MakeOrder(wrong);
        Play.Run("wait 11");
        CharController customer = Camera.main.GetComponent<DeliverSceneController>().Character.GetComponent<CharController>();
        Assert.Contains("sprite=" + face, Play.Show("Canvas/dialogCloud/picture"));
        string line = Play.Show("Canvas/dialogCloud/text");
        Assert.Contains(wrong ? customer.reactionsUnhappytxt : customer.reactionsHappytxt, t => line.Contains(t));
        // 300 random draws; each reaction must come up more than 50 times, a loose check that the
        // picker reaches every entry.
        var faces = Enumerable.Range(0, 300).Select(i => wrong ? customer.randomFromUnHappyList() : customer.randomFromHappyList()).ToList();
        Assert.All(wrong ? customer.reactionsUnhappy : customer.reactionsHappy, face => Assert.True(faces.Count(f => f == face) > 50));

        Play.Run("wait 7", "click Canvas/TakeAnotherOrderBtn", "wait 4");
        Assert.Equal("MainScene", Engine.SceneName);
        Assert.Contains("active=False", Play.Show("Canvas/logo"));
        Assert.Contains("active=False", Play.Show("Canvas/menuWithBtns/play"));
        Play.Run("wait 2.2");
        Assert.True(Play.Find("Canvas/phonepart1").GetComponent<Animator>().GetBool("ringing"));
        Assert.Contains("interactable=True", Play.Show("Canvas/phonepart1"));
    }
}
