// The start: plays the part of the Unity host. It loads build index 0, the menu, as the engine
// does, then reads commands from standard input, one a line, and runs 60 frames to a second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game from text: Main starts the menu scene, then passes each line of standard input
/// to Run until the engine quits or input ends. Run acts on the first word and then advances
/// frames, so scripts react to each click, key or message before the next command. Lookup, Number
/// and FrameCount turn arguments into objects, invariant-culture floats and frame counts. Bad
/// arguments and unknown names are logged rather than thrown.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the menu and runs its first frame, as the engine does at start.</summary>
    public static void Start()
    {
        // Must be set before the first frame so that a script's Application.LoadLevel reaches
        // Scenes.Load when the frame ends.
        Engine.LevelLoader = Scenes.Load;
        Scenes.Load(0);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        try
        {
            switch (word[0])
            {
                case "scene":
                    // A numeric word is boxed as an int to match a build index; any other word
                    // matches a scene name, so "scene 2" and "scene Cleaning" load the same scene.
                    Scenes.Load(int.TryParse(word[1], out var index) ? index : (object)word[1]);
                    Frames(1);
                    break;
                case "customer": GameManager.Instance.Customer_Name = word[1]; break;
                case "phone": GameManager.Instance.mobC = int.Parse(word[1]); break;
                case "click":
                    var button = Lookup(word[1]).GetComponent<tk2dButton>();
                    if (button == null) Engine.Log(word[1] + " is no button");
                    else button.Click();
                    Frames(1);
                    break;
                case "drag": Drag(Lookup(word[1]), Number(word[2]), word.Skip(3).Select(Number).ToArray()); break;
                case "key":
                    // The key is held for one frame only, so Input.GetKey sees it once.
                    Engine.Keys.Add(Enum.Parse<KeyCode>(word[1]));
                    Frames(1);
                    Engine.Keys.Clear();
                    break;
                case "wait": Frames(Number(word[1])); break;
                case "send":
                    // The optional fourth word becomes an int argument; without it the method gets
                    // null.
                    Lookup(word[1]).SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : (object)null);
                    Frames(1);
                    break;
                case "show": Show(Lookup(word[1])); break;
                default: Engine.Log("unknown command " + word[0] + ": scene, customer, phone, click, drag, key, wait, send or show"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Reached when a word is missing, a number is unparsable or a key name is not a
            // KeyCode.
            Engine.Log("usage: scene NAME|N, customer NAME, phone N, click NAME, drag NAME SEC X Y [X Y ...], key NAME, wait SEC, send NAME METHOD [INT], show NAME");
        }
        catch (KeyNotFoundException e)
        {
            Engine.Log("no object " + e.Message);
        }
    }

    /// <summary>An object by name, the active one first: the host, unlike the scripts, sees hidden ones too.</summary>
    static GameObject Lookup(string name)
    {
        // Active objects sort first because false orders before true, and OrderBy is stable, so
        // scene order holds within each group.
        return Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name) ?? throw new KeyNotFoundException(name);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>60 frames to a second, and at least one.</summary>
    static int FrameCount(float seconds)
    {
        // For example, 0.5 seconds gives 30 frames, while 0 gives 1.
        return Math.Max(1, (int)Math.Round(seconds * 60));
    }

    static void Frames(float seconds)
    {
        // Stops early once a script has called Application.Quit.
        for (int i = FrameCount(seconds); i > 0 && !Engine.Quitting; i--) Engine.Frame();
    }

    /// <summary>Presses on the piece, moves the mouse through each world point, a leg in the given seconds, and releases.</summary>
    static void Drag(GameObject piece, float seconds, float[] points)
    {
        var camera = Camera.main;
        var at = piece.transform.position;
        if (camera != null) Input.mousePosition = camera.WorldToScreenPoint(at);
        // Press refuses an inactive piece or one without a BoxCollider, and no mouse moves are
        // made.
        if (camera == null || !Engine.Press(piece))
        {
            Engine.Log(piece.name + " can't be pressed");
            return;
        }
        int frames = FrameCount(seconds);
        // Points are read as x,y pairs, and an odd trailing value is ignored; every leg takes the
        // same number of frames.
        for (int p = 0; p + 1 < points.Length; p += 2)
        {
            var to = new Vector3(points[p], points[p + 1], at.z);
            for (int f = 1; f <= frames; f++)
            {
                // For example, moving from (0,0) to (3,0) over 30 frames puts the mouse at world
                // (1.5,0) on frame 15.
                Input.mousePosition = camera.WorldToScreenPoint(at + (to - at) * ((float)f / frames));
                Engine.Frame();
            }
            at = to;
        }
        Engine.Release();
        // One more frame lets deferred destroys and any requested level load follow OnMouseUp.
        Engine.Frame();
    }

    static void Show(GameObject o)
    {
        var sprite = o.GetComponent<tk2dSprite>();
        var text = o.GetComponent<tk2dTextMesh>();
        var button = o.GetComponent<tk2dButton>();
        // ElementAtOrDefault gives null for a sprite id past the name list, which is shown as
        // "blank".
        Engine.Log(o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", at " + o.transform.position + ", scale " + o.transform.localScale
            + (sprite == null ? "" : ", sprite " + (sprite.Collection.spriteNames.ElementAtOrDefault(sprite.spriteId) ?? "blank") + ", colour " + sprite.color)
            + (text == null ? "" : ", text " + text.text)
            + (button == null ? "" : ", button " + (button.enabled ? "on" : "off")));
    }
}
