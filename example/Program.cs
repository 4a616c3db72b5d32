// The host's part that Unity's player would do: starts at the splash scene and reads one command a
// line from standard input until it ends:
//   tap OBJECT METHOD [ARG]   sends the message to the active object, as a button would, and
//                             runs two frames, so that what it opened or loaded has started
//   point X                   moves the pointer to screen x
//   wait SECONDS              runs the frames
//   show                      prints every active Text, the open overlays and the coins
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(Execute(line));
    }

    public static string Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "tap" when words.Length >= 3:
                var target = GameObject.Find(words[1]);
                if (target == null) return "no active object " + words[1] + "\n";
                target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                Host.Step();
                Host.Step();
                return "";
            case "point" when words.Length == 2:
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), Input.mousePosition.y, 0);
                return "";
            case "wait" when words.Length == 2:
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
            default:
                return "commands: tap OBJECT METHOD [ARG] | point X | wait SECONDS | show\n";
        }
    }

    static object Argument(string word)
    {
        if (int.TryParse(word, out var i)) return i;
        if (bool.TryParse(word, out var b)) return b;
        return word;
    }

    static string Show()
    {
        var text = new StringBuilder();
        foreach (Text tx in UnityEngine.Object.FindObjectsOfType(typeof(Text))) text.AppendLine(tx.gameObject.name + ": " + tx.text);
        var open = Scenes.overlays.Where(name => GameObject.Find(name) != null);
        text.AppendLine("overlays: " + string.Join(", ", open));
        text.AppendLine("coins: " + GameObject.Find("PlayerData").GetComponent<PlayerData>().coins);
        return text.ToString();
    }
}
