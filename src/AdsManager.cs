using UnityEngine;

/// <summary>
/// Ad calls of the menus, handed on to Constant.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string privacyPolicyLink;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial()
    {
        Constant.instance.openInsert(0);
    }

    public void ShowVideoReward()
    {
        Constant.instance.openVideo();
    }
}
