// Stand-in for Borland VCL for .NET's ExtCtrls unit: TPanel (a container control) and TBevel
// (a separator line), as the editor dialog's layout uses them, painted plainly.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TBevelCut : byte { bvNone = 0, bvLowered = 1, bvRaised = 2, bvSpace = 3 }

    /// <summary>A container for other controls.</summary>
    public partial class TPanel : TCustomControl
    {
        public TPanel(Component AOwner) : base(AOwner) { FControlStyle |= TControlStyle.csAcceptsControls; }

        public TBevelCut BevelOuter { get; set; } = TBevelCut.bvRaised;
        public TBevelCut BevelInner { get; set; } = TBevelCut.bvNone;

        /// <summary>Filled with its colour inside its outer and inner bevels, with its caption centred.</summary>
        protected internal override void Paint()
        {
            TRect R = ClientRect;
            foreach (TBevelCut Cut in new[] { BevelOuter, BevelInner })
                if (Cut == TBevelCut.bvSpace) R = Units.Types.Rect(R.Left + 1, R.Top + 1, R.Right - 1, R.Bottom - 1);
                else if (Cut != TBevelCut.bvNone)
                    Units.Windows.DrawEdge(Canvas.Handle, ref R, Cut == TBevelCut.bvRaised ? Units.Windows.BDR_RAISEDINNER : Units.Windows.BDR_SUNKENOUTER,
                        Units.Windows.BF_RECT | Units.Windows.BF_ADJUST);
            Canvas.Brush.Color = Color;
            Canvas.FillRect(R);
            DrawCaption(Canvas.Handle, R, Units.Windows.DT_CENTER);
        }
    }

    /// <summary>A bevel; it holds no controls.</summary>
    public partial class TBevel : TControl
    {
        public TBevel(Component AOwner) : base(AOwner) { }

        /// <summary>Its lines: a lowered box.</summary>
        internal override void PaintControl(System.IntPtr DC)
        {
            TRect R = BoundsRect;
            Units.Windows.DrawEdge(DC, ref R, Units.Windows.BDR_SUNKENOUTER, Units.Windows.BF_RECT);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The ExtCtrls unit.</summary>
    public sealed partial class ExtCtrls
    {
    }
}
