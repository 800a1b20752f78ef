/*
 * Alternates a prim between two states once a second: each state's entry sets parameter code 7 on
 * link 1 to a vector that differs only in Z (2.5 in default, 3 in up), and each timer switches to
 * the other state.
 */
namespace SecondLife {
  public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass {
    public Script() {}

    public void default_event_state_entry() {
      {
        llSetLinkPrimitiveParams(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1),(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.list(7, new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(1.5),new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(1.5),new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(2.5)))));
      }
      // Set on every entry, so the next switch comes one second after this entry.
      llSetTimerEvent(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1));
    }
    public void default_event_timer() {
      // Entering up runs its entry handler, which rewrites the vector with Z = 3.
      state("up");
    }
    public void up_event_state_entry() {
      {
        llSetLinkPrimitiveParams(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1),(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.list(7, new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(1.5),new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(1.5),new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(3)))));
      }
      llSetTimerEvent(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1));
    }
    public void up_event_timer() {
      // Returning runs default's entry again, so the two values keep alternating.
      state("default");
    }
  }
}
