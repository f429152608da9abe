/*
 * Plays the repair scenes 2 to 6 by loading them directly, then dragging, clicking and waiting. It
 * checks each step's effect through sprite alpha, button enabled flags, active flags, positions,
 * meter text and logged scene changes. Several tests expect NextBtn to end up at (3.33, -1.78, 0)
 * once a scene's work is done, and expect a click on it to log the next scene's name.
 * PhoneSpriteFollowsTheChosenColour keeps one run across three scene loads, so the phone chosen
 * before each load is the one Mob1 shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RepairTests : Player
{
    /// <summary>
    /// After its first number come six x y pairs that zigzag within half a unit of the origin;
    /// every cleaning tool uses this path to rub.
    /// </summary>
    const string Rub = "1 0 0 0.5 0.5 -0.5 0.5 0.5 -0.5 -0.5 -0.5 0.5 0.5";

    /// <summary>
    /// Both helpers look up the first object with that name through Player.Get.
    /// </summary>
    static float Alpha(string name) => Get<tk2dSprite>(name).color.a;

    static bool Enabled(string name) => Get<tk2dButton>(name).enabled;

    [Fact]
    public void CleaningPlaysThroughToScreenRemoval()
    {
        // Each tool must be chosen by its button before its drag. A full Drop1 unlocks the towel
        // and hides the spray, the towel clears the drop and the stain and unlocks the blower, and
        // three seconds after blowing, NextBtn is in place.
        Do("scene 2", "click SprayBtn", "drag Spray " + Rub);
        Assert.True(Alpha("Drop1") >= 1 && Enabled("TowelBtn") && !Find("Spray").activeSelf);
        Do("click TowelBtn", "drag Towel " + Rub);
        Assert.True(Alpha("Drop1") <= 0 && Alpha("Stain") <= 0 && Enabled("BlowerBtn"));
        Do("click BlowerBtn", "drag Blower " + Rub, "wait 3");
        Assert.Equal(new Vector3(3.33f, -1.78f, 0), At("NextBtn"));
        Assert.Contains("scene ScreenRem", Do("click NextBtn"));
    }

    [Fact]
    public void RubbingCountsOnlyInsideTheCleaningArea()
    {
        // Every point here has x at -1.1 or less, and Drop1 stays transparent; the next path is
        // the same zigzag with x between -1 and -0.6, and it fills Drop1.
        Do("scene 2", "click SprayBtn", "drag Spray 1 -1.1 0 -1.5 0.5 -1.1 1 -1.5 -0.5 -1.1 -1 -1.5 -2");
        Assert.Equal(0, Alpha("Drop1"));
        Do("drag Spray 1 -1 0 -0.6 0.5 -1 1 -0.6 -0.5 -1 -1 -0.6 -2");
        Assert.True(Alpha("Drop1") >= 1 && Enabled("TowelBtn"));
    }

    [Fact]
    public void ScreenRemovalPlaysThroughToTheVoltmeter()
    {
        Do("scene 3");
        // Each clip needs its own ClipsBtn click before the drag to its corner at ±0.8, ±1.6,
        // which shows the matching PClip; after the fourth clip the button is hidden.
        foreach (var (clip, x, y) in new[] { ("Clip1", -0.8, 1.6), ("Clip2", 0.8, 1.6), ("Clip3", -0.8, -1.6), ("Clip4", 0.8, -1.6) })
        {
            Do("click ClipsBtn", $"drag {clip} 0.5 {x} {y}");
            Assert.Equal(1, Alpha("P" + clip));
        }
        Assert.False(Find("ClipsBtn").activeSelf);
        // Dragging the cracked screen to the origin and waiting three seconds shows Crack1 and
        // leaves PScreenCrashed at x 12.33.
        Do("drag ScreenCrashed 0.5 0 0", "wait 3");
        Assert.Equal(1, Alpha("Crack1"));
        Assert.Equal(12.33f, At("PScreenCrashed").x, 3);
        Assert.Equal(new Vector3(3.33f, -1.78f, 0), At("NextBtn"));
        Assert.Contains("scene Volt", Do("click NextBtn"));
    }

    [Fact]
    public void APieceReleasedAwayGoesBackAndADisabledButtonDoesNothing()
    {
        // The second click brings out nothing, so Clip2 stays inactive. Clip1, dropped at (-2, 0)
        // away from its slot, returns to (-3, 1.5) with PClip1 still hidden.
        Do("scene 3", "click ClipsBtn", "click ClipsBtn", "drag Clip1 0.5 -2 0");
        Assert.Equal(new Vector3(-3, 1.5f, 0), At("Clip1"));
        Assert.Equal(0, Alpha("PClip1"));
        Assert.False(Find("Clip2").activeSelf);
    }

    [Fact]
    public void VoltmeterReadsLowThenAfterSolderingHighAndBringsNext()
    {
        // Before soldering, the probe gives 15.3 after 2.5 s; then the meter resets to 00 with
        // NextBtn held at y -5. After soldering it reads 20.4 and NextBtn moves into place.
        Do("scene 4", "drag Probe 0.5 0.5 -0.5", "wait 2.5");
        Assert.Equal(15.3, float.Parse(Get<tk2dTextMesh>("Meter").text), 3);
        Assert.True(At("Select2").y < 0);
        Do("wait 2.5");
        Assert.Equal("00", Get<tk2dTextMesh>("Meter").text);
        Assert.Equal(-5, At("NextBtn").y);
        Do("drag Solder 0.5 -0.5 0.5", "wait 1.2");
        Assert.Equal(-1.99f, At("SolderingGun").x, 3);
        Do("drag Probe 0.5 0.5 -0.5", "wait 4");
        Assert.Equal(20.4, float.Parse(Get<tk2dTextMesh>("Meter").text), 3);
        Assert.Equal(new Vector3(3.33f, -1.78f, 0), At("NextBtn"));
        var next = Do("click NextBtn");
        // The step to AgainScreen also logs an interstitial ad.
        Assert.Contains("ad: interstitial", next);
        Assert.Contains("scene AgainScreen", next);
    }

    [Fact]
    public void ScreenRepairPlaysThroughToTheCover()
    {
        Do("scene 5", "drag Gun 0.5 -0.88 1.43");
        Assert.True(Enabled("PGun"));
        // Each PGun click followed by 2.5 s of waiting grows one glue strip to a y scale of 2.4,
        // Glue1 first; after the second, PGun is hidden and the screen appears.
        Do("click PGun", "wait 2.5");
        Assert.Equal(2.4f, Find("Glue1").transform.localScale.y, 3);
        Do("click PGun", "wait 2.5");
        Assert.Equal(2.4f, Find("Glue2").transform.localScale.y, 3);
        Assert.True(!Find("PGun").activeSelf && Find("screen").activeSelf);
        // Placing the screen at the origin hides both strips.
        Do("drag screen 0.5 0 0", "wait 2");
        Assert.False(Find("Glue1").activeSelf || Find("Glue2").activeSelf);
        Assert.Contains("scene Cover", Do("click NextBtn"));
    }

    [Fact]
    public void CoverShowsTheChosenCoverAloneAndBringsNext()
    {
        // CoverBtn2 is clicked, then CoverBtn1, and only the last choice stays shown.
        Do("scene 6", "click CoverBtn2", "click CoverBtn1", "send Controller AddDrag", "wait 2");
        Assert.Equal(new[] { "Cover1" }, new[] { "Cover1", "Cover2", "Cover3" }.Where(c => Find(c).activeSelf));
        Assert.True(Find("Sticker").activeSelf);
        Assert.Equal(new Vector3(3.33f, -1.78f, 0), At("NextBtn"));
        // Next asks for level 7, which gives this message.
        Assert.Contains("level 7 is not part of this project", Do("click NextBtn"));
    }

    [Fact]
    public void PhoneSpriteFollowsTheChosenColour()
    {
        // Each tuple is a phone number, the scene to load after choosing it, and the sprite name
        // Mob1 must then show; the run carries on across the loads.
        foreach (var (phone, scene, sprite) in new[] { (1, 2, "pinkc"), (2, 3, "bluec"), (0, 4, "phone") })
        {
            Do("phone " + phone, "scene " + scene);
            var mob = Get<tk2dSprite>("Mob1");
            // spriteId indexes the collection's names, so the check compares sprites by name.
            Assert.Equal(sprite, mob.Collection.spriteNames[mob.spriteId]);
        }
    }
}
