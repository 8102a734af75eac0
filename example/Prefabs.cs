/*
 * Registers the prefabs that scenes and data assets look up by name: each is built through
 * Engine.Prefab and stored in the Data prefab table under its object's name. Make creates three
 * customer prefabs, the plain ItemOnPizza image, and the dough, sauce and topping prefabs from the
 * scene builders.
 */
using EngineHost;
using UnityEngine;
using static PizzaHost.Build;

namespace PizzaHost
{
    /// <summary>The prefabs the scenes and the data assets name.</summary>
    public static class Prefabs
    {
        public static GameObject Add(GameObject prefab)
        {
            Data.AddPrefab(prefab);
            return prefab;
        }

        public static void Make()
        {
            // Makes Customer1 to Customer3, each with a sprite named after it in lower case, such
            // as "customer1".
            for (int i = 1; i <= 3; i++) Customer("Customer" + i);
            Add(Engine.Prefab(() =>
            {
                // The object's name, "ItemOnPizza", is the key that the scenes pass to
                // Data.Prefab.
                GameObject item = UI("ItemOnPizza", null, 0, 0, 48, 48);
                item.Img();
                return item;
            }));
            Scenes.MakeDoughPrefabs();
            Scenes.MakeSaucePrefabs();
            Scenes.MakeToppingPrefabs();
        }

        /// <summary>A customer: walks in to its first child, reacts with a happy or unhappy picture and line.</summary>
        static void Customer(string name) => Add(Engine.Prefab(() =>
        {
            GameObject c = UI(name, null, 0, 0, 300, 500);
            // "dest" is child 0, 700 units to the right of the customer.
            UI("dest", c, 700, 0, 10, 10);
            c.Img(Data.Sprite(name.ToLower()));
            CharController chars = c.AddComponent<CharController>();
            chars.reactionsHappy = List(Data.Sprite("happy1"), Data.Sprite("happy2"), Data.Sprite("happy3"));
            chars.reactionsUnhappy = List(Data.Sprite("unhappy1"), Data.Sprite("unhappy2"), Data.Sprite("unhappy3"));
            chars.reactionsHappytxt = List("太好吃了!", "正是我点的!", "谢谢, 完美的披萨!");
            chars.reactionsUnhappytxt = List("这不是我点的!", "不对, 我不满意!", "我点的不是这个!");
            // moveTimeDevideWith is set to 1 on every customer.
            c.AddComponent<CharMoveController>().moveTimeDevideWith = 1;
            c.Anim();
            c.AddComponent<OnMainSceneScriptForMoveObjects>().character_or_order = true;
            return c;
        }));
    }
}
