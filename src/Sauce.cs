/*
 * Serializable sauce recipe, held as a list of ingredients.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sauce 
{
    public List<Ingridient> ingridients;
}
