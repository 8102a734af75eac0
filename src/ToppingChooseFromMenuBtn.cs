/*
 * Makes a topping button that names itself from its Topping and, when picked, either makes that
 * topping current or opens the video pop-up.
 */
using UnityEngine;



public class ToppingChooseFromMenuBtn : MonoBehaviour
{
    public Topping topping;
    // Start is called before the first frame update
    void Start()
    {
        // Expects the label Text on the first child of the second child, and clears video_unlocked
        // at start.
        this.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = topping.name;
        this.topping.video_unlocked = false;
        this.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void TakeThisTopping()
    {
        // Both conditions must hold, the active scene named "CheesesAndToppings" and the
        // controller present on the main camera, before the topping tutorial is stopped.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "CheesesAndToppings")
            if (Camera.main.GetComponent<CheeseToppingSceneController>() != null)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().stopAll();
        }
        SoundManager.Instance.Play_ButtonClick();
        // With video_unlocked false the topping becomes current and the shared checkedImage moves
        // onto this button. With it true, the topping is recorded in GameMenager and the pop-up is
        // shown.
        if(this.topping.video_unlocked==false)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().currentTopping = this.topping;
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.SetParent(this.gameObject.transform);
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.position = this.gameObject.transform.GetChild(0).transform.position;
        }
        else
        {
            GameMenager.instance.currentToppingToUnlock = this.topping;
            GameMenager.instance.type = UnlockType.topping;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = this.gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<CheeseToppingSceneController>().PopUpVideo);
        }
    }

   
}
