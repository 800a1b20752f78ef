/*
 * Runs as an OpenSim LSL script whose default state, once entered, sets the object spinning
 * continuously.
 */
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
            {
                // The axis points mostly along z, tilted slightly toward x, so the object spins
                // roughly about its vertical axis.
                base.llTargetOmega(new LSL_Types.Vector3((LSL_Types.LSLFloat)0.01, 0, (LSL_Types.LSLFloat)0.08), 1, 1);
            }
        }

    }
}
