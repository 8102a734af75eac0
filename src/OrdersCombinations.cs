/*
 * ScriptableObject asset holding pizza orders. Next(0, Count) never returns Count, so each index
 * is picked with equal chance.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "orders", menuName = "OrdersCombinations", order = 4)]
public class OrdersCombinations : ScriptableObject
{
    [SerializeField]
    public List<Pizza> orders;

    public Pizza returnRandomPizza()
    {
        System.Random random = new System.Random();
        int rand = random.Next(0,orders.Count);
        return orders[rand];
    }
}
