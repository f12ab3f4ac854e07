// The game's scenes, built in code with the values that Unity's Inspector would hold. Art and sound are
// blank, named placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register be called again without duplicates. The list order gives
        // the indexes: 0 is the menu, 1 is level selection, and 2 to 4 are Levels 1 to 3, which
        // all use the same builder.
        Engine.scenes.Clear();
        Engine.scenes.Add(("Main Menu", Menu));
        Engine.scenes.Add(("Level Selection", LevelSelection));
        for (int i = 1; i <= 3; i++) Engine.scenes.Add(("Level " + i, Level));
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        // The initializer sets activeSelf directly rather than through SetActive, so building an
        // object doesn't wake any scripts.
        var go = new GameObject(name) { activeSelf = active };
        go.transform.parent = parent;
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        // Text sits on a child object of its own, named after the label; the text is empty unless
        // given.
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each button gets an Image and a Button on one new object. The click action is its only
    /// onClick listener.
    /// </summary>
    static Button Press(string name, Transform parent, UnityAction click)
    {
        var go = Make(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// Writes localPosition, which leaves the moved flag unset, so Show prints no world position
    /// for these objects until a script moves them.
    /// </summary>
    static void Box(GameObject go, Vector3 position, Vector3 size, bool trigger = false)
    {
        go.transform.localPosition = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    /// <summary>
    /// Every clip has the same length, 3.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name, length = 3 };

    static void Menu()
    {
        var menu = Make("Menu").AddComponent<menuScript>();
        var canvas = Make("Canvas").transform;
        menu.Main = Make("Main", canvas);
        // Each lambda captures that iteration's own foreach variable, so each button passes its
        // own name to buttPlug.
        foreach (var name in new[] { "Play", "Settings", "Upgrade", "More", "PrivacyPolicy", "Rate", "Plug 1", "Plug 2", "Plug 3" })
            Press(name, menu.Main.transform, () => menu.buttPlug(name));
        menu.money = Label("Money", canvas);
        menu.settingsBox = Make("Settings Box", canvas);
        menu.sOnBtn = Press("Sound On", menu.settingsBox.transform, () => menu.buttPlug("Sound On")).gameObject;
        menu.sOffBtn = Press("Sound Off", menu.settingsBox.transform, () => menu.buttPlug("Sound Off")).gameObject;
        Press("Close All", menu.settingsBox.transform, () => menu.buttPlug("Close All"));
        // The only menu box that starts hidden; the settings and upgrade boxes start active.
        menu.quitBox = Make("Quit Box", canvas, false);
        Press("Yes", menu.quitBox.transform, () => menu.buttPlug("Yes"));
        Press("No", menu.quitBox.transform, () => menu.buttPlug("No"));
        menu.sound = Make("Music");

        menu.upgradeBox = Make("Upgrade Box", canvas);
        var shop = menu.upgradeBox.AddComponent<UpgradeScript>();
        // The upgrade box shares the menu's Money label with transactionManager.
        menu.upgradeBox.AddComponent<transactionManager>().txt = menu.money;
        shop.gName = Label("Gun Name", menu.upgradeBox.transform);
        string[] guns = { "25MM", "44MM", "100MM" }, upgrades = { "Damage", "Radius", "Reload" };
        // One entry per gun, named "25MM Gun", "44MM Gun" and "100MM Gun".
        shop.guns = guns.Select(g => new GunLevel { name = g + " Gun" }).ToArray();
        shop.buttons = new UpgradeButton[3];
        for (int i = 0; i < 3; i++)
        {
            // n holds a copy of i, because the for variable is shared: without it every lambda
            // would read 3 after the loop.
            int n = i;
            Press(guns[i], menu.upgradeBox.transform, () => shop.setButtonInfo(n));
            // Button i calls upgradeWeapon(i), and its Price label becomes its child.
            var head = Press(upgrades[i], menu.upgradeBox.transform, () => shop.upgradeWeapon(n)).gameObject;
            shop.buttons[i] = new UpgradeButton { buttonHead = head, price = Label("Price", head.transform) };
        }
        Press("Close All", menu.upgradeBox.transform, () => menu.buttPlug("Close All"));
    }

    static void LevelSelection()
    {
        var select = Make("Level Selection").AddComponent<levelSelectionManager>();
        var canvas = Make("Canvas").transform;
        select.gameObject.AddComponent<transactionManager>().txt = Label("Money", canvas);
        select.title = Label("Title", canvas);
        select.target = Make("Selector", canvas).AddComponent<RectTransform>();
        string[] names = { "Desert Outpost", "Harbour", "Mountain Pass" };
        select.levels = new levelsInfo[3];
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            // Buttons sit at x = -300, 0 and 300, and the levels cost 0, 1000 and 2000. Indexes 0
            // to 2 select a level; Play sends 10 and Back sends 11 through the same method.
            var rekt = Press("Level " + (i + 1), canvas, () => select.buttPLug(n)).gameObject.AddComponent<RectTransform>();
            rekt.anchoredPosition = new Vector2(300 * i - 300, 0);
            select.levels[i] = new levelsInfo { name = names[i], rekt = rekt, price = 1000 * i };
        }
        // Buy is wired straight to moneyMan rather than through buttPLug.
        select.buyButton = Press("Buy", canvas, select.moneyMan).gameObject;
        select.playButton = Press("Play", canvas, () => select.buttPLug(10)).gameObject;
        Press("Back", canvas, () => select.buttPLug(11));
        // Like every other object here, it starts active.
        select.loadingScreen = Label("Loading Screen", canvas, "Loading...").gameObject;
        select.sound = Make("Music");
    }

    static void Level()
    {
        var ui = Make("UI").AddComponent<UIManager>();
        var canvas = Make("Canvas").transform;
        var panel = ui.buttonPanel = Make("Button Panel", canvas);
        ui.Wide = Press("Wide", panel.transform, () => ui.buttPlug("Wide")).gameObject;
        ui.Button25 = Press("25MM", panel.transform, () => ui.buttPlug("25MM")).gameObject;
        ui.Button44 = Press("44MM", panel.transform, () => ui.buttPlug("44MM")).gameObject;
        ui.Button100 = Press("100MM", panel.transform, () => ui.buttPlug("100MM")).gameObject;
        // The Fire button's onClick does nothing, so "click Fire" only advances a frame. Firing
        // comes from onDown and onUp, which the host's hold command invokes.
        var fire = Press("Fire", panel.transform, () => { });
        fire.onDown.AddListener(() => ui.buttPlug("Fire"));
        fire.onUp.AddListener(() => ui.buttPlug("Fire Over"));
        ui.fireButton = fire.gameObject;
        // Both fields get the same button object.
        ui.PauseButton = ui.pauseButton = Press("Pause", panel.transform, () => ui.buttPlug("Pause")).gameObject;
        ui.Crosshair = Make("Crosshair", canvas);
        ui.cross = ui.Crosshair.AddComponent<Image>();
        ui.score = Label("Score", canvas, "0");
        ui.money = Label("Money", canvas);
        ui.pauseBox = Make("Pause Box", canvas);
        foreach (var name in new[] { "Resume", "Quit", "Replay" }) Press(name, ui.pauseBox.transform, () => ui.buttPlug(name));
        // Unlike the menu's Quit Box, this one starts active.
        ui.quitBox = Make("Quit Box", canvas);
        ui.finalMoney = Label("Final Money", ui.quitBox.transform);
        ui.finalScore = Label("Final Score", ui.quitBox.transform);
        ui.finalHighScore = Label("Final High Score", ui.quitBox.transform);
        ui.currentHighScore = Label("High Score", ui.quitBox.transform);
        foreach (var name in new[] { "Replay", "Quit" }) Press(name, ui.quitBox.transform, () => ui.buttPlug(name));
        ui.InfoPanal = Make("Info Panel", canvas);
        ui.InfoText = Label("Info Text", ui.InfoPanal.transform);
        Press("Next", ui.InfoPanal.transform, ui.NextButtonFnc);
        ui.alarmMessage = Label("Alarm Message", canvas, "Warning: enemy at the base!").gameObject;
        ui.alarmMessage.AddComponent<timerScript>().delay = 3;
        // Builds four weapons with crosshair sprites named after them, such as "Wide Crosshair",
        // and zoom values 60, 20, 35 and 50.
        ui.weapons = new[] { ("Wide", 60), ("25MM", 20), ("44MM", 35), ("100MM", 50) }
            .Select(w => new Weapon { name = w.Item1, crosshair = new Sprite { name = w.Item1 + " Crosshair" }, zoom = w.Item2 }).ToArray();

        var ground = Make("Ground");
        ground.tag = "Terrain";
        // The box's centre is at y=-1 and its height is 2, so the ground spans y from -2 to 0, and
        // its top is at y=0.
        Box(ground, new Vector3(0, -1, 0), new Vector3(1000, 2, 1000));
        var home = Make("Base");
        // The base's box is a trigger, so an overlap with any other box makes FixedStep send
        // OnTriggerEnter to both objects' scripts.
        Box(home, Vector3.zero, new Vector3(30, 10, 30), true);
        home.AddComponent<baseScript>().ui = ui;
        var ship = Make("Gunship");
        // Starts 80 along x from the base, which matches the orbit radius set below.
        ship.transform.localPosition = new Vector3(80, 50, 0);
        var orbit = ship.AddComponent<circularBehavior>();
        orbit.origin = home.transform;
        orbit.radius = 80;
        orbit.speed = 0.2f;
        // As the ship's child, the camera follows the orbit.
        var view = Make("Main Camera", ship.transform);
        view.tag = "MainCamera";
        ui.webCam = view.AddComponent<Camera>();
        var swipe = view.AddComponent<rotatoryScript>();
        swipe.rotMultiplyer = 90;
        swipe.theClamp = new Vector3(30, 40, 0);
        // Two tagged spawn points, at (200, 0, 160) and (160, 0, 200).
        foreach (var spot in new[] { new Vector3(200, 0, 160), new Vector3(160, 0, 200) })
        {
            var point = Make("Spawn Point");
            point.tag = "Spawn Point";
            point.transform.localPosition = spot;
        }
        // Three blast prefabs, each with a one-second timerScript, are taken out of the scene.
        var blasts = new[] { "Fireball", "Smoke Burst", "Debris Blast" }.Select(name =>
        {
            var blast = Make(name);
            blast.AddComponent<timerScript>().delay = 1;
            return Engine.Prefab(blast);
        }).ToArray();
        // The scenery explosions reuse all three blast prefabs.
        var battle = Make("Battle Explosions").AddComponent<explosionScript>();
        battle.transform.localPosition = new Vector3(-150, 0, 150);
        battle.Explosion = blasts;

        // The path and the managers stay inactive until the tutorial is done.
        ui.Nodes = Make("Nodes", null, false);
        // Builds five tagged nodes named Node 1 to Node 5. Each has a 12-unit box and a Rigidbody,
        // and none of the boxes is a trigger.
        var path = new[] { (120, 120), (60, 0), (0, 60), (0, 0), (-100, -100) }.Select((p, i) =>
        {
            var go = Make("Node " + (i + 1), ui.Nodes.transform);
            go.tag = "Node";
            Box(go, new Vector3(p.Item1, 0, p.Item2), new Vector3(12, 12, 12));
            go.AddComponent<Rigidbody>();
            var node = go.AddComponent<nodeScript>();
            node.ui = ui;
            node.animalTag = "Enemy";
            return node;
        }).ToArray();
        // Node 1 leads to Node 2, or to Node 3 as the alternative. Nodes 2 and 3 both lead to Node
        // 4, which leads to Node 5; Node 5 has no neighbour.
        path[0].neighbour = path[1].gameObject;
        path[0].altNeighbour = path[2].gameObject;
        path[1].neighbour = path[2].neighbour = path[3].gameObject;
        path[3].neighbour = path[4].gameObject;

        // Placed under Nodes, so the managers share the path's inactive state.
        var managers = Make("Managers", ui.Nodes.transform);
        var amu = ui.amu = managers.AddComponent<AmmunitionsManager>();
        amu.webcam = view.transform;
        // Ammunition i takes blasts[i]: 25MM gets Fireball, 44MM gets Smoke Burst and 100MM gets
        // Debris Blast. The tuples give damage, fire rate and blast radius, for example 25, 0.25
        // and 20 for the 25MM.
        amu.hellfire = new[] { ("25MM", 25, 0.25f, 20f), ("44MM", 50, 0.5f, 25f), ("100MM", 120, 1f, 35f) }.Select((a, i) =>
            new Ammunition { name = a.Item1, damage = a.Item2, fireRate = a.Item3, blastRadius = a.Item4, explosion = blasts[i] }).ToArray();
        var spawner = managers.AddComponent<SpawnManager>();
        spawner.percentage = new[] { 30, 90 };
        spawner.timeDelay = 3;
        spawner.poolSize = 5;
        // The AudioSource is on the same object as RadioManager.
        managers.AddComponent<AudioSource>();
        var radio = managers.AddComponent<RadioManager>();
        // The radio icon starts hidden on the canvas.
        radio.icon = Make("Radio Icon", canvas, false);
        radio.icon.AddComponent<Image>();
        radio.startingClip = new[] { Clip("Radio: Approaching the base"), Clip("Radio: Guns hot"), Clip("Radio: Hostiles inbound") };
        radio.baseHitClip = Clip("Radio: Base is hit");
        radio.bravoClip = Clip("Radio: Bravo, good hit");
        radio.alertClip = new[] { Clip("Radio: New wave"), Clip("Radio: More contacts") };
        radio.randomClip = new[] { Clip("Radio: Stay sharp") };
        var score = managers.AddComponent<scoreManager>();
        score.sm = spawner;
        score.ui = ui;
        // The score manager writes to the same Money label that the level's UI shows.
        score.levelUp = new[] { 5, 15 };
        score.txt = ui.money;
        managers.AddComponent<UpgradeManager>().am = amu;

        // All enemies share one array of three materials, Green, Yellow and Red.
        var colours = new[] { "Green", "Yellow", "Red" }.Select(c => new Material { name = c }).ToArray();
        // Builds Tank, Truck and Helicopter with health 200, 100 and 150 and forward speeds 0.3,
        // 0.4 and 0.35; only the Helicopter is marked aerial.
        spawner.enemies = new[] { ("Tank", 200, 0.3f, false), ("Truck", 100, 0.4f, false), ("Helicopter", 150, 0.35f, true) }.Select(e =>
        {
            var enemy = Make(e.Item1);
            enemy.tag = "Enemy";
            Box(enemy, Vector3.zero, new Vector3(4, 3, 6));
            var car = enemy.AddComponent<carMovementScript>();
            car.nodeName = "Node";
            car.rotSpeed = 5;
            car.carSpeed = new Vector3(0, 0, e.Item3);
            car.arial = e.Item4;
            var bar = Make("Health Bar", enemy.transform);
            // The bar floats 4 above the enemy and is 4 wide; Show prints that width from
            // localScale.x.
            bar.transform.localPosition = new Vector3(0, 4, 0);
            bar.transform.localScale = new Vector3(4, 0.3f, 0.3f);
            bar.AddComponent<Renderer>();
            bar.AddComponent<timerScript>().delay = 2;
            var damage = enemy.AddComponent<damageManager>();
            damage.health = e.Item2;
            damage.theCube = bar;
            damage.rgb = colours;
            damage.sm = score;
            // Clone maps references to the copy's own parts, so each spawned enemy's theCube
            // points at its own health bar, not the prefab's.
            return Engine.Prefab(enemy);
        }).ToArray();
    }
}
