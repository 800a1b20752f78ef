/*
 * Each test starts one numbered script through Drive.Run and compares the host's log with exact
 * expected call strings, vectors printed to five decimals and floats to six. Between words, tests
 * change world state with key=value words such as pos=, sitter=, item= and vel=, then fire events
 * such as timer or touch_start:1. Next checks each step in isolation. Motion tests also read
 * World.Pos and bound it with Across.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Drive;

/// <summary>One test per job of shared/JOBS.md, driven through the region stand-in.</summary>
public class JobTests
{
    /// <summary>
    /// Each script makes exactly one call on start, an llTargetOmega with the given axis, spin rate
    /// and gain, and nothing else.
    /// </summary>
    [Theory]
    [InlineData("001_SecondLife", "<0.01000, 0.00000, 0.15000>, 1.000000, 1.000000")]
    [InlineData("002_SecondLife", "<0.01000, 0.00000, -0.20000>, 1.000000, 1.000000")]
    [InlineData("003_SecondLife", "<0.01000, 0.00000, 0.07000>, 1.000000, 1.000000")]
    [InlineData("004_SecondLife", "<0.01000, 0.00000, -0.20000>, 0.250000, 1.000000")]
    [InlineData("005_SecondLife", "<0.01000, 0.00000, 0.12000>, 1.000000, 1.000000")]
    [InlineData("008_SecondLife", "<0.01000, 0.00000, -0.20000>, 0.750000, 1.000000")]
    [InlineData("009_SecondLife", "<0.00000, 8.00000, 0.00000>, 1.000000, 1.000000")]
    [InlineData("011_SecondLife", "<0.00000, 0.00000, 0.08000>, 2.000000, 3.000000")]
    [InlineData("012_SecondLife", "<0.00000, 0.00000, 1.00000>, 0.250000, 1.000000")]
    [InlineData("013_SecondLife", "<0.01000, 0.00000, 0.08000>, 1.000000, 1.000000")]
    [InlineData("016_SecondLife", "<0.01000, 0.00000, -0.20000>, 0.500000, 1.000000")]
    [InlineData("017_SecondLife", "<0.01000, 0.00000, 0.18000>, 1.000000, 1.000000")]
    [InlineData("019_SecondLife", "<0.00000, 0.00000, -0.03000>, 1.000000, 1.000000")]
    [InlineData("020_SecondLife", "<0.01000, 0.00000, 0.17000>, 1.000000, 1.000000")]
    [InlineData("023_SecondLife", "<0.00000, 0.00000, 1.00000>, 0.100000, 1.000000")]
    public void SpinsOnStart(string script, string omega)
    {
        Assert.Equal(new[] { $"llTargetOmega({omega})" }, Run(script).World.Log);
    }

    [Fact]
    public void SpinsAgainAfterEachRez()
    {
        const string spin = "llTargetOmega(<0.00000, 0.00000, -0.03800>, 1.000000, 1.000000)";
        // The on_rez word makes the script log llResetScript, after which the same spin is logged
        // again.
        Assert.Equal(new[] { spin, "llResetScript()", spin }, Run("006_SecondLife", "on_rez:1").World.Log);
    }

    /// <summary>
    /// Any inline values after the script name land in the params array and form the whole expected
    /// log. Script 036 says "started" before its sit target.
    /// </summary>
    [Theory]
    [InlineData("010_SecondLife", "llSitTarget(<0.00000, 0.95000, 0.35000>, <-0.50000, 0.50000, -0.50000, 0.50000>)")]
    [InlineData("036_SecondLife", "llSay(0, \"started\")", "llSitTarget(<-0.10000, -0.50000, -0.90000>, <0.70711, 0.70711, 0.00000, 0.00000>)")]
    public void SeatsWithASitRotation(string script, params string[] log)
    {
        Assert.Equal(log, Run(script).World.Log);
    }

    [Fact]
    public void SeatsThreeLinks()
    {
        // Links 1, 2 and 3 share one rotation, but only link 1 sits at y 0.95 while links 2 and 3
        // sit at 0.80.
        Assert.Equal(new[] { 1, 2, 3 }.Select(link =>
            $"llLinkSitTarget({link}, <0.00000, {(link == 1 ? "0.95000" : "0.80000")}, 0.35000>, <-0.50000, 0.50000, -0.50000, 0.50000>)"),
            Run("035_SecondLife").World.Log);
    }

    [Fact]
    public void GivesTwoNotecardsToTheToucher()
    {
        // Items are added as type:name. The two type-7 notecards come back A before B, unlike the
        // order they were added, and the type-20 "dance" item is not given.
        var log = Run("007_SecondLife", "item=7:B", "item=20:dance", "item=7:A", "toucher=K", "touch_start:1").World.Log;
        Assert.Equal(new[] { "llGiveInventory(\"K\", \"A\")", "llGiveInventory(\"K\", \"B\")" }, log);
    }

    [Fact]
    public void DoorSwingsAQuarterTurnPerTouch()
    {
        var door = Run("014_SecondLife", "pos=128,128,20");
        // Each quaternion component 0.70711 is sin and cos of 45°, so this is a 90° turn about z.
        // The second touch logs the identity rotation, which is the door back at its start.
        Assert.Equal("llSetRot(<0.00000, 0.00000, 0.70711, 0.70711>)", Next(door, "touch_start:1")[0]);
        Assert.Equal("llSetRot(<0.00000, 0.00000, 0.00000, 1.00000>)", Next(door, "touch_start:1")[0]);
    }

    [Fact]
    public void DoorWithSoundsClosesByItself()
    {
        var door = Run("034_SecondLife");
        Assert.Equal(new[]
        {
            "llTriggerSound(\"doorOpen\", 0.800000)",
            "llSetLocalRot(<0.00000, 0.00000, -0.70711, 0.70711>)",
            "llSetTimerEvent(10.000000)",
        }, Next(door, "touch_start:1"));
        // Moving the door one metre before the timer makes the closing llSetPos back to 128,128,20
        // show that the script restores a position it stored earlier, not its current one.
        door.Word("pos=129,128,20");
        Assert.Equal(new[]
        {
            "llSetTimerEvent(0.000000)",
            "llSetLocalRot(<0.00000, 0.00000, 0.00000, 1.00000>)",
            "llSetPos(<128.00000, 128.00000, 20.00000>)",
            "llTriggerSound(\"doorClose\", 0.800000)",
        }, Next(door, "timer"));
    }

    [Theory]
    [InlineData("015_SecondLife", "1.000000")]
    [InlineData("018_SecondLife", "1.200000")]
    [InlineData("022_SecondLife", "1.250000")]
    [InlineData("030_SecondLife", "1.100000")]
    public void PulsesTheRootPrimsHeight(string script, string period)
    {
        // Two timer words give three size updates: one at start, then one per timer.
        var log = Run(script, "timer", "timer").World.Log;
        // The root link's height alternates 2.5, 3.0, 2.5. Each size call is followed by re-arming
        // the timer with the script's own period, parameter 7 being PRIM_SIZE.
        Assert.Equal(new[] { "2.50000", "3.00000", "2.50000" }.SelectMany(height => new[]
        {
            $"llSetLinkPrimitiveParams(1, [7, <1.50000, 1.50000, {height}>])",
            $"llSetTimerEvent({period})",
        }), log);
    }

    [Theory]
    [InlineData("021_SecondLife", 167, 30, 6)]
    [InlineData("037_SecondLife", 188, 26, 5)]
    public void WandersWithinFiveMetresOfHome(string script, double x, double y, double z)
    {
        var wanderer = Run(script);
        // The start position must match the expected home exactly, compared as a tuple of doubles.
        Assert.Equal((x, y, z), (wanderer.World.Pos.x, wanderer.World.Pos.y, wanderer.World.Pos.z));
        Assert.Contains("llSetStatus(1, 1)", wanderer.World.Log);
        Assert.Contains("llSetBuoyancy(1.000000)", wanderer.World.Log);
        // Over 500 ticks, every tick must issue llMoveToTarget, stay within 5 m of home
        // horizontally and keep the exact starting height.
        for (int tick = 0; tick < 500; tick++)
        {
            Assert.Contains(Next(wanderer, "timer"), line => line.StartsWith("llMoveToTarget("));
            var pos = wanderer.World.Pos;
            Assert.InRange(Across(pos.x, pos.y, x, y), 0, 5);
            Assert.Equal(z, pos.z);
        }
        // Displaces the object by 60 and 70 metres, about 92.2 m. A single timer tick must then
        // put it back within 5 m of home.
        wanderer.Word($"pos={x - 60},{y + 70},{z}");
        Next(wanderer, "timer");
        Assert.InRange(Across(wanderer.World.Pos.x, wanderer.World.Pos.y, x, y), 0, 5);
    }

    [Fact]
    public void TouchHollowsLinkTwoAndBack()
    {
        // Only the hollow value varies between calls. The expected sequence is 0 at start, 0.85
        // after the first touch and 0 after the second.
        Func<string, string> hollow = h => $"llSetLinkPrimitiveParams(2, [9, 1, 16, <0.00000, 1.00000, 0.00000>, {h}, " +
            "<0.00000, 0.00000, 0.00000>, <1.00000, 1.00000, 0.00000>, <0.00000, 0.00000, 0.00000>])";
        Assert.Equal(new[] { hollow("0.000000"), hollow("0.850000"), hollow("0.000000") },
            Run("024_SecondLife", "touch_start:1", "touch_start:1").World.Log);
    }

    [Fact]
    public void OrcaSwimsItsWaypointsWhileTheOwnerLetsIt()
    {
        var orca = Run("025_SecondLife", "pos=190,90,20");
        var start = Next(orca, "touch_start:1");
        // Only the first three start lines are pinned. Any further lines from the touch are not
        // checked.
        Assert.Equal(new[] { "llOwnerSay(\"Orca running\")", "llSetAlpha(0.000000, -1)", "llSetTimerEvent(0.400000)" }, start.Take(3));
        var before = orca.World.Pos;
        for (int tick = 1; tick <= 45; tick++)
        {
            var log = Next(orca, "timer");
            var pos = orca.World.Pos;
            // Every tick must move the orca between 1 and 3 m horizontally. The 0.0001 slack
            // absorbs rounding at the upper bound.
            Assert.InRange(Across(pos.x, pos.y, before.x, before.y), 1, 3.0001);
            // Ticks 21 to 39 must leave the height of 20 by more than 1e-6 and at most 4 m. All
            // other ticks stay exactly at 20.
            if (tick > 20 && tick < 40) Assert.InRange(Math.Abs(pos.z - 20), 1e-6, 4);
            else Assert.Equal(20, pos.z);
            // Expected link-set message per tick: "on" at ticks 20 and 35, "off" at 27 and from 38
            // onward, none otherwise. SingleOrDefault also fails if one tick sends two.
            string linked = tick == 20 || tick == 35 ? Linked(-1, "on") : tick == 27 || tick > 37 ? Linked(-1, "off") : null;
            Assert.Equal(linked, log.SingleOrDefault(line => line.StartsWith("llMessageLinked")));
            before = pos;
        }
        // A second touch stops the orca. It logs exactly these six lines, including llSetStatus(1,
        // 0) twice and a final "off" to the link set.
        Assert.Equal(new[] { "llOwnerSay(\"Orca stopped\")", "llSetAlpha(1.000000, -1)", "llSetStatus(1, 0)", Linked(-1, "off"),
            "llSetTimerEvent(0.000000)", "llSetStatus(1, 0)" }, Next(orca, "touch_start:1"));
    }

    [Theory]
    [InlineData("031_SecondLife", 9, 216, 197, 20)]
    [InlineData("032_SecondLife", 4, 1, 1, 25)]
    public void WhaleSwimsItsWaypointsInALoop(string script, int waypoints, double x, double y, double z)
    {
        // Starts the whale 2 m west and 3 m south of the given point, about 3.6 m away, so its
        // first waypoint is a real move.
        var whale = Run(script, $"pos={x - 2},{y - 3},{z}");
        var start = Next(whale, "touch_start:1");
        Assert.Equal(new[] { "llOwnerSay(\"whale is  running\")", "llSetTimerEvent(0.200000)" }, start.Take(2));
        var arrivals = new List<OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3>();
        var before = whale.World.Pos;
        // An arrival is a tick that issues no llMoveToTarget. The loop runs until waypoints + 1
        // arrivals have been seen, and the assertion caps it at 1000 ticks.
        for (int tick = 0; arrivals.Count <= waypoints; tick++)
        {
            Assert.True(tick < 1000, "the whale stopped reaching its waypoints");
            if (!Next(whale, "timer").Any(line => line.StartsWith("llMoveToTarget("))) arrivals.Add(whale.World.Pos);
            // No tick may move the whale more than 2 m horizontally.
            Assert.InRange(Across(whale.World.Pos.x, whale.World.Pos.y, before.x, before.y), 0, 2.0001);
            before = whale.World.Pos;
        }
        // The first arrival and the one a full lap later, arrivals 0 and 9 for nine waypoints,
        // must both lie within 1 m of the given point, proving the route closes into a loop.
        foreach (var arrival in new[] { arrivals[0], arrivals[waypoints] })
            Assert.InRange(Across(arrival.x, arrival.y, x, y), 0, 1);
        var stop = Next(whale, "touch_start:1");
        Assert.Equal("llOwnerSay(\"whale is stopped\")", stop[0]);
        Assert.Contains("llSetTimerEvent(0.000000)", stop);
    }

    [Fact]
    public void CarDrivesForItsOwnerAndParksWhenLeft()
    {
        // The owner sitting (changed 32) must set the car vehicle type and turn physics on before
        // permissions are granted.
        var car = Run("026_SecondLife", "ground=21", $"sitter={Owner}", "changed:32");
        Assert.Contains("llSetVehicleType(2)", car.World.Log);
        Assert.Contains("llSetStatus(1, 1)", car.World.Log);
        // Granting permissions 20 makes the car take controls and log nothing else.
        Assert.Equal(new[] { "llTakeControls(831, 1, 0)" }, Next(car, "run_time_permissions:20"));
        var forward = Next(car, $"control:{Owner}:1:1");
        Assert.Contains("llSetVehicleVectorParam(18, <12.00000, 0.00000, 0.00000>)", forward);
        Assert.Contains(Linked(-2, "F"), forward);
        car.Word("vel=6,0,0");
        // With velocity 6 along x, the turn press sets the angular motor (param 19) to z -3 and
        // signals "WR" to the other prims. Forward and reverse set the linear motor (param 18) to
        // x 12 and -6.
        Assert.Equal(new[] { "llSetVehicleVectorParam(19, <0.00000, 0.00000, -3.00000>)", Linked(-2, "WR") }, Next(car, $"control:{Owner}:8:8"));
        var reverse = Next(car, $"control:{Owner}:2:2");
        Assert.Contains("llSetVehicleVectorParam(18, <-6.00000, 0.00000, 0.00000>)", reverse);
        Assert.Contains(Linked(-2, "R"), reverse);
        // While driving, each no_sensor event re-arms the sensor with a single llSensor call.
        Assert.StartsWith("llSensor(", Assert.Single(Next(car, "no_sensor")));
        car.Word("sitter=");
        var parked = Next(car, "changed:32");
        // The parked height 21.52 is the ground of 21 plus 0.52.
        Assert.Equal(new[] { "llStopSound()", "llSetStatus(1, 0)", "llSetPos(<128.00000, 128.00000, 21.52000>)" }, parked.Take(3));
        Assert.Contains("llReleaseControls()", parked);
        // After parking, no_sensor does nothing and no sensor is left pending, so the sensor loop
        // has ended.
        Assert.Empty(Next(car, "no_sensor"));
        Assert.False(car.World.SensorPending);
    }

    [Fact]
    public void SeatPlaysItsAnimationAndTouchShowsOrHidesIt()
    {
        var seat = Run("027_SecondLife", "item=20:dance");
        string[] show = { "llSetText(\"sit\", <1.00000, 1.00000, 1.00000>, 1.000000)", "llSetAlpha(1.000000, -1)" };
        string[] hide = { "llSetText(\"\", <1.00000, 1.00000, 1.00000>, 1.000000)", "llSetAlpha(0.000000, -1)" };
        // Startup ends with the shown state. Each touch then flips between hidden and shown.
        Assert.Equal(show, seat.World.Log.TakeLast(2));
        Assert.Equal(hide, Next(seat, "touch_start:1"));
        Assert.Equal(show, Next(seat, "touch_start:1"));
        seat.Word("sitter=AV");
        // A sitter hides the seat and asks for permission 16 to animate.
        Assert.Equal(hide.Append("llRequestPermissions(\"AV\", 16)"), Next(seat, "changed:32"));
        Assert.Equal(new[] { "llStopAnimation(\"sit\")", "llStartAnimation(\"dance\")" }, Next(seat, "run_time_permissions:16").Take(2));
        seat.Word("sitter=");
        // When the sitter leaves, the dance stops before the seat is shown again.
        Assert.Equal(show.Prepend("llStopAnimation(\"dance\")"), Next(seat, "changed:32"));
    }

    [Fact]
    public void SeatWithACameraAnimatesItsSitter()
    {
        var seat = Run("028_SecondLife", "item=20:ride", "sitter=AV", "changed:32");
        // Permission mask 2064 is 2048 plus 16, camera control together with animation.
        Assert.Equal("llRequestPermissions(\"AV\", 2064)", seat.World.Log.Last());
        var granted = Next(seat, "run_time_permissions:2064");
        Assert.Equal(new[] { "llStopAnimation(\"sit\")", "llStartAnimation(\"ride\")", "llClearCameraParams()" }, granted.Take(3));
        // Only the leading camera parameters are pinned. The rest of the list may vary.
        Assert.StartsWith("llSetCameraParams([12, 1, 8, 15.000000, 7, 1.000000,", granted[3]);
        seat.Word("sitter=");
        Assert.Equal(new[] { "llStopAnimation(\"ride\")" }, Next(seat, "changed:32"));
    }

    [Fact]
    public void SeatAnimatesASitterWhoAllowsIt()
    {
        var seat = Run("033_SecondLife", "sitter=AV", "changed:32");
        Assert.Equal(new[] { "llStartAnimation(\"sit\")" }, Next(seat, "run_time_permissions:16"));
        seat.Word("sitter=");
        // When the sitter leaves, the animation stops and the script resets.
        Assert.Equal(new[] { "llStopAnimation(\"sit\")", "llResetScript()" }, Next(seat, "changed:32").Take(2));
    }

    [Fact]
    public void LinkedPartReportsItsPlaceWhenMoved()
    {
        const string report = "llMessageLinked(1, 5001, \"<{0}, 128.00000, 20.00000>|<0.00000, 0.00000, 0.00000, 1.00000>\", \"\")";
        var part = Run("029_SecondLife");
        // The first Set message replies to the root link with position and rotation. The second,
        // with nothing moved, is silent. After a move to x 130, Set replies again.
        Assert.Equal(new[] { string.Format(report, "128.00000") }, Next(part, "link_message:1:0:Set:"));
        Assert.Empty(Next(part, "link_message:1:0:Set:"));
        part.Word("pos=130,128,20");
        Assert.Equal(new[] { string.Format(report, "130.00000") }, Next(part, "link_message:1:0:Set:"));
    }

    [Fact]
    public void LightBlinks()
    {
        Func<int, string, string> light = (on, glow) =>
            $"llSetPrimitiveParams([23, {on}, <1.00000, 1.00000, 1.00000>, 1.000000, 10.000000, 0.010000, 25, -1, {glow}])";
        // Only llSetPrimitiveParams lines are compared. Light (23) and glow (25) alternate on with
        // 0.5 glow and off with 0 glow, starting on.
        Assert.Equal(new[] { light(1, "0.500000"), light(0, "0.000000"), light(1, "0.500000") },
            Run("038_SecondLife", "timer", "timer").World.Log.Where(line => line.StartsWith("llSetPrimitiveParams")));
    }

    [Fact]
    public void PoseIsHeldUntilWellAboveWater()
    {
        var pose = Run("039_SecondLife", "water=20");
        // Starting with the water surface at 20 attaches, plays the pose and starts a 1-second
        // timer. Rezzing then asks the owner for permission 48.
        Assert.Equal(new[] { "llAttachToAvatar(28)", "llStartAnimation(\"Sit Crossed\")", "llSetTimerEvent(1.000000)" }, pose.World.Log);
        Assert.Equal(new[] { $"llRequestPermissions(\"{Owner}\", 48)" }, Next(pose, "on_rez:1"));
        pose.Word("pos=128,128,23");
        // Standing 3 m above the water keeps the pose. At 3.5 m the timer stops, detaches and ends
        // the animation, so the threshold lies between the two.
        Assert.Empty(Next(pose, "timer"));
        pose.Word("pos=128,128,23.5");
        Assert.Equal(new[] { "llSetTimerEvent(0.000000)", "llDetachFromAvatar()", "llStopAnimation(\"Sit Crossed\")" }, Next(pose, "timer"));
        Assert.False(pose.World.Attached);
    }

    /// <summary>
    /// Rez parameter 123456789 gives scale 6.91358 and geometry 11, and sets texture_11 because
    /// that item exists. 12345678 gives 4.69136 and geometry 00, and the empty texture array adds
    /// no texture line.
    /// </summary>
    [Theory]
    [InlineData("on_rez:123456789", "6.91358", "11", "llSetTexture(\"texture_11\", -1)")]
    [InlineData("on_rez:12345678", "4.69136", "00")]
    public void RezParameterPicksASculptShapeAndSize(string rez, string scale, string index, params string[] texture)
    {
        var log = Run("040_SecondLife", "item=0:texture_11", rez).World.Log;
        Assert.Equal(new[]
        {
            "llSetRot(<0.70711, 0.00000, 0.00000, 0.70711>)",
            $"llSetScale(<{scale}, {scale}, {scale}>)",
            $"llSetPrimitiveParams([9, 7, \"geometry_{index}\", 1])",
        }.Concat(texture), log);
    }

    [Fact]
    public void ParticleEffect()
    {
        // The script makes one llParticleSystem call, and its whole rule list must match exactly.
        Assert.Equal(new[]
        {
            "llParticleSystem([0, 273, 9, 8, 10, 0.000000, 11, 0.100000, 17, 0.000000, 18, 0.000000, 16, 0.000000, 15, 5, " +
            "13, 1.000000, 7, 1.000000, 5, <1.00000, 1.00000, 1.00000>, 1, <1.00000, 0.20000, 0.20000>, 3, <1.00000, 0.00000, 0.00000>, " +
            "2, 1.000000, 4, 0.000000])",
        }, Run("041_SecondLife").World.Log);
    }
}
