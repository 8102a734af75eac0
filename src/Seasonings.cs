/*
 * Holds the seasoning options of the baking scene as a list of serializable Seasoning entries
 * inside an asset created from the editor's Assets menu.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class Seasoning
{
    public string name;
    public Sprite tableSprite;
    public Sprite OnPizzaSprite;
    public GameObject prefab;
    public bool video_locked;
    public Vector3 posOnPizza;
    

}

[CreateAssetMenu(fileName = "seasonings", menuName = "Seasonings", order = 5)]
public class Seasonings:ScriptableObject
{
    [SerializeField]
    public List<Seasoning> seasonings;
   
}
