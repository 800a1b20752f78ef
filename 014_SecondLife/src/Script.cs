/*
 * Makes an object swing back and forth by quarter turns about the Z axis each time it is touched,
 * like a hinged door. The open flag, shared by both handlers, decides the direction. State entry
 * sets it from the object's starting y coordinate, and each touch turns one way, flips the flag
 * and records the new position in iniPos. Two touches return the object to its starting
 * orientation.
 */
namespace SecondLife
{
    public partial class Script : global::OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        /// <summary>
        /// Fields start with zero placeholders. State entry replaces open and iniPos, and each
        /// touch reads the live rotation into rotActual and builds rot before using them.
        /// </summary>
        public Script()
        {
            open = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
            rotActual = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0));
            rot = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0));
            iniPos = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0));
        }
        
        
        public void default_event_state_entry()
        {
            iniPos = base.llGetPos();
            // Objects whose y coordinate is below 140 start closed (0). At 140 or more they start
            // open (1), so their first touch turns by -90 degrees.
            if (iniPos.y < (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(140))
            {
                open = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
            }
            else
                open = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1);
        }
        
        
        public void default_event_touch_start(global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger i)
        {
            if ((bool)(open == new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0)))
            {
                rotActual = base.llGetRot();
                // 90 degrees times the degree-to-radian factor gives about 1.5708 radians, and
                // llEuler2Rot turns that Z angle into a quaternion.
                rot = base.llEuler2Rot(new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(90)) * 0.0174532923847436900d);
                // Multiplying the current rotation by rot adds the quarter turn to the present
                // orientation, so the turn is relative, not to a fixed angle.
                base.llSetRot(rotActual * rot);
                base.llSetPos(base.llGetPos());
                open = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1);
                iniPos = base.llGetPos();
            }
            else
            {
                rotActual = base.llGetRot();
                // The same quarter turn, negated to -90 degrees (about -1.5708 radians), undoes
                // the opening turn.
                rot = base.llEuler2Rot(new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)(-new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(90))) * 0.0174532923847436900d);
                base.llSetRot(rotActual * rot);
                base.llSetPos(base.llGetPos());
                // Setting the flag back to 0 makes the next touch open again.
                open = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
                iniPos = base.llGetPos();
            }
        }
    }
}
