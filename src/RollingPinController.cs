/*
 * Lets the player drag a rolling pin, with its height capped at an object named "topy". While the
 * pin overlaps a trigger tagged "dough", it stretches the dough. In that state each drag event
 * calls StretchDought.Stretch on the parent, and turns on the pin's AudioSource when music and
 * sound are both on. Ending a drag, calling endDragingAndBackToStartPositionAndDisable, or pausing
 * the app returns the pin to startPos. If the parent slider is exactly 1 at that point,
 * showScrollAndHideRollingPin runs. Drag start and end switch the stretch tutorial off and on.
 * learping blocks dragging while the pin is returning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class RollingPinController : MonoBehaviour,IDragHandler,IEventSystemHandler,IEndDragHandler,IBeginDragHandler
{

    GameObject stretchPanel;
    public bool stretchingDough = false;
    public bool dragging = false;
    public bool canDrag = true;
    /// <summary>
    /// Being static, this is a single value shared by every RollingPinController, and each one's
    /// Start overwrites it.
    /// </summary>
    public static Vector3 startPos;
    public float x;
    public float y;
    public float z;
    /// <summary>
    /// Set while setRollOnStartPos is moving the pin back. OnDrag ignores input until the coroutine
    /// clears it.
    /// </summary>
    bool learping = false;

    bool soundOn = false;
    public GameObject topy;

    void Start()
    {
        topy = GameObject.Find("topy");
        startPos = transform.position;
        stretchPanel = transform.parent.gameObject;
        x = transform.position.x;
        y = transform.position.y;
        z =  transform.position.z;
        canDrag = true;
    }

   public void OnDrag(PointerEventData eventData)
    {
        if(!learping)
        {
            if(canDrag)
            {
                Debug.Log("DRAG");
		        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The pin follows the pointer but never goes above topy. Example: with topy at y 3
                // and the pointer at y 5, the pin is placed at y 3.
                if(topy.transform.position.y > mouse.y)
                    transform.position = new Vector3(mouse.x,mouse.y,transform.position.z);
                else
                    transform.position = new Vector3(mouse.x,topy.transform.position.y,transform.position.z);
                // Local z is set to zero after the world placement, so the pin stays in its
                // parent's plane.
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0);
                if(stretchingDough)
                {
                    stretchPanel.GetComponent<StretchDought>().Stretch();
                    if(SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                        GetComponent<AudioSource>().enabled = true;
                }
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        dragging = false;
        learping = true;
        StartCoroutine("setRollOnStartPos");
        Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().counter = 0;
        Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = true;
    }

    public void endDragingAndBackToStartPositionAndDisable()
    {
        learping = true;
        StartCoroutine("setRollOnStartPos");
        // canDrag is set to true only in Start, so after this call the pin stays locked.
        canDrag = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragging = true;
        // The tutorial is switched off for the whole drag. OnEndDrag switches it back on with a
        // fresh counter.
        Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = false;

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "dough")
        {
            stretchingDough = true;
            Debug.Log("STRETCH");
            soundOn = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        stretchingDough = false;
        soundOn = false;
       // Any trigger exit stops stretching and the sound, whatever the other collider's tag.
       GetComponent<AudioSource>().enabled = false;
    }

    IEnumerator setRollOnStartPos()
    {
        float moveTime = 0;
        while(moveTime < 1)
        {
            moveTime +=  Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // Each frame moves the pin a growing fraction of the remaining gap, up to about one
            // eighth. After roughly one second it is close to startPos but not always exactly on
            // it.
            transform.position = Vector3.Lerp(transform.position,startPos,moveTime/8f);
        }
        learping = false;
        // The comparison with 1 is exact, so the scroll appears only when the slider is fully at
        // 1.
        if(transform.parent.gameObject.GetComponent<StretchDought>().slider.value == 1)
            transform.parent.gameObject.GetComponent<StretchDought>().showScrollAndHideRollingPin();
    }

    void pausedFunc()
    {
        dragging = false;
        // On pause, the pin jumps straight back to startPos with no animation, and the same
        // end-of-drag bookkeeping is done.
        transform.position = startPos;
        Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().counter = 0;
        Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = true;
        learping = false;
        if(transform.parent.gameObject.GetComponent<StretchDought>().slider.value == 1)
            transform.parent.gameObject.GetComponent<StretchDought>().showScrollAndHideRollingPin();
    }

    void OnApplicationPause(bool paused)
    {
        // Only pausing acts here; resuming does nothing.
        if(paused)
            pausedFunc();
    }
}
