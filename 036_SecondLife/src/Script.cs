/*
 * Says "started" on chat channel 0 and sets the sit pose for this object when the default state is
 * entered. The state-entry handler turns a rotation given in degrees into a quaternion, then
 * passes it with a fixed offset to llSitTarget.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;
using LSL_BuiltIn_Commands_Interface = OpenSim.Region.ScriptEngine.Shared.Api.Interfaces.ILSL_Api;
using LSL_BuiltIn_Constants_Interface = OpenSim.Region.ScriptEngine.Shared.Api.Interfaces.ILSL_Constants;

namespace SecondLife {
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass {
        
        public Script() {
        }
        
        public void default_event_state_entry() {
            this.llSay(0, "started");
            // The factor converts degrees to radians, because llEuler2Rot expects radians; (180,
            // 0, 90) becomes about (3.1416, 0, 1.5708).
            OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3 sitEuler = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(180)), ((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0)), ((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(90))) * 0.01745329238474369;
            OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion sitRotation = this.llEuler2Rot(sitEuler);
            // Shifts the seated avatar by -0.1, -0.5 and -0.9 along the prim's local x, y and z
            // axes, turned by sitRotation.
            this.llSitTarget(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3((-((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0.1))), (-((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0.5))), (-((OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat)(0.9)))), sitRotation);
        }
    }
}
