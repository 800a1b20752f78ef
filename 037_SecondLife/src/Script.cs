/*
 * Makes a physical object drift at random within a horizontal radius of a fixed home point.
 * Rezzing or a change with bit 1024 set resets the script, which reruns state entry: it moves the
 * object home, picks a random step (dx, dy, dz) and starts a timer. Each tick proposes the current
 * position plus that step, and picks new steps until the point lies within maxDistance of home.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;
using LSL_String = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;

namespace SecondLife
{
public partial class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
{
    public Script()
    {
        dx = new LSL_Types.LSLFloat(0);
        dy = new LSL_Types.LSLFloat(0);
        dz = new LSL_Types.LSLFloat(0);
        originalPos = new LSL_Types.Vector3(188,26,5);
        maxDistance = (LSL_Types.LSLFloat)(new LSL_Types.LSLInteger(5));
        distance = new LSL_Types.LSLFloat(0);
    }

    public void default_event_on_rez()
    {
        llResetScript();
    }
    public void default_event_changed(LSL_Types.LSLInteger change)
    {
        if(change & (new LSL_Types.LSLInteger(1024)))
        {
            llResetScript();
        }

    }
    public void default_event_state_entry()
    {
        llSetPos(originalPos);
        // llFrand(2) gives [0, 2), so each step magnitude is in [0.5, 2.5); e.g. 1.3 gives 1.8.
        dx = llFrand((new LSL_Types.LSLInteger(2))) + new LSL_Types.LSLFloat(0.5);
        dy = llFrand((new LSL_Types.LSLInteger(2))) + new LSL_Types.LSLFloat(0.5);
        dz = (LSL_Types.LSLFloat)(new LSL_Types.LSLInteger(0));
        // The cast truncates, so x and y are 0 or 1, and each picks the sign of its axis.
        LSL_Types.LSLInteger x = (LSL_Types.LSLInteger)(llFrand((new LSL_Types.LSLInteger(2))));
        LSL_Types.LSLInteger y = (LSL_Types.LSLInteger)(llFrand((new LSL_Types.LSLInteger(2))));
        if ((bool)(x == (new LSL_Types.LSLInteger(1))))
            dx *= (new LSL_Types.LSLInteger(-1));
        if ((bool)(y == (new LSL_Types.LSLInteger(1))))
            dy *= (new LSL_Types.LSLInteger(-1));
        llSetStatus(STATUS_PHYSICS, TRUE);
        // Buoyancy 1 offsets gravity, so with dz zero the object keeps its height once physical.
        llSetBuoyancy((new LSL_Types.LSLFloat(1)));
        llSetPos(originalPos);
        llSetTimerEvent((new LSL_Types.LSLFloat(1.5)));
    }
    public void default_event_timer()
    {
        LSL_Types.LSLInteger errCount = new LSL_Types.LSLInteger(0);
        LSL_Types.Vector3 target = llGetPos();
        do
        {
            // The target is rebuilt from the live position each pass, so a retry after a new step
            // starts from where the object is.
            target = llGetPos() + new LSL_Types.Vector3(dx,dy,dz);
            // Only x and y count: home (188,26) and target (191,30) give sqrt(9+16) = 5, which is
            // not above 5, so it is accepted.
            distance = llSqrt((llPow((originalPos.x - target.x), (new LSL_Types.LSLInteger(2))) + llPow((originalPos.y - target.y), (new LSL_Types.LSLInteger(2)))));
            if ((bool)(distance > maxDistance))
            {
                dx = llFrand((new LSL_Types.LSLInteger(2))) + new LSL_Types.LSLFloat(0.5);
                dy = llFrand((new LSL_Types.LSLInteger(2))) + new LSL_Types.LSLFloat(0.5);
                dz = (LSL_Types.LSLFloat)(new LSL_Types.LSLInteger(0));
                LSL_Types.LSLInteger x = (LSL_Types.LSLInteger)(llFrand((new LSL_Types.LSLInteger(2))));
                LSL_Types.LSLInteger y = (LSL_Types.LSLInteger)(llFrand((new LSL_Types.LSLInteger(2))));
                if ((bool)(x == (new LSL_Types.LSLInteger(1))))
                    dx *= (new LSL_Types.LSLInteger(-1));
                if ((bool)(y == (new LSL_Types.LSLInteger(1))))
                    dy *= (new LSL_Types.LSLInteger(-1));
            }
            errCount++;
            // After more than 20 tries the object is snapped home, and later passes measure from
            // there.
            if ((bool)(errCount > (new LSL_Types.LSLInteger(20))))
            {
                llSetPos(originalPos);
            }
        }
        while ((bool)(distance > maxDistance));
        // Pulls the physical object toward the accepted target with a 0.5 damping time.
        llMoveToTarget(target, (new LSL_Types.LSLFloat(0.5)));
        llSetRot(llEuler2Rot(new LSL_Types.Vector3((new LSL_Types.LSLInteger(0)),(new LSL_Types.LSLInteger(0)),(new LSL_Types.LSLInteger(0)))));
    }
}
}
