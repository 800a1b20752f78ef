// Stand-in for the OpenSimulator region's script engine: loads one script's built assembly,
// creates SecondLife.Script and calls its handlers by name, as the command-line words ask.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using LSL_Types = OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace OpenSim.Region.ScriptEngine.Shared.Api.Runtime
{
    public class Host
    {
        public readonly World World = new World();
        string state = "default";
        readonly Type type;
        ScriptBaseClass script;

        public Host(string folder, Action<string> output = null)
        {
            type = Assembly.LoadFrom(FindAssembly(folder)).GetType("SecondLife.Script", true);
            World.ScriptName = Path.GetFileNameWithoutExtension(folder);
            World.Items.Add((10, World.ScriptName));
            World.Output = output ?? World.Output;
        }

        /// <summary>The newest build of a script folder, looked for from here and from this program upward.</summary>
        static string FindAssembly(string folder)
        {
            if (File.Exists(folder)) return Path.GetFullPath(folder);
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string bin = Path.Combine(dir.FullName, folder, "bin");
                    if (!Directory.Exists(bin)) continue;
                    string dll = Directory.GetFiles(bin, folder + ".dll", SearchOption.AllDirectories)
                        .OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
                    if (dll != null) return dll;
                }
            throw new FileNotFoundException($"no build of {folder} found: build it first");
        }

        /// <summary>The settings before the first event set up the region the script starts in.</summary>
        public Host Run(params string[] words)
        {
            foreach (string word in words)
                Word(word);
            if (script == null) Reset();
            return this;
        }

        /// <summary>
        /// Unlike a region's engine, nothing here fires on its own: a timer, control or no_sensor
        /// event runs only when a word names it, and it runs synchronously on the caller's thread.
        /// </summary>
        public void Word(string word)
        {
            int eq = word.IndexOf('=');
            if (eq > 0)
            {
                Set(word.Substring(0, eq), word.Substring(eq + 1));
                return;
            }
            string[] parts = word.Split(':');
            string name = parts[0];
            if (!type.GetMethods().Any(m => m.Name.EndsWith("_event_" + name)))
            {
                World.Output($"? {word}: not an event this script handles");
                return;
            }
            if (script == null) Reset();
            if (name == "timer" && World.Timer <= 0)
            {
                World.Output("? timer: no timer is set");
                return;
            }
            if (name == "control" && World.Controls == 0)
            {
                World.Output("? control: no controls are taken");
                return;
            }
            if (name == "no_sensor")
            {
                if (!World.SensorPending)
                {
                    World.Output("? no_sensor: no sensor is pending");
                    return;
                }
                World.SensorPending = false;
            }
            if (name == "run_time_permissions")
            {
                if (World.PermissionsAsked == null)
                {
                    World.Output("? run_time_permissions: no permissions were asked for");
                    return;
                }
                // The granted mask is the word's number as given, not limited to what
                // llRequestPermissions asked for; a word with no number grants 0.
                World.Permissions = (LSL_Types.LSLInteger)(LSL_Types.LSLString)(parts.Length > 1 ? parts[1] : "");
                World.PermissionsKey = World.Permissions == 0 ? ScriptBaseClass.NULL_KEY : World.PermissionsAsked;
                World.PermissionsAsked = null;
            }
            Deliver(name, parts.Skip(1).ToArray());
        }

        void Set(string key, string value)
        {
            switch (key)
            {
                case "owner": World.Owner = value; break;
                case "toucher": World.Toucher = value == "" ? null : value; break;
                case "sitter": World.Sitter = value; break;
                case "pos": World.Pos = Vector(value); break;
                case "vel": World.Vel = Vector(value); break;
                case "ground": World.Ground = (LSL_Types.LSLFloat)(LSL_Types.LSLString)value; break;
                case "water": World.Water = (LSL_Types.LSLFloat)(LSL_Types.LSLString)value; break;
                case "item":
                    string[] item = value.Split(':', 2);
                    World.Items.Add(((LSL_Types.LSLInteger)(LSL_Types.LSLString)item[0], item.Length > 1 ? item[1] : ""));
                    break;
                default:
                    World.Output($"? {key}={value}: not a setting");
                    return;
            }
            World.Output($"# {key}={value}");
        }

        static LSL_Types.Vector3 Vector(string text)
        {
            var c = (text + ",,").Split(',').Select(s => (double)(LSL_Types.LSLFloat)(LSL_Types.LSLString)s).ToArray();
            return new LSL_Types.Vector3(c[0], c[1], c[2]);
        }

        void Reset()
        {
            script = (ScriptBaseClass)Activator.CreateInstance(type);
            script.World = World;
            state = "default";
            World.PendingReset = false;
            World.PendingState = null;
            World.Timer = 0;
            World.SensorPending = false;
            World.Controls = 0;
            World.Permissions = 0;
            World.PermissionsKey = ScriptBaseClass.NULL_KEY;
            World.PermissionsAsked = null;
            Deliver("state_entry");
        }

        /// <summary>Calls the current state's handler with as many of the arguments as it declares,
        /// then carries out what the handler asked for and the events that it made the region raise.</summary>
        void Deliver(string name, params object[] args)
        {
            if (World.Removed)
            {
                World.Output($"? {name}: the script is no longer running");
                return;
            }
            MethodInfo handler = type.GetMethod(state + "_event_" + name);
            if (handler == null) return;
            object[] values = handler.GetParameters()
                .Select((p, i) => Convert(i < args.Length ? args[i] : "", p.ParameterType)).ToArray();
            World.Output($"[{state}] {name}({string.Join(", ", values.Select(World.Format))})");
            handler.Invoke(script, values);

            if (World.PendingReset)
                Reset();
            else if (World.PendingState != null)
            {
                string next = World.PendingState;
                World.PendingState = null;
                Deliver("state_exit");
                World.Timer = 0;
                state = next;
                Deliver("state_entry");
            }
            // Events that the handler made the region raise run straight away, after any reset or
            // state change, instead of waiting their turn in an event queue.
            while (World.Raised.Count > 0)
            {
                var (raised, raisedArgs) = World.Raised.Dequeue();
                Deliver(raised, raisedArgs);
            }
        }

        static object Convert(object arg, Type to)
        {
            if (arg.GetType() == to) return arg;
            var text = new LSL_Types.LSLString(arg.ToString());
            if (to == typeof(LSL_Types.LSLInteger)) return (LSL_Types.LSLInteger)text;
            if (to == typeof(LSL_Types.LSLFloat)) return (LSL_Types.LSLFloat)text;
            return text;
        }

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: <script folder, e.g. 014_SecondLife> [name=value | event[:arg...]]...");
                return 2;
            }
            new Host(args[0], Console.WriteLine).Run(args.Skip(1).ToArray());
            return 0;
        }
    }
}
