using LSL_String  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;

namespace SecondLife {
	public partial class Script {

		// for field initialization, see constructor
		private LSL_String HOLD_ANIM;
	}
}
