// Stand-in for Borland VCL for .NET's Types unit (part used by cxControls and cxScrollBar): a
// rectangle's corners as points and a rectangle from origin and size.
namespace Borland.Vcl
{
    public partial struct TRect
    {
        public TPoint TopLeft
        {
            get { TPoint P; P.X = Left; P.Y = Top; return P; }
            set { Left = value.X; Top = value.Y; }
        }

        public TPoint BottomRight
        {
            get { TPoint P; P.X = Right; P.Y = Bottom; return P; }
            set { Right = value.X; Bottom = value.Y; }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Types
    {
        public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            return Rect(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
        }
    }
}
