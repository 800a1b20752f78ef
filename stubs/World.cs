// Stand-in for an OpenSimulator region as one script sees it: the prim that holds the script, the
// avatars and inventory around it, and the log of everything the script tells the region.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace OpenSim.Region.ScriptEngine.Shared.Api.Runtime
{
    public class World
    {
        public string Owner = "00000000-0000-0000-0000-000000000001";
        /// <summary>Who touches or collides; null means the owner.</summary>
        public string Toucher;
        /// <summary>The avatar on the sit target; empty when nobody sits.</summary>
        public string Sitter = "";
        public LSL_Types.Vector3 Pos = new LSL_Types.Vector3(128, 128, 20);
        public LSL_Types.Vector3 Vel;
        public LSL_Types.Quaternion Rot = ScriptBaseClass.ZERO_ROTATION;
        public double Ground = 20, Water = 20;
        public readonly List<(int Type, string Name)> Items = new List<(int Type, string Name)>();
        public string ScriptName;
        /// <summary>The script removed itself or was switched off: it gets no more events.</summary>
        public bool Removed;

        public int Permissions;
        public string PermissionsKey = ScriptBaseClass.NULL_KEY;
        /// <summary>The avatar of the last llRequestPermissions, until it is answered.</summary>
        public string PermissionsAsked;
        /// <summary>The controls the script took with PERMISSION_TAKE_CONTROLS granted.</summary>
        public int Controls;
        public double Timer;
        public bool SensorPending, Attached;

        public string PendingState;
        public bool PendingReset;
        public readonly Queue<(string Event, object[] Args)> Raised = new Queue<(string Event, object[] Args)>();

        public readonly List<string> Log = new List<string>();
        public Action<string> Output = _ => { };

        public void Tell(string call, params object[] args)
        {
            string line = call + "(" + string.Join(", ", args.Select(Format)) + ")";
            Log.Add(line);
            Output("  " + line);
        }

        public static string Format(object o) => o switch
        {
            string s => "\"" + s + "\"",
            LSL_Types.LSLString s => Format((string)s),
            double d => new LSL_Types.LSLFloat(d).ToString(),
            LSL_Types.list l => "[" + string.Join(", ", l.Data.Select(Format)) + "]",
            _ => Convert.ToString(o, CultureInfo.InvariantCulture),
        };
    }
}
