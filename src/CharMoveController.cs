/*
 * Moves the object toward a target point for about one second of frames, and writes reaction text
 * to a Text component when the object is named character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharMoveController : MonoBehaviour
{
    public GameObject text;
    Vector3 moveVector;
    public float moveTimeDevideWith;

    void Start()
    {
        
    }

    void Update()
    {
     
    }

    public void moveCharTOSomePoint(Vector3 vector)
    {
        moveVector = vector;
        StartCoroutine("moveChar");
    }
    IEnumerator moveChar()
    {
        float moveTime = 0;

        while (moveTime<1)
        {
            moveTime+=Time.deltaTime;
            yield return new WaitForEndOfFrame();

            // Each frame lerps from the current position, not the start, so the object eases in.
            // With a divisor of 2, after 0.5 s each step covers a quarter of the remaining
            // distance.
            transform.position = Vector3.Lerp(transform.position, moveVector, moveTime/moveTimeDevideWith);
        }
    }

     public void ReactionOnPizza(string s)
    {
        if(gameObject.name=="character") {
            Debug.Log("REACTION");
            text.GetComponent<Text>().text=s;
         }
    }
}
