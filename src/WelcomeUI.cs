/*
 * Builds the level-select screen and exposes itself through a static instance set in Awake. At
 * Start it checks reward ad availability, lays out one button per level in rows, raises the panel
 * holder above them, and requests a reward video. The remaining methods open and close the
 * watch-video and over-max panels and load scenes by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FyberPlugin;

public class WelcomeUI : MonoBehaviour {

    public LevelBottonManager levelButtonManager;
    public Transform canvas;
    public LevelBottonManager button;
    public GameObject panelManager;
    public GameObject watchVideoPanel;
    public GameObject overMaxSkipppedPanel;

    public int totalLevel = SavedKey.totalLevel;
    /// <summary>
    /// Set to true only when an ad is available at Start; nothing here resets it to false.
    /// </summary>
    public static bool rewardVideoOk;
    private bool over;

    /// <summary>
    /// Buttons per row.
    /// </summary>
    private int width = 8;
    public int startLevelIndex = SavedKey.startLevelBuildIndex;
    private float offset = 2f;

    public static WelcomeUI instance = null;

    private void Awake()
    {
        LeanTween.init();
        instance = this;
    }

    void Start () {
        if (FyberManager.instance.IsRewardAdsAvilble())
        {
            rewardVideoOk = true;
        }
        CreateButton();
        // Moving the holder to the last sibling draws it above the buttons created just before.
        panelManager.transform.SetAsLastSibling();
        FyberManager.instance.RequestRewardVideoWithReward();
	}
	
	void Update () {
		
	}

    public void GotoScene(int levelIndex)
    {
        SceneManager.LoadScene(levelIndex);
    }


    private void CreateButton() {
        
        bool isBreak = true;
        LevelBottonManager levelButtonManager;
        // Levels are numbered by build index, so startLevelIndex 2 with totalLevel 10 gives
        // buttons 2 to 11.
        int _levelIndex = startLevelIndex;
        int _height = 0;
        while (isBreak)
        {
            for (int i = 0; i < width; i++)
            {
                // Counts the level about to be made from 1. With width 8 and totalLevel 10, row 0
                // gets 8 buttons, row 1 gets 2, then over ends both loops.
                if (_levelIndex - startLevelIndex + 1 > totalLevel)
                {
                    over = true;
                    break;
                }
                levelButtonManager = Instantiate(button);
                levelButtonManager.transform.SetParent(canvas, false);
                // Set after parenting, in world space: column times offset to the right, row times
                // offset downward.
                levelButtonManager.transform.position = new Vector3(offset * i, -offset * _height);
                levelButtonManager.levelIndex = _levelIndex;
                levelButtonManager.SetLevelState(startLevelIndex);
                levelButtonManager.SetTextLabel();
                _levelIndex++;
            }
            if (over)
            {
                break;
            }
            ++_height;
        }
    }

    public void ShowRewardVideo()
    {
        // The watch-video panel and the panel holder are hidden before the ad starts.
        Close(watchVideoPanel.gameObject);
        FyberManager.instance.ShowRewardVideo();
    }

    public void ShowWatchVideoAdsPanel()
    {
        // CheckOverMax returns true as written, so this opens the watch-video panel.
        if (CheckOverMax())
        {
            panelManager.gameObject.SetActive(true);
            watchVideoPanel.gameObject.SetActive(true);
        }
        else
            ShowOverPanel();
    }

    public void Close(GameObject panel)
    {
        panelManager.gameObject.SetActive(false);
        panel.SetActive(false);
    }

    public bool CheckOverMax()
    {
        return true;
    }

    void ShowOverPanel()
    {
        panelManager.gameObject.SetActive(true);
        overMaxSkipppedPanel.gameObject.SetActive(true);
    }
}
