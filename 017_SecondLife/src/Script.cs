/*
 * Sets the object spinning continuously once the default state starts; no other events are
 * handled.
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
        // The axis leans mostly along z with a slight x tilt; 1.0 is the spin rate, 1 the gain.
        llTargetOmega(new LSL_Types.Vector3(0.01, 0.0, 0.18), 1.0, 1);
    }
}
}
