/*
 * Gives links 1, 2 and 3 of the object fixed sit targets when the default state is entered.
 */
namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script()
        {
        }

        public void default_event_state_entry()
        {
            // Each call takes a link number, an offset and a rotation. The angles 270, 0, 270 are
            // degrees, turned into radians by the factor before llEuler2Rot. Link 1 sits 0.95
            // along Y.
            this.llLinkSitTarget(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(1), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(0, 0.95, 0.35), this.llEuler2Rot(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(270, 0, 270) * 0.01745329238474369));
            // Links 2 and 3 sit 0.8 along Y, with the same height and rotation.
            this.llLinkSitTarget(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(2), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(0, 0.8, 0.35), this.llEuler2Rot(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(270, 0, 270) * 0.01745329238474369));
            this.llLinkSitTarget(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(3), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(0, 0.8, 0.35), this.llEuler2Rot(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(270, 0, 270) * 0.01745329238474369));
        }
    }
}
