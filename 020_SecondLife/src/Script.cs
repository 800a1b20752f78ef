/*
 * Sets the object spinning as soon as the script enters its default state.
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
            // The spin axis points mostly along z with a slight x tilt, at 1.0 radians per second.
            llTargetOmega(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(0.01, 0, 0.17), 1.0, 1.0);
        }

    }
}
