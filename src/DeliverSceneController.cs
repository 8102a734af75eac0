/*
 * Plays the delivery scene as a chain of coroutines. The pizza slides to the courier, the courier
 * walks to the customer, and the customer walks over and shows a happy or unhappy reply chosen by
 * GameMenager.CheckIfPizzaIsSameAsOrdered. The customer then walks back and a button slides in.
 * Each step starts the next one by name, so the coroutines fix their own order. happyWithPizza and
 * reaction carry the verdict from DeliverOrNot to the later steps. Pressing the button slides it
 * back out, advances an interstitial counter and plays the transition that covers the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class DeliverSceneController : MonoBehaviour
{
    public Characters chars;
    public GameObject deliveryChar;
    public GameObject deliveryCharPizzaPos;
    public GameObject Character;
    public Transform centerPoint;
    public Transform right;
    public GameObject canvas;
    public GameObject deliveryPizza;
    Vector3 startPosDelPizza;
    public GameObject startPosOfDeliveryChar;
    public GameObject startPosOfCharacter;
    public bool toDeliver = false;
    public string reaction = string.Empty;
    bool happyWithPizza = false;
    /// <summary>
    /// Filled in when the button first slides in, and used as the target when it slides back out.
    /// </summary>
    Vector3 startPosTakeAnotherOrderBtn = new Vector3(0,0,0);
    public GameObject dialogCloud;
    public GameObject TakeAnotherOrderBtn;
   
    void Start()
    {
        // Records this scene's build index in the shared manager before anything else runs.
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        startPosDelPizza = deliveryPizza.transform.position;
        SetNewChar();
        StartCoroutine("changePosOfPizzaAndDeliveryChar");
    }

    void Update()
    {
        
    }

    public void SetNewChar()
    {
       // The old customer's position is saved first so the new prefab, taken from chars.chars at
       // the manager's index, appears in the same place.
       Vector3 pos = Character.transform.position;

        Destroy(Character);
        Character = Instantiate(chars.chars[GameMenager.instance.charPrefabIndex], canvas.transform);
        Character.transform.position = pos;
        Character.transform.localScale = new Vector3(1, 1, 1);
        // A sibling index one below the pizza draws the customer just behind the pizza.
        Character.transform.SetSiblingIndex(deliveryPizza.transform.GetSiblingIndex() - 1);
    }

    public void DeliverOrNot()
    {
        // Sets the reply text and happyWithPizza, and triggers the matching animation on the
        // customer's CharController.
        if (GameMenager.instance.CheckIfPizzaIsSameAsOrdered())
        {
            Debug.Log("Zadovoljni smo picom :) :) :) ");
            reaction = "Zadovoljan sam pizzom! :) :) :)";
            happyWithPizza = true;

            Character.GetComponent<CharController>().HappyReaction();
        }
        else
        {
            Debug.Log("Nismo zadovoljni picom! :( :( :( ");
            reaction = "Nismo zadovoljni picom! :( :( :(";
            happyWithPizza = false;
            Character.GetComponent<CharController>().UnhappyReaction();
        }
    }
    IEnumerator waitFor2Sec()
    {
        yield return new WaitForSeconds(3);
        DeliverOrNot();
        Character.GetComponent<CharMoveController>().moveCharTOSomePoint(centerPoint.position);
        yield return new WaitForSeconds(1);
        Character.GetComponent<CharMoveController>().ReactionOnPizza(reaction);
        
        yield return new WaitForSeconds(2);
    }
    IEnumerator changePosOfPizzaAndDeliveryChar()
    {
        Debug.Log("PIZZA");
        yield return new WaitForSeconds(1);
        float moveTime = 0f;

        // The loop runs for two seconds. Past 1.8 s the pizza's first child is hidden.
        while (moveTime < 2)
        {           
            moveTime += Time.deltaTime;
            if(moveTime > 1.8f)
            deliveryPizza.transform.GetChild(0).gameObject.active = false;
            yield return new WaitForEndOfFrame();
            // moveTime * 1.2f reaches 1 at about 0.83 s, and Vector3.Lerp clamps at 1, so the
            // pizza arrives early and stays put for the rest of the loop.
            deliveryPizza.transform.position = Vector3.Lerp(startPosDelPizza, deliveryCharPizzaPos.transform.position, moveTime * 1.2f);
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("changePosOfDeliveryChar");
    }

    IEnumerator changePosOfDeliveryChar()
    {
        // The verdict is computed before the courier moves, so happyWithPizza is already set when
        // changePosOfCharacter reads it.
        DeliverOrNot();
        Debug.Log("Delivery");
        yield return new WaitForSeconds(1);
        // Parenting the pizza to the courier makes it move with him.
        deliveryPizza.transform.parent = deliveryChar.transform;
        float moveTime = 0f;
        while (moveTime < 2)
        {
            Debug.Log("Delivery");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // The factor is moveTime itself, which Lerp clamps at 1, so the walk ends after about
            // one second and the figure holds there until the two-second loop ends.
            deliveryChar.transform.position = Vector3.Lerp(startPosOfDeliveryChar.transform.position, startPosOfCharacter.transform.position, moveTime);
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("changePosOfCharacter");
    }

    IEnumerator changePosOfCharacter()
    {
        deliveryPizza.transform.parent = deliveryChar.transform;
        Debug.Log("Delivery");
        yield return new WaitForSeconds(1);
        float moveTime = 0f;
        while (moveTime < 2)
        {
            Debug.Log("Delivery");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            Character.transform.position = Vector3.Lerp(startPosOfCharacter.transform.position, startPosOfDeliveryChar.transform.position, moveTime);
        }

        // The dialog cloud's picture (child 0) and text (child 1) come from the customer's happy
        // or unhappy lists, according to the verdict.
        if (happyWithPizza  )
        {
            changePictureInCloud(Character.GetComponent<CharController>().randomFromHappyList());
            dialogCloud.transform.GetChild(1).gameObject.GetComponent<Text>().text = Character.GetComponent<CharController>().FromHappyListTxt();
        }
        else
        {
            changePictureInCloud(Character.GetComponent<CharController>().randomFromUnHappyList());
            dialogCloud.transform.GetChild(1).gameObject.GetComponent<Text>().text = Character.GetComponent<CharController>().FromUnHappyTxt();
        }
         yield return new WaitForSeconds(2);

        StartCoroutine("waitFor2SecAndShowBtn");
    }

    IEnumerator waitFor2SecAndShowBtn()
    {
        // The cloud is hidden before the customer walks back to the start point.
        dialogCloud.active = false;
        float moveTime = 0f;
        while (moveTime < 2)
        {
            Debug.Log("Delivery");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            Character.transform.position = Vector3.Lerp(startPosOfDeliveryChar.transform.position, startPosOfCharacter.transform.position, moveTime);
        }


        // The button's Animator is switched off while the script moves it and switched back on
        // once the slide has ended.
        TakeAnotherOrderBtn.GetComponent<Animator>().enabled = false;
        moveTime = 0f;
        // Saving the starting position lets waitGotoMainScene send the button back to where it
        // came from.
        startPosTakeAnotherOrderBtn = TakeAnotherOrderBtn.transform.position;
        while (moveTime < 2)
        {
            Debug.Log("Delivery");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // The button slides toward the world origin and reaches it after about one second.
            TakeAnotherOrderBtn.transform.position = Vector3.Lerp(startPosTakeAnotherOrderBtn , new Vector3(0,0,0), moveTime);
        }
        TakeAnotherOrderBtn.GetComponent<Animator>().enabled = true;
        // The button becomes clickable only after the slide. takeAnotherOrder disables it again,
        // so a second press cannot start the exit twice.
        TakeAnotherOrderBtn.GetComponent<Button>().interactable = true;
    }

    public void takeAnotherOrder(){
        TakeAnotherOrderBtn.GetComponent<Button>().interactable = false;
        StartCoroutine("waitGotoMainScene");
    }

    public void changePictureInCloud(Sprite s){
        dialogCloud.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = s;
        dialogCloud.active = true;
    }

    IEnumerator waitGotoMainScene()
    {
        TakeAnotherOrderBtn.GetComponent<Animator>().enabled = false;
        float moveTime = 0f;
       Vector3 pos = TakeAnotherOrderBtn.transform.position;
        while (moveTime < 2)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            TakeAnotherOrderBtn.transform.position = Vector3.Lerp(new Vector3(0, 0, 0), startPosTakeAnotherOrderBtn, moveTime);
        }
        //----interstitial----
        GameMenager.instance.counterForInterstitial++;
        // The counter wraps at 2, so across deliveries it reads 1, 0, 1, 0 after this block.
        if (GameMenager.instance.counterForInterstitial == 2)
        {
            GameMenager.instance.counterForInterstitial = 0;
        }
        SoundManager.Instance.Play_ButtonClick();
        GameObject.Find("Canvas/TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");
        // The shared flag is set before the final half-second wait that ends this coroutine.
        GlobalVariables.takeAnotherOrder = true;
        yield return new WaitForSeconds(0.5f);
    }
}
