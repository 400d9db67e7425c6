// Stand-in for Borland VCL for .NET's ExtCtrls unit: TPanel (a container control) and TBevel
// (a separator line), as the editor dialog's layout uses them.
using System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>A container for other controls.</summary>
    public partial class TPanel : TCustomControl
    {
        public TPanel(Component AOwner) : base(AOwner) { FControlStyle |= TControlStyle.csAcceptsControls; }
    }

    /// <summary>A bevel; it holds no controls.</summary>
    public partial class TBevel : TControl
    {
        public TBevel(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The ExtCtrls unit.</summary>
    public sealed partial class ExtCtrls
    {
    }
}
