// The console host. `dotnet run --project example -- [SceneName [key=number ...]]` (default Title;
// key=number: saved PlayerPrefs to start with) loads the scene and reads one command per line from standard
// input, printing the game's log and a state line after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        const string Help =
@"commands (one per line):
  <object> <method> [arguments]  tap/event on a scene object (name or Parent/Child); the method runs on
                                 the object's own component, else on the scene's main script
                                 (e.g. ""Start OnStart"", ""TitleManager OnSelect"", ""Stage03 OnScene"")
  <object>                       a plain tap as the scene wires it (a button's onClick, a stage object's,
                                 item box's or background's OnTap), else ""<object> OnClick""
  drag <object> <dx> <dy>        press, drag by dx,dy pixels, release (OnPress/OnDrag; OnMouse* unless a UIEventTrigger)
  wait <seconds>                 let game time pass
  pause, resume                  the app goes to the background / comes back (OnApplicationPause)
  shake                          one swing of the phone (Input.acceleration.x past -0.5, then past +0.5)
  objects                        the active objects a player could tap
  help                           this text
  quit                           leave
arguments: int, float, true/false, text (""quoted"" if it has spaces) or an object name.
after each command: the game's log, then [scene] text: <dialogue> | up: <close-up> | items: <held, * = selected>";

        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : "Title";
            // Commands are echoed only when input is piped, so a scripted run's output shows each
            // command; the prompt is shown only when typing.
            bool echo = Console.IsInputRedirected;
            GameHost.Boot(quiet: true);
            // Saved data to start with, after the scene name: key=number (PlayerPrefs.SetInt), e.g. コレクション_5=1.
            foreach (string saved in args.Skip(1)) PlayerPrefs.SetInt(saved.Split('=')[0], int.Parse(saved.Split('=')[1]));
            Console.WriteLine("Escape game host: scene " + scene + " (type 'help' for commands)");
            GameHost.Load(scene);
            Print();
            string line;
            while (true)
            {
                if (!echo) Console.Write("> ");
                line = Console.ReadLine();
                // End of input ends the host with exit code 0.
                if (line == null) break;
                line = line.Trim();
                // Blank and '#' lines are skipped without a state line, so command scripts can
                // hold comments.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (echo) Console.WriteLine("> " + line);
                if (line == "quit" || line == "exit") break;
                if (line == "help") { Console.WriteLine(Help); continue; }
                if (line == "objects") { Console.WriteLine("  " + string.Join(", ", GameHost.Objects())); continue; }
                try
                {
                    GameHost.Do(line);
                    // A non-empty LastNote means the command ran but reached no tap handler.
                    if (GameHost.LastNote != "") Console.WriteLine("  (no tap: " + GameHost.LastNote + ")");
                }
                catch (ArgumentException e)
                {
                    // Only ArgumentException is reported and the loop goes on; any other exception
                    // from a command ends the host.
                    Console.WriteLine("  ? " + e.Message);
                }
                Print();
            }
            return 0;
        }

        static void Print()
        {
            foreach (string l in GameHost.NewLog()) Console.WriteLine("  | " + l);
            Console.WriteLine(GameHost.State());
        }
    }
}
