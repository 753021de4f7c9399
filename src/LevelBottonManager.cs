/*
 * A level-select button, open when its offset from the world's first level is below the saved
 * openLevel count. For example, with start 23 and openLevel 1, only index 23 opens. A click loads
 * an open level; on a locked one it asks for the video panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBottonManager : MonoBehaviour
{
    public int levelIndex;

    bool isOpen;

    public void SetLevelState(int startLevelIndex)
    {
        // At first only the first level of the world is open.
        isOpen = levelIndex - startLevelIndex < PlayerPrefs.GetInt(SavedKey.openLevel, 1);
    }

    public void SetTextLabel()
    {
        GetComponent<Text>().text = (levelIndex - WelcomeUI.instance.startLevelIndex + 1).ToString();
    }

    public void OnClick()
    {
        if (isOpen)
        {
            WelcomeUI.instance.GotoScene(levelIndex);
        }
        else if (WelcomeUI.rewardVideoOk)
        {
            WelcomeUI.instance.ShowWatchVideoAdsPanel();
        }
    }
}
