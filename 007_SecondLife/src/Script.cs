/*
 * On touch, gives the first toucher the object's first two inventory items of type 7.
 */
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;

namespace SecondLife
{
    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        public void default_event_touch_start(OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger total_number)
        {
            // Only detected index 0 receives the items, even when total_number counts several
            // touchers.
            llGiveInventory((string)llDetectedKey(0), (string)llGetInventoryName(7, 0));
            llGiveInventory((string)llDetectedKey(0), (string)llGetInventoryName(7, 1));
        }
    }
}
