// Stand-in for Borland VCL for .NET's ImgList unit (part used by cxLookAndFeels): the marker of
// the TImageIndex alias, an image index held in a plain integer.
using System;

namespace Borland.Vcl
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TImageIndexAttribute : Attribute { }
}
