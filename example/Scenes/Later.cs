namespace PizzaHost
{
    public static partial class Scenes
    {
        public static void BakeAndSeasonings() { }
        public static void Deliver() { }
    }
}
