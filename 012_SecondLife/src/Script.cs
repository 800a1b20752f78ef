using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }
        public void default_event_state_entry()
        {
            // Spin axis (0,0,1) is the vertical axis at 0.25 radians per second, about one turn
            // every 25 seconds; gain 0 would stop the spin.
            llTargetOmega(new LSL_Types.Vector3((double)new LSL_Types.LSLInteger(0), (double)new LSL_Types.LSLInteger(0), (double)new LSL_Types.LSLInteger(1)), (double)new LSL_Types.LSLFloat(0.25), (double)new LSL_Types.LSLFloat(1d));
        }
    }
}
