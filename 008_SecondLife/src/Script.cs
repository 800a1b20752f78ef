/*
 * Script whose default-state entry handler starts a continuous spin of its object through
 * llTargetOmega.
 */
using OpenSim.Region.ScriptEngine.Shared;

namespace SecondLife 
{
public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
{
    public Script() {}

    public void default_event_state_entry()
    {
        // Spins about axis <0.01, 0, -0.2> at 0.75 radians per second with gain 1, each LSL
        // literal cast to double.
        llTargetOmega(new LSL_Types.Vector3((double)new LSL_Types.LSLFloat("0.01"),(double)(new LSL_Types.LSLInteger(0)),(double)(-(new LSL_Types.LSLFloat("0.2")))),(double)new LSL_Types.LSLFloat("0.75"),(double)(new LSL_Types.LSLInteger(1)));
    }
}
}
