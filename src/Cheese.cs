/*
 * Serializable data for one cheese: name, menu and on-pizza sprites, lock flag, prefab and placed
 * local position.
 */
using UnityEngine;

[System.Serializable]
public class Cheese 
{
    public string name;
    public Sprite MenuSprite;
    public Sprite OnPizzaSprite;
    public bool video_unlocked;
    public GameObject prefab;
    public Vector3 posOnPizza;
    
}
