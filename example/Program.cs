// The start: plays the engine's part for the game. It loads the scene named by the argument (menu, game or
// idnet), runs the frames and hands on the user's input, one command a line, each running at least one frame.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

Scenes.Register();
Host.LoadScene(args.Length > 0 ? args[0] : "menu");
Host.Frame();
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    string[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(numbers[i], CultureInfo.InvariantCulture);
    // A command with its numbers missing or malformed falls through to the commands line.
    bool Numbers(int count) => numbers.Length >= count
        && Array.TrueForAll(numbers, n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
    switch (words[0])
    {
        case "click" when Numbers(2): Host.Click(Number(0), Number(1)); break;
        case "press" when Numbers(2): Host.Press(Number(0), Number(1)); break;
        case "move" when Numbers(2): Host.Move(Number(0), Number(1)); break;
        case "release": Host.Release(); break;
        case "type": Host.Type(rest); break;
        case "erase": Host.Erase(); break;
        case "trigger":
            if (!Host.Trigger(rest))
                Console.WriteLine("no object is named " + rest);
            break;
        case "quit": Application.Quit(); break;
        case "wait" when Numbers(1):
            for (float left = Number(0); left > 0; left -= 1 / 60f)
            {
                Thread.Sleep(TimeSpan.FromSeconds(1 / 60f));
                Host.Frame();
            }
            break;
        case "screen":
            Host.Frame();
            foreach (Drawn drawn in Host.Drawn)
                Console.WriteLine(drawn);
            continue;
        default:
            Console.WriteLine("commands: click X Y, press X Y, move X Y, release, type TEXT, erase, wait SECONDS, trigger NAME, screen, quit");
            break;
    }
    Host.Frame();
}
if (!Host.HasQuit)
{
    Application.Quit();
    Host.Frame();
}
