/*
 * Persistent receiver for results: buySuccess stores the lockall flag and hides Canvas/libao if it
 * exists, and RewardSuccess fires Constant.videoRewarded.
 */
using UnityEngine;
public class RewardNode : MonoBehaviour
{
    void Start()
    {
        Constant.instance.budan();
        DontDestroyOnLoad(this);
    }
	public void buySuccess()
	{
		PlayerPrefs.SetInt("lockall",1);
		if(GameObject.Find("Canvas/libao"))
		{
			GameObject.Find("Canvas/libao").SetActive(false);
		}
	}

    public void RewardSuccess(){
        Constant.instance.videoRewarded.Invoke();
    }
}
