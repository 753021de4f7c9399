/*
 * Passes each public method straight to the FyberManager singleton to request or show
 * interstitial, offerwall and reward video ads, and opens the Fyber integration test suite once at
 * startup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        FyberPlugin.IntegrationAnalyzer.ShowTestSuite();
    }
	
	// Update is called once per frame
	void Update () 
    {
				
	}

    public void ShowInterstitial()
    {
        FyberManager.instance.ShowInterstitial();
    }

    public void ShowOfferwall()
    {
        // The offerwall is requested immediately before it is shown, within the same call.
        FyberManager.instance.RequestOfferwall();
        FyberManager.instance.ShowOfferWall();
    }

    public void ShowReward()
    {
        FyberManager.instance.ShowRewardVideo();
    }

    public void RequestAndShow()
    {
        FyberManager.instance.ShowInterstitial();
    }

    public void RequestInterstitial()
    {
        FyberManager.instance.RequestInterstitial();
    }

    public void RequestVideo()
    {
        FyberManager.instance.RequestRewardVideoWithReward();
    }


}
