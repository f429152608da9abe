// The example's scenes, in place of the engine's scene files: each holds only the objects its
// scripts look up, named as the code names them, with blank sprites.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // The build list, from the scripts' own LoadLevel calls; the account-opening scene loads by name.
    static readonly (int? index, string name, Action build)[] BuildList =
    {
        (0, "Menu", Menu),
        (2, "Cleaning", Cleaning),
        (3, "ScreenRem", ScreenRem),
        (4, "Volt", Volt),
        (5, "AgainScreen", AgainScreen),
        (6, "Cover", Cover),
        (null, "AccOpen", AccOpen),
    };

    /// <summary>Loads a scene by build index or name, as Application.LoadLevel does.</summary>
    public static void Load(object level)
    {
        var scene = BuildList.FirstOrDefault(s => level.Equals(s.index) || level.Equals(s.name));
        if (scene.build == null)
        {
            Engine.Log("level " + level + " is not part of this project");
            return;
        }
        Engine.Load(scene.build);
        Engine.Log("scene " + scene.name);
    }

    static void Menu()
    {
        var ads = Obj("AdsManager", 0, 0).With<TsAdsManager>();
        ads.GetComponent<TsAdsManager>().GooglePackage = "com.example.phonerepair";
        Button(Obj("Play", 0, 0), null, null);
        Button(Obj("RateUs", 2, -2), ads, "RateUs");
        var dialog = Obj("ExitDialog", 10, 0).With<ExitDialog>();
        Button(Obj("Yes", -1, -1, dialog), dialog, "BtnYes");
        Button(Obj("No", 1, -1, dialog), dialog, "BtnNo");
        Button(Obj("Rate", 0, -1.5f, dialog), dialog, "BtnRate");
        Obj("HandMove", 0.5f, -0.5f).With<HandMove>();
        Obj("HandRight", 2.5f, -2.5f).With<HandRight>();
    }

    static void Cleaning()
    {
        var controller = Game<CleaningObj>();
        Phone(controller);
        Obj("Select", 0, 7);
        Button(Obj("SprayBtn", -4, 1.5f), controller, "Spray_Btn", null, true, true);
        Button(Obj("TowelBtn", -4, 0), controller, "Towel_Btn", null, false, true);
        Button(Obj("BlowerBtn", -4, -1.5f), controller, "Blower_Btn", null, false, true);
        // ToDrag's children in this order: spray, towel, blower; the spray and the blower each have
        // their mist or air as child 0.
        var tools = Obj("ToDrag", 0, 0);
        Obj("Mist", 0.3f, 0.3f, Obj("Spray", -3, 1.5f, tools, false).With<CleaningDrag>(), false);
        Obj("Towel", -3, 0, tools, false).With<CleaningDrag>();
        Obj("Air", 0.3f, 0.3f, Obj("Blower", -3, -1.5f, tools, false).With<CleaningDrag>(), false);
        var drops = Obj("Drops", 0, 0);
        for (int i = 1; i <= 3; i++) Faded(Obj("Drop" + i, 0.3f * i - 0.6f, 0.5f, drops));
        Obj("Stain", 0.2f, -0.3f);
        foreach (var sound in new[] { "SpraySound", "BlowerSound", "RubSound" }) Obj(sound, 0, 0).With<AudioSource>();
    }

    static void ScreenRem()
    {
        var controller = Game<ScreenRemObj>();
        Phone(controller);
        Button(Obj("ClipsBtn", -4, 0), controller, "BtnClicked", null, true, true);
        var corners = new[] { new Vector3(-0.8f, 1.6f, 0), new Vector3(0.8f, 1.6f, 0), new Vector3(-0.8f, -1.6f, 0), new Vector3(0.8f, -1.6f, 0) };
        var clips = corners.Select((p, i) => Piece("Clip" + (i + 1), -3, 1.5f - i, p.x, p.y)).ToArray();
        foreach (var clip in clips) clip.tag = "Slices";
        var screen = Piece("ScreenCrashed", 3, 0, 0, 0);
        for (int i = 1; i <= 2; i++) Faded(Obj("Crack" + i, 0, 0.4f * i - 0.6f, GameObject.Find("PScreenCrashed")));
        controller.GetComponent<ScreenRemObj>().Drag = clips.Append(screen).ToArray();
    }

    static void Volt()
    {
        var controller = Game<BeforeVolt>();
        Phone(controller);
        Obj("Select", 0, 7);
        Obj("Select2", 0, 4.79f);
        Obj("pointer+", 3, -2);
        Obj("pointer-", 3.5f, -2);
        Obj("SolderingGun", 5, 0);
        var volt = controller.GetComponent<BeforeVolt>();
        volt.meter = Obj("Meter", 3, 2).With<tk2dTextMesh>().GetComponent<tk2dTextMesh>();
        volt.meter.text = "00";
        var probe = Piece("Probe", -3, -1, 0.5f, -0.5f);
        volt.Drag = new[] { probe, Piece("Solder", -3, 1, -0.5f, 0.5f), probe };
    }

    static void AgainScreen()
    {
        var controller = Game<AgainScreen>();
        Phone(controller);
        var gun = Piece("Gun", -3, 0, -0.88f, 1.43f);
        Button(GameObject.Find("PGun"), controller, "BtnClicked", null, false, true);
        Obj("Glue1", -0.3f, 0).transform.localScale = new Vector3(1, 0, 1);
        Obj("Glue2", 0.3f, 0).transform.localScale = new Vector3(1, 0, 1);
        controller.GetComponent<AgainScreen>().Drag = new[] { gun, Piece("screen", 3, 0, 0, 0) };
    }

    static void Cover()
    {
        var controller = Game<CoverBtns>();
        Button(Obj("NextBtn", 3.33f, -5), controller, "OnNextBtn");
        var covers = controller.GetComponent<CoverBtns>();
        covers.Covers = Enumerable.Range(1, 3).Select(i => Obj("Cover" + i, 0, 0, null, false)).ToArray();
        for (int i = 1; i <= 3; i++) Button(Obj("CoverBtn" + i, 4, 2.5f - 1.5f * i), controller, "BtnClicked", i);
        covers.Drag = new[] { Piece("Sticker", -3, 0, 0, 0.5f) };
    }

    static void AccOpen()
    {
        var controller = Game<AccOpen>();
        var customers = Obj("CustomersAcc", 6, 0);
        foreach (var name in new[] { "JOHN", "LEAH", "SARA", "ADAM" }) Obj(name, 0, 0, customers, false);
        // The photo, the document and the ID card wait small, off to the side, until their turn.
        foreach (var (name, message) in new[] { ("Snap", "ClickSnap"), ("Docu", "ClickDoc"), ("IdCard", "IdClick") })
            Button(Obj(name, 4, 2), controller, message, null, false).transform.localScale = new Vector3(0, 0, 1);
        var hints = Obj("Indicators", 0, 0);
        Obj("Hint1", -0.979f, -1.3f, hints, false);
        Obj("Hint2", -0.93f, 1, hints, false);
        Obj("ObjToWritten", -0.5f, 0.5f).transform.localScale = new Vector3(0, 0, 1);
        Button(Obj("slip", -0.2f, 0.2f), controller, "SlipClick");
        Obj("ControllerBank", 0, 0);
        controller.GetComponent<AccOpen>().Drag = new[] { Piece("Pen", -3, -2, 0.5f, 0.5f, true), Piece("Stamp", -2, -2, 1, 0, true) };
    }

    /// <summary>
    /// What every game scene holds: the main camera, Controller with the scene's script, the
    /// particles and the sounds.
    /// </summary>
    static GameObject Game<T>() where T : MonoBehaviour
    {
        var camera = Obj("tk2dCamera", 0, 0).With<Camera>();
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -10);
        var particles = Obj("Particles", 0, 0);
        for (int i = 1; i <= 3; i++) Obj("Sparkles" + i, 0, 0, particles).With<ParticleSystem>();
        Obj("ParSound", 0, 0).With<AudioSource>();
        Obj("TouchSound", 0, 0).With<AudioSource>();
        var tasks = Obj("TaskSounds", 0, 0);
        for (int i = 1; i <= 4; i++) Obj("WellDone" + i, 0, 0, tasks).With<AudioSource>();
        return Obj("Controller", 0, 0).With<T>();
    }

    /// <summary>The phone, whose sprite the scripts swap by name, and NextBtn off screen.</summary>
    static void Phone(GameObject controller)
    {
        Obj("Mob1", 0, 0).GetComponent<tk2dSprite>().Collection.spriteNames = new[] { "phone", "pinkc", "bluec" };
        Button(Obj("NextBtn", 3.33f, -5), controller, "OnNextBtn");
    }

    /// <summary>A drag piece, hidden until it is offered, and its target "P" + name, at alpha 0.</summary>
    static GameObject Piece(string name, float x, float y, float targetX, float targetY, bool active = false)
    {
        Faded(Obj("P" + name, targetX, targetY));
        return Obj(name, x, y, null, active);
    }

    static void Faded(GameObject o)
    {
        o.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
    }

    /// <summary>A sprite object at a local position, under a parent if one is given.</summary>
    static GameObject Obj(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        o.AddComponent<tk2dSprite>();
        o.SetActive(active);
        return o;
    }

    static GameObject With<T>(this GameObject o) where T : Component
    {
        o.AddComponent<T>();
        return o;
    }

    /// <summary>
    /// Makes the object a button that sends message (with argument, if any) to target, pulsing
    /// with ScaleBtnEffect if asked; the pulse is enabled with the button.
    /// </summary>
    static GameObject Button(GameObject o, GameObject target, string message, object argument = null, bool enabled = true, bool pulse = false)
    {
        if (pulse) o.AddComponent<ScaleBtnEffect>().enabled = enabled;
        var button = o.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.messageArgument = argument;
        button.enabled = enabled;
        return o;
    }
}
