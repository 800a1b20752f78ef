/*
 * Moves a physical object around a fixed loop of waypoints once its owner turns it on by touching
 * it. State entry points the script at the first waypoint, turns physics off and sends "off" to
 * the linked prims. An owner touch flips iRunning, and with it the timer, physics and the
 * "on"/"off" link message. Each timer tick turns the object toward the current waypoint and pushes
 * it two metres that way. Once the object is within one metre, the target moves to the next
 * waypoint, wrapping back to the first. Rezzing resets the script, so it always starts stopped.
 */
namespace SecondLife
{

    public class
    Script :
        OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        /// <summary>
        /// Index into coords of the waypoint being approached. The timer's wrap keeps it between 0
        /// and the list length minus one.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger indexDestination = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
        /// <summary>
        /// Toggle flag read by the touch handler. The timer and physics are switched on and off
        /// together with it.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger iRunning = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger iSwimCounter = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString FWD_DIRECTION = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString(@"-y");
        /// <summary>
        /// Seconds between timer ticks, used when the owner starts the object; 0.2 gives five
        /// movement steps per second.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat INTERVAL = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.2);
        /// <summary>
        /// Cached copy of coords[indexDestination]. It has to be reloaded every time the index
        /// changes, as state entry and the timer do.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3 vDestination = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.0), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.0), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.0));
        /// <summary>
        /// Damping time passed to llMoveToTarget; smaller values make the object reach each
        /// intermediate point faster.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat DAMPING = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat(0.2);
        /// <summary>
        /// Nine region-coordinate waypoints, all at height 20, visited in list order and then
        /// repeated from the first.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.list coords = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.list(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(216), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(197), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(167), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(185), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(150), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(181), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(180), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(84), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(179), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(74), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(199), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(64), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(214), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(64), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(221), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(12), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3(new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(212), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(166), new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)));

        public
        Script()
        {
        }
        /// <summary>
        /// Feeds (i - 20) * 40 / pi to the sine and scales the result by 4, so it lies between -4
        /// and 4. For example, i = 20 gives sin(0) * 4 = 0.
        /// </summary>
        private OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat calc(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat i)
        {
            return base.llSin((((i - new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(20)) * new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(40)) / 3.1415927f)) * new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(4);
        }

        public void
        default_event_on_rez(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger p)
        {
            // Resetting clears every field to its initial value, stops the timer and reruns state
            // entry. A newly rezzed copy therefore starts stopped at waypoint 0.
            base.llResetScript();
        }

        public void
        default_event_state_entry()
        {
            {
                // The index and the cached vector are set together so the first timer tick heads
                // for coords[0].
                indexDestination = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
                vDestination = base.llList2Vector(coords, indexDestination);
                base.llSetStatus((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.STATUS_PHYSICS, (int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE);
                // Broadcasts number 0 with the text "off" to every prim in the link set, matching
                // the stopped state.
                base.llMessageLinked((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.LINK_SET, (int)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (string)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString(@"off"), NULL_KEY);
            }

        }

        public void
        default_event_touch_start(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger p)
        {
            // Only the first detected toucher is checked; touches by anyone other than the owner
            // leave the state unchanged.
            if (base.llDetectedKey(0) == base.llGetOwner())
            {
                if ((bool)iRunning)
                {
                    {
                        base.llOwnerSay(@"whale is stopped");
                        iRunning = OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE;
                        base.llSetStatus((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.STATUS_PHYSICS, (int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE);
                        base.llMessageLinked((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.LINK_SET, (int)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (string)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString(@"off"), NULL_KEY);
                        // A zero interval cancels the timer, so no further movement steps are
                        // issued while stopped.
                        base.llSetTimerEvent(0.0 );
                        base.llSetStatus((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.STATUS_PHYSICS, (int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.FALSE);
                    }

                }
                else
                {
                    {
                        base.llOwnerSay(@"whale is  running");
                        iRunning = OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.TRUE;
                        base.llSetTimerEvent(INTERVAL);
                        // Physics is enabled so that llMoveToTarget in the timer can actually move
                        // the object.
                        base.llSetStatus((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.STATUS_PHYSICS, (int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.TRUE);
                        base.llMessageLinked((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.LINK_SET, (int)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0), (string)new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString(@"on"), NULL_KEY);
                        base.llSetStatus((int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.STATUS_PHYSICS, (int)OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass.TRUE);
                    }

                }
            }
        }

        public void
        default_event_timer()
        {
            {
                OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3 lookAtMe;
                // Builds a point two metres ahead of the object along the direction to the
                // waypoint. At (216,190,20) heading for (216,197,20), the unit direction is
                // (0,1,0) and lookAtMe becomes (216,192,20).
                lookAtMe = base.llVecNorm((vDestination - base.llGetPos())) * 2+ base.llGetPos();
                // Turns the object to face that point with strength 0.05 and damping 3.0.
                base.llLookAt(lookAtMe, 0.05 , 3.0 );
                OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat currentDistance;
                currentDistance = base.llVecDist(vDestination, base.llGetPos());
                // While farther than one metre, the object is pushed toward the short look-ahead
                // point rather than the waypoint itself, and the heading is recomputed on every
                // tick. Inside one metre, no move is issued that tick; only the next waypoint is
                // chosen.
                if (currentDistance > 1.0 )
                    base.llMoveToTarget(lookAtMe, DAMPING);
                else
                {
                    {
                        indexDestination++;
                        // With nine waypoints, incrementing from index 8 gives 9, which wraps back
                        // to 0 to close the loop.
                        if (indexDestination >= base.llGetListLength(coords))
                            indexDestination = new OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger(0);
                        vDestination = base.llList2Vector(coords, indexDestination);
                    }

                }
            }

        }
    }
}
