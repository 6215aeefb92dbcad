using System;
using System.IO;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        foreach (var key in Enum.GetNames<KeyCode>().Append("Fire1")) Input.Release(key);
        Input.axes.Clear();
        Input.mousePosition = new Vector2(100, 100);
        PlayerPrefs.SetInt("Level", 0);
        PlayerPrefs.SetInt("Texture", 0);
        Time.timeScale = 1;
        Billing.paid = false;
        gameplay.lvlup = eatgameplay.popshow = false;
    }

    // Runs typed lines through the host and returns what they wrote.
    static string Run(params string[] lines)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var line in lines) Program.Run(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);
    static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    static bool Active(string name) => Find(name).activeSelf;
    static string Clip(string name) => Get<Animation>(name).clip;
    static bool FamilyAI() => Get<AIfriendC>("Mate").enabled && Get<AIfriendC>("Child").enabled;

    static void Near(Vector3 v, float x, float y, float z) =>
        Assert.True(Math.Abs(v.x - x) + Math.Abs(v.y - y) + Math.Abs(v.z - z) < 0.01f, v.ToString());

    [Fact]
    public void ExpOrbGivesThePlayerExp()
    {
        Program.Load(2);
        Run("spawn ExpOrb", "run 1");
        Assert.Equal(20, Get<StatusC>("Player").exp);
    }
}
