/*
 * Starts the object spinning once when the default state is entered, by a single llTargetOmega
 * call.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // The axis (0.01, 0, 0.07) lies mostly along z, with a slight x tilt; the LSL values
            // are cast to double, and spin rate and gain are both 1.
            llTargetOmega(new LSL_Types.Vector3((double)new LSL_Types.LSLFloat(0.01), (double)new LSL_Types.LSLInteger(0), (double)new LSL_Types.LSLFloat(0.07)), (double)new LSL_Types.LSLInteger(1), (double)new LSL_Types.LSLInteger(1));
        }
    }
}
