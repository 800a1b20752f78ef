using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // Spin axis (0,0,1) is local up; rate 0.1 rad/s; gain 1, as gain 0 would stop the
            // spin.
            base.llTargetOmega(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3( 0, 0, 1 ), ((double) (0.1)), ((double) (1)));
        }
    }
}
