/*
 * Keeps the owner in the HOLD_ANIM pose while this object is worn. On rez it asks for permissions,
 * then attaches to point 28 and starts the animation. A one-second timer detaches it and stops the
 * animation once the wearer rises more than 3 m above the water surface.
 */
namespace SecondLife
{
    public partial class Script : global::OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public Script() { HOLD_ANIM = new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString("Sit Crossed"); }
        public void default_event_state_entry()
        {
            llAttachToAvatar(28)
            ;
        }

        public void default_event_on_rez(global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger rezzed)
        {
            // 16 | 32 asks for animation-trigger and attach permission in one request; the answer
            // arrives in run_time_permissions.
            llRequestPermissions(llGetOwner(), 16 | 32)
            ;
        }

        public void default_event_attach(global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString attached)
        {
            // The key equals the owner only on attaching; a detach passes another key and takes
            // the else branch.
            if (((attached == llGetOwner())))
            {
                llStartAnimation(HOLD_ANIM)
                ;
                llSetTimerEvent(((double)(1)))
                ;
            }
            else
            {if (((llGetPermissions() & PERMISSION_TRIGGER_ANIMATION)))
                {
                    // Stopping needs the animation permission, so it runs only while that is still
                    // held.
                    llStopAnimation(HOLD_ANIM)
                    ;
                }
            }
        }

        public void default_event_run_time_permissions(global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger perms)
        {
            if (((perms & PERMISSION_TRIGGER_ANIMATION)))
            {
                llStartAnimation(HOLD_ANIM)
                ;
                llAttachToAvatar(28)
                ;
            }
            else
            {
                // A refusal or a revoked permission removes the object and its pose.
                llDetachFromAvatar()
                ;
                llStopAnimation(HOLD_ANIM)
                ;
            }
        }

        public void default_event_changed(global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger change)
        {
            // 512 is the teleport flag; the pose is started again after a teleport.
            if (((change & 512)))
            {
                {
                    llStartAnimation(HOLD_ANIM)
                    ;
                }
            }
        }

        public void default_event_timer()
        {
            global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat water = llWater(new global::OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(0, 0, 0))
            ;
            // With water at 20 m, a height of 23.5 m exceeds 23 and ends the pose; 23 m exactly
            // keeps it.
            if (((llGetPos().z > (water + 3))))
            {
                llSetTimerEvent(((double)(0)))
                ;
                llDetachFromAvatar()
                ;
                llStopAnimation(HOLD_ANIM)
                ;
            }
        }

    }
}
