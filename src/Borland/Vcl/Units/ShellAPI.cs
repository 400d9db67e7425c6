/*
 * Runs the Windows shell-execute call on behalf of other units. The class constructor makes sure
 * the units it depends on are initialized first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Borland.Vcl.Units {
    internal sealed class ShellAPI {
        [return: Borland.Vcl.THandle] internal static IntPtr ShellExecute([Borland.Vcl.THandle] IntPtr hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd) => Windows.ShellExecute(hWnd, Operation, FileName, Parameters, Directory, ShowCmd);
        /// <summary>
        /// The System, Windows and Types class constructors run before InitializeUnit, which has an
        /// empty body.
        /// </summary>
        static ShellAPI() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitializeUnit();
        }
        internal static void InitializeUnit() {
        }
    }
}
