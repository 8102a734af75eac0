/*
 * Serializable bundle of face sprites: happy and unhappy mouth lists, eye, eye shape and eyebrow.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Character 
{
   public List<Sprite> mouthsHappy;
   public List<Sprite> mouthsUnhappy;
   public Sprite eye;
   public Sprite eyeShape;
   public Sprite eyebrow;
}
