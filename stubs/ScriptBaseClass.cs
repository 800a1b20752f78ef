// Stand-in for OpenSimulator's script base class: the LSL constants and ll functions that the
// scripts in this repository call, working on the World that the host gives each script.
using System;
using System.Linq;
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared.Api.Runtime;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLFloat = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLFloat;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using Quaternion = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Quaternion;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;

namespace OpenSim.Region.ScriptEngine.Shared.ScriptBase
{
    public class ScriptBaseClass
    {
        public const int TRUE = 1;
        public const int FALSE = 0;
        public const string NULL_KEY = "00000000-0000-0000-0000-000000000000";
        public static readonly Quaternion ZERO_ROTATION = new Quaternion(0, 0, 0, 1);
        public const int STATUS_PHYSICS = 1;
        public const int LINK_SET = -1;
        public const int ALL_SIDES = -1;
        public const int PASSIVE = 4;
        public const int INVENTORY_ANIMATION = 20;
        public const int CHANGED_INVENTORY = 1;
        public const int CHANGED_LINK = 32;
        public const int CHANGED_OWNER = 128;
        public const int PERMISSION_TAKE_CONTROLS = 4;
        public const int PERMISSION_TRIGGER_ANIMATION = 16;
        public const int PERMISSION_CONTROL_CAMERA = 2048;
        public const int CAMERA_PITCH = 0;
        public const int CAMERA_POSITION_LAG = 5;
        public const int CAMERA_FOCUS_LAG = 6;
        public const int CAMERA_DISTANCE = 7;
        public const int CAMERA_BEHINDNESS_ANGLE = 8;
        public const int CAMERA_POSITION_THRESHOLD = 10;
        public const int CAMERA_FOCUS_THRESHOLD = 11;
        public const int CAMERA_ACTIVE = 12;
        public const int CAMERA_POSITION = 13;
        public const int CAMERA_POSITION_LOCKED = 21;
        public const int CAMERA_FOCUS_LOCKED = 22;

        static readonly Random random = new Random();

        internal World World;

        public void state(string name) => World.PendingState = name;

        public void NoOp()
        {
        }

        public void llResetScript()
        {
            World.Tell(nameof(llResetScript));
            World.PendingReset = true;
        }

        public void llSleep(double seconds) => Thread.Sleep(TimeSpan.FromSeconds(seconds));

        // Math and strings

        public LSLFloat llSin(double a) => Math.Sin(a);
        public LSLFloat llSqrt(double a) => Math.Sqrt(a);
        public LSLFloat llPow(double a, double b) => Math.Pow(a, b);
        public LSLFloat llFabs(double a) => Math.Abs(a);
        public LSLFloat llFrand(double max) => random.NextDouble() * max;
        public LSLFloat llVecMag(Vector3 v) => Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
        public LSLFloat llVecDist(Vector3 a, Vector3 b) => llVecMag(a - b);

        public Vector3 llVecNorm(Vector3 v)
        {
            double mag = llVecMag(v);
            return mag == 0 ? v : v * (1 / mag);
        }

        /// <summary>Rotation about X, then Y, then Z, in LSL's order.</summary>
        public Quaternion llEuler2Rot(Vector3 v)
        {
            double cx = Math.Cos(v.x / 2), sx = Math.Sin(v.x / 2);
            double cy = Math.Cos(v.y / 2), sy = Math.Sin(v.y / 2);
            double cz = Math.Cos(v.z / 2), sz = Math.Sin(v.z / 2);
            return new Quaternion(
                sx * cy * cz - cx * sy * sz,
                cx * sy * cz + sx * cy * sz,
                cx * cy * sz - sx * sy * cz,
                cx * cy * cz + sx * sy * sz);
        }

        public Vector3 llRot2Euler(Quaternion r) => new Vector3(
            Math.Atan2(2 * (r.s * r.x + r.y * r.z), 1 - 2 * (r.x * r.x + r.y * r.y)),
            Math.Asin(Math.Clamp(2 * (r.y * r.s - r.x * r.z), -1, 1)),
            Math.Atan2(2 * (r.s * r.z + r.x * r.y), 1 - 2 * (r.y * r.y + r.z * r.z)));

        public LSLInteger llStringLength(string s) => s.Length;

        /// <summary>LSL's indexes: the end is inclusive, negatives count from the end, and a start
        /// past the end keeps what lies outside the two.</summary>
        public LSLString llGetSubString(string s, int start, int end)
        {
            if (start < 0) start += s.Length;
            if (end < 0) end += s.Length;
            if (start <= end)
            {
                start = Math.Max(start, 0);
                end = Math.Min(end, s.Length - 1);
                return start > end ? "" : s.Substring(start, end - start + 1);
            }
            return (end >= 0 ? s.Substring(0, Math.Min(end + 1, s.Length)) : "") + (start < s.Length ? s.Substring(start) : "");
        }

        public Vector3 llList2Vector(list l, int index)
        {
            if (index < 0) index += l.Data.Length;
            return index >= 0 && index < l.Data.Length && l.Data[index] is Vector3 v ? v : new Vector3(0, 0, 0);
        }

        public LSLInteger llGetListLength(list l) => l.Data.Length;

        // The prim and the region

        public LSLString llGetOwner() => World.Owner;
        /// <summary>
        /// Ignores n and returns the toucher, or the owner when World.Toucher is null, where LSL
        /// returns the key of the nth detected object or avatar.
        /// </summary>
        public LSLString llDetectedKey(int n) => World.Toucher ?? World.Owner;
        public LSLString llAvatarOnSitTarget() => World.Sitter == "" ? NULL_KEY : World.Sitter;
        public LSLString llGetScriptName() => World.ScriptName;
        /// <summary>
        /// Both ignore the offset and give World.Ground or World.Water, one height for the whole
        /// region, where LSL samples the point at the offset.
        /// </summary>
        public LSLFloat llGround(Vector3 offset) => World.Ground;
        public LSLFloat llWater(Vector3 offset) => World.Water;
        public LSLInteger llGetPermissions() => World.Permissions;
        public LSLString llGetPermissionsKey() => World.PermissionsKey;
        public Vector3 llGetPos() => World.Pos;
        /// <summary>
        /// Same as llGetPos here, while LSL gives a child prim's position relative to the root,
        /// which matches the region position only for a root prim.
        /// </summary>
        public Vector3 llGetLocalPos() => World.Pos;
        public Quaternion llGetRot() => World.Rot;
        public Quaternion llGetLocalRot() => World.Rot;
        public Vector3 llGetVel() => World.Vel;

        public LSLString llGetInventoryName(int type, int n)
        {
            var names = World.Items.Where(i => i.Type == type).Select(i => i.Name).OrderBy(name => name, StringComparer.Ordinal).ToList();
            return n >= 0 && n < names.Count ? names[n] : "";
        }

        public LSLInteger llGetInventoryType(string name)
        {
            foreach (var item in World.Items)
                if (item.Name == name) return item.Type;
            return -1;
        }

        public void llRemoveInventory(string name)
        {
            World.Tell(nameof(llRemoveInventory), name);
            World.Items.RemoveAll(i => i.Name == name);
            if (name == World.ScriptName) World.Removed = true;
        }

        public void llSetScriptState(string name, int running)
        {
            World.Tell(nameof(llSetScriptState), name, running);
            if (name == World.ScriptName && running == FALSE) World.Removed = true;
        }

        public void llSetPos(Vector3 pos)
        {
            World.Tell(nameof(llSetPos), pos);
            World.Pos = pos;
        }

        public void llMoveToTarget(Vector3 target, double tau)
        {
            World.Tell(nameof(llMoveToTarget), target, tau);
            // Jumps World.Pos to the target at once and ignores tau, where LSL pulls a physical
            // object there over time.
            World.Pos = target;
        }

        public void llSetRot(Quaternion rot)
        {
            World.Tell(nameof(llSetRot), rot);
            World.Rot = rot;
        }

        public void llSetLocalRot(Quaternion rot)
        {
            World.Tell(nameof(llSetLocalRot), rot);
            World.Rot = rot;
        }

        public void llSetTimerEvent(double seconds)
        {
            World.Tell(nameof(llSetTimerEvent), seconds);
            World.Timer = seconds;
        }

        public void llSensor(string name, string id, int type, double range, double arc)
        {
            World.Tell(nameof(llSensor), name, id, type, range, arc);
            // Only marks a sweep as pending: no sensor event is ever raised, and the pending flag
            // ends only through a no_sensor word given to Host.
            World.SensorPending = true;
        }

        public void llRequestPermissions(string agent, int permissions)
        {
            World.Tell(nameof(llRequestPermissions), agent, permissions);
            World.PermissionsAsked = agent;
        }

        public void llTakeControls(int controls, int accept, int pass_on)
        {
            World.Tell(nameof(llTakeControls), controls, accept, pass_on);
            if ((World.Permissions & PERMISSION_TAKE_CONTROLS) != 0)
                World.Controls = controls;
        }

        public void llReleaseControls()
        {
            World.Tell(nameof(llReleaseControls));
            World.Controls = 0;
        }

        public void llUnSit(string agent)
        {
            World.Tell(nameof(llUnSit), agent);
            if (agent != World.Sitter) return;
            World.Sitter = "";
            World.Raised.Enqueue(("changed", new object[] { (LSLInteger)CHANGED_LINK }));
        }

        /// <summary>
        /// Attaches without PERMISSION_ATTACH, which LSL requires, and ignores the point; a second
        /// call while already attached raises nothing.
        /// </summary>
        public void llAttachToAvatar(int point)
        {
            World.Tell(nameof(llAttachToAvatar), point);
            if (World.Attached) return;
            World.Attached = true;
            World.Raised.Enqueue(("attach", new object[] { World.Owner }));
        }

        public void llDetachFromAvatar()
        {
            World.Tell(nameof(llDetachFromAvatar));
            if (!World.Attached) return;
            World.Attached = false;
            World.Raised.Enqueue(("attach", new object[] { NULL_KEY }));
        }

        // Calls that only tell the region something

        public void llTargetOmega(Vector3 axis, double spinrate, double gain) => World.Tell(nameof(llTargetOmega), axis, spinrate, gain);
        public void llSitTarget(Vector3 offset, Quaternion rot) => World.Tell(nameof(llSitTarget), offset, rot);
        public void llLinkSitTarget(int link, Vector3 offset, Quaternion rot) => World.Tell(nameof(llLinkSitTarget), link, offset, rot);
        public void llSetSitText(string text) => World.Tell(nameof(llSetSitText), text);
        public void llSetText(string text, Vector3 color, double alpha) => World.Tell(nameof(llSetText), text, color, alpha);
        public void llSetAlpha(double alpha, int face) => World.Tell(nameof(llSetAlpha), alpha, face);
        public void llSetPrimitiveParams(list rules) => World.Tell(nameof(llSetPrimitiveParams), rules);
        public void llSetLinkPrimitiveParams(int link, list rules) => World.Tell(nameof(llSetLinkPrimitiveParams), link, rules);
        public void llSetScale(Vector3 scale) => World.Tell(nameof(llSetScale), scale);
        public void llSetTexture(string texture, int face) => World.Tell(nameof(llSetTexture), texture, face);
        public void llSetVehicleType(int type) => World.Tell(nameof(llSetVehicleType), type);
        public void llSetVehicleFloatParam(int param, double value) => World.Tell(nameof(llSetVehicleFloatParam), param, value);
        public void llSetVehicleVectorParam(int param, Vector3 vec) => World.Tell(nameof(llSetVehicleVectorParam), param, vec);
        public void llSetStatus(int status, int value) => World.Tell(nameof(llSetStatus), status, value);
        public void llSetBuoyancy(double buoyancy) => World.Tell(nameof(llSetBuoyancy), buoyancy);
        public void llLookAt(Vector3 target, double strength, double damping) => World.Tell(nameof(llLookAt), target, strength, damping);
        public void llTriggerSound(string sound, double volume) => World.Tell(nameof(llTriggerSound), sound, volume);
        public void llLoopSound(string sound, double volume) => World.Tell(nameof(llLoopSound), sound, volume);
        public void llStopSound() => World.Tell(nameof(llStopSound));
        public void llStartAnimation(string anim) => World.Tell(nameof(llStartAnimation), anim);
        public void llStopAnimation(string anim) => World.Tell(nameof(llStopAnimation), anim);
        public void llSetCameraParams(list rules) => World.Tell(nameof(llSetCameraParams), rules);
        public void llClearCameraParams() => World.Tell(nameof(llClearCameraParams));
        public void llParticleSystem(list rules) => World.Tell(nameof(llParticleSystem), rules);
        public void llSay(int channel, string msg) => World.Tell(nameof(llSay), channel, msg);
        public void llOwnerSay(string msg) => World.Tell(nameof(llOwnerSay), msg);
        public void llInstantMessage(string user, string msg) => World.Tell(nameof(llInstantMessage), user, msg);
        public void llMessageLinked(int link, int num, string str, string id) => World.Tell(nameof(llMessageLinked), link, num, str, id);
        public void llGiveInventory(string destination, string inventory) => World.Tell(nameof(llGiveInventory), destination, inventory);
    }
}
