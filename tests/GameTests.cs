using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs, played through the example's scenes and the commands a player types.</summary>
public class GameTests
{
    /// <summary>Each test starts as a first run: no saved values, time running.</summary>
    public GameTests()
    {
        PlayerPrefs.file = Path.GetTempFileName();
        Time.timeScale = 1;
        Engine.quit = false;
        Scenes.Register();
    }

    /// <summary>Loads the scene, when one is given, and plays the commands; returns what was printed.</summary>
    internal static string Play(int scene, params string[] commands)
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            if (scene >= 0) Engine.Load(scene);
            foreach (var command in commands) Host.Command(command);
        }
        finally { System.Console.SetOut(console); }
        return output.ToString();
    }

    static string Play(params string[] commands) => Play(-1, commands);

    static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
    static string Text(string name) => Obj(name).GetComponent<Text>().text;
    static bool Shown(string name) => Obj(name).activeInHierarchy;
    static Text[] Prices() => Engine.objects.Where(o => o.name == "Price").Select(o => o.GetComponent<Text>()).ToArray();

    [Fact]
    public void MainMenuOpensItsBoxesLinksAndLevelSelection()
    {
        Play(0, "click Settings");
        Assert.True(Shown("Settings Box"));
        Play("click Close All", "click Upgrade");
        Assert.False(Shown("Settings Box"));
        Assert.True(Shown("Upgrade Box"));
        Play("click Close All", "key Escape");
        Assert.False(Shown("Upgrade Box"));
        Assert.True(Shown("Quit Box"));
        Assert.False(Shown("Main"));
        Play("click No");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Quit Box"));
        var links = Play("click More", "click PrivacyPolicy", "click Rate", "click Plug 1", "click Plug 2", "click Plug 3");
        Assert.Equal(6, links.Split("[open] http").Length - 1);
        Assert.Contains("[ads] AdMob interstitial shown\n[ads] AdMob interstitial requested\n[scene 1: Level Selection]", Play("click Play"));
        Play(0, "key Escape", "click Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundSettingLastsAcrossARestartAndReachesLevelSelection()
    {
        Play(0, "click Settings", "click Sound On");
        Assert.False(Shown("Music"));
        Assert.True(Shown("Sound Off"));
        PlayerPrefs.file = PlayerPrefs.file;
        Play(0);
        Assert.False(Shown("Music"));
        Assert.False(Obj("Sound On").activeSelf);
        Play("click Play");
        Assert.False(Shown("Music"));
        Play("click Back", "click Settings", "click Sound Off");
        Assert.True(Shown("Music"));
        Play("click Play");
        Assert.True(Shown("Music"));
    }

    [Fact]
    public void UpgradeShopChargesAndRefusesShortMoney()
    {
        PlayerPrefs.SetInt("Money", 700);
        Play(0, "click Upgrade", "click 44MM");
        Assert.Equal("44MM Gun", Text("Gun Name"));
        Assert.Equal("Level1\nPrice: 500", Prices()[0].text);
        Play("click Damage");
        Assert.Equal("200", Text("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("44 Damage Level"));
        Assert.Equal("Level2\nPrice: 1000", Prices()[0].text);
        Assert.Contains("[toast] Not Enough Money!", Play("click Damage"));
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("44 Damage Level"));
    }

    [Fact]
    public void UpgradeStopsAtTheMaximumLevel()
    {
        PlayerPrefs.SetInt("Money", 5000);
        PlayerPrefs.SetInt("25 Reload Time", 2);
        Play(0, "click Upgrade");
        Assert.Equal("Level3\nPrice: 1500", Prices()[2].text);
        Play("click Reload");
        Assert.Equal(3, PlayerPrefs.GetInt("25 Reload Time"));
        Assert.Equal("Max Level", Prices()[2].text);
        Assert.Contains("[toast] Max Level Reached!", Play("click Reload"));
        Assert.Equal(3500, PlayerPrefs.GetInt("Money"));
        Assert.Equal(3, PlayerPrefs.GetInt("25 Reload Time"));
    }

    [Fact]
    public void LevelSelectionBuysALevelAndLoadsItAfterTheLoadingScreen()
    {
        PlayerPrefs.SetInt("Money", 1500);
        Play(1);
        Assert.Equal("Desert Outpost | Price:0", Text("Title"));
        Play("click Level 3", "click Buy");
        Assert.True(Shown("Buy"));
        Play("click Level 2");
        Assert.Equal("Harbour | Price:1000", Text("Title"));
        Assert.Equal(Obj("Level 2").GetComponent<RectTransform>().anchoredPosition.x, Obj("Selector").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.False(Shown("Play"));
        Play("click Buy");
        Assert.Equal("500", Text("Money"));
        Assert.True(Shown("Play"));
        Play("click Play");
        Assert.True(Shown("Loading Screen"));
        Play("wait 1.9");
        Assert.Equal(1, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void AnOwnedLevelOffersPlayAndBackReturnsToTheMenu()
    {
        PlayerPrefs.SetInt("Level2", 1);
        Play(1, "click Level 3");
        Assert.True(Shown("Play"));
        Assert.False(Shown("Buy"));
        Play("click Back");
        Assert.Equal(0, Application.loadedLevel);
    }
}
