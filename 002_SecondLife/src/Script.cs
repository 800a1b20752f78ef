/*
 * Starts the object spinning when the script's default state is entered, calling the LSL rotation
 * function inherited from the script engine's base class.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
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
            // Spins about the axis <0.01, 0, -0.2> at rate 1 with gain 1, each LSL value cast to
            // double.
            llTargetOmega(new LSL_Types.Vector3(
                          (double)new LSL_Types.LSLFloat(0.01),
                          (double)((LSL_Types.LSLInteger)0),
                          (double)(-new LSL_Types.LSLFloat(0.2))),
                          (double)((LSL_Types.LSLInteger)1),
                          (double)((LSL_Types.LSLInteger)1));
        }
    }
}
