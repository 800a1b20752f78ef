/*
 * Starts the object spinning about its vertical axis once the script enters its default state.
 */
#line hidden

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
                        // The axis is <0, 0, -0.03>, so the spin runs in the negative Z direction;
                        // spin rate and gain are both 1.
                        llTargetOmega(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (double)-new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.03)), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1), (double)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1));
                }
    }
}
