// Stand-in for Borland VCL for .NET's Types and ImgList units (part used by cxLookAndFeelPainters):
// the point-in-rectangle test and the ImgList unit whose class constructor units force.
namespace Borland.Vcl.Units
{
    public sealed partial class Types
    {
        /// <summary>Whether P lies in R; Right and Bottom lie outside.</summary>
        public static bool PtInRect(TRect R, TPoint P)
        {
            return P.X >= R.Left && P.X < R.Right && P.Y >= R.Top && P.Y < R.Bottom;
        }
    }

    public sealed partial class ImgList { }
}
