/*
 * Turns a mill to face the pointer while it is dragged, and shows a grinding animation, image and
 * sound while the parent SaltAndPepperController reports onRightPlaceForUse. OnBeginDrag sets
 * MillEnabled so that Update aims body.rotation at the pointer. OnEndDrag clears it, hides the
 * animation and sound, shows the scene tutorial again and restarts its waitFor7sec coroutine. When
 * the mill's trigger touches an object tagged salt_pepper, it forwards to
 * SaltPepperCollider.PassedColl and replays MillAnimation.
 */
using  UnityEngine;
using  UnityEngine.UI;
using  UnityEngine.EventSystems;

public class MillLunch : MonoBehaviour,IDragHandler,IEventSystemHandler,IEndDragHandler,IBeginDragHandler
{
    
    
   private Camera cam;
   private Transform my;
   private Rigidbody2D body;
   public GameObject forAnimation;
   /// <summary>
   /// True only between OnBeginDrag and OnEndDrag, so Update rotates the mill only during a drag.
   /// </summary>
   bool MillEnabled = false;
    void Awake()
    {
        cam = Camera.main;
        my = GetComponent<Transform>();
        body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(MillEnabled)
        {
		    // The depth passed to ScreenToWorldPoint is the vertical gap between the camera and
		    // the mill.
		    float camDis = cam.transform.position.y - my.position.y;
		    Vector3 mouse = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camDis));
		    // Atan2 returns radians in the range -π to π. For example, a pointer straight above
		    // the mill gives π/2, which converts to 90 degrees.
		    float AngleRad = Mathf.Atan2(mouse.y - my.position.y, mouse.x - my.position.x);
		    float angle = (180 / Mathf.PI) * AngleRad;
            // Rigidbody2D.rotation takes degrees, which is why the radians are converted first.
            body.rotation =  angle;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {   
        if(col.gameObject.tag == "salt_pepper")
        {
            col.gameObject.GetComponent<SaltPepperCollider>().PassedColl();
            forAnimation.GetComponent<Animator>().Play("MillAnimation");
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.active = false;
        MillEnabled = true;
        if(transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
        {
            forAnimation.GetComponent<Animator>().enabled = true;
            forAnimation.GetComponent<Image>().enabled = true;
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The sound is switched back on only in OnDrag, and only if both sound settings are on.
        forAnimation.GetComponent<AudioSource>().enabled = false;
        Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.active = true;
        // StartCoroutine with a string starts the coroutine by name, so the call depends on a
        // method called waitFor7sec existing on IngridientTutorial.
        Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().StartCoroutine("waitFor7sec");
        MillEnabled = false;
        forAnimation.GetComponent<Animator>().enabled = false;
        forAnimation.GetComponent<Image>().enabled = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if(transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
        {
            if(transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
            {
                forAnimation.GetComponent<Animator>().enabled = true;
                forAnimation.GetComponent<Animator>().enabled = true;
                forAnimation.GetComponent<Image>().enabled = true;
                if(SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                    forAnimation.GetComponent<AudioSource>().enabled = true;
            }
        }
        
    }
}
