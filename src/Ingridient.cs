using UnityEngine;

/// <summary>
/// One ingredient on the table: its sprites, and for cut ones how many pieces and which prefabs.
/// </summary>
[System.Serializable]
public class Ingridient
{
    public string name;
    public Sprite tableSprite;
    public Sprite WhenInBowl;
    public Sprite cuttedSprite;
    public int intCuttingTimes;
    public bool cutHorizontal;
    public GameObject prefabIfForCut;
    public GameObject prefabIfForCutHorizontal;
}
