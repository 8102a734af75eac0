/*
 * Makes a topping category button that forwards its Topping_Category to the main camera's
 * CheeseToppingSceneController and controls that controller's ToppingTutorial.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ToppingCategoryBtn : MonoBehaviour,IPointerClickHandler
{
    public Topping_Category topping_category;

    public void ChangeCategory()
    {
       Camera.main.GetComponent<CheeseToppingSceneController>().ChangeCategory(this.topping_category);
    }

    /// <summary>
    /// Stopping the tutorial's coroutines and zeroing counter halts the seven-second countdown
    /// without restarting it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().StopAllCoroutines();
        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().counter = 0;
    }


    public void stopTutorial()
    {
        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().stopAll();
    }

}
