// Stand-in for Borland VCL for .NET's SysUtils unit (string, conversion and file routines the
// library calls).
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>The set of lead bytes of multi-byte character sets: empty on .NET strings.</summary>
    public struct TLeadBytes
    {
        public static bool op_In(char Ch, TLeadBytes Set) { return false; }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static readonly TLeadBytes LeadBytes = new TLeadBytes();
        public static readonly char PathDelim = System.IO.Path.DirectorySeparatorChar;

        /// <summary>1-based position, 0 when absent.</summary>
        public static int AnsiPos(string Substr, string S)
        {
            return Borland.Delphi.Units.System.Pos(Substr, S);
        }

        public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }

        public static int StrToInt(string S)
        {
            if (!TryStrToInt(S, out int V)) throw new EConvertError(string.Format("Borland.Vcl.Consts:SInvalidInteger", S));
            return V;
        }

        public static bool TryStrToInt(string S, out int Value)
        {
            S = (S ?? "").Trim();
            if (S.StartsWith("$")) return int.TryParse(S.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Value);
            return int.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out Value);
        }

        public static int StrToIntDef(string S, int Default) { return TryStrToInt(S, out int V) ? V : Default; }

        /// <summary>Case-insensitive over ASCII letters, ordinal otherwise.</summary>
        public static int CompareText(string S1, string S2)
        {
            return string.CompareOrdinal(AsciiUpper(S1), AsciiUpper(S2));
        }

        public static bool SameText(string S1, string S2) { return CompareText(S1, S2) == 0; }

        private static string AsciiUpper(string S)
        {
            if (S == null) return "";
            char[] A = S.ToCharArray();
            for (int I = 0; I < A.Length; I++) if (A[I] >= 'a' && A[I] <= 'z') A[I] = (char)(A[I] - 32);
            return new string(A);
        }

        public static int AnsiCompareText(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
        }

        public static int AnsiCompareStr(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", CultureInfo.CurrentCulture, CompareOptions.None);
        }

        public static bool AnsiSameText(string S1, string S2) { return AnsiCompareText(S1, S2) == 0; }

        public static int StrComp(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }

        public static string UpperCase(string S) { return AsciiUpper(S); }
        public static string AnsiUpperCase(string S) { return (S ?? "").ToUpper(CultureInfo.CurrentCulture); }
        public static string LowerCase(string S) { return (S ?? "").ToLowerInvariant(); }
        public static string AnsiLowerCase(string S) { return (S ?? "").ToLower(CultureInfo.CurrentCulture); }
        public static string Trim(string S) { return (S ?? "").Trim(); }

        /// <summary>Frees the object and clears the reference.</summary>
        public static void FreeAndNil<T>(ref T Obj) where T : class
        {
            T Temp = Obj;
            Obj = null;
            TObjectHelper.Free(Temp);
        }

        public static void FreeAndNil(ref object Obj)
        {
            object Temp = Obj;
            Obj = null;
            TObjectHelper.Free(Temp);
        }

        public static bool FileExists(string FileName) { return System.IO.File.Exists(FileName); }
        public static bool DeleteFile(string FileName)
        {
            if (!System.IO.File.Exists(FileName)) return false;
            System.IO.File.Delete(FileName);
            return true;
        }
    }
}
