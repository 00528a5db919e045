// The start: a console player doing the engine's part. It builds the scenes, runs frames and takes
// one typed command a line (see README.md); after each it prints the scene, the buttons one could
// tap, the visible labels and the shown sprites.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.echo = Console.WriteLine;
        Engine.LoadPrefs(args.Length > 0 ? args[0] : "player.prefs");
        Start();
        Show();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line);
            }
            catch (FormatException)
            {
                Engine.Print("not a number: " + line);
            }
            Show();
        }
    }

    /// <summary>Launches the game in IntroScene and runs the frames that take it on to the menu.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.LoadNow("IntroScene");
        Engine.Wait(0.1f);
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case "tap":
                if (!Engine.Tap(arg)) Engine.Print("no button " + arg + " to tap");
                break;
            case "swipe":
                var middle = new Vector3(Engine.screenWidth / 2f, Engine.screenHeight / 2f);
                Engine.Drag(middle, middle + new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0), 5);
                break;
            case "wait":
                Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "key":
                if (Enum.TryParse<KeyCode>(arg, true, out var key)) Engine.Press(key);
                else Engine.Print("no key " + arg);
                break;
            case "answer":
                if (!NativeDialog.Answer(arg.ToUpperInvariant())) Engine.Print("no open dialog takes " + arg);
                break;
            case "prefs":
                foreach (var p in Engine.prefs.OrderBy(p => p.Key)) Engine.Print("pref: " + p.Key + " = " + p.Value);
                break;
            case null:
                break;
            default:
                Engine.Print("commands: tap NAME, swipe DX, wait SECONDS, key A|Escape, answer RESULT, prefs, quit");
                break;
        }
    }

    static void Show()
    {
        if (Engine.quit) return;
        Engine.Print("scene: " + Engine.loadedLevel);
        Engine.Print("buttons: " + string.Join(", ", Engine.Tappable().Select(c => c.name)));
        Engine.Print("labels: " + string.Join(", ", Engine.Active<TextMesh>().Select(t => t.name + " " + t.text)));
        Engine.Print("sprites: " + string.Join(", ", Engine.Active<SpriteRenderer>().Where(s => s.sprite).Select(s => s.name + " " + s.sprite.name)));
    }
}
