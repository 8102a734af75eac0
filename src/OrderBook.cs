/*
 * Builds a recipe text from GameMenager.instance.orderedPizza when the object starts, and toggles
 * the book's visibility. Start writes one line each for dough, shape, sauce, toppings, cheeses,
 * baking level and seasonings into the Text on the first child. Show flips the object active and
 * moves it to point when opening. Hide deactivates it. Both call Constant.instance.openInsert(0).
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderBook : MonoBehaviour
{  
    public Text bookText;
    public Transform point;
    // Start is called before the first frame update
    void Start()
    {
        // The order is read once here, so a later change to orderedPizza is not shown until Start
        // runs again.
        Pizza p = GameMenager.instance.orderedPizza;
        bookText = transform.GetChild(0).gameObject.GetComponent<Text>();
        string returnText = "面团: " + p.dough.name + "  ";
        returnText += " \n";
        returnText += "形状: " + p.shape;
        returnText += " \n";
        returnText += "酱汁: ";
        if(p.putSauceOnPizza)
            returnText += "带酱汁的 ";
        else
            returnText += "不加酱汁 ";
        returnText += " \n";
        returnText += "馅料: ";
        foreach(Topping t in p.toppings)
        {
            returnText += t.name;
            // IndexOf returns the first match, and the separator is skipped for the item whose
            // first occurrence is at the last index. For example, three distinct toppings come out
            // as "a, b, c".
            if(p.toppings.IndexOf(t) != p.toppings.Count-1)
                returnText += ", ";
        }
        returnText += " \n";
        returnText += "奶酪: ";
        foreach(Cheese c in p.cheeses)
        {
            returnText += c.name;
            if(p.cheeses.IndexOf(c) != p.cheeses.Count-1)
                returnText += ", ";
        }
        returnText += " \n";
        // ToString on BakedOption writes the enum name, so the line shows Low, Medium or High.
        returnText += "烘烤: " + p.bakedOption.ToString();
        returnText += " \n";
        returnText += "调料品: ";
        foreach(Seasoning s in p.seasoning)
        {
            returnText += s.name;
            if(p.seasoning.IndexOf(s) != p.seasoning.Count-1)
                returnText += ", ";
        }
        returnText += " \n";
        bookText.text = returnText;   
    }

    public void Show()
    {
        if(!gameObject.active)
        {
            // The book is moved to point only when it opens. Closing leaves it where it is.
            transform.position = point.transform.position;
            gameObject.active = true;

        }
        else
        {
            gameObject.active = false;
        }
        Constant.instance.openInsert(0);
    }

    public void Hide()
    {
        gameObject.active = false;
        Constant.instance.openInsert(0);
    }

    public void requestAnAdIfRecipeOpened()
    {
        // Nothing happens while the book is open; a message is logged only when it is closed.
        if(gameObject.active)
        {
        }
        else
            Debug.Log("Not Opened for request");
    }

    public void hideNative()
    {
    }
}
