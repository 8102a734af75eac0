/*
 * Menu button for one cheese. A click either makes it the scene controller's current cheese and
 * moves the check mark onto it, or, when the lock flag is set, records it in the game manager as
 * the item to unlock and opens the video pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheeseController : MonoBehaviour
{
    public Cheese cheese;
    void Start()
    {
        
    }

    void Update()
    {

        // This runs every frame, clearing the lock flag and hiding the first child. A click
        // therefore reads the flag as it is after the latest frame.
        cheese.video_unlocked = false;
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public void SetCurrentCheese()
    {
        SoundManager.Instance.Play_ButtonClick();
        if (!cheese.video_unlocked)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().currentCheese = cheese;
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.SetParent(gameObject.transform);
            // The check mark is reparented to this button and placed over its first child.
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.position = gameObject.transform.GetChild(0).transform.position;
            Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.GetComponent<Image>().enabled = false;
            // Resetting the tutorial's counter makes its running wait count its seven seconds
            // again from zero.
            if (Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.active) Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.GetComponent<CheeseTutorial>().counter = 0;
        }
        else
        {
            GameMenager.instance.currentCheeseToUnlock = cheese;
            GameMenager.instance.type = UnlockType.cheese;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<CheeseToppingSceneController>().PopUpVideo);
        }

    }
}
