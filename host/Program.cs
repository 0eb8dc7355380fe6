// The start. A Unity game has no Main: the engine loads the first scene and feeds it input. This
// host does that part: it registers the scene builders, loads the Menu and reads typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from a console in place of an engine loop. Main registers the two scene
/// builders, starts loading Menu and steps two frames. It then passes each typed line to Execute
/// until Execute returns false, input ends or game code sets Engine.quitRequested. Execute splits a
/// line into words and dispatches on the lower-cased first word. Click, call, key, touch and
/// release inject input or invoke game code and then step at least one frame so the result is
/// processed, while show and prefs only print state and wait advances time by a given number of
/// seconds.
/// </summary>
public static class Program
{
    const string Help = "Commands: click BUTTON | call OBJECT METHOD [ARG] | key KEYCODE | touch X Y | release | wait SECONDS | show | prefs | quit";

    static void Main()
    {
        // Registration must come first: LoadSceneAsync is given only the name "Menu", which
        // resolves through the builders registered here.
        Register();
        SceneManager.LoadSceneAsync("Menu");
        // The load is asynchronous, so frames are stepped before the prompt appears and the first
        // command can be read.
        Engine.Frame();
        Engine.Frame();
        Console.WriteLine("Menu loaded. " + Help);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
            if (!Execute(line)) break;
    }

    public static void Register()
    {
        SceneManager.RegisterScene("Menu", Scenes.Menu);
        SceneManager.RegisterScene("GamePlay", Scenes.GamePlay);
    }

    /// <summary>Runs one typed command; false once the game should end.</summary>
    public static bool Execute(string line)
    {
        // A null separator array splits at any whitespace, and RemoveEmptyEntries drops the gaps,
        // so "  click   Play " gives ["click", "Play"]; a blank line gives no words and is
        // ignored.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string command = words[0].ToLowerInvariant();
        float x = 0, y = 0;
        // The when-clauses check the word count, and for touch and wait that the numbers parse. A
        // command that fails its clause falls to default and gets the help text; for example,
        // "wait -1" fails x >= 0.
        switch (command)
        {
            case "click" when words.Length == 2:
                Click(words[1]);
                break;
            case "call" when words.Length == 3 || words.Length == 4:
                Call(words[1], words[2], words.Length == 4 ? words[3] : null);
                break;
            case "key" when words.Length == 2:
                // Enum.TryParse also accepts plain numbers, so IsDefined rejects text such as
                // "9999" that parses but names no KeyCode; name matching ignores case.
                if (!Enum.TryParse(words[1], true, out KeyCode key) || !Enum.IsDefined(typeof(KeyCode), key))
                    return Say("Unknown key: " + words[1] + " (keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")");
                Input.PressKey(key);
                Engine.Frame();
                break;
            // x and y are set through out parameters inside the when-clause; touch and release
            // both use touch index 0.
            case "touch" when words.Length == 3 && Number(words[1], out x) && Number(words[2], out y):
                Input.SetTouch(0, new Vector2(x, y));
                Engine.Frame();
                break;
            case "release":
                Input.ReleaseTouch(0);
                Engine.Frame();
                break;
            case "wait" when words.Length == 2 && Number(words[1], out x) && x >= 0:
                Engine.Run(x);
                break;
            case "show":
                Show();
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + " = " + pair.Value);
                break;
            case "quit":
                return false;
            default:
                return Say("Cannot read '" + line.Trim() + "'. " + Help);
        }
        // Game code may request quit during the frames a command ran, which ends the loop in Main.
        return !Engine.quitRequested;
    }

    /// <summary>
    /// Returns true so error paths can write "return Say(...)" and keep reading commands.
    /// </summary>
    static bool Say(string text)
    {
        Console.WriteLine(text);
        return true;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same under any machine locale; NumberStyles.Float
    /// allows a sign, a decimal point and an exponent.
    /// </summary>
    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>Presses a button on the screen. A frame runs first: a panel is drawn before it can be pressed.</summary>
    static void Click(string name)
    {
        Engine.Frame();
        // Several objects may share a name; the first active one that carries a Button is used,
        // and matches that are inactive or have no Button are skipped.
        Button button = Engine.Objects().Where(go => go.name == name && go.activeInHierarchy)
            .Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
        {
            Say("No button '" + name + "' on the screen.");
            return;
        }
        if (!button.interactable)
        {
            Say("'" + name + "' cannot be pressed now.");
            return;
        }
        // Exceptions from listeners are reported instead of thrown, so one failing handler does
        // not end the session.
        try { button.onClick.Invoke(); }
        catch (Exception e) { Engine.Report(e); }
        Engine.Frame();
    }

    static void Call(string objectName, string methodName, string argument)
    {
        Engine.Frame();
        // GameObject.Find returns only active objects, so an object under a hidden panel is
        // reported as missing.
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Say("No active object '" + objectName + "'.");
            return;
        }
        foreach (Component component in target.GetComponents<Component>())
        {
            // Methods are matched only by name and by parameter count (none without an argument,
            // one with it). The first component with a match is used, and for overloads only the
            // first found is tried.
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null) continue;
            object[] args = null;
            if (argument != null)
            {
                // The argument text is converted to the parameter type under invariant culture, so
                // "3" fits an int and "0.5" fits a float. Text that fails to parse prints a
                // message and nothing is invoked.
                try { args = new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) }; }
                catch (FormatException) { Say("'" + argument + "' does not fit " + methodName + "."); return; }
            }
            try { method.Invoke(component, args); }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
            Engine.Frame();
            return;
        }
        Say("'" + objectName + "' has no method " + methodName + (argument == null ? "()" : "(ARG)") + ".");
    }

    /// <summary>The screen: active UI objects with their text, values and button state.</summary>
    static void Show()
    {
        Console.WriteLine("[" + Engine.sceneName + ", " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s]");
        // Only root objects named "Canvas" are printed, so objects outside a Canvas never appear.
        foreach (GameObject root in Engine.Objects().Where(go => go.transform.parent == null && go.name == "Canvas"))
            Show(root.transform, 0);
    }

    static void Show(Transform t, int depth)
    {
        // activeSelf is checked, so a hidden panel is skipped together with its whole subtree.
        if (!t.gameObject.activeSelf) return;
        string line = new string(' ', depth * 2) + t.name;
        if (t.localPosition != Vector3.zero) line += " at " + t.localPosition;
        Text text = t.GetComponent<Text>();
        if (text != null) line += ": \"" + text.text + "\"";
        Slider slider = t.GetComponent<Slider>();
        if (slider != null) line += " [" + slider.value.ToString("0.###", CultureInfo.InvariantCulture) + " of " + slider.maxValue.ToString("0.###", CultureInfo.InvariantCulture) + "]";
        Image image = t.GetComponent<Image>();
        // Only partial fills are printed; a fillAmount of 0.25 shows as "[filled 25%]".
        if (image != null && image.fillAmount < 1) line += " [filled " + image.fillAmount.ToString("0%", CultureInfo.InvariantCulture) + "]";
        if (image != null && image.color == Color.black) line += " [black]";
        Button button = t.GetComponent<Button>();
        if (button != null) line += button.interactable ? " [button]" : " [button, not interactable]";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
