/*
 * A serializable Dough describes one dough type: its ingredients, sprites and tint. The Doughs
 * ScriptableObject asset lists the types that DoughSceneController turns into choice buttons.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Dough
{
    public string name;
    public List<Ingridient> ingridients;
    public Sprite DoughPicture;
    public Sprite StetchDough ;
    public Sprite DoughText;
    /// <summary>
    /// Tint applied to the dough images; some uses keep only the RGB and set alpha to 0.
    /// </summary>
    public Color color;
}

[CreateAssetMenu(fileName = "doughs", menuName = "Doughs", order = 1)]
public class Doughs : ScriptableObject
{
    [SerializeField]
    public List<Dough> testa;
}
