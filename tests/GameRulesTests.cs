/*
 * Tests GameMenager's order check and per-name caps directly, without playing scenes. Game starts
 * the app and puts a fixed order and a given made pizza on the instance. Each check is then called
 * on that state. The difference cases change exactly one part of a copy of the order, so a failure
 * names the part the comparison missed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameRulesTests
{
    /// <summary>
    /// Each call builds new lists, so changes made to one pizza never reach the order it is
    /// compared with.
    /// </summary>
    static Pizza Order() => new Pizza
    {
        dough = new Dough { name = "无麸质" },
        shape = Shapes.Heart,
        putSauceOnPizza = true,
        bakedOption = BakedOption.Medium,
        toppings = new List<Topping> { new Topping { name = "egg" }, new Topping { name = "蘑菇" } },
        cheeses = new List<Cheese> { new Cheese { name = "切达" } },
        seasoning = new List<Seasoning> { new Seasoning { name = "罗勒" } },
    };

    static GameMenager Game(Pizza made)
    {
        Play.Start();
        GameMenager g = GameMenager.instance;
        g.orderedPizza = Order();
        g.pizza = made;
        return g;
    }

    [Fact]
    public void PizzaMadeAsOrderedMatchesEvenWithSeveralPiecesOfOneTopping()
    {
        Pizza made = Order();
        // An extra egg plus reversed topping order must still match, so the comparison goes by
        // topping names, not by count or position.
        made.toppings.Add(new Topping { name = "egg" });
        made.toppings.Reverse();
        Assert.True(Game(made).CheckIfPizzaIsSameAsOrdered());
    }

    /// <summary>
    /// Each entry is a label for the failure message and a change that makes the pizza differ from
    /// Order in that part alone.
    /// </summary>
    public static IEnumerable<object[]> OneDifference()
    {
        yield return new object[] { "dough", (System.Action<Pizza>)(p => p.dough = new Dough { name = "无酵母" }) };
        yield return new object[] { "shape", (System.Action<Pizza>)(p => p.shape = Shapes.Star) };
        yield return new object[] { "sauce", (System.Action<Pizza>)(p => p.putSauceOnPizza = false) };
        yield return new object[] { "baking", (System.Action<Pizza>)(p => p.bakedOption = BakedOption.High) };
        // Index 1 is the mushroom, so an ordered topping goes missing; the next entry adds one
        // that was not ordered.
        yield return new object[] { "missing topping", (System.Action<Pizza>)(p => p.toppings.RemoveAt(1)) };
        yield return new object[] { "extra topping", (System.Action<Pizza>)(p => p.toppings.Add(new Topping { name = "虾" })) };
        yield return new object[] { "cheese", (System.Action<Pizza>)(p => p.cheeses[0].name = "帕玛森") };
        yield return new object[] { "seasoning", (System.Action<Pizza>)(p => p.seasoning.Clear()) };
    }

    [Theory]
    [MemberData(nameof(OneDifference))]
    public void PizzaDifferingInOnePartIsNotTheOrder(string part, System.Action<Pizza> change)
    {
        Pizza made = Order();
        change(made);
        Assert.False(Game(made).CheckIfPizzaIsSameAsOrdered(), part);
    }

    [Fact]
    public void CapsStopAtTheCapForEachKindAndName()
    {
        // Empty lists, so the counts start at zero for every kind.
        GameMenager g = Game(new Pizza { toppings = new List<Topping>(), cheeses = new List<Cheese>(), seasoning = new List<Seasoning>() });
        // Each round checks the cap is not yet hit, then adds one of each. After
        // maxNumberOfOneKind rounds all three checks turn true.
        for (int i = 0; i < g.maxNumberOfOneKind; i++)
        {
            Assert.False(g.checkIfMaxNumberOfTopping("egg"));
            Assert.False(g.checkIfMaxNumberOfCheese("切达"));
            Assert.False(g.checkIfMaxNumberOfSeasoning("罗勒"));
            g.pizza.toppings.Add(new Topping { name = "egg" });
            g.pizza.cheeses.Add(new Cheese { name = "切达" });
            g.pizza.seasoning.Add(new Seasoning { name = "罗勒" });
        }
        Assert.True(g.checkIfMaxNumberOfTopping("egg"));
        Assert.True(g.checkIfMaxNumberOfCheese("切达"));
        Assert.True(g.checkIfMaxNumberOfSeasoning("罗勒"));
        // A different topping name is still under the cap, so the cap counts per name.
        Assert.False(g.checkIfMaxNumberOfTopping("蘑菇"));
    }
}
