/*
 * Bridges the game to the Android activity using Unity's JNI wrappers. Every method looks up
 * UnityPlayer.currentActivity, then either calls a Java method on it or reads a value back. Other
 * scripts reach it through the static instance set in Awake, so they depend on that Awake having
 * run first. The getters store their results in the public fields, which keep their previous
 * values when no activity is found. The videoRewarded event carries video results back: RewardNode
 * invokes it, and listeners added to it react.
 */
using UnityEngine;
using UnityEngine.Events;

public class Constant : MonoBehaviour
{

    /// <summary>
    /// Every Awake overwrites this, so if several Constant objects exist, the last one to wake is
    /// the one used.
    /// </summary>
    public static Constant instance;
    //是否兑换成功
    public int nStatus = 0;
    //视频奖励
    public bool bReward = true;
    //视频计费
    public bool bJiFei = true;
    //视频开关
    public bool ShowVideo = true;

    /// <summary>
    /// Awake guarantees this is non-null, so RewardNode.RewardSuccess can invoke it without a null
    /// check.
    /// </summary>
    public UnityEvent videoRewarded;
    private void Awake()
    {
        instance = this;
        Debug.Log("Constant Start");
        if (videoRewarded == null) videoRewarded = new UnityEvent();
    }
    private void Start()
    {
        
    }
    /// <summary>
    /// Reads the value with a static Java call and stores it in nStatus. Without an activity, it
    /// returns the last stored value, which is 0 until the first successful read. getReward and
    /// getJiFei follow the same pattern with their own fields, both starting at true.
    /// </summary>
    public int getStatus()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            nStatus = jo.CallStatic<int>("getStatus");
        }
        return nStatus;
    }
    public bool getReward()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            bReward = jo.CallStatic<bool>("getReward");
        }
        return bReward;
    }
    public bool getJiFei()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            bJiFei = jo.CallStatic<bool>("getJiFei");
        }
        return bJiFei;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void exit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.CallStatic("exit");
        }
    }
    public void openVideo()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("openVideo");
        }
    }
    /// <summary>
    /// Passes num through unchanged; Myinsert sends its isShowbanner field here each time it is
    /// enabled.
    /// </summary>
    public void openInsert(int num = 0)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("openInsert",num);
        }
    }
    public void openBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            // setScene is sent before the banner call, and destroyBanner sends 0 in the same
            // order.
            jo.Call("setScene", 1);
            jo.Call("openBanner");
        }
    }
    public void destroyBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("setScene", 0);
            jo.Call("destroyBanner");
        }
    }
    public void budan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("init2");
        }
    }
    /// <summary>
    /// MyReward.lockAllBuy calls this with 0. The lockall flag itself is written by
    /// RewardNode.buySuccess, not here.
    /// </summary>
    public void pay(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("pay", num);
        }
    }
    public void gameOver()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("gameOver");
        }
    }
    public void changeState(int num)
    {
        Debug.Log(num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (null != jo)
        {
            jo.Call("changeState", num);
        }
    }

}
