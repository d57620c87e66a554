/*
 * Each test clears saved data and the Facebook login and captures console output, then builds the
 * example scene with Scene.Build and checks objects, saved values and printed lines. Tests share
 * static state: the PlayerPrefs file, GameObject.all and the scripts' Instance fields. For that
 * reason parallel runs are turned off for the assembly, and each Build replaces the previous
 * scene. Helpers mark levels as scored and reach objects by name and child index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test for each thing the scripts do, through the example's scene, then the branches they rest on.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test reads only its own output.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    public GameTests()
    {
        // DeleteAll also rewrites PlayerPrefs.txt empty, so saved values never leak from one test
        // into the next.
        PlayerPrefs.DeleteAll();
        // A null token makes FB.IsLoggedIn false, so each test starts logged out.
        AccessToken.CurrentAccessToken = null;
        Console.SetOut(console);
    }

    static void Cleared(int count)
    {
        // Marks levels 0 to count-1 as scored, so Cleared(11) sets Score0 to Score10.
        for (int i = 0; i < count; i++) PlayerPrefs.SetInt("Score" + i, 1);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Child indexes follow creation order in Scene.Build, except where a script reorders siblings.
    /// </summary>
    static Transform Child(string name, int index) => Find(name).transform.GetChild(index);

    [Fact]
    public void OneGameControllerWithSoundFromSavedData()
    {
        // Saved Sound 1 is expected to switch sound off while music stays on.
        PlayerPrefs.SetInt("Sound", 1);
        Scene.Build(1);
        var controller = Find("game_controller").GetComponent<game_controller>();
        Assert.Same(controller, game_controller.current);
        Assert.False(controller.sound);
        Assert.True(controller.music);
    }

    [Fact]
    public void ProgressCountsScoredLevelsBelowMaxlevel()
    {
        Cleared(11);
        // Score30 sits at index maxlevel (30), so a count of levels below maxlevel ignores it: 11
        // scored levels give 11, not 12.
        PlayerPrefs.SetInt("Score30", 1);
        Scene.Build(1);
        Assert.Equal(11, game_controller.current.get_level_active());
        Assert.Equal(1, game_controller.current.get_gate_active());
    }

    [Fact]
    public void SoundSwitch()
    {
        Scene.Build(1);
        Find("game_controller").SendMessage("turnoffSound");
        Assert.Equal(0, AudioListener.volume);
        Find("game_controller").SendMessage("turnonSound");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MapMarkerShowsNextLevel()
    {
        Cleared(12);
        Scene.Build(1);
        // After 12 scored levels the marker label reads the next level, "13", and user_map is
        // expected at index 1 of map after Start, though Build made it at index 3.
        Assert.Equal("13", Child("user_map", 3).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("user_map", Child("map", 1).name);
    }

    [Fact]
    public void MapPagesOpenWithTheirStars()
    {
        Cleared(10);
        // Page 1 is expected to show 3 + 2 = 5 stars from Level.011 and Level.020 out of 30, while
        // Level.021's star is not counted there; 10 scored levels open page 1, and page 0 shows
        // 0/30.
        PlayerPrefs.SetInt("Level.011.StarsCount", 3);
        PlayerPrefs.SetInt("Level.020.StarsCount", 2);
        PlayerPrefs.SetInt("Level.021.StarsCount", 1);
        Scene.Build(1);
        Assert.True(Child("mapgb (1)", 0).gameObject.activeSelf);
        Assert.False(Child("mapgb (1)", 1).gameObject.activeSelf);
        Assert.Equal("5/30", Child("mapgb (1)", 0).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("0/30", Child("mapgb (0)", 0).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void StoredGateOpens()
    {
        PlayerPrefs.SetInt("gate2", 1);
        Scene.Build(1);
        // A stored gate2 is expected to set that gate's Animator integer gate_status to 2.
        Assert.Equal(2, Find("gate (2)").GetComponent<Animator>().integers["gate_status"]);
    }

    [Fact]
    public void TabOpensItsPanel()
    {
        Scene.Build(1);
        // Tab 1 shows its panel and its btn_off, hides btn_on, and leaves tab 0's btn_on shown.
        Find("tabs").SendMessage("changTab", 1);
        Assert.True(Child("panels", 1).gameObject.activeSelf);
        Assert.False(Child("panels", 0).gameObject.activeSelf);
        Assert.True(Child("tab 1", 1).gameObject.activeSelf);
        Assert.False(Child("tab 1", 0).gameObject.activeSelf);
        Assert.True(Child("tab 0", 0).gameObject.activeSelf);
    }

    [Fact]
    public void LevelBackground()
    {
        // Level 11 is expected to show the second of the three backgrounds, bg1.
        Scene.Build(11);
        Assert.Equal("bg1", Find("background").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TutorialHintIsPlaced()
    {
        Scene.Build(2);
        var hint = Child("Tutorial", 0);
        // On level 2 the hint sits at nextBall's position (-186, -400) and is turned 90 degrees.
        Assert.Equal((-186f, -400f), (hint.localPosition.x, hint.localPosition.y));
        Assert.Equal(90, hint.localRotation.eulerAngles.z);
        Assert.Equal("Tap here to switch bubbles", hint.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(GameState.Tutorial, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void TutorialTapDoesItsAction()
    {
        Scene.Build(2);
        var ball = mainscript.Instance.ball;
        // The tap swaps the balls: the old ball becomes nextBall and moves to x -186, and the game
        // leaves the Tutorial state.
        Find("Tutorial").SendMessage("ClickBtn");
        Assert.Same(ball, mainscript.Instance.nextBall);
        Assert.Equal(-186, ball.transform.localPosition.x);
        Assert.Equal(GameState.Playing, GamePlay.Instance.GameStatus);
        Assert.NotNull(Find("Tutorial"));

        Scene.Build(3);
        Find("Tutorial").SendMessage("ClickBtn");
        // Find sees only active objects, so a non-null result shows that the level 3 tap made
        // Items visible.
        Assert.NotNull(Find("Items"));

        PlayerPrefs.SetInt("RedBallBoost", 3);
        Scene.Build(5);
        // Canvas's child 0 is Items, and its child 2 is item (2); world positions are compared
        // because the hint and the item have different parents.
        var item = Child("Canvas", 0).GetChild(2);
        Assert.Equal(item.position.x, Child("Tutorial", 0).position.x);
        Find("Tutorial").SendMessage("ClickBtn");
        Assert.Same(mainscript.Instance.boostBalls[2], mainscript.Instance.ball);
        Assert.True(mainscript.Instance.ball.activeSelf);
        // With 3 stored RedBallBoost, the level 5 tap is expected to bring out boost ball 2 as the
        // ball and leave the count at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("RedBallBoost"));

        Scene.Build(1);
        Find("Tutorial").SendMessage("ClickBtn");
        // After the level 1 tap, Tutorial is hidden or destroyed, so Find returns null.
        Assert.Null(Find("Tutorial"));
    }

    [Fact]
    public void BannerPlaysAndAnswersAnimationEvents()
    {
        Scene.Build(1);
        // Build's Start round plays the popup clip, which the AudioSource prints.
        Assert.Contains("plays popup", console.ToString());
        var banner = Find("ReadyGo");
        banner.SendMessage("showmenucomplete");
        Assert.True(Child("GamePlay", 0).gameObject.activeSelf);
        banner.SendMessage("stopanimation");
        Assert.False(banner.GetComponent<Animator>().enabled);
        banner.SendMessage("hideBaner");
        Assert.False(banner.activeSelf);
        // The banner is reactivated so that hideReadyGo's own hiding can be observed.
        banner.SetActive(true);
        banner.SendMessage("hideReadyGo");
        Assert.False(banner.activeSelf);
        Assert.Equal(GameState.Tutorial, GamePlay.Instance.GameStatus);
    }

    [Fact]
    public void DecorationDriftsBobsAndWraps()
    {
        Scene.Build(1);
        var decoration = Find("buom").transform;
        Scene.Frames(1);
        // One frame is expected to move x from 0 into the range 0.8 to 2 and y off 0.
        Assert.InRange(decoration.localPosition.x, 0.8f, 2f);
        Assert.NotEqual(0, decoration.localPosition.y);
        // From x 499.5, one frame is expected to wrap x to -500 and set y within -200 to 300.
        decoration.localPosition = new Vector3(499.5f, 0, 0);
        Scene.Frames(1);
        Assert.Equal(-500, decoration.localPosition.x);
        Assert.InRange(decoration.localPosition.y, -200, 300);
    }

    [Fact]
    public void FacebookLoginRewardsGems()
    {
        PlayerPrefs.SetInt("Gems", 5);
        PlayerPrefs.SetInt("FBlogout", 1);
        Scene.Build(1);
        var login = Find("loginFb");
        login.SendMessage("setInit");
        // 5 saved gems plus a reward of 40 give 45. The stub's API reads width 128 from the
        // picture query, and OnHideUnity(false) pauses time by setting timeScale to 0.
        Assert.Equal(45, PlayerPrefs.GetInt("Gems"));
        Assert.Contains("plays Purchasecomplete", console.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("FBlogout"));
        Assert.Equal(128, FB_Controller.saveAvatar.texture.width);
        Assert.False(login.activeSelf);
        Assert.Equal(1, Time.timeScale);
        login.SendMessage("OnHideUnity", false);
        Assert.Equal(0, Time.timeScale);
        login.SendMessage("OnHideUnity", true);
    }

    [Fact]
    public void ShareWhenLoggedIn()
    {
        Scene.Build(1);
        // Logging in through the stub first makes FB.IsLoggedIn true, which shareGame checks.
        FB.LogInWithReadPermissions(new List<string> { "user_friends" });
        Find("loginFb").SendMessage("shareGame");
        Assert.Contains("shares https://play.google.com/store/apps/details?id=" + Application.identifier, console.ToString());
    }

    [Fact]
    public void PublishPermissionIsAskedFor()
    {
        Scene.Build(1);
        FB.LogInWithReadPermissions(new List<string> { "user_friends" });
        var login = Find("loginFb");
        login.SendMessage("Showpopuplogin");
        Assert.True(login.transform.Find("Panellogin").gameObject.activeSelf);
        login.SendMessage("LoginPublish");
        // LoginPublish is expected to add publish_actions to the token's permissions.
        Assert.Contains("publish_actions", AccessToken.CurrentAccessToken.Permissions);
    }

    [Fact]
    public void MenuItemErasesSavedData()
    {
        PlayerPrefs.SetInt("Gems", 5);
        Scene.Menu("Edit/Delete All PlayerPrefs");
        // DeleteAll writes no lines, so the file reads as an empty string.
        Assert.Equal("", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void TwoKeyDictionary()
    {
        var dictionary = new MultiKeyDictionary<string, int, string>();
        Assert.False(dictionary.ContainsKey("a", 1));
        Assert.Empty(dictionary);
        // Reading a missing first key gives an empty inner collection rather than throwing, and
        // writing through it makes the key pair visible to ContainsKey.
        Assert.Empty(dictionary["a"]);
        dictionary["a"][1] = "x";
        Assert.True(dictionary.ContainsKey("a", 1));
    }

    [Fact]
    public void BranchesTheScriptsRestOn()
    {
        // A level with no tutorial hides the hint; a page above the progress and a stored gate 0 stay shut.
        PlayerPrefs.SetInt("Sound", 1);
        // With Sound 1 the controller's sound is off, so Build's banner prints no "plays", which
        // the check at 876 relies on.
        Scene.Build(7);
        Assert.Null(Find("Tutorial"));
        Assert.False(Child("mapgb (1)", 0).gameObject.activeSelf);
        Assert.True(Child("mapgb (1)", 1).gameObject.activeSelf);
        Assert.Empty(Find("gate (0)").GetComponent<Animator>().integers);

        // changTab(-1) closes every tab.
        Find("tabs").SendMessage("changTab", 0);
        Find("tabs").SendMessage("changTab", -1);
        Assert.False(Child("panels", 0).gameObject.activeSelf);
        Assert.True(Child("tab 0", 0).gameObject.activeSelf);

        // A banner with sound off, or tagged "push", plays nothing.
        game_controller.current.sound = true;
        // An object made with new is not in Scene.objects, so it gets no Start from Build and
        // Start is sent by hand.
        var push = new GameObject("push banner") { tag = "push" };
        push.AddComponent<banner_animation>();
        push.SendMessage("Start");
        Assert.DoesNotContain("plays", console.ToString());

        // shareGame while logged out shares nothing; the reward comes once only.
        var login = Find("loginFb");
        login.SendMessage("shareGame");
        Assert.DoesNotContain("shares", console.ToString());
        login.SendMessage("setInit");
        login.SendMessage("setInit");
        // Gems start at 0 after DeleteAll, and a reward of 40 after two setInit calls shows that
        // it is paid once.
        Assert.Equal(40, PlayerPrefs.GetInt("Gems"));

        // A second game_controller destroys its own object and leaves current as it was.
        var current = game_controller.current;
        var second = new GameObject("second");
        second.AddComponent<game_controller>();
        // The implicit bool is false for a destroyed object, so this checks that the second
        // controller's object was destroyed.
        Assert.False(second);
        Assert.Same(current, game_controller.current);
    }
}
