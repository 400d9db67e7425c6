using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace cxControls
{
    /// <summary>
    /// Fills the square between a TcxControl's two scroll bars, in the scroll bars' colour; the
    /// control shows it only while both bars show.
    /// </summary>
    [TUnitName("cxControls")]
    public partial class TcxSizeGrip : TCustomControl
    {
        public TcxSizeGrip(Component AOwner) : base(AOwner)
        {
            Color = Borland.Vcl.Units.Graphics.clBtnFace;
            ControlStyle = ControlStyle | TControlStyle.csNoDesignVisible;
            Visible = false;
        }

        protected internal override void Paint()
        {
            base.Canvas.Brush.Color = Color;
            base.Canvas.FillRect(ClientRect);
        }
    }
}
