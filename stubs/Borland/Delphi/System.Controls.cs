// Stand-in for the Borland Delphi for .NET runtime (System unit, part used by cxScrollBar and
// cxControls): the lookup of a unit's resource string by key (no texts are registered, so a key
// reads as itself) and an object seen through a class helper.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        public static string __n1ed976cf218efd4876055e6d(global::System.Type AUnit, string AKey)
        {
            return AKey;
        }

        public static object __n9fc26ddb90bb0e00129ae1f8(object O, global::System.Type Helper)
        {
            return ClassHelperCast(O, Helper);
        }
    }
}
