/*
 * Sets the object spinning once the default state is entered, through the region script engine's
 * LSL base class.
 */
namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // Axis (0.01, 0, -0.2) points mostly down z, tilted slightly along x; rate is 0.25
            // radians per second, gain 1.
            llTargetOmega(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.01), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)(-new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.2))), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.25), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1));
        }
    }
}
