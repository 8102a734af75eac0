/*
 * Prepares the sauce painting scene and hands the result on. Start resets the pizza's sauce flag,
 * records the scene index and plays the transition hide animation. It then loads the shape mask
 * into two textures: one the canvas paints on, and one kept as the clean fallback.
 * GameMenager.instance.PaintSceneBack decides whether texturaIfBack is kept from an earlier visit
 * or rebuilt from the mask. tempFunc2 stores the chosen texture in GameMenager.instance.textura,
 * turns it into a sprite, and shows it in picture. Any key press resets the tutorial counter and
 * hides the tutorial image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PaintSauceSceneController : MonoBehaviour
{
    public GameObject tutorial;
    public GameObject drawPicture;
    public GameObject picture;
    public GameObject pictureParent;
    public GameObject picturePaint;
    public PaintDemoController paintController;
    public AdvancedMobilePaint.AdvancedMobilePaint advencedPaint;
    public GameObject CanvasMachine;
    public Sprite s;
    public Texture2D tex;
    public Texture2D tex2;
    public GameObject btnSauce;
    Vector3 startPosOfBtn;
    public bool btnPaintPressed = false;
    bool alreadyLoaded = false;
    public bool tutorialsEnabled = true;
    void Start()
    {
        // The tutorial flag is cleared at the end of Start, so only the first load in a session
        // can show the tutorial.
        if(!GameMenager.instance.TutorialEnabledOnPaintScene)
        {
            tutorialsEnabled = false;
            tutorial.GetComponent<PaintTutorial>().tuorialInThisSceneEnabled = false;
        }
        // The sauce flag starts false on every visit. Until something sets it, tempFunc2 takes the
        // unpainted branch.
        GameMenager.instance.pizza.putSauceOnPizza = false;
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        startPosOfBtn = btnSauce.transform.position;
        if(GameMenager.instance.PaintSceneBack)
        {
            alreadyLoaded = true;
            GameMenager.instance.PaintSceneBack = true;
        }
        else
            if(!GameMenager.instance.PaintSceneBack)
            {
                // The fallback texture is built from the mask only on a first visit. A return
                // visit keeps the one already stored.
                GameMenager.instance.texturaIfBack = AdvancedMobilePaint.PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
            }
        // Must run after the texturaIfBack step. It also sets tex, which tempFunc2 uses on a first
        // visit.
        InitShapeAndDough();
        GameMenager.instance.TutorialEnabledOnPaintScene = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Input.anyKey stays true while any key or mouse button is held, so holding input keeps
        // the hint at counter 0 and hidden.
        if(Input.anyKey)
        {
            tutorial.GetComponent<PaintTutorial>().counter = 0;
            tutorial.GetComponent<Image>().enabled = false;
        }
    }

    public void tempFunc()
    {
        SceneManager.LoadScene("CheesesAndToppings");
    }
    public void tempFunc2()
    {
        // This looks up CanvasMachine by scene name rather than using the field of the same name.
        GameObject CanvasMachine = GameObject.Find("CanvasMachine");
        // There are three sources for textura. If sauce was put on, it is the painted canvas
        // texture. If not, on a return visit it is the saved texturaIfBack. Otherwise it is the
        // clean tex.
        if(GameMenager.instance.pizza.putSauceOnPizza)
            GameMenager.instance.textura = CanvasMachine.GetComponent<AdvancedMobilePaint.AdvancedMobilePaint>().tex;
        else
        {
            if(alreadyLoaded)
            {
                GameMenager.instance.textura = GameMenager.instance.texturaIfBack;
            }
            else
            {
                GameMenager.instance.textura = tex;
            }
        }
            // The sprite is built at drawPicture's width and height, so that RectTransform's size
            // decides the output size.
            GameMenager.instance.CreateSpriteFromPaintTexture(drawPicture.GetComponent<RectTransform>().sizeDelta.x,drawPicture.GetComponent<RectTransform>().sizeDelta.y);
            picture.GetComponent<Image>().sprite = GameMenager.instance.sprite;
    }

    void InitShapeAndDough()
    {
        picturePaint.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
        Texture2D t = AdvancedMobilePaint.PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
        // tex2 is given to the paint controller and the canvas to draw on. tex is the copy
        // tempFunc2 falls back to when no sauce was put on.
        Texture2D t2 = AdvancedMobilePaint.PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
        tex = t;
        tex2 = t2;
        paintController.paintSurface = tex2;
        paintController.unreadableTex2D = tex2;
        CanvasMachine.GetComponent<RawImage>().texture = tex2;
        CanvasMachine.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.mask;
        // The dough colour tints both the paint canvas and the image two levels above it.
        CanvasMachine.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;
        CanvasMachine.transform.parent.transform.parent.gameObject.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
    }

    public void BtnPaintPressed()
    {
        btnPaintPressed = true;
        // Only the Button component is disabled. The button object stays visible.
        btnSauce.GetComponent<Button>().enabled = false;
        Debug.Log("PREESSED");
    }

    public void GoBack() {
   	    SoundManager.Instance.Play_ButtonClick();
        SceneManager.LoadScene("MakeSauce");
}
}
