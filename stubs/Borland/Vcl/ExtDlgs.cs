// Stand-in for Borland VCL for .NET's ExtDlgs unit, run headless like the Dialogs stand-in: the
// host's user picks the file name and accepts.
using System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>An open dialog for picture files.</summary>
    public partial class TOpenPictureDialog : TCommonDialog
    {
        public TOpenPictureDialog(Component AOwner) : base(AOwner) { }

        public string Filter { get; set; } = "";
        public TOpenOptions Options { get; set; }
        public string FileName { get; set; } = "";

        /// <summary>With ofFileMustExist, a name of no existing file is not accepted.</summary>
        public override bool Execute()
        {
            return base.Execute() && ((Options & TOpenOptions.ofFileMustExist) == 0 || System.IO.File.Exists(FileName));
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The ExtDlgs unit.</summary>
    public sealed partial class ExtDlgs
    {
    }
}
