/*
 * Makes the prim blink each second by switching between two states: default turns its point light
 * on with a 0.5 glow, blink_off turns both off, and each state's timer moves to the other state,
 * whose entry handler applies its settings and rearms the timer.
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
      // A one-second interval sets the blink period, and each state entry rearms it so the cycle
      // continues after every switch.
      llSetTimerEvent((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1);
      // Rule 23 is the point light, followed by its on flag, white color, intensity 1, radius 10
      // and falloff 0.01. Rule 25 sets a 0.5 glow on all sides.
      llSetPrimitiveParams((new OpenSim.Region.ScriptEngine.Shared.LSL_Types.list(23, ScriptBaseClass.TRUE, new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1), (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)10, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)0.01, 25, ALL_SIDES, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)0.5)));
    }
    
    public void default_event_timer()
    {
      // Entering blink_off runs its state entry, which turns the light off.
      state("blink_off");
    }
    
    public void blink_off_event_state_entry()
    {
      llSetTimerEvent((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1);
      // Same rule layout as default, but FALSE turns the light off and a glow of 0 removes the
      // halo.
      llSetPrimitiveParams((new OpenSim.Region.ScriptEngine.Shared.LSL_Types.list(23, ScriptBaseClass.FALSE, new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1), (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)1, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)10, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)0.01, 25, ALL_SIDES, (OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)0)));
    }
    
    public void blink_off_event_timer()
    {
      state("default");
    }
  }
}
