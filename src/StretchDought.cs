/*
 * Handles rolling the dough and picking its shape. Stretch is called repeatedly, advancing a
 * slider while the stretched image fades in and the unrolled one fades out. ChooseShape stores the
 * picked shape in GameMenager's pizza and shows the forward button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class StretchDought : MonoBehaviour
{
    public GameObject Dough;
    public GameObject DoughBeforeStretch;
    public GameObject rollingPin;
    public Slider slider;
    public GameObject forwardBtn;
    public Sprite doughImage;
    public Sprite doughImageBeforeStretch;
    public List<Sprite> Shapes;
    public List<Sprite> ShapeMasks;
    public Image maskForShape;
    public GameObject Tutorial;
    public GameObject ScrollShapes;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each call adds 0.005, so about 200 calls fill the slider, with the first 80 or so below 0.4.
    /// Past 0.4 the unrolled dough fades four times faster, the stretched sprite is swapped in and
    /// the dough scale grows 0.002 per call. The remaining 120 calls add about 0.24 to scale.
    /// </summary>
    public void Stretch()
    {
        if (slider.value < 1)
        {

            slider.value += 0.005f;
            Color c1 = this.Dough.GetComponent<Image>().color;
            Color c2 = DoughBeforeStretch.GetComponent<Image>().color;
            float f;
            if (slider.value < 0.4f)
            {
                // The assignment to f only captures the new alpha; the colour is built from the
                // same value.
                this.Dough.GetComponent<Image>().color = new Color(c1.r, c1.g, c1.b, f= c1.a + 0.01f);
                DoughBeforeStretch.GetComponent<Image>().color = new Color(c2.r, c2.g, c2.b, f = c2.a - 0.005f);

            }
            else
            {
                this.Dough.GetComponent<Image>().color = new Color(c1.r, c1.g, c1.b, f= c1.a + 0.01f);
                DoughBeforeStretch.GetComponent<Image>().color = new Color(c2.r, c2.g, c2.b, f = c2.a - 0.02f); 
                this.Dough.GetComponent<Image>().sprite = Camera.main.GetComponent<DoughSceneController>().choosenDough.StetchDough;
                this.Dough.transform.localScale = new Vector2(this.Dough.transform.localScale.x + 0.002f, this.Dough.transform.localScale.y + 0.002f);
            }
        }
        else
        {
            // At full slider the rolling pin is sent back and disabled, and the slider and
            // tutorial are hidden, so further calls only repeat this branch.
            this.rollingPin.GetComponent<RollingPinController>().endDragingAndBackToStartPositionAndDisable();
            this.slider.gameObject.active = false;
            this.Tutorial.active = false;

        }
    }

    /// <summary>
    /// Both the mask image and its first child get the dough sprite s. GameMenager.ShapeMask also
    /// receives s, while GameMenager.mask receives the mask parameter.
    /// </summary>
    public void ChooseShape(Sprite s,Shapes Shape,Sprite mask)
    {
        this.maskForShape.sprite= s;
        this.maskForShape.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = s;
        this.DoughBeforeStretch.GetComponent<Image>().color =GameMenager.instance.pizza.dough.color;
        this.Dough.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
        GameMenager.instance.pizza.shape = Shape;
        GameMenager.instance.ShapeMask=s;
        GameMenager.instance.mask = mask;
        this.forwardBtn.active = true;
        
    }


    public void showScrollAndHideRollingPin()
    {
        this.rollingPin.active = false;
        this.ScrollShapes.active = true;
    }
}
