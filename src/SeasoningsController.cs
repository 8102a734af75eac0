/*
 * Drives one seasoning button in the baking scene. Picking an unlocked seasoning makes it the
 * current one on the main camera's Baking_Seasoning_SceneController and moves the shared check
 * mark onto this button. Picking a locked one records it in GameMenager and opens the video
 * pop-up.
 */
using UnityEngine;

public class SeasoningsController : MonoBehaviour
{
    public Seasoning seasoning;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, clearing the seasoning's video_locked flag and hiding the button's
        // first child each time.
        seasoning.video_locked = false;
        this.transform.GetChild(0).gameObject.SetActive(false);
    }


    public void setCurrentSeasoning()
    {
        SoundManager.Instance.Play_ButtonClick();
        if (!seasoning.video_locked)
        {
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().currentSeasoning = this.seasoning;
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.GetComponent<UnityEngine.UI.Image>().enabled = false;
            // The single checkedImage is re-parented under whichever button was picked last and
            // placed on its first child, so only one selection mark exists.
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().checkedImage.transform.SetParent(this.gameObject.transform);
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().checkedImage.transform.position = this.gameObject.transform.GetChild(0).transform.position;
            // Resets the cheese tutorial's counter only while the seasoning tutorial object is
            // active.
            if (Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.active)
                Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.GetComponent<CheeseTutorial>().counter = 0;
        }
        else
        {
            GameMenager.instance.currentSeasoningToUnlock = this.seasoning;
            GameMenager.instance.type = UnlockType.seasoning;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = this.gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<Baking_Seasoning_SceneController>().popUpVideo);
        }
    }
}
