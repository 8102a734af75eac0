/*
 * Asset listing the available cheeses, read in order to fill the cheese table and its lock badges.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "cheeses", menuName = "Cheeses", order = 1)]
public class Cheeses : ScriptableObject
{
    [SerializeField]
    public List<Cheese> cheeses;

}
