/*
 * Drives the game from text. Launch builds the scene and runs one frame. Each later line is split
 * on spaces and handled as one command: it advances the engine by whole 1/60-second frames, feeds
 * a touch, calls a script method by name, fakes a collision with the head, prints what is shown,
 * or prints saved settings. The send, touch and collide commands each end by running one frame, so
 * the scripts' Update sees their effect. A bad number, an unknown command or a wrong word count
 * writes an error to standard error and changes nothing in the game.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, runs the first frame, then reads one command a line from standard input
/// until its end or until Application.Quit. The commands are listed in the README.
/// </summary>
public static class Program
{
    /// <summary>
    /// The length of one frame in seconds. wait uses it to turn seconds into a frame count, and
    /// Engine.Frame receives it as Time.deltaTime.
    /// </summary>
    const float FrameLength = 1f / 60;

    public static void Main()
    {
        Launch();
        string line;
        // hasQuit is tested before each read, so once a command calls Application.Quit the rest of
        // the input is never read or run.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Builds the scene and runs its first frame.</summary>
    public static Scene Launch()
    {
        var scene = new Scene();
        // Start is only called from a frame, so this frame runs every script's Start before any
        // command arrives.
        Engine.Frame(FrameLength);
        return scene;
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries lets words be separated by several spaces. A blank or space-only line
        // gives no words, so FirstOrDefault is null and the line is ignored.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "wait" when words.Length == 2:
                    // Seconds become frames by rounding: wait 0.5 is 0.5 / (1/60) ≈ 30 frames.
                    // wait 0.005 rounds to 0 and runs none, and a negative time also runs none.
                    for (var frames = Math.Round(Number(words[1]) / FrameLength); frames > 0; frames--) Engine.Frame(FrameLength);
                    return;
                case "touch" when words.Length == 3:
                    // The touch lasts exactly one frame: it is set before the frame and cleared
                    // after it, so later frames see touchCount 0. Both numbers are parsed first,
                    // so a bad one throws before Input changes.
                    Input.touches = new[] { new Touch { phase = TouchPhase.Moved,
                        position = new Vector2(Number(words[1]), Number(words[2])) } };
                    Engine.Frame(FrameLength);
                    Input.touches = new Touch[0];
                    return;
                // A fourth word goes as an int when it parses as one and as a float otherwise, so
                // 4 and 4.5 reach the method as different types. With three words the value is
                // null, which a method without parameters never receives.
                case "send" when words.Length == 3 || words.Length == 4:
                    var target = Find(words[1]);
                    // Find has already written the error for a missing or inactive object, and no
                    // frame is run then.
                    if (target == null) return;
                    if (words.Length == 3) target.SendMessage(words[2]);
                    else if (int.TryParse(words[3], out var whole)) target.SendMessage(words[2], whole);
                    else target.SendMessage(words[2], Number(words[3]));
                    Engine.Frame(FrameLength);
                    return;
                // GameObject.Find returns null for an inactive head, and the collision then
                // carries no object.
                case "collide" when words.Length == 2:
                    // The physics engine's part: the object touches the head.
                    Find(words[1])?.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Head") });
                    Engine.Frame(FrameLength);
                    return;
                case "show" when words.Length == 1:
                    Show();
                    return;
                // prefs has no word-count guard: it takes any number of keys, none included.
                case "prefs":
                    foreach (var key in words.Skip(1))
                    {
                        var text = PlayerPrefs.GetString(key);
                        // GetString gives an empty text for a missing key or an int key, so such
                        // keys fall back to GetInt, which gives 0 when nothing is saved.
                        Console.WriteLine(key + " = " + (text != "" ? text : PlayerPrefs.GetInt(key).ToString()));
                    }
                    return;
                default:
                    // Known commands with the wrong number of words also land here, such as wait
                    // with no time.
                    Console.Error.WriteLine("error: not a command: " + line);
                    return;
            }
        }
        catch (FormatException)
        {
            // Only float.Parse inside Number throws this; int.TryParse never does.
            Console.Error.WriteLine("error: not a number: " + line);
        }
    }

    /// <summary>
    /// Invariant culture makes the dot the decimal separator whatever the machine's locale.
    /// </summary>
    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        // Inactive objects are not found. The caller gets null after the error is written.
        if (found == null) Console.Error.WriteLine("error: no active object " + name);
        return found;
    }

    /// <summary>One line per active object that the screen shows something of.</summary>
    static void Show()
    {
        // Walks Engine.Objects in creation order, so the lines follow the order the scene built
        // the objects.
        foreach (var shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            // A part is listed only for a component the object has, tagged on or off by its
            // enabled flag. An object with none of these five components prints nothing.
            var parts = new[]
            {
                Part(shown.GetComponent<Canvas>(), canvas => "canvas"),
                Part(shown.GetComponent<Text>(), text => "text \"" + text.text + "\""),
                Part(shown.GetComponent<Image>(), image => "image " + image.sprite?.name + " " + image.color),
                Part(shown.GetComponent<SpriteRenderer>(), sprite => "sprite " + sprite.sprite?.name + " " + sprite.color),
                Part(shown.GetComponent<AudioSource>(), audio => "audio"),
            }.Where(part => part != null).ToList();
            // Positions print through Vector3.ToString with two decimals, for example (0.00,
            // -2.00, 0.00).
            if (parts.Count > 0) Console.WriteLine(shown.name + " " + shown.transform.position + ": " + string.Join("; ", parts));
        }
    }

    static string Part<T>(T part, Func<T, string> describe) where T : Behaviour
    {
        // A missing component gives null, which Show filters out.
        return part == null ? null : describe(part) + (part.enabled ? " on" : " off");
    }
}
