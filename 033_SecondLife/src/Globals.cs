/*
 * Sit text, animation and last avatar, kept as LSL strings between this seat script's events.
 */
using LSL_String  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;

namespace SecondLife {
	public partial class Script {

		// for field initialization, see constructor
		private LSL_String g_SitText;
		private LSL_String g_Animation;
		private LSL_String g_LastAvatar;
	}
}
