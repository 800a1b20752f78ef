/*
 * Starts the object spinning when the script's default state is entered, written as LSL translated
 * onto OpenSim's script base class.
 */
using OpenSim.Region.ScriptEngine.Shared;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // Spins at 1 radian per second, gain 1, about axis <0.01, 0, 0.15>, mostly Z with a
            // slight X tilt.
            base.llTargetOmega(
                new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(
                  (double)(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0.01),
                  (double)(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger)(0),
                  (double)(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0.15)),
                (double)(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger)(1),
                (double)(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger)(1));
        }

    }
}
