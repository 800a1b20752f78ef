/*
 * Keeps an object spinning slowly about its vertical axis, restarting the spin each time it is
 * rezzed.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;

namespace SecondLife {
public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
{

public Script() {

}


    public void default_event_on_rez()
    {
        // Resetting returns the script to its default state, so state_entry runs again and
        // reapplies the spin.
        llResetScript();

    }


    public void default_event_state_entry()
    {

        // The axis points down the negative Z direction, so the spin turns the opposite way from a
        // positive-Z axis.
        llTargetOmega(new Vector3((LSLInteger)0, (LSLInteger)0, ((-((LSLFloat)0.038)))), ((LSLInteger)1), ((LSLInteger)1));
    }


}

}
