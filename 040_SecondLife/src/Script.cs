/*
 * When the object is rezzed with a nonzero start parameter, the script decodes that integer's
 * decimal digits into a two-digit index and a fraction. It then turns the object 90 degrees about
 * X and scales it uniformly from the fraction. Finally it applies a geometry and, if present, a
 * texture, both named by the index.
 */
namespace SecondLife
{
    using OpenSim.Region.ScriptEngine.Shared;
    using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
    using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
    using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
    using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
    using Quaternion = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
    using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
    using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;

    public class Script : OpenSim.Region.ScriptEngine.Shared.ScriptBase.ScriptBaseClass
    {
        /// <summary>
        /// Zero-pads values below 10 to two characters, e.g. 3 becomes "03"; values of 10 and above
        /// are returned unchanged.
        /// </summary>
        private LSLString generate_index(LSLInteger i)
        {
            if ((bool)(i < new LSLInteger(10)))
                return (LSLString)"0" + (LSLString)i;
            else
                return (LSLString)i;
        }
        public void default_event_on_rez(LSLInteger start_param)
        {
            // A zero parameter carries no encoded data, so the object is left unchanged.
            if ((bool)(start_param == new LSLInteger(0)))
                return;
            LSLString s = (LSLString)start_param;
            LSLInteger n = llStringLength(s);
            LSLString index = (LSLString)"";
            LSLString fraction = (LSLString)"";
            // Nine digits give two index digits then seven fraction digits, e.g. 123456789 gives
            // index "12" and fraction "0.3456789".
            if ((bool)(n == new LSLInteger(9)))
            {
                index = llGetSubString(s, (LSLInteger)(0), (LSLInteger)(1));
                fraction = (LSLString)"0." + llGetSubString(s, (LSLInteger)(2), (LSLInteger)(8));
            }
            else
            {
                // Eight digits give a single index digit, e.g. 51234567 gives index "05" and
                // fraction ".1234567".
                if ((bool)(n == new LSLInteger(8)))
                {
                    index = (LSLString)"0" + llGetSubString(s, (LSLInteger)(0), (LSLInteger)(0));
                    fraction = (LSLString)"." + llGetSubString(s, (LSLInteger)(1), (LSLInteger)(7));
                }
                else
                {
                    // With fewer digits the index defaults to "01" and up to seven leading digits
                    // form the fraction.
                    index = (LSLString)"01";
                    fraction = (LSLString)"." + llGetSubString(s, (LSLInteger)(0), (LSLInteger)(6));
                }
            }
            // Shifts the index down by one, so "12" becomes "11" and "01" becomes "00".
            index = generate_index((LSLInteger)index - (LSLInteger)1);
            Quaternion rot = llEuler2Rot(new Vector3(new LSLFloat(90D) * (LSLFloat)(0.01745329238474369), new LSLFloat(0D), new LSLFloat(0D)));
            llSetRot(rot);
            // Scale is the fraction times 20, e.g. ".5" gives 10.
            LSLFloat scale = (LSLFloat)(fraction) * new LSLFloat(2D) * new LSLFloat(10D);
            llSetScale(new Vector3(scale, scale, scale));
            LSLString pName = (LSLString)"geometry_" + index;
            llSetPrimitiveParams(new list(9, 7, pName, 1));
            LSLString tName = (LSLString)"texture_" + index;
            // The texture is skipped when the inventory lookup returns -1, meaning no item has
            // that name.
            if ((bool)(llGetInventoryType(tName) != (LSLInteger)(-1)))
                llSetTexture(tName, ALL_SIDES);
        }
    }
}
