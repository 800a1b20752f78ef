/*
 * State kept between the door script's event handlers: the integer open, the rotations rotActual
 * and rot, and the vector iniPos.
 */
using LSL_Integer = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSL_Rotation= OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using LSL_Vector  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife {
	public partial class Script {

		// for field initialization, see constructor
		private LSL_Integer open;
		private LSL_Rotation rotActual;
		private LSL_Rotation rot;
		private LSL_Vector iniPos;
	}
}
