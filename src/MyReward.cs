/*
 * Hides lockall once the PlayerPrefs flag written by RewardNode.buySuccess is 1, and starts that
 * purchase through Constant.pay(0).
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MyReward : MonoBehaviour
{
    public GameObject lockall;

    void Start()
    {
        if (PlayerPrefs.GetInt("lockall") == 1)
        {
            lockall.SetActive(false);
        }
    }
    public void lockAllBuy()
    {
        Constant.instance.pay(0);
    }

}
