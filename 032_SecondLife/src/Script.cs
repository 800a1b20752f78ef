/*
 * Moves an object around a fixed loop of waypoints under physics, started and stopped by its
 * owner's touch. State entry points it at the first waypoint, turns physics off and sends "off" to
 * every linked prim. An owner touch toggles the running flag, the timer, physics and an "on" or
 * "off" message. Each timer tick steers toward the current waypoint, and once it is reached the
 * tick moves on to the next one, wrapping back to the first.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;

namespace SecondLife 
{ 
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        LSLInteger indexDestination = 0 ;
        LSLInteger iRunning = 0 ;
        LSLInteger iSwimCounter = 0 ;
        LSLString FWD_DIRECTION = "-y" ;
        LSLFloat INTERVAL = 0.2 ;
        Vector3 vDestination = new Vector3(0.0, 0.0, 0.0) ;
        LSLFloat DAMPING = 0.2 ;
        /// <summary>
        /// Waypoints are visited in list order and all sit at height 25.
        /// </summary>
        list coords = new list( new Vector3 (1, 1, 25) , new Vector3 (1, 50, 25) , new Vector3 (50, 50, 25) , new Vector3 (50, 1, 25)  ) ;
        LSLFloat calc(LSLFloat i)
        {
            return (llSin (((i - 20) * 40) / 3.1415927f) * 4) ;
        }
        public void default_event_on_rez (LSLInteger p)
        {
            // Resetting on rez re-runs state entry, so every rezzed copy starts idle at the first
            // waypoint.
            llResetScript () ;
        }
        public void default_event_state_entry ()
        {
            indexDestination = 0 ;
            vDestination = llList2Vector (coords, (int)indexDestination) ;
            // Physics is kept off while idle so the object stays put until the owner starts it.
            llSetStatus (STATUS_PHYSICS, FALSE) ;
            llSetStatus ((int)0x10, TRUE) ;
            // LINK_SET sends the message to every prim in the linkset, so all linked parts
            // stop their animation at reset.
            llMessageLinked (LINK_SET, 0, "off", NULL_KEY) ;
        }
        public void default_event_touch_start (LSLInteger p)
        {
            // Only the first detected toucher is checked, and touches by anyone but the owner are
            // ignored.
            if (llDetectedKey (0) == (string)llGetOwner ())
            {
                if (iRunning)
                {
                    llOwnerSay ("whale is stopped") ;
                    iRunning = FALSE ;
                    llSetStatus (STATUS_PHYSICS, FALSE) ;
                    llMessageLinked (LINK_SET, 0, "off", NULL_KEY) ;
                    llSetTimerEvent (0.0f) ;
                    llSetStatus (STATUS_PHYSICS, FALSE) ;
                }
                else
                {
                    llOwnerSay ("whale is  running") ;
                    iRunning = TRUE ;
                    // The timer fires every INTERVAL, which is 0.2 seconds, while running.
                    llSetTimerEvent (INTERVAL) ;
                    llSetStatus (STATUS_PHYSICS, TRUE) ;
                    llMessageLinked (LINK_SET, 0, "on", NULL_KEY) ;
                    llSetStatus (STATUS_PHYSICS, TRUE) ;
                }
            }
        }
        public void default_event_timer ()
        {
            // The target is 2 metres along the unit direction to the destination, so each tick
            // aims for a short hop. From (1,1,25) toward (1,50,25) it is (1,3,25).
            Vector3 vTarget = ((llVecNorm ((vDestination - llGetPos ()))) * 2) + llGetPos () ;
            llLookAt (vTarget, 1.0f, 1.0f) ;
            LSLFloat fDistance = llVecDist (vDestination, llGetPos ()) ;
            // Within 1 metre the waypoint counts as reached, and that tick issues no move.
            if (fDistance > 1.0f)
            {
                llMoveToTarget (vTarget, DAMPING) ;
            }
            else
            {
                indexDestination++ ;
                // With four waypoints, the index wraps from 3 back to 0.
                if (indexDestination >= llGetListLength (coords) ) indexDestination = 0 ;
                vDestination = llList2Vector (coords, (int)indexDestination) ;
            }
            iSwimCounter++ ;
        }
    }
}
