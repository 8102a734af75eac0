/*
 * Picks a random happy or unhappy reaction sprite and sets the animator's happy flag. Each random
 * pick stores its position in index, and FromHappyListTxt or FromUnHappyTxt return the text at
 * that same position, so call them after the matching pick. The text lists need at least as many
 * entries as the sprite lists.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharController : MonoBehaviour
{
    private Animator animator;
    int index=0;
    public List<Sprite> reactionsHappy;
    public List<Sprite> reactionsUnhappy;

    public List<string> reactionsHappytxt;
    public List<string> reactionsUnhappytxt;

    private bool happy = true;
    void Start()
    {
       // HappyReaction and UnhappyReaction use this cached Animator, so they need Start to have
       // run first.
       animator=GetComponent<Animator>();
       
    }
    void Update()
    {
        
    }

    public void UnhappyReaction()
    {
       
        animator.SetBool("happy", false);
    }
    public void HappyReaction()
    {
       

        animator.SetBool("happy", true);
    }
    public Sprite randomFromHappyList()
    {
        System.Random r = new System.Random();
        // Every sprite is equally likely; Next(0,Count) never yields a value above Count-1.
        int kvar = r.Next(0,reactionsHappy.Count);
    
        
        if (kvar > reactionsHappy.Count-1) kvar /= 12;

        index = kvar;

        return reactionsHappy[kvar];
    }

    public Sprite randomFromUnHappyList()
    {

        System.Random r = new System.Random();
        // The list must not be empty, because Next(0,0) returns 0 and indexing an empty list
        // throws.
        int kvar = r.Next(0,reactionsUnhappy.Count);

        if (kvar > reactionsUnhappy.Count-1) kvar /= 12;
        index=kvar;
        return reactionsUnhappy[kvar];
    }
    public string FromHappyListTxt()
    {

        return reactionsHappytxt[index];

    }
    public string FromUnHappyTxt()
    {

        return reactionsUnhappytxt[index];
    }
}
