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
        Engine.scenes.Clear();
        Engine.scenes.Add(("Main Menu", Menu));
        Engine.scenes.Add(("Level Selection", LevelSelection));
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name) { activeSelf = active };
        go.transform.parent = parent;
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Press(string name, Transform parent, UnityAction click)
    {
        var go = Make(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static void Menu()
    {
        var menu = Make("Menu").AddComponent<menuScript>();
        var canvas = Make("Canvas").transform;
        menu.Main = Make("Main", canvas);
        foreach (var name in new[] { "Play", "Settings", "Upgrade", "More", "PrivacyPolicy", "Rate", "Plug 1", "Plug 2", "Plug 3" })
            Press(name, menu.Main.transform, () => menu.buttPlug(name));
        menu.money = Label("Money", canvas);
        menu.settingsBox = Make("Settings Box", canvas);
        menu.sOnBtn = Press("Sound On", menu.settingsBox.transform, () => menu.buttPlug("Sound On")).gameObject;
        menu.sOffBtn = Press("Sound Off", menu.settingsBox.transform, () => menu.buttPlug("Sound Off")).gameObject;
        Press("Close All", menu.settingsBox.transform, () => menu.buttPlug("Close All"));
        menu.quitBox = Make("Quit Box", canvas, false);
        Press("Yes", menu.quitBox.transform, () => menu.buttPlug("Yes"));
        Press("No", menu.quitBox.transform, () => menu.buttPlug("No"));
        menu.sound = Make("Music");

        menu.upgradeBox = Make("Upgrade Box", canvas);
        var shop = menu.upgradeBox.AddComponent<UpgradeScript>();
        menu.upgradeBox.AddComponent<transactionManager>().txt = menu.money;
        shop.gName = Label("Gun Name", menu.upgradeBox.transform);
        string[] guns = { "25MM", "44MM", "100MM" }, upgrades = { "Damage", "Radius", "Reload" };
        shop.guns = guns.Select(g => new GunLevel { name = g + " Gun" }).ToArray();
        for (int i = 0; i < 3; i++)
        {
            int n = i;
            Press(guns[i], menu.upgradeBox.transform, () => shop.setButtonInfo(n));
            var head = Press(upgrades[i], menu.upgradeBox.transform, () => shop.upgradeWeapon(n)).gameObject;
            shop.buttons = (shop.buttons ?? new UpgradeButton[0]).Append(new UpgradeButton { buttonHead = head, price = Label("Price", head.transform) }).ToArray();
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
            var rekt = Press("Level " + (i + 1), canvas, () => select.buttPLug(n)).gameObject.AddComponent<RectTransform>();
            rekt.anchoredPosition = new Vector2(300 * i - 300, 0);
            select.levels[i] = new levelsInfo { name = names[i], rekt = rekt, price = 1000 * i };
        }
        select.buyButton = Press("Buy", canvas, select.moneyMan).gameObject;
        select.playButton = Press("Play", canvas, () => select.buttPLug(10)).gameObject;
        Press("Back", canvas, () => select.buttPLug(11));
        select.loadingScreen = Label("Loading Screen", canvas, "Loading...").gameObject;
        select.sound = Make("Music");
    }
}
