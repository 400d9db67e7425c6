// Stand-in for Borland VCL for .NET's Graphics unit (part used by cxControls): a bitmap's
// transparent colour, taken from its bottom-left pixel as the VCL's automatic mode does.
namespace Borland.Vcl
{
    public partial class TBitmap
    {
        public TColor TransparentColor
        {
            get { return Height > 0 && Width > 0 ? Canvas.get_Pixels(0, Height - 1) : TColor.clDefault; }
        }
    }
}
