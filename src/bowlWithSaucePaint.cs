/*
 * Drives the draggable sauce bowl. The first drag only switches PaintSauceSceneController into
 * paint mode and sets up the brush. Later drags tilt the bowl and move it with the pointer, and
 * ending a drag glides it back to its start. Touching Plate shows the animated sauce and flags the
 * pizza; leaving any trigger hides it. An app pause resets the same state but snaps the bowl home
 * at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class bowlWithSaucePaint : MonoBehaviour,
    IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public bool draging = false;
    private Vector3 startPos;
    public List<Sprite> sprites;
    private int counterForSptes = 0;
    public GameObject sauceImage;
    public GameObject topy;
    private void Start()
    {
        // This replaces any inspector value; topy's y is the highest point the bowl can be dragged
        // to.
        topy = GameObject.Find("topy");
        startPos = transform.position;
        StartCoroutine("changeImageOFsauce");
    }
    private void Update()
    {

    }

    /// <summary>
    /// Shows sprites 0, 1 and 2 in turn, every 0.2 s. After index 2 the counter becomes 3 and
    /// resets to 0. The coroutine restarts itself, so it runs as long as the object does, and
    /// sprites needs at least three entries.
    /// </summary>
    IEnumerator changeImageOFsauce()
    {
        yield return new WaitForSeconds(0.2f);
        sauceImage.GetComponent<Image>().sprite = sprites[counterForSptes];
        counterForSptes++;
        if (counterForSptes > 2)
            counterForSptes = 0;


        StartCoroutine("changeImageOFsauce");
    }

    /// <summary>
    /// The first OnDrag clears this and nothing sets it back. From then on, OnEndDrag never reshows
    /// the tutorial.
    /// </summary>
    bool tutorialEnabled = true;
    // ANDROID ST-------------------
    public void OnDrag(PointerEventData eventData)
    {
        tutorialEnabled = false;
        draging = true;

        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed)
        {
            transform.rotation = Quaternion.Euler(0, 0, 22);

            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Below topy, the bowl follows the pointer; otherwise its y stays at topy's height
            // while x still tracks the pointer.
            if (topy.transform.position.y > mousePos.y)
                transform.position = new Vector3(mousePos.x, mousePos.y, transform.position.z);
            else
                transform.position = new Vector3(mousePos.x, topy.transform.position.y, transform.position.z);
        }
        else
        {
            Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed = true;
            GameObject.Find("Canvas").GetComponent<PaintDemoController>().SetUpVectorBrushType2();
        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if (tutorialEnabled)
        {
            Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = true;
            Camera.main.GetComponent<PaintSauceSceneController>().tutorial.GetComponent<PaintTutorial>().startTimer();
        }

        GetComponent<AudioSource>().enabled = false;

        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed)
            StartCoroutine("putBowlWithSauceBack");


        sauceImage.active = false;


        draging = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stops a return glide that is still running, so it cannot pull the bowl away from the
        // pointer.
        StopCoroutine("putBowlWithSauceBack");
        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = false;
    }


    // ANDROID STOP---------------

    IEnumerator putBowlWithSauceBack()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        float moveTime = 0;
        while (moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // Each frame closes moveTime/3 of the remaining gap, so the steps grow over the loop
            // of about one second. At 60 fps the first step covers about 0.6% of the gap and the
            // last about a third.
            transform.position = Vector3.Lerp(transform.position, startPos, moveTime / 3);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        sauceImage.active = false;
        GetComponent<AudioSource>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Plate")
        {
            sauceImage.active = true;
            GameMenager.instance.pizza.putSauceOnPizza = true;
            if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                GetComponent<AudioSource>().enabled = true;
        }
    }

    void pausedFunc()
    {

        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = true;
        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.GetComponent<PaintTutorial>().startTimer();
        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.position = startPos;
        }

        sauceImage.active = false;


        draging = false;

    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
            pausedFunc();
    }

}
