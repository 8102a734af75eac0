/*
 * Serializable description of a pizza: its cheeses, toppings, seasonings, dough, shape and sauce
 * sprites, sauce flag, and a baking level from BakedOption's three values.
 */
using System.Collections.Generic;
using UnityEngine;
public enum BakedOption{Low,Medium,High}


[System.Serializable]
public class Pizza
{
    [SerializeField]
    public List<Cheese> cheeses;
    [SerializeField]
    public List<Topping> toppings;
    [SerializeField]
    public List<Seasoning> seasoning;
    public Dough dough;

    public Sprite pizzaShape;
    public Sprite sauceOnPizza;
    public Shapes shape;
    public bool putSauceOnPizza;
    public BakedOption bakedOption;
}
