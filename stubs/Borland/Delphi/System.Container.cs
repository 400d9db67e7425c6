// Stand-in for the Borland Delphi for .NET runtime (Borland.Delphi, part used by cxContainer and the
// style-sheet editor): the attribute that gives a constructor its Delphi name (CreateNew).
namespace Borland.Delphi
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TIdentifierAttribute : global::System.Attribute
    {
        public TIdentifierAttribute(string AName) { Name = AName; }
        public string Name;
    }
}
