/*
 * Holds the cut points of a cuttable object and plays the "action" state on each of three part
 * animators when asked.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjForCutting : MonoBehaviour
{
    public List<Point> points = new List<Point>();
    public int index = 0;
    public bool horizontal = false;
    public string name;
    public Animator part1;
    public Animator part2;
    public Animator part3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void part1Animation()
    {
        part1.Play("action");
    }

    public void part2Animation()
    {
        part2.Play("action");
    }

    public void part3Animation()
    {
        part3.Play("action");
    }
}

/// <summary>
/// One cut, marked by a pair of GameObjects, with a flag recording whether it has been cut.
/// </summary>
[System.Serializable]
public class Point
{
    public GameObject p1;
    public GameObject p2;
    public bool cutted;
}
