// Stand-in for Borland VCL for .NET's SysUtils unit (part used by cxControls): the locale's decimal
// separator and the platform the host stand-in imitates (Windows NT 5.1, classic look).
namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static string DecimalSeparator = global::System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static int Win32Platform = Windows.VER_PLATFORM_WIN32_NT;
        public static int Win32MajorVersion = 5;
        public static int Win32MinorVersion = 1;
    }
}
