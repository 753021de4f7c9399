using UnityEngine;
using UnityEngine.SceneManagement;
using FyberPlugin;

/// <summary>
/// Joins the game to the ad service; the start creates it once and keeps it across scene loads.
/// </summary>
public class FyberManager : MonoBehaviour
{
    public static FyberManager instance = null;

    Ad interstitial;
    Ad offerwall;
    Ad rewardVideo;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        interstitial = Ad.Request("Interstitial");
    }

    public void ShowInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public void RequestOfferwall()
    {
        offerwall = Ad.Request("Offerwall");
    }

    public void ShowOfferWall()
    {
        if (offerwall != null)
        {
            offerwall.Show();
            offerwall = null;
        }
    }

    public void RequestRewardVideoWithReward()
    {
        rewardVideo = Ad.Request("Reward video");
    }

    public bool IsRewardAdsAvilble()
    {
        return rewardVideo != null;
    }

    public void ShowRewardVideo()
    {
        Ad video = rewardVideo;
        rewardVideo = null;
        // A video watched to its end opens the next locked level; reloading the level-select screen shows it.
        if (video != null && video.Show())
        {
            PlayerPrefs.SetInt(SavedKey.openLevel, PlayerPrefs.GetInt(SavedKey.openLevel, 1) + 1);
            if (WelcomeUI.instance)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }
}
