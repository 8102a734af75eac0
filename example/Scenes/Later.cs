namespace PizzaHost
{
    public static partial class Scenes
    {
        public static void MakeToppingPrefabs() { }
        public static void CheesesAndToppings() { }
        public static void BakeAndSeasonings() { }
        public static void Deliver() { }
    }
}
