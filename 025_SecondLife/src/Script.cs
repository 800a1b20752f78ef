/*
 * Moves a physical object around a fixed loop of waypoints, using the LSL-style API on OpenSim.
 * When the owner touches it, the timer starts and the object becomes physical and transparent. A
 * second touch undoes all three. Each timer tick steers toward the current waypoint and moves on
 * to the next one once within 5 m, wrapping after the last. A separate tick counter runs 1 to 80.
 * Between ticks 21 and 39 it raises the aim height in a sine pattern, and at set ticks it sends
 * "on"/"off" link messages to the link set. Rezzing resets the script.
 */
using OpenSim.Region.ScriptEngine.Shared;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using Quaternion = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        private LSLInteger counter = new LSLInteger(0);
        private LSLInteger running = new LSLInteger(0);
        private Quaternion myrot = new Quaternion(new LSLFloat(0.0), new LSLFloat(0.0), new LSLFloat(0.0), new LSLFloat(0.0));
        private LSLInteger up = FALSE;
        private LSLString FWD_DIRECTION = new LSLString("-y");
        private LSLFloat INTERVAL = new LSLFloat(0.4);
        private Vector3 Destination = new Vector3(new LSLFloat(0.0), new LSLFloat(0.0), new LSLFloat(0.0));
        private LSLFloat gTau = new LSLFloat(0.0);
        private LSLFloat DAMPING = new LSLFloat(0.4);
        /// <summary>
        /// Nineteen waypoints, all at height 23, visited in list order; the counter field holds the
        /// index of the current one.
        /// </summary>
        private list coords = new list(new object[]{new Vector3(new LSLFloat(193.8728), new LSLFloat(92.04382), new LSLFloat(23.0)), new Vector3(new LSLFloat(171.5811), new LSLFloat(62.16372), new LSLFloat(23.0)), new Vector3(new LSLFloat(148.1316), new LSLFloat(61.04683), new LSLFloat(23.0)), new Vector3(new LSLFloat(131.8011), new LSLFloat(72.83285), new LSLFloat(23.0)), new Vector3(new LSLFloat(131.0652), new LSLFloat(93.61875), new LSLFloat(23.0)), new Vector3(new LSLFloat(144.7105), new LSLFloat(105.3626), new LSLFloat(23.0)), new Vector3(new LSLFloat(153.7658), new LSLFloat(76.02143), new LSLFloat(23.0)), new Vector3(new LSLFloat(156.0498), new LSLFloat(48.00506), new LSLFloat(23.0)), new Vector3(new LSLFloat(150.5392), new LSLFloat(30.20997), new LSLFloat(23.0)), new Vector3(new LSLFloat(132.014), new LSLFloat(23.05155), new LSLFloat(23.0)), new Vector3(new LSLFloat(101.8122), new LSLFloat(40.96667), new LSLFloat(23.0)), new Vector3(new LSLFloat(50.86587), new LSLFloat(108.4027), new LSLFloat(23.0)), new Vector3(new LSLFloat(52.58804), new LSLFloat(123.5606), new LSLFloat(23.0)), new Vector3(new LSLFloat(79.25145), new LSLFloat(161.9644), new LSLFloat(23.0)), new Vector3(new LSLFloat(107.1218), new LSLFloat(173.8963), new LSLFloat(23.0)), new Vector3(new LSLFloat(145.8562), new LSLFloat(178.8377), new LSLFloat(23.0)), new Vector3(new LSLFloat(178.8875), new LSLFloat(159.3154), new LSLFloat(23.0)), new Vector3(new LSLFloat(193.4482), new LSLFloat(147.1552), new LSLFloat(23.0)), new Vector3(new LSLFloat(196.4373), new LSLFloat(116.8217), new LSLFloat(23.0))});
        private LSLInteger swim = new LSLInteger(0);
        public Script()
        {
        }

        /// <summary>
        /// Offset for the aim height. For example, i = 21 gives sin(1 * 40 / 3.14159) = sin(12.73),
        /// which is about 0.165; times 4 that is about 0.66.
        /// </summary>
        private LSLFloat calc(LSLFloat i)
        {
            return base.llSin((double)((i - 20) * 40 / 3.1415927410125732)) * 4;
        }

        /// <summary>
        /// Tells the linked prims "on" before physics is enabled; stop() does the same steps in
        /// reverse order.
        /// </summary>
        private void run()
        {
            base.llMessageLinked(LINK_SET, 0, "on", NULL_KEY);
            base.llSetStatus(STATUS_PHYSICS, (int)TRUE);
        }

        private void stop()
        {
            base.llSetStatus(STATUS_PHYSICS, (int)FALSE);
            base.llMessageLinked(LINK_SET, 0, "off", NULL_KEY);
        }

        /// <summary>
        /// Targets the first waypoint, leaves physics off and the object opaque, and tells linked
        /// prims "off". No timer is started here, so nothing moves until the owner touches.
        /// </summary>
        public void default_event_state_entry()
        {
            counter = 0;
            Destination = base.llList2Vector(coords, (int)counter);
            base.llSetStatus(16, (int)TRUE);
            base.llMessageLinked(LINK_SET, 0, "off", NULL_KEY);
            base.llSetAlpha(1.0, ALL_SIDES);
            gTau = 10.0;
            base.llSetStatus(STATUS_PHYSICS, (int)FALSE);
        }

        public void default_event_timer()
        {
            // The aim point lies 3 m from the current position toward Destination, so each move
            // target stays close even when the waypoint is far away.
            Vector3 aimPos = llVecNorm(Destination - base.llGetPos()) * 3 + base.llGetPos();
            swim++;
            LSLFloat dist;
            // As swim counts 1..80, it sends "on" at 20, "off" at 27, "on" at 35, then "off" on
            // every tick from 38 to 80.
            if ((bool)(swim == 20)) base.llMessageLinked(LINK_SET, 0, "on", NULL_KEY);
            if ((bool)(swim == 27)) base.llMessageLinked(LINK_SET, 0, "off", NULL_KEY);
            if ((bool)(swim == 35)) base.llMessageLinked(LINK_SET, 0, "on", NULL_KEY);
            if ((bool)(swim > 37)) base.llMessageLinked(LINK_SET, 0, "off", NULL_KEY);
            // At ticks 21 to 39 the height is 20 plus calc(swim), so tick 21 aims at about 20.66;
            // on every other tick it is a flat 20.
            if ((bool)(swim > 20) && (bool)(swim < 40)) aimPos.z = (double)(calc((LSLFloat)swim) + 20); else aimPos.z = (double)20;
            base.llLookAt(aimPos, (double)(new LSLInteger(1)), 1.0);
            // The reset comes after this tick's height and look direction are set, so the next
            // tick counts from 1.
            if ((bool)(swim == 80))
            {
                swim = 0;
            }
            dist = base.llVecDist(Destination, base.llGetPos());
            // Both branches set the same move target. Only within 5 m does the index also advance,
            // going from 18 back to 0 because the list has 19 entries.
            if ((double)dist > 5.0) base.llMoveToTarget(aimPos, (double)DAMPING); else
            {
                base.llMoveToTarget(aimPos, (double)DAMPING);
                counter++;
                if ((bool)(counter >= base.llGetListLength(coords))) counter = 0;
                Destination = base.llList2Vector(coords, (int)counter);
            }
        }

        public void default_event_touch_start(LSLInteger p)
        {
            LSLString wearer = base.llDetectedKey((int)new LSLInteger(0));
            // Only the owner's touch toggles the state; touches by anyone else do nothing.
            if ((bool)(wearer == (string)base.llGetOwner()))
            {
                // Stopping makes the object opaque, turns physics off and sends "off", then
                // cancels the timer by setting it to 0.
                if ((bool)running)
                {
                    base.llOwnerSay((string)new LSLString("Orca stopped"));
                    running = FALSE;
                    base.llSetAlpha(1.0, ALL_SIDES);
                    stop();
                    base.llSetTimerEvent((double)new LSLFloat(0.0));
                    base.llSetStatus(STATUS_PHYSICS, (int)FALSE);
                }
                else
                {
                    base.llOwnerSay((string)new LSLString("Orca running"));
                    myrot = base.llGetRot();
                    base.llSetAlpha(0.0, ALL_SIDES);
                    running = TRUE;
                    // Ticks every 0.4 s. The "off" sent below is followed at once by run()'s "on",
                    // which also sets physics again.
                    base.llSetTimerEvent((double)INTERVAL);
                    base.llSetStatus(STATUS_PHYSICS, (int)TRUE);
                    base.llMessageLinked(LINK_SET, 0, "off", NULL_KEY);
                    run();
                }
            }
        }

        /// <summary>
        /// Starting over reruns state entry, so after a rez the object sits at waypoint 0 with the
        /// timer off until the owner touches it.
        /// </summary>
        public void default_event_on_rez(LSLInteger p)
        {
            base.llResetScript();
        }

    }
}
