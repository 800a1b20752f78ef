/*
 * The floats dx, dy and dz, the vector originalPos, and the floats maxDistance and distance, all
 * kept between this script's event handlers.
 */
using LSL_Float   = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSL_Vector  = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife {
	public partial class Script {

		// for field initialization, see constructor
		private LSL_Float dx;
		private LSL_Float dy;
		private LSL_Float dz;
		private LSL_Vector originalPos;
		private LSL_Float maxDistance;
		private LSL_Float distance;
	}
}
