/*
 * Alternates link 1 between two vectors under parameter 7, switching every 1.25 seconds. Each
 * state's entry handler sets its vector and starts a timer, and that state's timer handler
 * switches to the other state, whose entry handler repeats the pattern. The two vectors differ
 * only in z: 2.5 versus 3.0.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        /// @brief Event handler for default.state_entry.
        public void default_event_state_entry() {
            // The list pairs rule 7 with the vector (1.5, 1.5, 2.5), so the rule must come before
            // its value.
            this.llSetLinkPrimitiveParams(((int)(new LSL_Types.LSLInteger(1))), new LSL_Types.list( ((int)(new LSL_Types.LSLInteger(7))), new LSL_Types.Vector3(((double)(new LSL_Types.LSLFloat(1.500000)))
          , ((double)(new LSL_Types.LSLFloat(1.500000)))
          , ((double)(new LSL_Types.LSLFloat(2.500000))))));
            // This is set again on every entry, so the timer handler below runs 1.25 seconds
            // later.
            this.llSetTimerEvent(((double)(new LSL_Types.LSLFloat(1.250000))));
        }
        
        /// @brief Event handler for default.timer.
        public void default_event_timer() {
            // Leaving default makes up_event_state_entry run next.
            this.state("up");
        }
        
        /// @brief Event handler for up.state_entry.
        public void up_event_state_entry() {
            // This is the same call as in the default state, with only z raised to 3.0.
            this.llSetLinkPrimitiveParams(((int)(new LSL_Types.LSLInteger(1))), new LSL_Types.list( ((int)(new LSL_Types.LSLInteger(7))), new LSL_Types.Vector3(((double)(new LSL_Types.LSLFloat(1.500000)))
          , ((double)(new LSL_Types.LSLFloat(1.500000)))
          , ((double)(new LSL_Types.LSLFloat(3.000000))))));
            this.llSetTimerEvent(((double)(new LSL_Types.LSLFloat(1.250000))));
        }
        
        /// @brief Event handler for up.timer.
        public void up_event_timer() {
            // Going back to default resets z to 2.5 and completes the cycle.
            this.state("default");
        }
    }
}
