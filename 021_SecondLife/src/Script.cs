/*
 * Makes a physical, buoyant object drift in random straight lines within a horizontal circle
 * around a fixed home point. State entry picks a random step per axis, sends the object home and
 * starts a 1.6-second timer. Each tick adds the step to the current position and draws a new step
 * while the target lies beyond maxDistance. The step fields persist between ticks, so a heading
 * holds until it would leave the circle.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace SecondLife
{
public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
{
    // Member variables
    private LSL_Types.LSLFloat dx = new LSL_Types.LSLFloat(0);
    private LSL_Types.LSLFloat dy = new LSL_Types.LSLFloat(0);
    private LSL_Types.LSLFloat dz = new LSL_Types.LSLFloat(0);
    private LSL_Types.Vector3 originalPos = new LSL_Types.Vector3(167, 30, 6);
    private LSL_Types.LSLFloat maxDistance = 5;
    private LSL_Types.LSLFloat distance = new LSL_Types.LSLFloat(0);
    
    public Script()
    {
    }

    public void default_event_on_rez(LSL_Types.LSLInteger start_param)
    {
        llResetScript();
    }
    
    public void default_event_changed(LSL_Types.LSLInteger change)
    {
        if ((change & 0x00000400) != 0)
        {
            llResetScript();
        }
    }
    
    public void default_event_state_entry()
    {
        // Each magnitude falls in [0.5, 2.5). llFrand(2) cast to an integer is 0 or 1, so each
        // axis is negated about half the time.
        dx = llFrand(2) + 0.5f;
        dy = llFrand(2) + 0.5f;
        dz = 0;
        LSL_Types.LSLInteger xNeg = (LSL_Types.LSLInteger)llFrand(2);
        LSL_Types.LSLInteger yNeg = (LSL_Types.LSLInteger)llFrand(2);
        if (xNeg == 1) dx *= -1;
        if (yNeg == 1) dy *= -1;
        
        llSetStatus(STATUS_PHYSICS, TRUE);
        llSetBuoyancy(1);
        llSetPos(originalPos);
        llSetTimerEvent(1.6);
    }
    
    public void default_event_timer()
    {
        LSL_Types.LSLInteger errCount = 0;
        LSL_Types.Vector3 pos = llGetPos();
        do
        {
            pos = llGetPos() + new LSL_Types.Vector3(dx, dy, dz);
            // Only x and y count, so vertical drift never forces a new heading. Home (167,30) and
            // target (171,33) give 5, which is not over the limit and is accepted.
            distance = llSqrt(llPow(originalPos.x - pos.x, 2) + llPow(originalPos.y - pos.y, 2));
            if (distance > maxDistance)
            {
                dx = llFrand(2) + 0.5f;
                dy = llFrand(2) + 0.5f;
                dz = 0;
                LSL_Types.LSLInteger xNeg = (LSL_Types.LSLInteger)llFrand(2);
                LSL_Types.LSLInteger yNeg = (LSL_Types.LSLInteger)llFrand(2);
                if (xNeg == 1) dx *= -1;
                if (yNeg == 1) dy *= -1;
            }
            errCount++;
            // After 21 failed tries, the object jumps home and targets home rather than looping
            // on.
            if (errCount > 20)
            {
                llSetPos(originalPos);
                pos = originalPos;
                break;
            }
        } while (distance > maxDistance);
        
        NoOp();
        llMoveToTarget(pos, 0.5f);
        llSetRot(llEuler2Rot(new LSL_Types.Vector3(0, 0, 0)));
        
        LSL_Types.Vector3 posCur = llGetPos();
        LSL_Types.LSLFloat zDif = llFabs(posCur.z - originalPos.z);
        // When physics has carried the object more than 1 unit off the home height, it is set back
        // to that height while keeping its x and y.
        if (zDif > 1)
        {
            LSL_Types.Vector3 movePos = new LSL_Types.Vector3(posCur.x, posCur.y, originalPos.z);
            llSetPrimitiveParams(new LSL_Types.list(new object[] { 3, FALSE }));
            llSetPos(movePos);
            llSetPrimitiveParams(new LSL_Types.list(new object[] { 3, TRUE }));
        }
    }
}
}
