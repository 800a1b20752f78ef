/*
 * Sets the seat offset and rotation for an avatar sitting on this object, applied on entry to the
 * default state.
 */
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;

namespace SecondLife
{
    public class Script:ScriptBaseClass
    {
        
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // The Euler angles are in degrees, so they are multiplied by the degree-to-radian
            // factor before llEuler2Rot converts them to a rotation.
            base.llSitTarget(new Vector3((LSLInteger)(0), (LSLFloat)(0.95), (LSLFloat)(0.35)), base.llEuler2Rot(new Vector3((LSLInteger)(270), (LSLInteger)(0), (LSLInteger)(270)) * 0.01745329238474369));
        }
    }
}
