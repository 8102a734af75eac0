/*
 * Drives a shape button: it shows its menu sprite and, when picked, passes its dough sprite,
 * Shapes value and mask sprite to the StretchDought found under
 * DoughSceneController.doughStretching.
 */
using UnityEngine;

public class ShapeChooseBtn : MonoBehaviour
{
    public Sprite shapeInMenu;
    public Sprite shapeDough;
    public Shapes shape;
    public Sprite shapeMask;
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<UnityEngine.UI.Image>().sprite = shapeInMenu;
    }

    public void SetShape()
    {
        Camera.main.GetComponent<DoughSceneController>().doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().ChooseShape(this.shapeDough, shape,this.shapeMask);
    }

    public void playSound()
    {
        SoundManager.Instance.Play_ButtonClick();
    }
}
