// Stand-in for Borland VCL for .NET's Dialogs unit, run headless: a common dialog's Execute hands
// the dialog to the host's user (Units.Forms.User), who changes its values and accepts it by
// setting ModalResult to mrOk, as on a form; with no user, or one who leaves it waiting, the
// dialog is cancelled. A message box is a modal form shown the same way.
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    [System.Flags]
    public enum TOpenOptions { ofHideReadOnly = 1 << 2, ofFileMustExist = 1 << 9, ofEnableSizing = 1 << 19 }

    /// <summary>A dialog of the host; Execute is true when the user accepts it.</summary>
    public abstract partial class TCommonDialog : Component
    {
        protected TCommonDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        /// <summary>How the user closed the dialog: mrOk accepts it.</summary>
        public int ModalResult { get; set; }

        public virtual bool Execute()
        {
            ModalResult = Units.Controls.mrNone;
            Units.Forms.User?.Invoke(this);
            return ModalResult == Units.Controls.mrOk;
        }
    }

    public partial class TColorDialog : TCommonDialog
    {
        public TColorDialog(Component AOwner) : base(AOwner) { }

        public TColor Color { get; set; } = TColor.clBlack;
    }

    public partial class TFontDialog : TCommonDialog
    {
        private readonly TFont FFont = new TFont();

        public TFontDialog(Component AOwner) : base(AOwner) { }

        public TFont Font => FFont;

        protected override void Dispose(bool Disposing)
        {
            if (Disposing) FFont.Dispose();
            base.Dispose(Disposing);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Dialogs unit.</summary>
    public sealed partial class Dialogs
    {
        /// <summary>A message box: a modal form captioned with the formatted text, shown until the user closes it.</summary>
        public static void ShowMessageFmt(string Msg, object[] Params)
        {
            TForm Box = new TForm(null, 0, TCreateMode.cmNormal);
            try
            {
                Box.Caption = SysUtils.Format(Msg, Params);
                Box.ShowModal();
            }
            finally { Box.Free(); }
        }
    }
}
