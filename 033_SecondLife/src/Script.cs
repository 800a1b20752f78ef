/*
 * Makes a prim into a seat that plays a sit animation on whoever sits on it. State entry sets the
 * sit text and the sit target. When a link change brings a new sitter, the script records that
 * avatar and asks for animation permission, and the reply either starts the animation or unseats
 * the avatar. When the sitter leaves, the animation is stopped and the script resets to its
 * starting values.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using Quaternion = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;

namespace SecondLife
{
    public partial class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        /// <summary>
        /// Starts with no avatar recorded, so the first sitter counts as a new arrival.
        /// </summary>
        public Script()
        {
            g_SitText = new LSLString("sit");
            g_Animation = new LSLString("sit");
            g_LastAvatar = NULL_KEY;
        }

        public void default_event_state_entry()
        {
            llSetSitText((string)g_SitText);
            llSitTarget(new Vector3((-new LSLFloat(0.1)),new LSLFloat(0.3),new LSLFloat(0.3)), new Quaternion(new LSLFloat(0.0), new LSLFloat(0.0), new LSLFloat(1.0), new LSLFloat(1.0)));            
        }


        public void default_event_changed(LSLInteger change)
        {
            LSLString avatarId = llAvatarOnSitTarget();
            // Sitting and standing arrive as link changes.
            if ((bool)(change & CHANGED_LINK))
            {
                if ((avatarId != NULL_KEY & g_LastAvatar == NULL_KEY))
                {
                    g_LastAvatar = avatarId;
                    // The complemented permission mask is nonzero exactly when animation
                    // permission is not yet held.
                    if ((bool)(~llGetPermissions() & PERMISSION_TRIGGER_ANIMATION))
                    {
                        llRequestPermissions((string)avatarId, PERMISSION_TRIGGER_ANIMATION);
                        return;
                    }
                }
                if ((avatarId == NULL_KEY & g_LastAvatar != NULL_KEY))
                {
                    if ((bool)(llGetPermissions() & PERMISSION_TRIGGER_ANIMATION))
                    {
                        llStopAnimation((string)g_Animation);
                    }
                    // Resetting reruns the constructor and state entry, which clears the recorded
                    // avatar for the next sitter.
                    llResetScript();
                }
            }
        }

        public void default_event_run_time_permissions(LSLInteger perm)
        {
            // A refusal tells the sitter why, then stands them up.
            if ((bool)!(perm & PERMISSION_TRIGGER_ANIMATION))
            {
                llInstantMessage((string)g_LastAvatar, (string)(new LSLString("Permissions are Required.")));
                llUnSit((string)g_LastAvatar);
                return;
            }
            llStartAnimation((string)g_Animation);
        }
    }
}
