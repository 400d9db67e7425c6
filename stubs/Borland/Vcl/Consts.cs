// Stand-in for Borland VCL for .NET's Consts unit: the unit whose resource strings (such as
// "Borland.Vcl.Consts:SScrollBarRange") are looked up by key; it holds no texts.
namespace Borland.Vcl.Units
{
    public sealed partial class Consts { }
}
