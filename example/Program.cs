// The example plays Unity's part: it builds the scene, starts it, then reads commands, one a line:
// click Script.Method [text], on Name, off Name, wait N, show.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Trim());
        }
    }

    static void Run(string line)
    {
        var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        var command = words.Length > 0 ? words[0] : "";
        var argument = words.Length > 1 ? words[1] : "";
        if (command == "click") { Click(argument, words.Length > 2 ? words[2] : null); }
        else if ((command == "on" || command == "off") && Scene.Objects.ContainsKey(argument)) { Scene.Objects[argument].SetActive(command == "on"); }
        else if (command == "wait" && double.TryParse(argument, out var seconds)) { Host.Advance(seconds); }
        else if (command == "show") { Show(); }
        else if (line != "") { Console.WriteLine("No such command or name: " + line); }
    }

    static void Click(string button, string text)
    {
        var parts = button.Split('.');
        var script = Scene.Scripts.FirstOrDefault(s => s.GetType().Name == parts[0]);
        var method = parts.Length == 2 ? script?.GetType().GetMethod(parts[1]) : null;
        if (method == null)
        {
            Console.WriteLine("No such button: " + button);
            return;
        }
        // The coin packs are the store's callbacks after a paid purchase: the store is asked first.
        if (script is Rate && method.Name.StartsWith("Buy") && !Store.Buy(method.Name))
        {
            return;
        }
        var parameters = method.GetParameters();
        var arguments = parameters.Select(p => p.ParameterType == typeof(string) ? (object)text : new Product()).ToArray();
        method.Invoke(script, arguments);
    }

    static void Show()
    {
        // The active objects, and the texts of the hidden ones (in Unity they stand on the panels).
        foreach (var o in Scene.Objects.Values.Where(o => o.activeSelf || o.GetComponent<Text>()?.text.Length > 0))
        {
            var text = o.GetComponent<Text>();
            var scale = o.transform.localScale;
            Console.WriteLine(o.name + (text != null ? ": " + text.text : "") + (scale.x != 1 || scale.y != 1 || scale.z != 1 ? " scale " + scale : "") + (o.activeSelf ? "" : " (hidden)"));
        }
        Console.WriteLine("PlayerPrefs:");
        foreach (var pref in File.ReadAllLines("PlayerPrefs.txt"))
        {
            Console.WriteLine("  " + pref);
        }
    }
}
