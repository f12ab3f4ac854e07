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
        // GetTempFileName creates an empty file, and setting file drops the cached dictionary, so
        // every GetInt returns its default until a value is set.
        PlayerPrefs.file = Path.GetTempFileName();
        // Restored so a test that pauses cannot leave the next test with time stopped.
        Time.timeScale = 1;
        // Application.Quit sets this flag, so it is cleared for the quit assertion in the main
        // menu test to see only its own quit.
        Engine.quit = false;
        Scenes.Register();
    }

    /// <summary>Loads the scene, when one is given, and plays the commands; returns what was printed.</summary>
    internal static string Play(int scene, params string[] commands)
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        // Everything written from here on goes to the StringWriter; the finally block puts the
        // real console back even when a command throws.
        System.Console.SetOut(output);
        try
        {
            // A negative scene keeps whatever is loaded, so a later Play continues in the scene
            // and objects left by the previous call.
            if (scene >= 0) Engine.Load(scene);
            // Commands used below are click, key, wait, hold and swipe; their replies land in the
            // captured output.
            foreach (var command in commands) Host.Command(command);
        }
        finally { System.Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Continues in the current scene with more commands.
    /// </summary>
    static string Play(params string[] commands) => Play(-1, commands);

    /// <summary>The first level, for a player who has finished the tutorial.</summary>
    static void Level()
    {
        // The tutorial test shows that finishing the tutorial saves infopnl as 1 and unlocks every
        // gun; setting it first skips the tutorial.
        PlayerPrefs.SetInt("infopnl", 1);
        Play(2);
    }

    /// <summary>
    /// First throws when no object has the name and takes the earliest one when names repeat, which
    /// is why Prices gathers every object called Price.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
    static string Text(string name) => Obj(name).GetComponent<Text>().text;
    /// <summary>
    /// activeInHierarchy is false under an inactive parent as well; tests use activeSelf where only
    /// the object's own flag matters.
    /// </summary>
    static bool Shown(string name) => Obj(name).activeInHierarchy;
    static T Managers<T>() => Obj("Managers").GetComponent<T>();
    static Text[] Prices() => Engine.objects.Where(o => o.name == "Price").Select(o => o.GetComponent<Text>()).ToArray();
    /// <summary>
    /// This order is the order of the six booleans compared in the tutorial test.
    /// </summary>
    static bool[] Unlocked() => new[] { "Wide", "25MM", "44MM", "100MM", "Fire", "Pause" }.Select(n => Obj(n).GetComponent<Button>().interactable).ToArray();

    static GameObject Spawn(int kind, Vector3 at)
    {
        // Clones a template from the SpawnManager's enemies array; activating it puts it in play
        // at once, unlike the pooled enemies, which start inactive.
        var enemy = (GameObject)Object.Instantiate(Managers<SpawnManager>().enemies[kind], at, Quaternion.identity);
        enemy.SetActive(true);
        return enemy;
    }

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
        // Splitting on the prefix yields one more piece than there are matches, so 6 means one
        // opened link for each of the six clicks.
        Assert.Equal(6, links.Split("[open] http").Length - 1);
        // The order matters: the interstitial is shown, a new one is requested, and only then does
        // scene 1 load.
        Assert.Contains("[ads] AdMob interstitial shown\n[ads] AdMob interstitial requested\n[scene 1: Level Selection]", Play("click Play"));
        // Reloads the menu so Escape opens the quit box again and Yes sets Engine.quit.
        Play(0, "key Escape", "click Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundSettingLastsAcrossARestartAndReachesLevelSelection()
    {
        Play(0, "click Settings", "click Sound On");
        Assert.False(Shown("Music"));
        Assert.True(Shown("Sound Off"));
        // Assigning the file to itself drops the cache, so the next read comes from disk as it
        // would after a restart.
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
        // With no damage level saved, the first row offers Level1 for 500; 700 − 500 leaves 200,
        // which is less than the 1000 for Level2, so the second click is refused and nothing
        // changes.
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
        // Row 2 is the reload row; a saved level of 2 offers Level3 for 1500, which leaves 5000 −
        // 1500 = 3500, and level 3 is the top.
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
        // Buy stays shown after this click, so Level 3 is not bought with 1500.
        Play("click Level 3", "click Buy");
        Assert.True(Shown("Buy"));
        Play("click Level 2");
        Assert.Equal("Harbour | Price:1000", Text("Title"));
        Assert.Equal(Obj("Level 2").GetComponent<RectTransform>().anchoredPosition.x, Obj("Selector").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.False(Shown("Play"));
        // 1500 − 1000 for Harbour leaves 500.
        Play("click Buy");
        Assert.Equal("500", Text("Money"));
        Assert.True(Shown("Play"));
        Play("click Play");
        Assert.True(Shown("Loading Screen"));
        // Still scene 1 after 1.9 s and scene 3 after 2.1 s, so the loading screen switches
        // between those times; the Level 2 button leads to scene 3.
        Play("wait 1.9");
        Assert.Equal(1, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void AnOwnedLevelOffersPlayAndBackReturnsToTheMenu()
    {
        // A saved Level2 of 1 makes the Level 3 button offer Play instead of Buy.
        PlayerPrefs.SetInt("Level2", 1);
        Play(1, "click Level 3");
        Assert.True(Shown("Play"));
        Assert.False(Shown("Buy"));
        Play("click Back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FirstRunTutorialUnlocksOneGunAStepThenReloadsWithoutIt()
    {
        Play(2);
        Assert.True(Shown("Info Panel"));
        Assert.False(Obj("Nodes").activeSelf);
        Assert.Equal(new[] { true, false, false, false, false, false }, Unlocked());
        // Fire is locked during the tutorial, so the host refuses to hold it.
        Assert.Contains("no button \"Fire\"", Play("hold Fire 1"));
        Play("click Next");
        Assert.Equal(new[] { false, true, false, false, false, false }, Unlocked());
        Play("click Next", "click Next");
        Assert.Equal(new[] { false, false, false, true, false, false }, Unlocked());
        Play("click Next");
        Assert.Equal(new[] { true, true, true, true, false, false }, Unlocked());
        // The last Next saves infopnl and reloads scene 2 without the tutorial.
        Assert.Contains("[scene 2: Level 1]", Play("click Next"));
        Assert.Equal(1, PlayerPrefs.GetInt("infopnl"));
        Assert.False(Shown("Info Panel"));
        Assert.True(Shown("Nodes"));
        Assert.All(Unlocked(), Assert.True);
    }

    [Fact]
    public void EachGunSetsItsColoursCrosshairZoomAndAmmunitionSlot()
    {
        Level();
        var amu = Managers<AmmunitionsManager>();
        Assert.Equal(0, amu.weaponNumber);
        // Each tuple is gun, ammunition slot and field of view; the order makes every click switch
        // from a different gun.
        foreach (var (gun, slot, zoom) in new[] { ("44MM", 1, 35), ("100MM", 2, 50), ("25MM", 0, 20) })
        {
            Play("click " + gun);
            Assert.Equal(slot, amu.weaponNumber);
            Assert.Equal(gun, amu.hellfire[slot].name);
            Assert.Equal(zoom, Camera.main.fieldOfView);
            Assert.Equal(gun + " Crosshair", Obj("Crosshair").GetComponent<Image>().sprite.name);
            foreach (var button in new[] { "Wide", "25MM", "44MM", "100MM" })
                Assert.Equal(button == gun ? Color.black : Color.red, Obj(button).GetComponent<Image>().color);
            Assert.True(Shown("Fire"));
        }
        // Starts holding fire directly, then switches to Wide while the hold is running; no
        // exception may be printed, Fire hides and the view returns to 60.
        Obj("Fire").GetComponent<Button>().onDown.Invoke();
        Assert.DoesNotContain("Exception", Play("click Wide", "wait 1"));
        Assert.False(Shown("Fire"));
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    /// <summary>
    /// Counts clones that are not enemies within 20 units of the origin, where the test tank
    /// stands.
    /// </summary>
    static int Hits() => Engine.objects.Count(o => o.name.EndsWith("(Clone)") && o.tag != "Enemy" && o.transform.position.magnitude < 20);

    [Fact]
    public void HoldingFireShootsAtTheGunsRateAndDamagesEnemiesInTheBlast()
    {
        Level();
        var tank = Spawn(0, Vector3.zero);
        tank.GetComponent<carMovementScript>().carSpeed = Vector3.zero;
        Play("click 100MM", "hold Fire 2.5");
        // Holding the 100MM for 2.5 s gives three such clones and destroys the tank; Assert.False
        // on a GameObject passes once it is destroyed.
        Assert.Equal(3, Hits());
        Assert.False(tank);
        Assert.Equal("1", Text("Score"));
        Assert.Equal("Radio: Bravo, good hit", Managers<AudioSource>().clip.name);
    }

    [Fact]
    public void BoughtUpgradesRaiseDamageRadiusAndRate()
    {
        PlayerPrefs.SetInt("25 Damage Level", 2);
        PlayerPrefs.SetInt("25 Damage Radius", 1);
        PlayerPrefs.SetInt("25 Reload Time", 1);
        Level();
        var gun = Managers<AmmunitionsManager>().hellfire[0];
        // Damage level 2, radius level 1 and reload level 1 give damage 75, radius 25 and a fire
        // rate of 0.15.
        Assert.Equal((75, 25f), (gun.damage, gun.blastRadius));
        Assert.Equal(0.15f, gun.fireRate, 3);
        var tank = Spawn(0, Vector3.zero);
        Play("hold Fire 0.02");
        // One 75-point shot within the 0.02 s hold leaves 125.
        Assert.Equal(125, tank.GetComponent<damageManager>().health);
    }

    [Fact]
    public void EnemiesComeInPooledWavesAlongTheNodePath()
    {
        Level();
        var spawner = Managers<SpawnManager>();
        // Kept before the waves start, so the NotSame check below can show that a new pool array
        // replaces it.
        var wave = spawner.pool;
        var spots = GameObject.FindGameObjectsWithTag("Spawn Point").Select(s => s.transform.position).ToArray();
        Assert.Equal(5, wave.Length);
        Assert.All(wave, e => Assert.False(e.activeSelf));
        Assert.All(wave, e => Assert.Contains(e.transform.position, spots));
        Play("wait 3.1");
        Assert.Equal(new[] { true, false, false, false, false }, wave.Select(e => e.activeSelf));
        var car = wave[0].GetComponent<carMovementScript>();
        Assert.Equal("Node 1", car.target.name);
        Play("wait 8");
        Assert.Equal("Node 1", car.previous.name);
        Assert.Contains(car.target.name, new[] { "Node 2", "Node 3" });
        Play("wait 8");
        // Each pooled enemy is either destroyed or active by now.
        Assert.All(wave, e => Assert.True(!e || e.activeSelf));
        Assert.NotSame(wave, spawner.pool);
        Assert.StartsWith("Radio: ", Managers<AudioSource>().clip.name);
        Assert.Contains(Managers<AudioSource>().clip, Managers<RadioManager>().alertClip);
    }

    [Fact]
    public void KillsPastTheThresholdsShiftTheEnemyMix()
    {
        Level();
        var score = Managers<scoreManager>();
        var spawner = Managers<SpawnManager>();
        // Five kills leave the mix at 30/90; the sixth gives 20/85, the seventh 0/80, and an
        // eighth changes nothing.
        for (int i = 0; i < 5; i++) score.nextKill(0);
        Assert.Equal(new[] { 30, 90 }, spawner.percentage);
        score.nextKill(0);
        Assert.Equal(new[] { 20, 85 }, spawner.percentage);
        score.nextKill(0);
        Assert.Equal(new[] { 0, 80 }, spawner.percentage);
        score.nextKill(0);
        Assert.Equal(new[] { 0, 80 }, spawner.percentage);
        Play("wait 18.1");
        // At 0, the next pool holds no Tank(Clone).
        Assert.DoesNotContain(spawner.pool, e => e.name == "Tank(Clone)");
    }

    [Fact]
    public void DamageShrinksAndRecoloursTheHealthBarAndAKillPays()
    {
        PlayerPrefs.SetInt("Money", 100);
        Level();
        // Far from the base, so only the direct DamageControl calls hurt it.
        var enemy = Spawn(0, new Vector3(300, 0, 300));
        Play("wait 0.1");
        var damage = enemy.GetComponent<damageManager>();
        var bar = damage.theCube;
        Assert.False(bar.activeSelf);
        // The widths fall by 0.02 per damage point: 2.8 after 60, 1.2 after 140, 1.16 after 142;
        // the 58 below brings the total to 200.
        foreach (var (hit, colour, width) in new[] { (60, "Green", 2.8f), (80, "Yellow", 1.2f), (2, "Red", 1.16f) })
        {
            damage.DamageControl(hit);
            Assert.True(bar.activeSelf);
            Assert.Equal(colour, bar.renderer.material.name);
            Assert.Equal(width, bar.transform.localScale.x, 3);
        }
        // The bar hides after about 2 s without damage.
        Play("wait 2.1");
        Assert.False(bar.activeSelf);
        damage.DamageControl(58);
        Play("wait 0.1");
        Assert.False(enemy);
        Assert.Equal("1", Text("Score"));
        // The kill raises the money from 100 to 120, on screen and in PlayerPrefs.
        Assert.Equal("120", Text("Money"));
        Assert.Equal(120, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void AnEnemyAtTheBaseShowsTheWarningUntilItsDelayEnds()
    {
        Level();
        var enemy = Spawn(1, new Vector3(300, 0, 300));
        Play("wait 0.1");
        Assert.False(Shown("Alarm Message"));
        // Moving the enemy next to the base raises the alarm, which stays up for about 3 s.
        enemy.transform.position = new Vector3(10, 0, 0);
        Play("wait 0.1");
        Assert.True(Shown("Alarm Message"));
        Play("wait 2.8");
        Assert.True(Shown("Alarm Message"));
        Play("wait 0.3");
        Assert.False(Shown("Alarm Message"));
    }

    [Fact]
    public void PauseStopsTimeUntilResumeOrQuit()
    {
        Level();
        Play("click Pause");
        Assert.True(Shown("Pause Box"));
        Assert.False(Shown("Button Panel"));
        float time = Time.time;
        Play("wait 5");
        // No game time passes while paused.
        Assert.Equal(time, Time.time);
        Play("click Resume", "wait 1");
        Assert.False(Shown("Pause Box"));
        Assert.True(Shown("Button Panel"));
        // One resumed second with a small tolerance for the frame step.
        Assert.InRange(Time.time, time + 1, time + 1.05f);
        Play("click Pause", "click Quit");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ReplayFromThePauseBoxRunsTheReloadedLevel()
    {
        Level();
        Play("click Pause", "click Replay", "wait 3.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(Shown("Pause Box"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
    }

    [Fact]
    public void AnEnemyPastTheLastNodeEndsTheGameAndKeepsTheBestScore()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        PlayerPrefs.SetInt("Money", 40);
        Level();
        var ui = Obj("UI").GetComponent<UIManager>();
        Play("wait 3");
        ui.incrementScore(2);
        // Placed where the test expects it to be past the last node, so within 2 s it is removed
        // and the game over box shows.
        var enemy = Spawn(1, new Vector3(-90, 0, -70));
        Play("wait 2");
        Assert.False(enemy);
        Assert.True(Shown("Quit Box"));
        Assert.False(Shown("Button Panel"));
        Assert.Equal(new[] { "40", "2", "4", "5" }, new[] { "Final Money", "Final Score", "Final High Score", "High Score" }.Select(Text));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
        ui.incrementScore(3);
        Spawn(1, new Vector3(-90, 0, -70));
        Play("wait 2");
        Assert.Equal(new[] { "6", "6" }, new[] { "Final High Score", "High Score" }.Select(Text));
        Assert.Equal(6, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void SwipesTurnTheCameraWithinItsClamp()
    {
        Level();
        var view = Camera.main.transform;
        // 128 px is a tenth of the 1280 width and turns 9°, so 90° per screen width; 1280 px would
        // turn 90 but the yaw stops at 40.
        Play("swipe 128 0");
        Assert.Equal(9, view.localRotation.eulerAngles.y, 1);
        Play("swipe 1280 0");
        Assert.Equal(40, view.localRotation.eulerAngles.y, 1);
        // −72 px is a tenth of the 720 height and pitches 9°; −720 stops at 30.
        Play("swipe 0 -72");
        Assert.Equal(9, view.localRotation.eulerAngles.x, 1);
        Play("swipe 0 -720");
        Assert.Equal(30, view.localRotation.eulerAngles.x, 1);
        // −2560 px reaches the other clamp, −40, which reads as 320.
        Play("swipe -2560 0");
        Assert.Equal(320, view.localRotation.eulerAngles.y, 1);
    }

    [Fact]
    public void TheGunshipCirclesTheBaseFacingIt()
    {
        Level();
        var ship = Obj("Gunship").transform;
        Play("wait 1");
        var flat = new Vector3(ship.position.x, 0, ship.position.z);
        // After one second the gunship is 80 units out at 10.8° and looks toward the origin.
        Assert.Equal(80, flat.magnitude, 2);
        Assert.Equal(10.8, Mathf.Rad2Deg * System.MathF.Atan2(flat.z, flat.x), 1);
        Assert.Equal(0, Vector3.Distance(ship.forward, (Vector3.zero - ship.position).normalized), 3);
    }

    [Fact]
    public void ExplosionsGoOffAroundTheirSpotAndClearAway()
    {
        Level();
        Play("wait 1.05");
        // One explosion after 1.05 s, within a box around the Battle Explosions spot, gone a
        // second later.
        var blast = Engine.objects.Single(o => o.name.EndsWith("(Clone)") && o.tag != "Enemy");
        var offset = blast.transform.position - Obj("Battle Explosions").transform.position;
        Assert.InRange(offset.x, -20, 20);
        Assert.InRange(offset.y, -20, 20);
        Assert.InRange(offset.z, -15, 20);
        Play("wait 1");
        Assert.False(blast);
    }

    [Fact]
    public void RadioChatterShowsItsIconWhileAClipPlays()
    {
        Level();
        Assert.False(Shown("Radio Icon"));
        // The icon follows AudioSource.isPlaying, which lasts one clip length after Play.
        Play("wait 1.1");
        Assert.True(Shown("Radio Icon"));
        Assert.Equal("Radio: Approaching the base", Managers<AudioSource>().clip.name);
        Play("wait 3");
        Assert.False(Shown("Radio Icon"));
        Play("wait 1");
        Assert.True(Shown("Radio Icon"));
        Assert.Equal("Radio: Guns hot", Managers<AudioSource>().clip.name);
    }
}
