/*
 * Toggles link 1 between two vectors passed with parameter rule 7, using two states driven by
 * timers. Entering default applies a z of 2.5 and starts a 1.1-second timer, whose event moves to
 * state up. Up applies a z of 3 and starts the same timer, whose event returns to default, so the
 * change repeats about every 1.1 seconds.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;

namespace SecondLife
{    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
    public Script() {}

    public void default_event_state_entry() {
    base.llSetLinkPrimitiveParams((int)new LSLInteger(1), new list((object) (int) 7, (object) new Vector3((double)new LSLFloat(1.5), (double)new LSLFloat(1.5), (double)new LSLFloat(2.5))));
    // Starts the timer that default_event_timer handles.
    base.llSetTimerEvent((double)new LSLFloat(1.1));
    }

    public void default_event_timer() {
    // Entering up runs up_event_state_entry, which applies the other vector and starts its own
    // timer.
    base.state("up");
    }

    public void up_event_state_entry() {
    base.llSetLinkPrimitiveParams((int)new LSLInteger(1), new list((object) (int) 7, (object) new Vector3((double)new LSLFloat(1.5), (double)new LSLFloat(1.5), (double)new LSLFloat(3))));
    base.llSetTimerEvent((double)new LSLFloat(1.1));
    }

    public void up_event_timer() {
    // Returning to default runs default_event_state_entry again, which keeps the cycle going.
    base.state("default");
    }


    }
}
