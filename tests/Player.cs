using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a player would type it, each test a new run from the menu.
/// </summary>
public abstract class Player
{
    readonly StringWriter log = new StringWriter();

    /// <summary>A new run of the program: the menu loaded and its first frame run.</summary>
    protected Player()
    {
        Engine.Out = log;
        Engine.Quitting = false;
        TsAdsManager.FirstTimeFlag = false;
        GameManager.Instance.Customer_Name = null;
        GameManager.Instance.mobC = 0;
        GameManager.Instance.b_ExitDialogEnable = false;
        Program.Start();
    }

    protected string Log => log.ToString();

    /// <summary>Runs the commands and gives back the lines they wrote.</summary>
    protected string Do(params string[] commands)
    {
        int start = log.GetStringBuilder().Length;
        foreach (var command in commands) Program.Run(command);
        return log.ToString().Substring(start);
    }

    protected static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static Vector3 At(string name)
    {
        return Find(name).transform.position;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }
}
