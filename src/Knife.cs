/*
 * Moves a knife that slices an ingredient along a list of vertical cut lines held by an
 * ObjForCutting component. Dragging moves the knife along the current line between its top point
 * p1 and bottom point p2. Hitting an endPoint trigger marks the line cut, advances index and
 * animates the knife to the next line's top. After the last line, a coroutine waits for the
 * finishing animation, destroys the ingredient, returns the knife to its stand and asks the
 * SauceSceneCotroller to put the next object on the stand. The flags cuting_possible,
 * pozicioniran, moveenabled and TriggerEntered gate dragging and cutting between these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Knife : MonoBehaviour,IDragHandler,IEndDragHandler,IBeginDragHandler,IPointerClickHandler
{
    //Instanciran sastojak
    public GameObject forCut;

    //Tacka sa koje se kasapnica uzima
    public GameObject knifeStartPos;

    /// <summary>
    /// Holds points and index; Start reads it from the knife's new parent, while the finishing code
    /// uses the ObjForCutting on forCut.
    /// </summary>
    public ObjForCutting objForCutScript;

    //Sledeca linija i tacke koje povezuje
    public Point nextOne;
    //Inicijalna pozicija znaci tacka sa koje smemo da pocnemo secenje
    public Vector3 startPosition;
    //Stand za knife
    public Vector3 knifeStand;

    /// <summary>
    /// Cut hint arrow; hidden while dragging and re-aimed at each new line by SetToNextStartPoint.
    /// </summary>
    public GameObject TutorialCut;


    /// <summary>
    /// Set by OnBeginDrag when pozicioniran is true and cleared on each endPoint hit, so every line
    /// needs a fresh drag.
    /// </summary>
    public bool cuting_possible = false;
    public bool pozicioniran = false;
    public bool TriggerEntered = false;
    /// <summary>
    /// False while the knife animates between lines, which blocks both dragging and cutting.
    /// </summary>
    public bool moveenabled = false;
    public bool horizontalCut = false;

    // Start is called before the first frame update
    void Start()
    {
        // The knife starts as a child of its start-point object. It remembers that object, moves
        // itself up to the scene object and takes the scene child tagged forCut as the ingredient.
        knifeStartPos = transform.parent.gameObject;
        Transform scene = transform.parent.transform.parent;
        transform.parent = scene;
        
        foreach(Transform child in scene.transform)
        {
            if(child.gameObject.tag == "forCut")
            {
                forCut = child.gameObject;
                objForCutScript = transform.parent.GetComponent<ObjForCutting>();//Uzimanje reference samo od dole skripte
            }
        }

        // Both the stand and the first lerp origin are the spawn position.
        knifeStand = transform.position;
        startPosition = transform.position;
        moveenabled = false;

    }

    
    void Update()
    {
        
    }

    public void OnDrag(PointerEventData eventData)//Mouse on drag
    {
        //Ako je izasao sa sastojka takodje se i vraca
        if(!cuting_possible || !moveenabled)
            return;


        if(forCut != null)
        {

            //Disable Arrow 
            TutorialCut.active = false;

            // x is locked to the current line's p1 and y follows the pointer, clamped to the line.
            // With p1.y 2 and p2.y -1, a pointer at y 3 snaps to p1, one at -2 snaps to p2, and
            // one at 0.5 puts the knife at (p1.x, 0.5). The clamp assumes p1 is above p2, and
            // local z is forced to 0.
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(objForCutScript.points[objForCutScript.index].p1.transform.position.x, mousePosition.y);
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y,0);
            if(transform.position.y>objForCutScript.points[objForCutScript.index].p1.transform.position.y)
            {
                //Aretiarcija
                transform.position = objForCutScript.points[objForCutScript.index].p1.transform.position;
            }
            else if(transform.position.y<objForCutScript.points[objForCutScript.index].p2.transform.position.y)
            {
                //Arethiarcija
                transform.position = objForCutScript.points[objForCutScript.index].p2.transform.position;
            }
            else
            {
                //KNAP
                transform.position = new Vector2(objForCutScript.points[objForCutScript.index].p1.transform.position.x, mousePosition.y);
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
            }         
        }
    }

    public void OnEndDrag(PointerEventData eventData)//Mouse on end drag
    {
         TutorialCut.active = false;
    }
    public void endDragingAndBackToStartPositionAndDisable()
    {
    }
    
    public void OnBeginDrag(PointerEventData eventData)//Mouse on begin drag
    {
        
        // Without pozicioniran a drag never enables cutting, so OnDrag returns straight away.
        if(pozicioniran)
        {
            cuting_possible = true;
        }
        
    }

    public void OnPointerClick(PointerEventData eventData)//Mouse on click
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        
        // Each hit ends the current stroke by clearing cuting_possible, even when nothing is cut.
        if(col.gameObject.tag == "endPoint")
        {
            cuting_possible = false;
            
            if(moveenabled)
            {
                // TriggerEntered stays true until the knife is back on its stand, so extra hits
                // during the finish do not start it again.
                if(objForCutScript.index + 1 >= objForCutScript.points.Count && !TriggerEntered)
                {
                    //SVE JE ISECKANO FULL RETURN!!!

                    Debug.Log("KRAJ");
                    moveenabled = false;

                    //Pravi za Tomato
                    if(forCut.GetComponent<ObjForCutting>().name == "Tomato")
                    {
                        // Extra animation parts depend on the ingredient's object name: Tomato
                        // plays parts 2 and 3, and Garlic only part 3.
                        forCut.GetComponent<ObjForCutting>().part2Animation();
                        forCut.GetComponent<ObjForCutting>().part3Animation();
                    }
                    //Pravi za Luk
                    //Kanda je Garlic
                    else if(forCut.GetComponent<ObjForCutting>().name == "Garlic")
                    {
                        forCut.GetComponent<ObjForCutting>().part3Animation();
                    }
                    

                    //CIka pauza za animaciju
                    StartCoroutine("waitForSecThenTakeNextObjForCut");

                    //Svira zvuk
                    if(SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                        GetComponent<AudioSource>().Play();
                }

                else
                {
                    //Ako nije isecena selektovana tacka
                    if(!objForCutScript.points[objForCutScript.index].cutted && forCut != null)
                    {
                        //Nova pocetna pozicija
                        startPosition = objForCutScript.points[objForCutScript.index].p2.transform.position;

                        //Uslov da se ne sece dve tacke zajedno
                        objForCutScript.points[objForCutScript.index].cutted = true;
                        //Sledeca pozicija
                        objForCutScript.index++;
                        // The cutted flag set above keeps a repeated hit from cutting the same
                        // line twice. The knife is then parented to the next line's top point, and
                        // SetToNextStartPoint animates it there from the previous line's bottom
                        // stored in startPosition.
                        transform.SetParent(objForCutScript.points[objForCutScript.index].p1.transform);
                        StartCoroutine("SetToNextStartPoint");

                        Debug.Log("Cut");
                        //Animacija
                        forCut.GetComponent<ObjForCutting>().part1Animation();

                        //Svira zvuk
                        if(SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                            GetComponent<AudioSource>().Play();
                    }

                }
            }
            

        }
    }

    /// <summary>
    /// The one second wait lets the cut animation play before the ingredient is destroyed.
    /// startPosition is read from the last line before index is reset to 0, so the return lerp
    /// starts at that line's bottom.
    /// </summary>
    IEnumerator waitForSecThenTakeNextObjForCut()
    {
        yield return new WaitForSeconds(1);

        Destroy(forCut);
        forCut = null;

        TriggerEntered = true;
        transform.SetParent(knifeStartPos.transform);
        cuting_possible = false;
        pozicioniran = false;

        //Uslov za petlju
        startPosition = objForCutScript.points[objForCutScript.index].p2.transform.position;

        StartCoroutine("SetToKnifeStandPoint");
        objForCutScript.index = 0;

    }

    
    private void OnTriggerExit2D(Collider2D col) 
    {
        if(col.gameObject.tag == "endPoint")
        {
            Debug.Log("Napustam: "  + col.gameObject.name);
        }
        
    }


    /// <summary>
    /// Detaches the knife from the target point during the move and restores that parent
    /// afterwards. moveenabled is forced false every frame; the factor timeForMove * 1.8 arrives
    /// after about 0.56 s, then holds until one second has passed.
    /// </summary>
    public IEnumerator SetToNextStartPoint()
    {
        Transform parent = transform.parent;

        transform.parent = transform.parent.transform.parent.transform;

        float timeForMove = 0;
        while(timeForMove<1)
        {
            timeForMove += Time.deltaTime;

            yield return new WaitForEndOfFrame();//Da ne bi frizovalo ceo frejm koriste se utility funkcije!
            Debug.Log(objForCutScript.name);
            moveenabled = false;
            transform.position = Vector3.Lerp(startPosition,objForCutScript.points[objForCutScript.index].p1.transform.position, timeForMove * 1.8f);
        }
       
        transform.parent = parent;

        moveenabled = true;
        // The arrow object becomes active again with its Image turned off.
        TutorialCut.GetComponent<UnityEngine.UI.Image>().enabled = false;
        TutorialCut.active = true;

        // The cut hint points at the current line.
        TutorialCut.GetComponent<CuttingTutorial>().ChangePoints(forCut.GetComponent<ObjForCutting>().points[objForCutScript.index].p1,forCut.GetComponent<ObjForCutting>().points[objForCutScript.index].p2);
    }
    
    /// <summary>
    /// Uses the same 1.8 speed-up as the line move. Once home, TriggerEntered is cleared so the
    /// next ingredient can finish, startPosition becomes the stand, and the sauce controller places
    /// the next object to cut.
    /// </summary>
    IEnumerator SetToKnifeStandPoint()
    {
        Debug.Log("GOBACK");
        
        float timeForMove = 0;
        while(timeForMove<1)
        {
            timeForMove += Time.deltaTime;

            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(startPosition,knifeStand, timeForMove * 1.8f);
        }

        TriggerEntered = false;
        startPosition = knifeStand;

        Camera.main.GetComponent<SauceSceneCotroller>().putNextCutObjOnStand();
        
    }
}
