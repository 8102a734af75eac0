/*
 * Plays a paint hint animation after seven seconds, keeping its Image hidden while it counts.
 * counter is bumped once per second and can be reset from outside, for example when a key is
 * pressed in PaintSauceSceneController. The animation plays only if counter is exactly 7 when the
 * wait ends. startTimer restarts the wait, and AnimationFinished_startTimer starts it again after
 * the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PaintTutorial : MonoBehaviour
{
    public int counter = 0;
    public Transform startPoint;
    public Transform endPoint;
    public bool enabledTutorial = true;
    bool firstTimePlayed = false;
    public bool tuorialInThisSceneEnabled = true;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("startTutorialAfter7Sec");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startTimer()
    {
        counter = 0;
        // Stopping every coroutine first means two waits never run at once.
        StopAllCoroutines();
        if(tuorialInThisSceneEnabled)
            StartCoroutine("startTutorialAfter7Sec");
    }

    IEnumerator startTutorialAfter7Sec()
    {
        if(tuorialInThisSceneEnabled)
        {
            GetComponent<Image>().enabled = false;
            // The first run resumes from the current counter. Every later run starts from zero.
            int i = counter;
            if(firstTimePlayed)
            {
                i = 0;
                counter = 0;
            }
            // i always runs to 7, while counter can be reset in the middle.
            while(i < 7)
            {
                yield return new WaitForSeconds(1f);
                counter += 1;
                i++;
            }
            // Example: if counter is reset after four seconds, it ends at 3 while i still reaches
            // 7. The counts differ, so the animation is skipped.
            if(enabledTutorial && counter == 7)
            {
                GetComponent<Animator>().Play("PaintTutorial");
                counter = 0;
                i = 0;
            }
            else
            {
                counter = 0;
                i = 0;
            }
            firstTimePlayed = true;
            // The Image is shown after every finished wait, even when the animation was skipped.
            GetComponent<Image>().enabled = true;
        }
    }
    
    public void AnimationFinished_startTimer()
    {
        counter = 0;
        if(tuorialInThisSceneEnabled)
            StartCoroutine("startTutorialAfter7Sec");
        GetComponent<Image>().enabled = false;
    }
}
