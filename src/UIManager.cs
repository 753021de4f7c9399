/*
 * Handles the scene's UI buttons for restart, return home and hint. Restart saves a flag before
 * reloading the scene, and the next Start reads and clears that flag, sometimes showing an
 * interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        ShowInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Restart()
    {
        PlayerPrefs.SetInt(SavedKey.restartGame, 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void BackHome()
    {
        // Only world1 and world2 map to build indices 1 and 2; any other world loads nothing.
        if (LevelManager.instance.levelWorld == World.world1)
        {
            SceneManager.LoadScene(1);
        }
        else if (LevelManager.instance.levelWorld == World.world2)
        {
            SceneManager.LoadScene(2);
        }
    }

    public void GetHint()
    {
        Application.OpenURL("https://www.youtube.com/playlist?list=PLexamplehintplaylist");
    }

    private void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt(SavedKey.restartGame, 0) == 1)
        {
            // Range(0, 5) gives an integer from 0 to 4, so the ad shows with a one-in-five chance.
            if (Random.Range(0, 5) == 1)
            {
                FyberManager.instance.ShowInterstitial();
            }
            // Cleared whether or not the ad showed, so each restart gives at most one chance.
            PlayerPrefs.SetInt(SavedKey.restartGame, 0);
        }
    }

    
}
