/*
 * Defines topping data: each Topping carries its sprites, prefab, placement and unlock flag.
 * Topping_Category groups them by name, and a Toppings asset holds the list of categories.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Topping
{
    public string name;
    public Sprite MenuSprite;
    public Sprite OnPizzaSprite;
    public bool video_unlocked;
    public GameObject prefab;
    /// <summary>
    /// categoryName is a separate string from the Topping_Category that holds the topping, so the
    /// two can differ.
    /// </summary>
    public string categoryName;
    public Vector3 posOnPizza;
}


[System.Serializable]
public class Topping_Category
{
    public string name;
    public List<Topping> toppings;
}

[CreateAssetMenuAttribute(fileName = "toppings",menuName = "Toppings",order = 1)]
public class Toppings : ScriptableObject
{

    [SerializeField]
    public List<Topping_Category> toppingsCatgegories;

}
