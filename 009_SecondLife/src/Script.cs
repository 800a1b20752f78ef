/*
 * Makes an object spin about its y axis when the default state is entered, with one llTargetOmega
 * call on the script base.
 */
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using OpenSim.Region.ScriptEngine.Shared;

namespace SecondLife {
    public class Script : global::OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass  {
        public Script() {
        }
        public void default_event_state_entry() {
            // Each integer literal is wrapped in LSLInteger and cast to double, giving axis (0, 8,
            // 0), spin rate 1 and gain 1.
            base.llTargetOmega(new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0),(double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(8),(double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0)),(double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1),(double)new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1));
        }
    }
}
