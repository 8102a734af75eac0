/*
 * ScriptableObject asset holding the list of sauce recipes.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "sauces", menuName = "Sauces", order = 1)]
public class Sauces : ScriptableObject
{
    [SerializeField]
    public List<Sauce> sauces;
}
