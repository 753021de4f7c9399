/*
 * These xUnit tests drive the game through Host the way the console does. Play redirects Console
 * output to a fresh writer and loads a scene by build index; Run then feeds command lines.
 * Assertions find objects by name or type and compare vector strings rounded to one decimal.
 * PlayerPrefs and static fields such as WelcomeUI.rewardVideoOk keep their values across Play
 * calls and across tests, so several tests set them first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    StringWriter output;

    string Play(int scene, params string[] commands)
    {
        // Each Play swaps in a new writer, so returned text covers only what was printed since the
        // latest Play.
        Console.SetOut(output = new StringWriter());
        Host.Play(scene);
        return Run(commands);
    }

    string Run(params string[] commands)
    {
        Array.ForEach(commands, Host.Run);
        return output.ToString();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void MoveCircleMovesAlongDirAndTurnsBackAtMaxDis()
    {
        Play(3, "run 1");
        var rb = Find<Rigidbody2D>("Circle");
        Assert.Equal("(1.2, 1.6)", rb.velocity.ToString());
        Run("run 30");
        Assert.Equal("(-1.2, -1.6)", rb.velocity.ToString());
        // The point (6, 4) is 5 units from the pivot at (3, 0), past maxDis 1, yet it must not
        // flip the already reversed velocity back.
        rb.transform.position = new Vector3(6, 4);
        Run("run 1");
        Assert.Equal("(-1.2, -1.6)", rb.velocity.ToString());
    }

    [Fact]
    public void SliderMotorFlipsAtLimit()
    {
        Play(3, "run 1");
        var joint = Find<SliderJoint2D>("Slider");
        Assert.Equal((-3f, 3f, 10f), (joint.limits.min, joint.limits.max, joint.motor.motorSpeed));
        // At 0.2 per frame, the joint reaches the limit of 3 within these 20 frames.
        Run("run 20");
        Assert.Equal(-10f, joint.motor.motorSpeed);
        joint.jointTranslation = 3;
        Run("run 1");
        Assert.Equal(-10f, joint.motor.motorSpeed);
    }

    [Theory]
    [InlineData(3, "Dragged")]
    [InlineData(43, "Ball")]
    public void BodyFollowsMouseOnlyWhileLeftHeldWithZeroZ(int scene, string body)
    {
        // The left press maps (250, 100) to (2.5, 1.0) at 100 pixels a unit, with z 0 instead of
        // -10. The right press must not move the body.
        Play(scene, "press 250 100 0", "run 1", "release 0", "press 500 300 1", "run 1", "release 1");
        Assert.Equal("(2.5, 1.0, 0.0)", GameObject.Find(body).transform.position.ToString());
    }

    [Fact]
    public void LineCastPrintsAtMostThreeHitsNearestFirst()
    {
        // The first middle click also sets the polygon, which crosses the line twice more.
        Play(43, "press 0 0 2", "run 1", "press 0 0 2", "run 1");
        // The first cast hits only the square, because the polygon is still empty. The second adds
        // (2.5, 0), and the cap of three drops the crossing at 3.5.
        Assert.Equal("(-1.0, 0.0) pos (1.0, 0.0) pos (-1.0, 0.0) pos (1.0, 0.0) pos (2.5, 0.0) pos ", output.ToString().Replace('\n', ' '));
    }

    [Fact]
    public void PolygonTestSetsColliderPointsFromTransforms()
    {
        Play(43, "run 1");
        Assert.Empty(Find<PolygonCollider2D>("Polygon").points);
        Run("press 0 0 2", "run 1");
        Assert.Equal("(2.0, -1.0) (4.0, -1.0) (3.0, 1.0)", string.Join(" ", Find<PolygonCollider2D>("Polygon").points));
    }

    [Fact]
    public void HomeShowsTotalLevelButtonsInRowsOfEight()
    {
        Play(2, "run 1");
        var buttons = Engine.Live<LevelBottonManager>();
        Assert.Equal(20, buttons.Count);
        var b = buttons[9];
        // Scene 2 is World2, which starts at index 23, so the tenth button has index 32 and label
        // 10.
        Assert.Equal(("10", 32, 2f, -2f), (b.GetComponent<Text>().text, b.levelIndex, b.transform.position.x, b.transform.position.y));
        Play(1);
        WelcomeUI.instance.totalLevel = 0;
        Run("run 1");
        Assert.Empty(Engine.Live<LevelBottonManager>());
    }

    [Fact]
    public void LevelButtonsOpenLevelsOrTheWatchVideoPanel()
    {
        PlayerPrefs.SetInt(SavedKey.openLevel, 1);
        WelcomeUI.rewardVideoOk = false;
        // With one open level and no reward video, clicking locked level 2 changes nothing.
        Play(1, "run 1", "level 2");
        var panels = new[] { "PanelManager", "WatchVideoPanel" }.Select(GameObject.Find).ToArray();
        Assert.Equal(new[] { false, false }, panels.Select(p => p.activeSelf));
        WelcomeUI.rewardVideoOk = true;
        Run("level 2");
        Assert.Equal(new[] { true, true }, panels.Select(p => p.activeSelf));
        Run("WelcomeUI Close WatchVideoPanel");
        Assert.Equal(new[] { false, false }, panels.Select(p => p.activeSelf));
        Run("level 1");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void LevelRestartsGoesHomeAndOpensHint()
    {
        Play(3, "UIManager Restart");
        Assert.Equal(("Level1", 1), (Scene, PlayerPrefs.GetInt(SavedKey.restartGame)));
        Run("run 1");
        Assert.Equal(0, PlayerPrefs.GetInt(SavedKey.restartGame));
        Run("UIManager BackHome");
        Assert.Equal("World1", Scene);
        // Scene 23 is Level21, so BackHome leads to World2.
        Assert.StartsWith("Open https://", Play(23, "UIManager GetHint", "UIManager BackHome"));
        Assert.Equal("World2", Scene);
    }

    [Fact]
    public void World2BallsMergeAndFadeInTheBucket()
    {
        Play(23);
        // With color 1, Ball2 matches Ball1.
        Find<BallManager>("Ball2").colorIndex = 1;
        Run("contact Ball1 Ball2", "run 1");
        var purple = Engine.objects.Single(o => o.name == "PurpleBall");
        Assert.Equal((-1f, false), (purple.transform.position.x, purple.GetComponent<Rigidbody2D>().isKinematic));
        Assert.Equal((false, false, true), (GameObject.Find("Ball1"), GameObject.Find("Ball2"), GameObject.Find("LoveHeart")));
        Assert.Equal("Ball2 fades to 0 in 0.3 s\n", Play(23, "contact Ball2 PurpleBucket", "run 14"));
        Assert.True(GameObject.Find("Ball2"));
        Run("run 2");
        Assert.False(GameObject.Find("Ball2"));
        // In world1 nothing merges or fades. The 10 objects are the nine that Level registers plus
        // the kept FyberManager.
        Assert.Equal("", Play(3, "contact Ball1 Ball2", "contact Ball2 PurpleBucket", "run 20"));
        Assert.Equal(10, Engine.objects.Count);
    }

    [Fact]
    public void AdTestScreenShowsOnlyReadyAds()
    {
        // Before the first frame, the show commands print nothing.
        Assert.Equal("Integration test suite opened\n", Play(0, "AdManager ShowInterstitial", "AdManager ShowReward", "run 1"));
        Play(0, "run 1", "AdManager ShowInterstitial", "AdManager RequestAndShow", "AdManager RequestInterstitial",
            "AdManager ShowOfferwall", "AdManager RequestVideo", "AdManager ShowReward", "AdManager ShowReward");
        Assert.Equal("Integration test suite opened\nInterstitial shown\nInterstitial shown\nOfferwall shown\nReward video shown\n", output.ToString());
    }

    [Fact]
    public void RestartShowsAnInterstitialOneTimeInFive()
    {
        PlayerPrefs.SetInt(SavedKey.restartGame, 0);
        Assert.Equal("", Play(3, "run 1"));
        for (int i = 0; i < 100; i++)
        {
            Run("UIManager Restart", "run 1");
            Assert.Equal(0, PlayerPrefs.GetInt(SavedKey.restartGame));
        }
        // Split yields one more piece than there are line breaks. About 20 shows are expected from
        // 100 restarts.
        Assert.InRange(output.ToString().Split('\n').Length - 1, 5, 40);
    }

    [Fact]
    public void WatchedRewardVideoOpensNextLevel()
    {
        PlayerPrefs.SetInt(SavedKey.openLevel, 1);
        WelcomeUI.rewardVideoOk = false;
        Play(1, "run 1");
        Assert.False(WelcomeUI.rewardVideoOk);
        Run("WelcomeUI GotoScene 1", "run 1");
        Assert.True(WelcomeUI.rewardVideoOk);
        // The stub video always finishes, which raises openLevel to 2 and reloads the home, so
        // level 2 then opens.
        Assert.Equal("Reward video shown\n", Run("level 2", "WelcomeUI ShowRewardVideo", "run 1", "level 2"));
        Assert.Equal("Level2", Scene);
    }
}
