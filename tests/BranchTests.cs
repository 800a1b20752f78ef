/*
 * Runs single scripts through setting words (name=value) and event words (event:args), then checks
 * the World.Log lines that their ll calls leave. Each line is written by World.Tell: the call
 * name, then the arguments, with strings quoted, floats printed to six decimals, and vectors and
 * rotations printed to five.
 */
using System.Linq;
using Xunit;
using static Drive;

/// <summary>The branches and error paths that the jobs rest on.</summary>
public class BranchTests
{
    [Fact]
    public void NotecardGiverWithAnEmptyInventoryGivesEmptyNames()
    {
        // llDetectedKey gives the toucher K, and llGetInventoryName returns "" for an index past
        // the items of the type asked for.
        Assert.Equal(new[] { "llGiveInventory(\"K\", \"\")", "llGiveInventory(\"K\", \"\")" },
            Run("007_SecondLife", "toucher=K", "touch_start:1").World.Log);
    }

    [Fact]
    public void DoorStartingAtOrPastY140CountsAsOpen()
    {
        var door = Run("014_SecondLife", "pos=128,140,20", "touch_start:1");
        // A quarter turn about Z: the half-angle of -45 degrees gives z = sin(-45°) = -0.70711 and
        // s = cos(-45°) = 0.70711.
        Assert.Equal("llSetRot(<0.00000, 0.00000, -0.70711, 0.70711>)", door.World.Log[0]);
        Assert.Equal(-0.70711, door.World.Rot.z, 5);
    }

    [Fact]
    public void DoorBumpedWhileOpenStaysOpen()
    {
        var door = Run("034_SecondLife", "collision:1");
        Assert.Empty(Next(door, "collision:1"));
        // A zero float prints as 0.000000 through LSLFloat.ToString.
        Assert.Equal("llSetTimerEvent(0.000000)", Next(door, "touch_start:1")[0]);
    }

    [Theory]
    [InlineData("025_SecondLife")]
    [InlineData("031_SecondLife")]
    [InlineData("032_SecondLife")]
    public void StrangersTouchDoesNothing(string script)
    {
        var swimmer = Run(script, "toucher=OTHER");
        Assert.Empty(Next(swimmer, "touch_start:1"));
        Assert.Equal(0, swimmer.World.Timer);
    }

    [Fact]
    public void CarUnseatsAStranger()
    {
        var car = Run("026_SecondLife", "sitter=OTHER");
        var log = Next(car, "changed:32");
        Assert.StartsWith("llSay(0, \"You are not the owner of this vehicle", log[0]);
        Assert.Equal("llUnSit(\"OTHER\")", log[1]);
        Assert.Equal("llSetStatus(1, 0)", log[2]);
        Assert.DoesNotContain("llSetVehicleType(2)", log);
        Assert.Equal("", car.World.Sitter);
        Assert.Null(car.World.PermissionsAsked);
        // Host refuses a control word while World.Controls is 0, so nothing reaches the handler or
        // the log.
        Assert.Empty(Next(car, "control:OTHER:1:1"));
    }

    [Fact]
    public void SeatWithNoAnimationWarnsTheOwnerAndUsesSit()
    {
        var seat = Run("027_SecondLife", "sitter=AV", "changed:32");
        Assert.Contains("llOwnerSay(\"Error: No animation\")", seat.World.Log);
        // 16 is PERMISSION_TRIGGER_ANIMATION; Host delivers this word only once
        // llRequestPermissions has been called.
        Assert.Contains("llStartAnimation(\"sit\")", Next(seat, "run_time_permissions:16"));
    }

    [Fact]
    public void SeatUnseatsASitterWhoRefuses()
    {
        var seat = Run("033_SecondLife", "sitter=AV", "changed:32");
        // Permissions 0 sets PermissionsKey to NULL_KEY; llUnSit on the sitter empties Sitter, and
        // the reset that llResetScript asks for runs after the handler returns.
        var log = Next(seat, "run_time_permissions:0");
        Assert.Equal(new[] { "llInstantMessage(\"AV\", \"Permissions are Required.\")", "llUnSit(\"AV\")", "llResetScript()" }, log.Take(3));
        Assert.DoesNotContain("llStartAnimation(\"sit\")", log);
        Assert.Equal("", seat.World.Sitter);
    }

    [Fact]
    public void LinkedPartAnswersResetAllAndRemove()
    {
        // The default Pos <128, 128, 20> and ZERO_ROTATION <0, 0, 0, 1>, joined by a bar.
        const string report = "llMessageLinked(1, 5001, \"<128.00000, 128.00000, 20.00000>|<0.00000, 0.00000, 0.00000, 1.00000>\", \"\")";
        var part = Run("029_SecondLife", "link_message:1:0:Set:");
        Assert.Empty(Next(part, "link_message:1:0:Reset:"));
        Assert.Equal(new[] { report }, Next(part, "link_message:1:0:Set:"));
        Assert.Equal(new[] { report }, Next(part, "link_message:1:0:All:"));
        Assert.Equal(new[] { "llRemoveInventory(\"029_SecondLife\")" }, Next(part, "link_message:1:0:Remove:"));
        Assert.DoesNotContain(part.World.Items, item => item.Name == "029_SecondLife");
        // Removing its own script sets World.Removed, so Host refuses every later event and
        // nothing more is logged.
        Assert.Empty(Next(part, "link_message:1:0:All:"));
    }

    [Fact]
    public void RezParameterZeroChangesNothing()
    {
        Assert.Empty(Run("040_SecondLife", "on_rez:0").World.Log);
    }
}
