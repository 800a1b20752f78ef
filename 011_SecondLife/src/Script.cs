/*
 * Makes the object holding this script spin about the z axis as soon as the script starts in its
 * default state.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;
using LSL_Float = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSL_Integer = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSL_String = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSL_Key = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSL_List = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
using LSL_Vector = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using LSL_Rotation = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        /// <summary>
        /// Runs on entering the default state, the only handler here, so the spin is set once.
        /// </summary>
        public void default_event_state_entry()
        {
            // The axis points along z only, 2 is the spin rate in radians per second, and 3 is the
            // gain, which must be nonzero for the spin to take effect.
            llTargetOmega(new LSL_Types.Vector3(((LSL_Integer)0), ((LSL_Integer)0), ((LSL_Float)0.08)), ((LSL_Float)2), ((LSL_Float)3));
        }
    }
}
