// The host's part, which Unity plays on a device: it registers the scenes, loads scene 0, runs the
// frame loop and passes on a player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Printed both for an unknown command word and by Main when a command's arguments can't be
    /// parsed.
    /// </summary>
    const string Usage = "commands: click NAME, hold NAME SECONDS, key NAME, swipe DX DY, wait SECONDS, show";

    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        // Reading stops at the end of input or as soon as a script sets Engine.quit. A bad number,
        // an unknown key name or a missing argument throws one of the caught types, so only the
        // usage line is printed and the next line is read.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            try { Command(line); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine(Usage); }
    }

    /// <summary>click NAME, hold NAME SECONDS, key NAME, swipe DX DY, wait SECONDS or show.</summary>
    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Echoes the command with its spacing normalised to single spaces, so the output reads as
        // a transcript.
        Console.WriteLine("> " + string.Join(" ", words));
        // name joins everything after the command word, so names with spaces such as "Plug 1"
        // work; most also drops the last word. For "hold Fire 2", most is "Fire" and the 2 is read
        // by Number(1).
        string name = string.Join(" ", words.Skip(1)), most = string.Join(" ", words.Skip(1).SkipLast(1));
        // Counts from the end: Number(1) is the last word and Number(2) the one before it. The
        // invariant culture makes "0.5" parse the same in every locale. With too few words it
        // reaches the command word itself, and parsing that throws.
        float Number(int i) => float.Parse(words[words.Length - i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "click":
                // A missing button is reported but a frame still passes.
                Press(name)?.onClick.Invoke();
                Engine.Frame();
                break;
            case "hold":
                var button = Press(most);
                // Without a button no time passes at all, unlike a failed click.
                if (button == null) break;
                button.onDown.Invoke();
                Wait(Number(1));
                button.onUp.Invoke();
                Engine.Frame();
                break;
            case "key":
                // The key counts as down for exactly one frame, because the set is cleared right
                // after it.
                Input.keysDown.Add(Enum.Parse<KeyCode>(name, true));
                Engine.Frame();
                Input.keysDown.Clear();
                break;
            case "swipe":
                Swipe(Number(2), Number(1));
                break;
            case "wait":
                Wait(Number(1));
                break;
            case "show":
                // Starts from root objects only; Show walks down to the children itself.
                foreach (var go in Engine.objects.Where(o => o.transform.parent == null).ToArray()) Show(go, "");
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>The active, interactable button of that name.</summary>
    static Button Press(string name)
    {
        // Where two active buttons share a name, the one created first wins, since the list keeps
        // creation order.
        var button = Engine.Active<Button>().FirstOrDefault(b => b.name == name && b.interactable);
        if (button == null) Console.WriteLine($"no button \"{name}\" to press");
        return button;
    }

    static void Wait(float seconds)
    {
        // The frame count is the rounded ratio to the fixed frame time: "wait 0.5" gives 25
        // frames. The loop stops early once a script quits.
        for (int i = 0; i < Math.Round(seconds / Engine.frameTime) && !Engine.quit; i++) Engine.Frame();
    }

    /// <summary>One finger from the screen's centre, dragged over five frames, then lifted.</summary>
    static void Swipe(float dx, float dy)
    {
        // Runs seven frames: i=0 begins at the centre, i=1..5 move by fifths, and i=6 ends at the
        // full offset because k is capped at 1. For "swipe 100 0" the x offsets are 0, 20, 40, 60,
        // 80, 100, 100.
        for (int i = 0; i <= 6; i++)
        {
            float k = Math.Min(i, 5) / 5f;
            var phase = i == 0 ? TouchPhase.Began : i < 6 ? TouchPhase.Moved : TouchPhase.Ended;
            Input.touches = new[] { new Touch { fingerId = 0, phase = phase, position = new Vector2(Screen.width / 2 + dx * k, Screen.height / 2 + dy * k) } };
            Engine.Frame();
        }
        // Later frames see no finger on the screen.
        Input.touches = new Touch[0];
    }

    /// <summary>What the screen would show: the active objects and what they hold.</summary>
    static void Show(GameObject go, string indent)
    {
        // An inactive object hides its whole subtree.
        if (!go.activeInHierarchy) return;
        string line = indent + go.name;
        var text = go.GetComponent<Text>();
        if (text) line += $" \"{text.text.Replace("\n", " / ")}\"";
        var image = go.GetComponent<Image>();
        if (image) line += $" [{image.color}{(image.sprite ? " " + image.sprite.name : "")}]";
        var button = go.GetComponent<Button>();
        if (button && !button.interactable) line += " (locked)";
        var rect = go.GetComponent<RectTransform>();
        if (rect) line += " at " + rect.anchoredPosition;
        // Shown only once something has used the position setter; localPosition writes don't set
        // the flag.
        if (go.transform.moved) line += " at " + go.transform.position;
        if (go.renderer) line += $" [{go.renderer.material?.name}, width {go.transform.localScale.x:0.##}]";
        var sound = go.GetComponent<AudioSource>();
        if (sound && sound.isPlaying) line += $" playing \"{sound.clip.name}\"";
        var camera = go.GetComponent<Camera>();
        if (camera) line += $" field of view {camera.fieldOfView}, turned {go.transform.localRotation.eulerAngles}";
        Console.WriteLine(line);
        foreach (var child in go.transform.children.ToArray()) Show(child.gameObject, indent + "  ");
    }
}
