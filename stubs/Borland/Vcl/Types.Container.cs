// Stand-in for Borland VCL for .NET's Types unit (part used by cxContainer): rectangle equality.
namespace Borland.Vcl.Units
{
    public sealed partial class Types
    {
        public static bool EqualRect(TRect R1, TRect R2)
        {
            return R1.Left == R2.Left && R1.Top == R2.Top && R1.Right == R2.Right && R1.Bottom == R2.Bottom;
        }
    }
}
