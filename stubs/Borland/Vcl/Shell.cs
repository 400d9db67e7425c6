// Stand-in for the Windows shell (shell32's ShellExecute): the address goes to the system's
// opener command, which the setting LIBRARY_OPENER may name; with no opener it reports failure.
using System;
using System.Diagnostics;
using System.IO;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int SE_ERR_NOASSOC = 31;

        private static string FindOpener()
        {
            string Name = Environment.GetEnvironmentVariable("LIBRARY_OPENER");
            if (string.IsNullOrEmpty(Name)) Name = "xdg-open";
            if (Path.IsPathRooted(Name)) return File.Exists(Name) ? Name : null;
            foreach (string Dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                string F = Path.Combine(Dir, Name);
                if (Dir != "" && File.Exists(F)) return F;
            }
            return null;
        }

        /// <summary>Opens FileName with the opener; returns a value above 32 on success, as the shell does.</summary>
        public static IntPtr ShellExecute(IntPtr hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd)
        {
            string Opener = FindOpener();
            if (Opener == null || string.IsNullOrEmpty(FileName)) return (IntPtr)SE_ERR_NOASSOC;
            try
            {
                ProcessStartInfo Info = new ProcessStartInfo(Opener) { UseShellExecute = false };
                Info.ArgumentList.Add(FileName);
                if (!string.IsNullOrEmpty(Directory)) Info.WorkingDirectory = Directory;
                using Process P = Process.Start(Info);
                return P == null ? (IntPtr)SE_ERR_NOASSOC : (IntPtr)42;
            }
            catch (Exception)
            {
                return (IntPtr)SE_ERR_NOASSOC;
            }
        }
    }
}
