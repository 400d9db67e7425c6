// Stand-in for Borland VCL for .NET's Variants unit: a variant is a boxed .NET value, C# null is
// Empty and DBNull.Value is Null; VarType gives the Delphi type codes of the boxed values.
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Conversions to and from variants.</summary>
    public static class VariantHelper
    {
        public static object op_Implicit(int Value) { return Value; }
        public static object op_Implicit(long Value) { return Value; }
        public static object op_Implicit(double Value) { return Value; }
        public static object op_Implicit(string Value) { return Value; }

        /// <summary>Dates as their day count, so that they convert like floats.</summary>
        private static object Plain(object V)
        {
            return V is TDateTime D ? D.Value : V is DateTime T ? T.ToOADate() : V;
        }

        public static int ToInteger(object V) { return Convert.ToInt32(Plain(V), CultureInfo.InvariantCulture); }
        public static long ToInt64(object V) { return Convert.ToInt64(Plain(V), CultureInfo.InvariantCulture); }
        public static double ToDouble(object V) { return Convert.ToDouble(Plain(V), CultureInfo.InvariantCulture); }
        public static bool ToBoolean(object V) { return Convert.ToBoolean(Plain(V), CultureInfo.InvariantCulture); }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Variants
    {
        public static object Null() { return DBNull.Value; }

        public static bool VarIsNull(object V) { return V is DBNull; }

        /// <summary>The Delphi variant type code of a boxed value.</summary>
        public static int VarType(object V)
        {
            switch (V)
            {
                case null: return 0;
                case DBNull: return 1;
                case short: return 2;
                case int: return 3;
                case float: return 4;
                case double: return 5;
                case Currency: case decimal: return 6;
                case TDateTime: case DateTime: return 7;
                case string: case char: return 8;
                case bool: return 11;
                case sbyte: return 16;
                case byte: return 17;
                case ushort: return 18;
                case uint: return 19;
                case long: return 20;
                case ulong: return 21;
                default: return 13;
            }
        }

        public static string VarToStr(object V)
        {
            return V == null || V is DBNull ? "" : Convert.ToString(V, CultureInfo.CurrentCulture);
        }
    }
}
