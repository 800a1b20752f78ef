// Stand-in for OpenSimulator's script runtime: the LSL value types that the compiled scripts in
// this repository use, written from their calls.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace OpenSim.Region.ScriptEngine.Shared
{
    public class LSL_Types
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        static string Leading(string s, string pattern) => Regex.Match(s, @"^\s*" + pattern).Value;

        public struct LSLInteger
        {
            public int value;

            public LSLInteger(int i) { value = i; }

            public static implicit operator LSLInteger(int i) => new LSLInteger(i);
            public static implicit operator int(LSLInteger i) => i.value;
            public static explicit operator bool(LSLInteger i) => i.value != 0;
            public static bool operator true(LSLInteger i) => i.value != 0;
            public static bool operator false(LSLInteger i) => i.value == 0;

            public static LSLInteger operator !(LSLInteger i) => i.value == 0 ? 1 : 0;
            public static LSLInteger operator &(LSLInteger a, LSLInteger b) => a.value & b.value;
            public static LSLInteger operator ~(LSLInteger i) => ~i.value;

            public override string ToString() => value.ToString(Invariant);
        }

        public struct LSLFloat
        {
            public double value;

            public LSLFloat(double d) { value = d; }
            public LSLFloat(string s) { value = (LSLFloat)new LSLString(s); }

            public static implicit operator LSLFloat(double d) => new LSLFloat(d);
            public static implicit operator double(LSLFloat f) => f.value;
            public static implicit operator LSLFloat(LSLInteger i) => new LSLFloat(i.value);
            public static explicit operator LSLInteger(LSLFloat f) => (int)f.value;

            public override string ToString() => value.ToString("0.000000", Invariant);
        }

        public struct LSLString
        {
            public string m_string;

            public LSLString(string s) { m_string = s ?? ""; }

            public static implicit operator LSLString(string s) => new LSLString(s);
            public static implicit operator string(LSLString s) => s.m_string ?? "";
            public static explicit operator LSLString(LSLInteger i) => new LSLString(i.ToString());
            public static explicit operator LSLString(Vector3 v) => new LSLString(v.ToString());
            public static explicit operator LSLString(Quaternion q) => new LSLString(q.ToString());
            public static explicit operator LSLInteger(LSLString s)
            {
                // Reads only a leading run of decimal digits after optional spaces, so "12ab"
                // gives 12 and "0x1A" gives 0, where LSL reads hexadecimal and gives 26; text with
                // no leading digits gives 0.
                int.TryParse(Leading(s, @"[+-]?\d+"), NumberStyles.Integer, Invariant, out int i);
                return i;
            }
            public static explicit operator LSLFloat(LSLString s)
            {
                double.TryParse(Leading(s, @"[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?"), NumberStyles.Float, Invariant, out double d);
                return d;
            }

            public static bool operator ==(LSLString a, LSLString b) => (string)a == (string)b;
            public static bool operator !=(LSLString a, LSLString b) => (string)a != (string)b;

            public override bool Equals(object o) => o is LSLString s && s == this;
            public override int GetHashCode() => ((string)this).GetHashCode();
            public override string ToString() => this;
        }

        /// <summary>
        /// This stub's Vector3 has no dot or cross product and no rotation by a Quaternion,
        /// operators that OpenSim's LSL vector type provides.
        /// </summary>
        public struct Vector3
        {
            public double x, y, z;

            public Vector3(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

            public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
            public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
            public static Vector3 operator *(Vector3 v, double f) => new Vector3(v.x * f, v.y * f, v.z * f);
            public static Vector3 operator *(double f, Vector3 v) => v * f;
            public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
            public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

            public override bool Equals(object o) => o is Vector3 v && v == this;
            public override int GetHashCode() => HashCode.Combine(x, y, z);
            public override string ToString() => string.Format(Invariant, "<{0:0.00000}, {1:0.00000}, {2:0.00000}>", x, y, z);
        }

        public struct Quaternion
        {
            public double x, y, z, s;

            public Quaternion(double x, double y, double z, double s) { this.x = x; this.y = y; this.z = z; this.s = s; }

            /// <summary>LSL's order: a, then b, which is the Hamilton product b a.</summary>
            public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
                b.s * a.x + b.x * a.s + b.y * a.z - b.z * a.y,
                b.s * a.y - b.x * a.z + b.y * a.s + b.z * a.x,
                b.s * a.z + b.x * a.y - b.y * a.x + b.z * a.s,
                b.s * a.s - b.x * a.x - b.y * a.y - b.z * a.z);
            public static bool operator ==(Quaternion a, Quaternion b) => a.x == b.x && a.y == b.y && a.z == b.z && a.s == b.s;
            public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

            public override bool Equals(object o) => o is Quaternion q && q == this;
            public override int GetHashCode() => HashCode.Combine(x, y, z, s);
            public override string ToString() => string.Format(Invariant, "<{0:0.00000}, {1:0.00000}, {2:0.00000}, {3:0.00000}>", x, y, z, s);
        }

        /// <summary>
        /// Holds only its array: none of the operators or conversions of OpenSim's list type are
        /// here.
        /// </summary>
        public class list
        {
            public object[] Data;

            public list(params object[] args) { Data = args; }
        }
    }
}
