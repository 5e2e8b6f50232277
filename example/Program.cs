// The example: the host's part for the scripts in src/ on the stand-in engine in stubs/. It builds the
// levels (Levels.cs), loads the one named by its argument (0 by default) and runs frames while it reads
// commands from standard input; README.md lists the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The first argument picks the level, and 0 is used without one; int.Parse throws for a
    /// non-number.
    /// </summary>
    public static void Main(string[] args) => Run(args.Length > 0 ? int.Parse(args[0]) : 0, Console.In, Console.Out);

    public static void Run(int level, TextReader input, TextWriter output)
    {
        Engine.Out = output;
        Engine.Build = Levels.Build;
        // Out and Build must be set first, because Load calls Build, runs Awake and prints.
        Engine.Load(level);
        Commands(input);
    }

    public static void Commands(TextReader input)
    {
        for (string line; (line = input.ReadLine()) != null;)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped.
            if (line == "" || line.StartsWith("#")) continue;
            try
            {
                // Splits off the command word and keeps the rest whole.
                var words = line.Split(' ', 2);
                if (!Command(words[0], words.Length > 1 ? words[1] : "")) Engine.Print("unknown command: " + line, true);
            }
            catch (Exception)
            {
                // Any failing command, such as a bad number or an object that is not found, is
                // reported, and reading goes on.
                Engine.Print("cannot: " + line, true);
            }
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name == "Fire1" ? "Mouse0" : name == "Jump" ? "Space" : name);

    static void Wait(float seconds)
    {
        // Rounds to whole frames of 0.02 s: wait 1 runs 50 frames, and a wait under half a frame
        // runs none.
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--) Engine.Frame();
    }

    static bool Command(string name, string rest)
    {
        var words = rest.Split(' ');
        switch (name)
        {
            case "wait": Wait(Number(rest)); break;
            case "press": Input.held.Add(Key(rest)); break;
            case "release": Input.held.Remove(Key(rest)); break;
            case "click":
                // The button is down for one frame and up the next, so GetMouseButtonDown and then
                // GetMouseButtonUp each see one edge.
                Input.held.Add(KeyCode.Mouse0);
                Engine.Frame();
                Input.held.Remove(KeyCode.Mouse0);
                Engine.Frame();
                break;
            case "mouse": Input.mousePosition = new Vector3(Number(words[0]), Number(words[1]), 0); break;
            // Puts the mouse on the pixel over the object's centre, as the main camera sees it.
            case "point": Input.mousePosition = Camera.main.WorldToScreenPoint(GameObject.Find(rest).transform.position); break;
            case "axis": Input.axes[words[0]] = Number(words[1]); break;
            case "gui": Engine.pressed = rest; break;
            case "type": Engine.typed = rest; break;
            // Takes the object name, then the message, then joins the remaining words back into
            // one string argument.
            case "send": GameObject.Find(words[0]).SendMessage(words[1], string.Join(" ", words.Skip(2))); break;
            case "show":
                foreach (var g in Engine.objects.Where(g => g.activeInHierarchy).ToList()) Engine.Print(Show(g), true);
                break;
            default: return false;
        }
        return true;
    }

    static string Show(GameObject g)
    {
        var line = g.name + " " + g.transform.position;
        // A missing component fails the pattern, so it adds nothing to the line.
        if (g.renderer is Renderer r) line += " renderer " + (r.enabled ? "on " : "off ") + r.material?.name;
        if (g.GetComponent<TextMesh>() is TextMesh t) line += " text \"" + t.text?.Replace("\n", "\\n") + "\"";
        if (g.audio is AudioSource a) line += " audio " + (a.isPlaying ? "playing" : "quiet") + " volume " + a.volume.ToString(CultureInfo.InvariantCulture);
        if (g.rigidbody is Rigidbody b) line += " rigidbody " + (b.isKinematic ? "kinematic" : "falling " + b.velocity);
        return line;
    }
}
