// Stand-in for Borland VCL for .NET's WinUtils unit: hidden utility windows in the host's window
// table (Windows.User.cs) whose messages reach a given method, and the module handle.
using System;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class WinUtils
    {
        /// <summary>A hidden top-level window; every message sent or posted to it reaches Method.</summary>
        public static IntPtr AllocateHWnd(TWndMethod Method)
        {
            return Windows.CreateHostWindow(Method, IntPtr.Zero, 0, Windows.WS_EX_TOOLWINDOW, 0, 0, 0, 0, "TPUtilWindow");
        }

        public static void DeallocateHWnd(IntPtr Wnd)
        {
            Windows.DestroyWindow(Wnd);
        }

        /// <summary>The module handle of the program (resources load by name from it).</summary>
        public static IntPtr HInstance() { return (IntPtr)0x00400000; }
    }
}
