using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads the main menu scene, then turns typed commands into taps, overlay clicks and time:
///   tap &lt;button&gt;   gui &lt;label&gt;   wait &lt;seconds&gt;   quit
/// After each command an OnGUI pass runs and what changed on screen is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.WriteLine(GlobalGameOptions.IsFullVersion() ? "Full build" : "Lite build");
        Scene scene = Scene.Load();
        Dictionary<string, string> shown = new Dictionary<string, string>();
        Show(scene, shown);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (words[0] == "quit") break;
                if (words[0] == "tap")
                {
                    UIButton button = scene.Get<UIButton>(arg);
                    if (button == null) Console.WriteLine("no button named " + arg);
                    else if (!button.Tap()) Console.WriteLine(arg + " takes no input now");
                }
                else if (words[0] == "gui")
                {
                    Host.OnGUI(arg);
                    if (!Host.clickTaken) Console.WriteLine("no overlay button labelled " + arg);
                }
                else if (words[0] == "wait")
                {
                    Host.Advance(float.Parse(arg, CultureInfo.InvariantCulture));
                }
                else if (words[0] != string.Empty)
                {
                    Console.WriteLine("commands: tap <button>, gui <label>, wait <seconds>, quit");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            Show(scene, shown);
        }
        Host.Quit();
    }

    /// <summary>
    /// Prints the current panel, the texts and button states that changed, and the overlay's labels.
    /// </summary>
    private static void Show(Scene scene, Dictionary<string, string> shown)
    {
        List<string> labels = Host.OnGUI();
        UIPanel panel = scene.Get<UIPanelManager>().CurrentPanel;
        Console.WriteLine("  panel: " + (panel ? panel.name : "none"));
        // Widgets only: texts, buttons and folders (objects with no script).
        foreach (GameObject go in scene.objects.Where(o => o.GetComponent<SpriteText>() || o.GetComponent<UIButton>() || o.GetComponents<MonoBehaviour>().Length == 0))
        {
            SpriteText text = go.GetComponent<SpriteText>();
            UIButton button = go.GetComponent<UIButton>();
            string state = text ? "\"" + text.Text.Replace("\n", "\\n") + "\"" : go.activeInHierarchy ? "shown" : "hidden";
            if (button && !button.controlIsEnabled) state += ", disabled";
            string before;
            if (!shown.TryGetValue(go.name, out before) || before != state)
            {
                Console.WriteLine("  " + go.name + ": " + state);
                shown[go.name] = state;
            }
        }
        Console.WriteLine("  overlay: " + string.Join(" | ", labels.Select(l => l.Replace("\n", " "))));
    }
}
