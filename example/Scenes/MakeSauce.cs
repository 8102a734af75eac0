using System.Collections.Generic;
using EngineHost;
using UnityEngine;
using static PizzaHost.Build;

namespace PizzaHost
{
    public static partial class Scenes
    {
        /// <summary>A piece to cut: cut lines as p1 (top) and p2 (bottom, tagged "endPoint"), three parts with Animators.</summary>
        static GameObject CutPiece(string prefabName, string pieceName, params float[] lines) => Prefabs.Add(Engine.Prefab(() =>
        {
            GameObject g = UI(prefabName, null, 0, 0, 300, 300).Tagged("forCut");
            g.Img(Data.Sprite(pieceName.ToLower() + "_whole"));
            ObjForCutting cut = g.AddComponent<ObjForCutting>();
            cut.name = pieceName;
            foreach (float x in lines)
            {
                GameObject p1 = UI("p1", g, x, 120, 10, 10);
                GameObject p2 = UI("p2", g, x, -120, 10, 10).Tagged("endPoint");
                p2.Box(20, 20);
                cut.points.Add(new Point { p1 = p1, p2 = p2 });
            }
            for (int i = 1; i <= 3; i++)
            {
                GameObject part = UI("part" + i, g, -100 + 100 * (i - 1), 0, 100, 300);
                part.Img(Data.Sprite(pieceName.ToLower() + "_part"));
                Animator a = part.Anim();
                if (i == 1) cut.part1 = a; else if (i == 2) cut.part2 = a; else cut.part3 = a;
            }
            return g;
        }));

        public static void MakeSaucePrefabs()
        {
            CutPiece("TomatoForCut", "Tomato", -50, 50);
            CutPiece("GarlicForCut", "Garlic", 0);
        }
    }
}
