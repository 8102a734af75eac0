/*
 * Records whether the pointer is over the pizza, so the active scene's controller knows when items
 * may be dropped on it. The scene name picks which controller is used. Both controllers are taken
 * from the main camera: once in Start, and again on enter if still null. Leaving the pizza clears
 * the drop flags. Entering sets only the flag that matches the panel currently open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class puttingToppingsOrCheesesOnPizza : MonoBehaviour
{   
    public CheeseToppingSceneController ctsc;
    Vector3 startPos;
    public Baking_Seasoning_SceneController bscs;
    // Start is called before the first frame update
    void Start()
    {
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
        {
            ctsc = Camera.main.GetComponent<CheeseToppingSceneController>();
        }
        else
        if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
            bscs = Camera.main.GetComponent<Baking_Seasoning_SceneController>();
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseExit()
   {
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
        {
            // In CheesesAndToppings, leaving clears both flags, whichever panel is open.
            ctsc.toppingsCanBePuttedOnPizza = false;
            ctsc.cheeseCanBePuttedOnPizza = false;
        }
        else
        if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
        {
            bscs.SeasoningCanBePuttedOnPizza = false;
        }
   }

    void OnMouseEnter()
    {   
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
        {
            if(ctsc == null)
                ctsc = Camera.main.GetComponent<CheeseToppingSceneController>();
            // The toppings panel is checked first. If both panels are active, only the toppings
            // flag is set.
            if(ctsc.toppingsPanel.active)
            {
                ctsc.toppingsCanBePuttedOnPizza = true;
            }
            else
            if(ctsc.cheesesPanel.active)
            {
                ctsc.cheeseCanBePuttedOnPizza = true;
            }
        }
        else
        if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
        {
            if(bscs == null)
                bscs =  bscs = Camera.main.GetComponent<Baking_Seasoning_SceneController>();
            // In BakeAndSeasonings, entering sets the seasoning flag only while the seasoning
            // panel is active.
            if(bscs.panelSeasoning.active)
                bscs.SeasoningCanBePuttedOnPizza = true;
        }
    }

   
}
