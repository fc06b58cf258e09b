// The engine's host loop: a 16:9 screen, level 0 then level 1 (as a splash scene would), then
// one command per input line until the input ends. Each command but wait and show is followed
// by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Commands = "commands: wait SECONDS | key KEYCODE | mouse X Y | send OBJECT MESSAGE [ARG] | show OBJECT";

    public static void Main()
    {
        // Launch runs the first frames and loads the title before the command list is printed.
        Launch();
        Console.WriteLine(Commands);
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Launch()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Scenes.Register();
        // LoadLevel only records the index, and the swap happens at the end of a frame; Advance(0)
        // still runs one frame, and that frame loads level 0 before level 1 is asked for.
        Application.LoadLevel(0);
        Time.Advance(0);
        Application.LoadLevel(1);
        // Two frames: the first ends by loading level 1, and the second gives its new behaviours
        // Start and a first Update.
        Time.Advance(2 / 60f);
    }

    public static void Execute(string line)
    {
        // Runs of spaces are dropped, so "mouse  10   20" reads as three words; a blank line gives
        // no words and runs no frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Advance rounds to whole 1/60 s frames and runs at least one: wait 0.5 runs
                    // 30 frames and wait 0 runs one. The return skips the extra frame below.
                    Time.Advance(Number(words[1]));
                    return;
                case "key":
                    // PressKey only marks the key; the frame below lets Update read GetKeyUp, and
                    // that frame clears the key at its end.
                    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "send":
                    // A fourth word becomes the message's argument, and any further words are
                    // ignored.
                    Send(Find(words[1]), words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "show":
                    Show(Find(words[1]));
                    // Show only reads state, so no frame runs.
                    return;
                default:
                    throw new FormatException();
            }
            Time.Advance(0);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            // A missing word gives IndexOutOfRangeException, an unknown key name or object gives
            // ArgumentException, and a bad number or command gives FormatException; each prints
            // the line back with the command list, and any other exception propagates.
            Console.WriteLine("? " + line + ": " + e.Message + "\n" + Commands);
        }
    }

    /// <summary>
    /// Invariant culture makes a point the decimal separator whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Turns a missing object into an ArgumentException, so Execute reports it like any other bad
    /// word.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    // A number, or the collider of the named object (as for OnTriggerEnter), or the word itself.
    static object Argument(string word) =>
        int.TryParse(word, out int n) ? n
        : float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f
        : (object)GameObject.Find(word)?.GetComponent<Collider>() ?? word;

    // Mouse and trigger messages reach only an active object whose collider is enabled.
    static void Send(GameObject target, string message, object argument)
    {
        var collider = target.GetComponent<Collider>();
        // Every other message is sent even to an inactive object or one with no collider.
        if ((message.StartsWith("OnMouse") || message.StartsWith("OnTrigger")) && !(target.activeSelf && collider != null && collider.enabled))
            Console.WriteLine(target.name + " can't be touched now");
        else
            target.SendMessage(message, argument);
    }

    static void Show(GameObject target)
    {
        var renderer = target.GetComponent<Renderer>();
        var animator = target.GetComponent<Animator>();
        // Position and angles are world values. The texture comes from sharedMaterial, which also
        // holds a renderer's own copy once material has been read. The animation part appears only
        // after a state has been faded to.
        Console.WriteLine(target.name + ": " + (target.activeSelf ? "active" : "inactive") + ", position " + target.transform.position
            + ", angles " + target.transform.eulerAngles + ", scale " + target.transform.localScale
            + (renderer == null ? "" : ", texture " + renderer.sharedMaterial.mainTexture.name)
            + (animator?.state == null ? "" : ", animation " + animator.state)
            + (target.transform.childCount == 0 ? "" : ", holds " + string.Join(" ", Enumerable.Range(0, target.transform.childCount)
                .Select(i => target.transform.GetChild(i).name))));
    }
}
