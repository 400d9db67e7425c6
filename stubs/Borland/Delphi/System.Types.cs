// Stand-in for the Borland Delphi for .NET runtime (Borland.Delphi): the compiler's LongBool and
// the marker base of unit-unique types, as the graphics unit and the Windows host stand-in use them.
namespace Borland.Delphi
{
    /// <summary>A 32-bit boolean: any non-zero value is true; true converts to -1.</summary>
    public struct LongBool
    {
        private readonly int FValue;
        private LongBool(int AValue) { FValue = AValue; }
        public static explicit operator LongBool(int AValue) { return new LongBool(AValue); }
        public static implicit operator LongBool(bool AValue) { return new LongBool(AValue ? -1 : 0); }
        public static implicit operator bool(LongBool AValue) { return AValue.FValue != 0; }
    }

    /// <summary>Base of the marker types that make a unit's types unique; it carries nothing.</summary>
    public class TUniqueTypeModifier
    {
    }
}
