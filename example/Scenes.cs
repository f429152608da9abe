// The example's scenes, in place of the engine's scene files: each holds only the objects its
// scripts look up, named as the code names them, with blank sprites.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // The build list, from the scripts' own LoadLevel calls; the account-opening scene loads by name.
    static readonly (int index, string name, Action build)[] BuildList =
    {
        (0, "Menu", Menu),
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

    /// <summary>Makes the object a button that sends message (with argument, if any) to target.</summary>
    static GameObject Button(GameObject o, GameObject target, string message, object argument = null, bool enabled = true)
    {
        var button = o.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.messageArgument = argument;
        button.enabled = enabled;
        return o;
    }
}
