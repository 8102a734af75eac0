/*
 * Slides an object between three places: its own starting position, the position of its first
 * child, and a pointForStart transform. Start records start and destination once. moveObject and
 * moveObjectToScene then interpolate over two seconds, and the logo and character_or_order flags
 * choose the endpoints. moveObject flips forward each time it finishes. On each finish that clears
 * forward, an object named "order" gets the Button on its third child made interactable.
 * moveObjectToScene blocks the object's own Button during the move unless character_or_order is
 * set.
 */
using  System.Collections;
using  System.Collections.Generic;
using  UnityEngine;
using UnityEngine.UI;
public class OnMainSceneScriptForMoveObjects : MonoBehaviour
{
    public Vector3 start;
    public Vector3 destination;
    public Transform transform;
    public Transform pointForStart;
    bool forward = true;
    public bool logo = false;
    public bool character_or_order = false;
    // Start is called before the first frame update
    void Start()
    {
        transform = GetComponent<Transform>();
        start = transform.position;
        // The destination is taken from child 0, so the object needs at least one child before
        // Start runs.
        destination = transform.GetChild(0).transform.position;
    }

    public IEnumerator moveObject()
    {
        float timeForMove = 0;
        // The factor timeForMove*0.6 reaches 1 after about 1.67 seconds. Lerp clamps at 1, so the
        // object holds at its end point for the rest of the two seconds.
        while(timeForMove < 2)
        {
            timeForMove += Time.deltaTime;  
            // The position is written after the yield, so each step is applied at the end of a
            // frame.
            yield return new WaitForEndOfFrame();
            if(logo)
                transform.position = Vector3.Lerp(start,pointForStart.position,timeForMove*0.6f);
            else
                if(character_or_order)
                {
                    transform.position = Vector3.Lerp(destination,start,timeForMove*0.6f);
                }
                else
                transform.position = Vector3.Lerp(pointForStart.position,start,timeForMove*0.6f);
        }

        // forward alternates between runs, so every second run skips the Button unlock below.
        if(!forward)
        {
            forward = true;
        }
        else
        {
            forward = false;
            if(transform.gameObject.name == "order")
                transform.GetChild(2).gameObject.GetComponent<Button>().interactable = true;
        }
    }

    public IEnumerator moveObjectToScene()
    {
        // The Button is disabled for the whole move so it can't be pressed mid-slide. It is
        // enabled again after the loop.
        if(!character_or_order)
            GetComponent<Button>().interactable = false;
        float timeForMove = 0;
        while(timeForMove < 2)
        {
            timeForMove += Time.deltaTime;  
            yield return new WaitForEndOfFrame();
            if(character_or_order)
            {
                transform.position = Vector3.Lerp(start,destination,timeForMove*0.6f);
            }
            else
                transform.position = Vector3.Lerp(start,pointForStart.position,timeForMove*0.6f);
        }
        if(!character_or_order)
            GetComponent<Button>().interactable = true;
    }
}
