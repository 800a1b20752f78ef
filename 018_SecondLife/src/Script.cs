/*
 * Alternates link 1 between two vectors by switching between the default and up states. Each
 * state's entry handler applies its vector under parameter code 7 and arms a 1.2-second timer,
 * whose event moves to the other state. The third component therefore cycles 2.5, 3.0, 2.5 about
 * every 1.2 seconds.
 */
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;

namespace SecondLife {
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass {

        public Script() {
        }

        public void default_event_state_entry() {
            llSetLinkPrimitiveParams(((LSLInteger)1), new list(7, new Vector3(((LSLFloat)1.5), ((LSLFloat)1.5), ((LSLFloat)2.5))));
            llSetTimerEvent(((LSLFloat)1.2));
        }

        public void default_event_timer() {
            // The state change runs up's entry handler, which re-arms the timer and keeps the
            // cycle going.
            state("up");
        }

        public void up_event_state_entry() {
            llSetLinkPrimitiveParams(((LSLInteger)1), new list(7, new Vector3(((LSLFloat)1.5), ((LSLFloat)1.5), ((LSLFloat)3.0))));
            llSetTimerEvent(((LSLFloat)1.2));
        }

        public void up_event_timer() {
            // Returning to default runs its entry handler again, which restores the 2.5 vector and
            // starts the next timer.
            state("default");
        }
    }
}
