/*
 * One checkpoint in the salt-and-pepper circle; MillLunch's trigger calls PassedColl. A pass
 * counts only if the checkpoint is armed, the parent IngridientDragController's index matches
 * SauceSceneCotroller.indexOfIngridient, and the controller is onRightPlaceForUse.
 */
using UnityEngine;
using UnityEngine.UI;
public class SaltPepperCollider : MonoBehaviour
{
    public int index;
    Image image;
    public bool collBehindPassed = false;
    SaltAndPepperController sapc; 
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        sapc = transform.parent.gameObject.GetComponent<SaltAndPepperController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseEnter()
    {
    }

    public void PassedColl()
    {
        if(collBehindPassed && transform.parent.GetComponent<IngridientDragController>().index == Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient
        && sapc.onRightPlaceForUse)
        {
            // Disarming before advancing means a repeated trigger on this checkpoint does not
            // count twice.
            collBehindPassed = false;
            GetComponent<Image>().enabled = false;
            sapc.mill.GetComponent<MillLunch>().enabled = true;
        transform.parent.GetComponent<SaltAndPepperController>().changeIndexForNext();
        }
    }
}
