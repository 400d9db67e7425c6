// Stand-in for Borland VCL for .NET's Controls unit (part used by cxContainer): the TCaption marker
// that a string parameter holds caption text.
namespace Borland.Vcl
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TCaptionAttribute : System.Attribute { }
}
