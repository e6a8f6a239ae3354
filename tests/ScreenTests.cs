/*
 * Tests the menu screens, the ads bridge and the coin label. Each script is wired to bare
 * GameObjects and Text labels, Engine is stepped, and PlayerPrefs, texts, active flags and
 * Engine.log are read back. The constructor resets the engine before each test. Scene loads, URL
 * opens and Android calls are checked as log strings, usually the last entry after a button
 * method.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    public ScreenTests()
    {
        Engine.Reset();
    }

    static GameObject Panel(string name) { return new GameObject(name); }

    static Text Label(string name) { return new GameObject(name).AddComponent<Text>(); }

    static nameManager NameScreen()
    {
        nameManager screen = new GameObject("nameManager").AddComponent<nameManager>();
        screen.nameFill = Panel("nameFill");
        screen.nameShow = Panel("nameShow");
        screen.loading = Panel("loading");
        screen.findOpponentBt = Panel("findOpponentBt");
        screen.opponentName = Label("opponentName").gameObject;
        screen.finalSubmit = Panel("finalSubmit");
        screen.redText = Panel("redText");
        screen.getUserName = Label("getUserName");
        screen.setUserName = Label("setUserName");
        screen.inputValue = Label("inputValue");
        // A single opponent name makes the result of a search fixed.
        screen.oppenent = new[] { "Rex" };
        return screen;
    }

    [Fact]
    public void NameScreenSavesTheNameFindsAnOpponentAndGoesHome()
    {
        nameManager screen = NameScreen();
        Engine.Frame();
        Assert.True(screen.nameFill.activeSelf);
        Assert.False(screen.nameShow.activeSelf || screen.findOpponentBt.activeSelf || screen.redText.activeSelf);

        // Submitting an empty input shows the red warning and saves no name.
        screen.onSubmitInput();
        Assert.True(screen.redText.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("userName"));

        screen.inputValue.text = "Ann";
        screen.onSubmitInput();
        Assert.Equal("Ann", PlayerPrefs.GetString("userName"));
        Assert.Equal("Hi ,   Ann", screen.setUserName.text);
        Assert.True(screen.findOpponentBt.activeSelf);
        Assert.False(screen.nameFill.activeSelf || screen.redText.activeSelf);

        screen.changeUserNameButton();
        Assert.True(screen.nameFill.activeSelf);
        Assert.Equal("enter name...", screen.getUserName.text);

        // A search is started and then interrupted by changeUserNameButton after 1 s; it never
        // reveals an opponent, even 4 s after it began. The input still holds "Ann", so the next
        // submit saves the name again.
        screen.findOpponentButton();
        Engine.Run(1);
        screen.changeUserNameButton();
        Engine.Run(3);
        Assert.False(screen.opponentName.activeSelf || screen.finalSubmit.activeSelf);
        screen.onSubmitInput();

        // An uninterrupted search shows the loading panel, then reveals the opponent and the final
        // button between 2.9 and 3.1 s.
        screen.findOpponentButton();
        Assert.True(screen.loading.activeSelf);
        Engine.Run(2.9f);
        Assert.False(screen.opponentName.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("Rex is ready to play, Are you Ready", screen.opponentName.GetComponent<Text>().text);
        Assert.True(screen.finalSubmit.activeSelf);

        // The final button copies the saved name into the static userFound and leaves for
        // HomePage.
        screen.finalSubmitButton();
        Assert.Equal("Ann", nameManager.userFound);
        Assert.Equal("LoadScene HomePage", Engine.log.Last());
    }

    [Fact]
    public void NameScreenGreetsASavedNameAtOnce()
    {
        PlayerPrefs.SetString("userName", "Ann");
        nameManager screen = NameScreen();
        Engine.Frame();
        Assert.Equal("Hi ,   Ann", screen.setUserName.text);
        Assert.True(screen.findOpponentBt.activeSelf);
        Assert.False(screen.nameFill.activeSelf);
    }

    [Fact]
    public void AboutScreenShowsItsTextAndGoesBack()
    {
        GameObject about = Panel("about");
        Text text = about.AddComponent<Text>();
        aboutManager screen = about.AddComponent<aboutManager>();
        Engine.Frame();
        Assert.Contains("License Version 1.0", text.text);
        screen.back();
        Assert.Equal("LoadScene HomePage", Engine.log.Last());
    }

    [Fact]
    public void ExitScreenShowsItsAdTogglesSoundAndHandsOnItsButtons()
    {
        GameObject exit = Panel("exit");
        AudioSource music = exit.AddComponent<AudioSource>();
        exitManager screen = exit.AddComponent<exitManager>();
        screen.SoundOFF = Label("soundLabel").gameObject;
        Text label = screen.SoundOFF.GetComponent<Text>();
        // On its first frame, with no sound pref set by this test, the exit screen shows ad 1001,
        // disables the music and shows the label as On. Each SOUNDoff call flips the pref between
        // 1 and 0 and flips the label and the music with it.
        Engine.Frame();
        Assert.Equal("Android ShowChaPing 1001", Engine.log.Last());
        Assert.Equal("音乐 On", label.text);
        Assert.False(music.enabled);

        screen.SOUNDoff();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("音乐 Off", label.text);
        Assert.True(music.enabled);
        screen.SOUNDoff();
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("音乐 On", label.text);
        Assert.False(music.enabled);

        PlayerPrefs.SetInt("coin", 5);
        screen.ResetClick();
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
        // The log is cleared so the last five buttons can be checked in order. Yes quits, while No
        // and home both load HomePage.
        Engine.log.Clear();
        screen.Like();
        screen.More();
        screen.Yes();
        screen.No();
        screen.home();
        Assert.Equal(new[] {
            "OpenURL market://details?id=" + Application.identifier,
            "OpenURL market://search?q=pub:" + Application.companyName,
            "Quit", "LoadScene HomePage", "LoadScene HomePage" }, Engine.log);
    }

    [Fact]
    public void AdsBridgeKeepsTheFirstInstanceAndSendsEachCall()
    {
        GameObject first = Panel("ads");
        Android_Unity_Ads bridge = first.AddComponent<Android_Unity_Ads>();
        GameObject second = Panel("adsCopy");
        second.AddComponent<Android_Unity_Ads>();
        // When both bridges start, the second copy is destroyed and the first becomes the static
        // instance.
        Engine.Frame();
        Assert.Same(bridge, Android_Unity_Ads.m_Android_Unity_Ads);
        Assert.True(second == null);
        Assert.False(first == null);

        // Escape reports leaving the game with 0, logs the ad id and shows ad 1000.
        Engine.Key(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(new[] { "Android OutGame 0", "Log ChaPingId...........1000", "Android ShowChaPing 1000" }, Engine.log);

        Engine.log.Clear();
        // The static ids are read at call time, so 1001 and 2 appear in the next calls, and Quit
        // reports 1.
        Android_Unity_Ads.ChaPing_Id = 1001;
        Android_Unity_Ads.ChaPingShow();
        Android_Unity_Ads.ShiPin_Id = 2;
        bridge.ShiPinShow();
        bridge.Quit();
        Assert.Equal(new[] { "Log ChaPingId...........1001", "Android ShowChaPing 1001", "Android ShowVideoAD 2", "Android OutGame 1" }, Engine.log);
    }

    [Fact]
    public void ScorePageAddsTenCoinsShowsItsAdAndHandsOnItsButtons()
    {
        PlayerPrefs.SetInt("coin", 5);
        Panel("ads").AddComponent<Android_Unity_Ads>();
        GameObject page = Panel("scorePage");
        page.AddComponent<AudioSource>();
        scoreManager score = page.AddComponent<scoreManager>();
        score.Bg = Panel("Bg");
        score.flyDragon = Panel("flyDragon");
        score.coinCollect = Label("coinCollect").gameObject;
        score.totalCoin = Label("totalCoin").gameObject;
        // The first frame adds 10 to the 5 saved coins, showing 10 earned and 15 in total, and
        // keeps the background hidden. At 3 s the dragon hides, the background shows and ad 1000
        // is called.
        Engine.Frame();
        Assert.Equal(15, PlayerPrefs.GetInt("coin"));
        Assert.Equal("10", score.coinCollect.GetComponent<Text>().text);
        Assert.Equal("15", score.totalCoin.GetComponent<Text>().text);
        Assert.False(score.Bg.activeSelf);

        Engine.Run(3);
        Assert.False(score.flyDragon.activeSelf);
        Assert.True(score.Bg.activeSelf);
        Assert.Equal("Android ShowChaPing 1000", Engine.log.Last());

        Android_Unity_Ads.ShiPin_Id = 0;
        score.watchVideoClick();
        Assert.Equal("Android ShowVideoAD 0", Engine.log.Last());
        // Retry reloads the stage numbered by the static openLevel.loadlevelno.
        openLevel.loadlevelno = 3;
        score.Retry();
        Assert.Equal("LoadScene Stage3", Engine.log.Last());
        score.next();
        Assert.Equal("LoadScene levelPage", Engine.log.Last());
        score.Home();
        Assert.Equal("LoadScene HomePage", Engine.log.Last());
    }

    [Fact]
    public void LevelPageOpensLevelOneAndLoadsOnlyUnlockedLevels()
    {
        Scenes.LevelPage page = Scenes.Levels();
        Engine.Frame();
        // Only level 1 is unlocked. Tapping tile 2 loads nothing, while tile 1 records its number
        // and loads Stage1.
        Assert.Equal(1, PlayerPrefs.GetInt("OpenLevelNo"));

        Scenes.Tap(page.TilePoint(2));
        Assert.DoesNotContain(Engine.log, e => e.StartsWith("LoadScene"));
        Scenes.Tap(page.coinAskPoint);
        Assert.True(page.coinAskPanel.activeSelf);

        Scenes.Tap(page.TilePoint(1));
        Assert.Equal(1, openLevel.loadlevelno);
        Assert.Equal("LoadScene Stage1", Engine.log.Last());
    }

    [Fact]
    public void CoinLabelKeepsTheSavedTotalCurrent()
    {
        Text label = Label("coins");
        label.gameObject.AddComponent<CoinShowScript>();
        PlayerPrefs.SetInt("coin", 7);
        Engine.Frame();
        Assert.Equal("7", label.text);
        // The label is refreshed every frame, so a changed pref shows on the next one.
        PlayerPrefs.SetInt("coin", 9);
        Engine.Frame();
        Assert.Equal("9", label.text);
    }
}
