/*
 * Sets the object spinning once the script's default state is entered; no other events are
 * handled.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSL_String = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSL_Float = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSL_Integer = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSL_Rotation = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using LSL_Vector = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {

        

        public void default_event_state_entry()
        {
            // The spin axis points mostly along negative Z with a slight X tilt, the spin rate is
            // 0.5 radians per second, and the gain is 1.
            llTargetOmega(new LSL_Vector((LSL_Float)0.01, (LSL_Float)0, -(LSL_Float)0.2), (LSL_Float)0.5, (LSL_Float)1);
        }
    }
}
