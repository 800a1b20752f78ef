/*
 * Sets the object spinning once, when the script enters its default state.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace SecondLife {
    public class Script : ScriptBaseClass {
        public Script() {
        }

        public void default_event_state_entry() {
            // Spins mostly about Z, slightly tilted toward X, at rate 1 with gain 1.
            llTargetOmega(new LSL_Types.Vector3(0.01, 0, 0.12), 1, 1);
        }
    }
}
