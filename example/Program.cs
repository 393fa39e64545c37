// The host's part: runs the scene MainMenu in frames of 0.02 s and passes on the player's clicks,
// keys and touches, read as commands from standard input, one a line, each followed by a frame.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main reads the lines and runs them, and Command turns each one into a call on the scene. Click,
/// Need and Show use reflection and object lookups to reach the game's own components.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        // The flag is checked before each ReadLine, so after the game quits the lines still
        // waiting are never read.
        Application.quitting += () => quit = true;
        // Build must run before Open, because Open loads the scene MainMenu by the name that Build
        // registers.
        Scene.Build();
        Scene.Open();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // The # test runs on the untrimmed line, so a line with a space before its # is
            // treated as a command, not a comment. Skipped lines get no echo and no frame.
            if (line.Trim() == "" || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            try
            {
                // The line is split into at most three parts, so the third part keeps its spaces.
                // For example, "click Header Foo bar baz" gives click, Header and "Foo bar baz". A
                // missing part makes the command's indexing throw, and the catch below reports it.
                Command(line.Trim().Split(new[] { ' ' }, 3));
            }
            catch (Exception e)
            {
                // Reflection in Click wraps a script's exception in a TargetInvocationException,
                // so the inner message is printed when there is one. The frame after the command
                // still runs.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Engine.Frame();
        }
    }

    public static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Click(Need(words[1]), words[2].Split(' '));
                break;
            case "type":
                // With no third word the Text is cleared; "type NameField" alone sets it to "".
                Need(words[1]).GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so the key must be spelled as the KeyCode
                // member, such as Escape.
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "axis":
                CFInput.SetAxis(words[1], Number(words[2]));
                break;
            case "level":
                LevelsMap.TapLevel(int.Parse(words[1]));
                break;
            case "fight":
                Scene.Fight(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "gauge":
                // player1Character is set by Scene.Fight, so this command needs a fight to have
                // been started.
                UFE.config.player1Character.currentGaugePoints = Number(words[1]);
                break;
            case "stun":
                // With no count, the stun lasts one frame.
                Scene.Stun(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "end":
                Scene.End(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "wait":
                // The loop starts at 1 because Main adds one frame after every command. For
                // example, "wait 0.1" gives Round(0.1 / 0.02) = 5, so 4 frames run here and Main
                // runs the 5th.
                for (int i = 1; i < Math.Round(Number(words[1]) / Engine.frameTime); i++)
                    Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "prefs":
                if (File.Exists(PlayerPrefs.path))
                    Console.Write(File.ReadAllText(PlayerPrefs.path));
                break;
            default:
                // An unknown command throws, and Main prints it as an error.
                throw new ArgumentException("no command " + words[0]);
        }
    }

    private static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same under any system locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static GameObject Need(string name)
    {
        // A failed lookup becomes an ArgumentException that names the object, rather than a null
        // that fails later.
        GameObject found = GameObject.Find(name);
        if (found == null)
            throw new ArgumentException("no active object " + name);
        return found;
    }

    /// <summary>A public method of a component on the object; the argument is read by its parameter's type.</summary>
    private static void Click(GameObject target, string[] words)
    {
        // Components are tried in order, and the first whose type has a public method of that name
        // is the only one invoked. An overloaded name makes GetMethod throw
        // AmbiguousMatchException.
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethod(words[0]);
            if (method == null)
                continue;
            // Every parameter receives the same second word. A GameObject parameter is found by
            // name; any other type is converted, so "SetVolume 0.5" passes the float 0.5. A method
            // with no parameters never reads the second word.
            object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(GameObject) ? Need(words[1])
                : Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.Invoke(component, args);
            return;
        }
        throw new ArgumentException("no method " + words[0] + " on " + target.name);
    }

    private static void Show()
    {
        // Each active object gets one line, indented two spaces per ancestor, followed by the
        // state of the components it knows.
        foreach (GameObject gameObject in Engine.ActiveObjects())
        {
            string line = "";
            for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
                line += "  ";
            line += gameObject.name;
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                if (component is Text)
                    line += " text=\"" + ((Text)component).text + "\"";
                if (component is Toggle)
                    line += " isOn=" + ((Toggle)component).isOn;
                if (component is Slider)
                    line += " value=" + ((Slider)component).value;
                if (component is Animator)
                {
                    Animator animator = (Animator)component;
                    line += " animator=" + animator.runtimeAnimatorController + " state=" + animator.state
                        + string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + p.Value));
                }
                if (component is TouchController)
                {
                    TouchController controller = (TouchController)component;
                    line += " enabled=" + controller.enabled
                        + " zones on=" + string.Join(",", Enumerable.Range(0, controller.touchZones.Length).Where(i => controller.touchZones[i].Enabled()))
                        + " shown=" + string.Join(",", Enumerable.Range(0, controller.touchZones.Length).Where(i => controller.touchZones[i].guiShown))
                        + " stick on=" + controller.sticks[0].Enabled() + " shown=" + controller.sticks[0].guiShown;
                }
            }
            Console.WriteLine(line);
        }
        // The four shared materials show which texture the menus last assigned to each.
        Console.WriteLine("materials: " + string.Join(", ", new[] { Scene.bg, Scene.ground, Scene.sky, Scene.belt }.Select(m => m.name + "=" + m.mainTexture)));
        Console.WriteLine("UFE: mode=" + UFE.gameMode + " difficulty=" + UFE.config.aiOptions.selectedDifficultyLevel
            + " cpu1=" + UFE.cpu[1] + " cpu2=" + UFE.cpu[2] + " timerPaused=" + UFE.timerPaused
            + " music=" + UFE.config.music + " sound=" + UFE.config.soundfx + " volume=" + AudioListener.volume);
    }
}
