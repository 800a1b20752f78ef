/*
 * State kept between this linked part's event handlers: the integers debug and linkchannel, plus
 * the vector vLastpos and the rotation rLastrot.
 */
using LSL_Integer = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSL_Rotation= OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using LSL_Vector  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife {
	public partial class Script {

		// for field initialization, see constructor
		private LSL_Integer debug;
		private LSL_Integer linkchannel;
		private LSL_Vector vLastpos;
		private LSL_Rotation rLastrot;
	}
}
