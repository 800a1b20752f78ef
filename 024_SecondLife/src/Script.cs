/*
 * Toggles linked prim number 2 between two parameter sets on each touch, using two script states.
 * Entering either state applies a list to that link, and the two lists differ only in their fifth
 * element: 0.0 in default and 0.85 in open. A touch switches to the other state, whose entry
 * handler then applies its own list.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {

        public Script()
        {
        }

        // Default state implementation
        public void default_event_state_entry()
        {
            // Runs on script start and on each return from open, so the link goes back to the 0.0
            // variant.
            base.llSetLinkPrimitiveParams((int)new LSLInteger(2), new list(new object[] { 9, 1, 16, new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(1.000000),(double)new LSLFloat(0.000000)), new LSLFloat(0.000000), new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000)), new Vector3((double)new LSLFloat(1.000000),(double)new LSLFloat(1.000000),(double)new LSLFloat(0.000000)), new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000))}));
        }

        public void default_event_touch_start(LSLInteger t)
        {
            // Changing state makes the engine run open_event_state_entry, and later touches go to
            // open_event_touch_start.
            base.state("open");
        }

        // Open state implementation
        public void open_event_state_entry()
        {
            // Runs on each entry into open, so the link keeps the 0.85 variant until the next
            // touch.
            base.llSetLinkPrimitiveParams((int)new LSLInteger(2), new list(new object[] { 9, 1, 16, new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(1.000000),(double)new LSLFloat(0.000000)), new LSLFloat(0.850000), new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000)), new Vector3((double)new LSLFloat(1.000000),(double)new LSLFloat(1.000000),(double)new LSLFloat(0.000000)), new Vector3((double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000),(double)new LSLFloat(0.000000))}));
        }

        public void open_event_touch_start(LSLInteger t)
        {
            // Going back to default runs its entry handler again, which resets the fifth element
            // to 0.0.
            base.state("default");
        }
    }
}
