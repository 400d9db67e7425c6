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

    /// <summary>Exception constructors of a class given by its metaclass.</summary>
    public static class ExceptionHelper
    {
        /// <summary>An instance of the metaclass' exception class with the message (.NET exceptions keep no help context).</summary>
        private static Exception Create(ClassReference AClass, string Msg)
        {
            return (Exception)Activator.CreateInstance(AClass.InstanceType(), Msg);
        }

        public static Exception CreateFmt(ClassReference AClass, string Msg, object[] Args) { return Create(AClass, Units.SysUtils.Format(Msg, Args)); }
        public static Exception CreateHelp(ClassReference AClass, string Msg, int AHelpContext) { return Create(AClass, Msg); }
        public static Exception CreateFmtHelp(ClassReference AClass, string Msg, object[] Args, int AHelpContext) { return Create(AClass, Units.SysUtils.Format(Msg, Args)); }
        /// <summary>
        /// Ident becomes the message as it stands; the VCL's CreateRes loads the resource string
        /// that the identifier names.
        /// </summary>
        public static Exception CreateRes(ClassReference AClass, string Ident) { return Create(AClass, Ident); }
        public static Exception CreateResFmt(ClassReference AClass, string Ident, object[] Args) { return CreateFmt(AClass, Ident, Args); }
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
            // The message here is the resource name alone, with no placeholder to take S, so the
            // rejected text does not appear in it; the VCL formats the text into its
            // invalid-integer message.
            if (!TryStrToInt(S, out int V)) throw new EConvertError(string.Format("Borland.Vcl.Consts:SInvalidInteger", S));
            return V;
        }

        public static bool TryStrToInt(string S, out int Value)
        {
            S = (S ?? "").Trim();
            if (S.StartsWith("$")) return int.TryParse(S.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Value);
            return int.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out Value);
        }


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

        public static int StrComp(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }

        public static string UpperCase(string S) { return AsciiUpper(S); }
        public static string AnsiUpperCase(string S) { return (S ?? "").ToUpper(CultureInfo.CurrentCulture); }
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

        /// <summary>Delphi's Format for the %s, %d and %% specifiers, with an optional "n:" argument index.</summary>
        public static string Format(string Fmt, object[] Args)
        {
            int Next = 0;
            return System.Text.RegularExpressions.Regex.Replace(Fmt ?? "", @"%(?:(\d+):)?([sdSD%])", M =>
            {
                if (M.Groups[2].Value == "%") return "%";
                int I = M.Groups[1].Success ? int.Parse(M.Groups[1].Value, CultureInfo.InvariantCulture) : Next;
                Next = I + 1;
                if (Args == null || I >= Args.Length) throw new EConvertError("Borland.Vcl.Consts:SInvalidFormat");
                // Any argument is turned into text for both %s and %d, whereas the VCL's Format
                // raises EConvertError when an argument's type does not suit its specifier.
                return Convert.ToString(Args[I], CultureInfo.CurrentCulture);
            });
        }

        public static string IntToHex(int Value, int Digits) { return Value.ToString("X" + Digits, CultureInfo.InvariantCulture); }

        /// <summary>Text in the current culture's date and time format, as TMemIniFile writes it.</summary>
        public static bool TryStrToDateTime(string S, out TDateTime Value)
        {
            bool Ok = DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime D);
            Value = new TDateTime(Ok ? D : DateTime.FromOADate(0));
            return Ok;
        }

        /// <summary>True when Instance has the interface or class of IID; Intf is then the object itself.</summary>
        public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
        {
            Intf = Instance != null && Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance) ? Instance : null;
            return Intf != null;
        }

        public static bool Supports(object Instance, RuntimeTypeHandle IID) { return Supports(Instance, IID, out object Intf); }

        public static bool FileExists(string FileName) { return System.IO.File.Exists(FileName); }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static string DecimalSeparator = global::System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static int Win32Platform = Windows.VER_PLATFORM_WIN32_NT;
        /// <summary>
        /// These are fixed values whatever system runs the code, where the VCL fills them from the
        /// running Windows version at startup.
        /// </summary>
        public static int Win32MajorVersion = 5;
        public static int Win32MinorVersion = 1;
    }
}
