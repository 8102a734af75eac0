/*
 * A dough-choice button. It counts as unlocked if the "lockall" pref is 1, if the dough's name
 * matches one of two fixed names, or if the pref stored under the dough's name is 1. Pressing an
 * unlocked button passes the dough to the camera's DoughSceneController and the shared pizza.
 * Pressing a locked one opens a rewarded video whose callback saves the unlock and hides the lock
 * icon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DoughChooseBtn : MonoBehaviour {

    public Dough dough;
    public GameObject lock1;

    void Start(){
        if (PlayerPrefs.GetInt("lockall")==1||dough.name == "无麸质" || dough.name == "无酵母" || PlayerPrefs.GetInt(dough.name) == 1)  {
			lock1.SetActive(false);
		}
    }

    public void ChooseDoughType()
    {
		if (PlayerPrefs.GetInt(dough.name) == 1 || PlayerPrefs.GetInt("lockall") == 1|| dough.name == "无麸质" || dough.name == "无酵母" ) {
            Camera.main.GetComponent<DoughSceneController>().choosenDough = dough;
            Camera.main.GetComponent<DoughSceneController>().chooseDough(dough);
            GameMenager.instance.pizza.dough = dough;
		}
		else
		{
			// Clearing earlier listeners means a reward unlocks only the dough on the button
			// pressed most recently.
			Constant.instance.videoRewarded.RemoveAllListeners();
            Constant.instance.videoRewarded.AddListener(()=>
			{
				PlayerPrefs.SetInt(dough.name, 1);
				lock1.SetActive(false);
			});
			Constant.instance.openVideo();
		}
    }

    public void playSound(){
        SoundManager.Instance.Play_ButtonClick();
    }
}
