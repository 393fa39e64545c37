// Stand-in for the ad service: it prints the ad it would show. No ad is shown and no reward paid.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public void ChangeState()
    {
        Debug.Log("Ad for state " + AdConstants.currentState);
    }
}

public class AdController : MonoBehaviour
{
    public void ShowBannerAd()
    {
        Debug.Log("Ad: banner");
    }

    public void ShowRewardedVideo()
    {
        Debug.Log("Ad: rewarded video");
    }
}
