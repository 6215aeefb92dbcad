/*
 * Drives the scripts end to end through the example host: each test loads a scene with
 * Program.Load, feeds command lines through Run, which captures what they print, and then reads
 * objects back from Engine.scene. The engine, input, prefs and flags are static, so the
 * constructor, run by xUnit before each test, resets keys, axes, mouse, the Level and Texture
 * prefs, time scale, billing and both flags, and the assembly attribute keeps tests from
 * overlapping. Vectors are compared with a small tolerance because each frame adds float steps of
 * 0.02 seconds.
 */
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
        // Release ignores keys not held, so every key name plus the button Fire1 can be cleared.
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

    /// <summary>
    /// Unlike GameObject.Find this also sees inactive objects, and gives null when no object has
    /// the name, which the Null checks rely on.
    /// </summary>
    static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);
    static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    static bool Active(string name) => Find(name).activeSelf;
    static string Clip(string name) => Get<Animation>(name).clip;
    static bool FamilyAI() => Get<AIfriendC>("Mate").enabled && Get<AIfriendC>("Child").enabled;

    /// <summary>
    /// Passes when the summed absolute differences stay under 0.01, and shows the vector on
    /// failure.
    /// </summary>
    static void Near(Vector3 v, float x, float y, float z) =>
        Assert.True(Math.Abs(v.x - x) + Math.Abs(v.y - y) + Math.Abs(v.z - z) < 0.01f, v.ToString());

    [Fact]
    public void FreeCameraLocksTheCursorAndMovesForward()
    {
        Program.Load(1);
        Assert.Equal(CursorLockMode.Locked, CFCursor.lockState);
        // Fifty frames of 0.02 seconds are one second, so the expected 20 units mean 20 units a
        // second from the start at (0, 2, 0).
        Run("axis Vertical 1", "run 50");
        Near(Find("Camera").transform.position, 0, 2, 20);
    }

    [Fact]
    public void FreeCameraSpeedsClimbFloorLookAndOffScreen()
    {
        Program.Load(1);
        var camera = Find("Camera").transform;
        // Both speed keys give 60 in a second, three times the plain speed; LeftControl alone then
        // adds 5.
        Run("axis Vertical 1", "hold LeftShift", "hold LeftControl", "run 50");
        Near(camera.position, 0, 2, 60);
        Run("release LeftShift", "run 50");
        Near(camera.position, 0, 2, 65);
        Run("release LeftControl", "axis Vertical 0", "hold E", "run 50");
        Near(camera.position, 0, 22, 65);
        // E climbs 20 in a second, but two seconds of Q only bring the camera from 22 down to 1,
        // so it must stop there.
        Run("release E", "hold Q", "run 100");
        Near(camera.position, 0, 1, 65);
        // Thirty frames of Mouse X turn forward from +z to +x, a quarter turn; 100 frames of Mouse
        // Y end looking straight up, so the pitch stops at 90 degrees.
        Run("release Q", "axis Mouse X 1", "run 30");
        Near(camera.forward, 1, 0, 0);
        Run("axis Mouse X 0", "axis Mouse Y 1", "run 100");
        Near(camera.forward, 0, 1, 0);
        // With the mouse at x = -1, off the screen, neither the look nor the position may change
        // despite the input.
        Run("axis Mouse Y -1", "axis Vertical 1", "mouse -1 100", "run 10");
        Near(camera.forward, 0, 1, 0);
        Near(camera.position, 0, 1, 65);
    }

    [Fact]
    public void ButtonClickFiresTriggerOnlyWhenActive()
    {
        Program.Load(0);
        Run("click PlayBtn animationTrigger");
        Assert.Equal("trigger", Get<Animator>("PlayBtn").trigger);
        Get<Animator>("PlayBtn").trigger = null;
        // The host's click cannot reach an inactive object, so the message is sent directly.
        Find("PlayBtn").SetActive(false);
        Find("PlayBtn").SendMessage("animationTrigger");
        Assert.Null(Get<Animator>("PlayBtn").trigger);
    }

    [Fact]
    public void ExpOrbGivesThePlayerExpAndNothingWithoutPlayer()
    {
        Program.Load(2);
        Run("spawn ExpOrb", "run 1");
        Assert.Equal(20, Get<StatusC>("Player").exp);
        Program.Load(0);
        // The menu has no Player; script errors are printed under their exception type's name, so
        // no 'Exception' in the output means none was reported.
        Assert.DoesNotContain("Exception", Run("spawn ExpOrb", "run 1"));
    }

    [Fact]
    public void LevelUpRemovesTheHintAndKeepsTheRestOfTheExp()
    {
        Program.Load(2);
        var status = Get<StatusC>("Player");
        // Four orbs give 80 of 100 exp; the fifth makes 100, level 2 with 0 left; then 90 + 20 =
        // 110 gives level 3 with 10 kept.
        Run("spawn ExpOrb", "spawn ExpOrb", "spawn ExpOrb", "spawn ExpOrb", "run 1");
        Assert.Equal(1, status.level);
        Assert.NotNull(Find("LevelHint"));
        Run("spawn ExpOrb", "run 1");
        Assert.Equal((2, 0), (status.level, status.exp));
        Assert.Null(Find("LevelHint"));
        status.exp = 90;
        Run("spawn ExpOrb", "run 1");
        Assert.Equal((3, 10), (status.level, status.exp));
    }

    [Fact]
    public void DenEntranceWakesPupsOnLevelFiveAndShowsPatiOtherwise()
    {
        Program.Load(2);
        // Level 5 on entering wakes both pups and hides Pati; at level 2 Pati shows, and the
        // control timer stays at 0 in both.
        Run("pref Level 5", "enter DenEntrance", "run 1");
        Assert.True(Get<AIsetC>("Pup0").enabled && Get<AIsetC>("Pup1").enabled);
        Assert.False(Active("Pati"));
        Assert.Equal(0, PlayerAnimationC.sec);
        Run("pref Level 2", "run 1");
        Assert.True(Active("Pati"));
        Assert.Equal(0, PlayerAnimationC.sec);
        Run("exit DenEntrance", "run 1");
        Assert.False(Active("Pati"));
        // The entrance's own collider is untagged, so it must not set the flag.
        Find("DenEntrance").SendMessage("OnTriggerEnter", Get<Collider>("DenEntrance"));
        Assert.False(enterINDen.denEntrance);
    }

    [Fact]
    public void SleepTogglesRestAndControl()
    {
        Program.Load(2);
        Run("click Den sleep");
        Assert.False(Active("Controls"));
        Assert.All(new[] { "Player", "Mate", "Child" }, n => Assert.Equal("StartRest", Clip(n)));
        Assert.False(Get<AIfriendC>("Mate").enabled || Get<AIfriendC>("Child").enabled || Get<PlayerAnimationC>("Player").enabled);
        // 75 frames, 1.5 seconds, take all three from StartRest to Sleep.
        Run("run 75");
        Assert.All(new[] { "Player", "Mate", "Child" }, n => Assert.Equal("Sleep", Clip(n)));
        Run("click Den sleep");
        Assert.True(Active("Controls") && FamilyAI() && Get<PlayerAnimationC>("Player").enabled);
        Assert.Equal("EndRest", Clip("Child"));
        // Ending the rest 10 frames after starting it must cancel the pending change, so 80 frames
        // later the child still shows EndRest.
        Run("click Den sleep", "run 10", "click Den sleep", "run 80");
        Assert.Equal("EndRest", Clip("Child"));
    }

    [Fact]
    public void StayLeavesThePlayerOut()
    {
        Program.Load(2);
        Run("click Den stayinDen");
        Assert.Equal((null, "StartRest", "StartRest"), (Clip("Player"), Clip("Mate"), Clip("Child")));
        Assert.False(Get<AIfriendC>("Mate").enabled || Get<AIfriendC>("Child").enabled);
        Run("click Den stayinDen");
        Assert.Equal((null, "EndRest"), (Clip("Player"), Clip("Mate")));
        Assert.True(FamilyAI());
    }

    [Fact]
    public void SitRestsEveryone()
    {
        Program.Load(2);
        Run("click Den SitinDen");
        Assert.Equal(("StartRest", "StartRest"), (Clip("Player"), Clip("Child")));
        Assert.False(Get<AIfriendC>("Mate").enabled || Get<AIfriendC>("Child").enabled);
        Run("click Den SitinDen");
        Assert.Equal(("EndRest", "EndRest"), (Clip("Player"), Clip("Child")));
        Assert.True(FamilyAI());
    }

    [Fact]
    public void DragonControlsFireTriggersWalkAndTurn()
    {
        Program.Load(2);
        foreach (var (key, trigger) in new[] { ("Fire1", "Attack"), ("H", "Hit"), ("E", "Eat"), ("K", "Death"), ("R", "Rebirth") })
        {
            // Each key is held for exactly one frame; Fire1 is a button name, the others KeyCode
            // names.
            Run($"hold {key}", "run 1", $"release {key}");
            Assert.Equal(trigger, Get<Animator>("Player").trigger);
        }
        var player = Find("Player").transform;
        // At speed 1, 50 frames of 0.02 seconds walk 1 unit, and at 90 degrees a second a full
        // Horizontal turns 90 degrees, from +z to +x.
        Run("axis Vertical 1", "run 50");
        Near(player.position, 0, 0, 1);
        Run("axis Vertical 0", "axis Horizontal 1", "run 50");
        Near(player.forward, 1, 0, 0);
    }

    [Fact]
    public void DragonCameraFollowsTurnsWithMouse1AndZooms()
    {
        Program.Load(2);
        var rig = Find("CameraRig").transform;
        Find("Player").transform.position = new Vector3(10, 0, 0);
        // The rig closes a fifth of the gap each frame: 0 + 10/5 = 2, then 2 + 8/5 = 3.6; Mouse X
        // turns it only while Mouse1 is held.
        Run("axis Mouse X 90", "run 1");
        Near(rig.position, 2, 0, 0);
        Near(rig.forward, 0, 0, 1);
        Run("hold Mouse1", "run 1");
        Near(rig.position, 3.6f, 0, 0);
        Near(rig.forward, -1, 0, 0);
        Run("axis Mouse ScrollWheel 5", "run 1");
        Near(Find("Camera").transform.position, 0, 3.1f, -6.2f);
    }

    [Fact]
    public void EatingShowsOnePopupAndTheMonsterGoesAfterEightSeconds()
    {
        Program.Load(2);
        Run("spawn Monster", "spawn Monster", "click EatBtn eat", "run 1");
        // Two monsters see one eat, yet only one popup appears, and the flag is cleared after it.
        var popups = Engine.scene.Where(g => g.name == "Popup(Clone)").ToArray();
        Assert.Single(popups);
        Assert.Equal("Exp 10", popups[0].GetComponent<DamagePopupC>().damage);
        Assert.False(eatgameplay.popshow);
        // Counting from the frame after the spawn, 399 frames (7.98 seconds) leave the monsters in
        // place and the 400th, at 8 seconds, removes them.
        Run("run 398");
        Assert.NotNull(Find("Monster(Clone)"));
        Run("run 1");
        Assert.Null(Find("Monster(Clone)"));
    }

    [Fact]
    public void InfoMenuTabsAndAnimalInfo()
    {
        Program.Load(0);
        var title = Get<UnityEngine.UI.Text>("Title");
        Assert.Equal("Skin", title.text);
        Assert.True(Active("Animal12") && Active("SkinPanel") && !Active("BackBtn"));
        Run("click Info AnimalIconsPanel");
        Assert.Equal("Info", title.text);
        Assert.True(Active("Icons") && !Active("Animal12") && !Active("SkinPanel"));
        Run("click Icon3 button1");
        Assert.True(Active("Animal3") && Active("AnimalInfo3") && Active("BackBtn") && !Active("Icons"));
        Run("click Info BackToIcon");
        Assert.True(!Active("Animal3") && Active("Icons") && !Active("BackBtn"));
        Run("click Info InappPanel", "click Info moreGamesPanel");
        Assert.Equal("Games", title.text);
        Assert.True(Active("MoreGames") && !Active("Animal12"));
    }

    [Fact]
    public void InfoMenuClosesPlaysAndOpensTheStore()
    {
        Program.Load(0);
        // Time scale is set to 0 first so the test shows EndAllinfo putting it back to 1.
        Time.timeScale = 0;
        Run("click Info EndAllinfo");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("InfoCanvas"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.solnovik.bear.furious", Run("click Info FuriousBear"));
        Run("click Info MainScene");
        Assert.NotNull(Find("Den"));
        Assert.Null(Find("Info"));
    }

    [Fact]
    public void SkinShopSavesTheSkinOnlyWhenPaid()
    {
        Program.Load(0);
        // With billing unpaid the Texture pref keeps the 0 the constructor set; once paid, skin 2
        // is saved.
        Assert.Contains("Purchase skin1: unpaid", Run("click Skin1 button2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Texture"));
        Billing.paid = true;
        Run("click Skin2 button2");
        Assert.Equal(2, PlayerPrefs.GetInt("Texture"));
    }
}
