// Stand-in for the Borland Delphi for .NET runtime (System unit): the Currency and TDateTime value
// types and the metaclass of a type handle, written from what the library calls.
using System;

namespace Borland.Delphi
{
    /// <summary>A fixed-point number with four decimals.</summary>
    public readonly struct Currency : IConvertible
    {
        private readonly decimal FValue;
        /// <summary>
        /// Any decimal is kept here after rounding to four places. Delphi's Currency is an
        /// eight-byte scaled integer and cannot hold a value that large, and a value past that
        /// range makes ToScaled throw OverflowException.
        /// </summary>
        public Currency(decimal Value) { FValue = Math.Round(Value, 4); }

        public static explicit operator Currency(decimal Value) { return new Currency(Value); }
        public static implicit operator decimal(Currency Value) { return Value.FValue; }

        /// <summary>The value scaled by 10000, as Delphi keeps it in eight bytes.</summary>
        public long ToScaled() { return (long)(FValue * 10000m); }
        public static Currency FromScaled(long Value) { return new Currency(Value / 10000m); }

        private IConvertible V => FValue;
        public TypeCode GetTypeCode() { return TypeCode.Object; }
        bool IConvertible.ToBoolean(IFormatProvider P) { return V.ToBoolean(P); }
        byte IConvertible.ToByte(IFormatProvider P) { return V.ToByte(P); }
        char IConvertible.ToChar(IFormatProvider P) { return V.ToChar(P); }
        DateTime IConvertible.ToDateTime(IFormatProvider P) { return V.ToDateTime(P); }
        decimal IConvertible.ToDecimal(IFormatProvider P) { return FValue; }
        double IConvertible.ToDouble(IFormatProvider P) { return V.ToDouble(P); }
        short IConvertible.ToInt16(IFormatProvider P) { return V.ToInt16(P); }
        int IConvertible.ToInt32(IFormatProvider P) { return V.ToInt32(P); }
        long IConvertible.ToInt64(IFormatProvider P) { return V.ToInt64(P); }
        sbyte IConvertible.ToSByte(IFormatProvider P) { return V.ToSByte(P); }
        float IConvertible.ToSingle(IFormatProvider P) { return V.ToSingle(P); }
        string IConvertible.ToString(IFormatProvider P) { return V.ToString(P); }
        object IConvertible.ToType(Type T, IFormatProvider P) { return T == typeof(Currency) ? this : V.ToType(T, P); }
        ushort IConvertible.ToUInt16(IFormatProvider P) { return V.ToUInt16(P); }
        uint IConvertible.ToUInt32(IFormatProvider P) { return V.ToUInt32(P); }
        ulong IConvertible.ToUInt64(IFormatProvider P) { return V.ToUInt64(P); }
    }

    /// <summary>A date and time as days since 30 December 1899 (the OLE automation date).</summary>
    public readonly struct TDateTime : IConvertible
    {
        public readonly double Value;
        public TDateTime(double AValue) { Value = AValue; }
        public TDateTime(DateTime AValue) { Value = AValue.ToOADate(); }

        public static implicit operator DateTime(TDateTime D) { return DateTime.FromOADate(D.Value); }

        private IConvertible V => Value;
        public TypeCode GetTypeCode() { return TypeCode.Object; }
        bool IConvertible.ToBoolean(IFormatProvider P) { return V.ToBoolean(P); }
        byte IConvertible.ToByte(IFormatProvider P) { return V.ToByte(P); }
        char IConvertible.ToChar(IFormatProvider P) { return V.ToChar(P); }
        DateTime IConvertible.ToDateTime(IFormatProvider P) { return this; }
        decimal IConvertible.ToDecimal(IFormatProvider P) { return V.ToDecimal(P); }
        double IConvertible.ToDouble(IFormatProvider P) { return Value; }
        short IConvertible.ToInt16(IFormatProvider P) { return V.ToInt16(P); }
        int IConvertible.ToInt32(IFormatProvider P) { return V.ToInt32(P); }
        long IConvertible.ToInt64(IFormatProvider P) { return V.ToInt64(P); }
        sbyte IConvertible.ToSByte(IFormatProvider P) { return V.ToSByte(P); }
        float IConvertible.ToSingle(IFormatProvider P) { return V.ToSingle(P); }
        string IConvertible.ToString(IFormatProvider P) { return ((DateTime)this).ToString(P); }
        object IConvertible.ToType(Type T, IFormatProvider P) { return T == typeof(TDateTime) ? this : T == typeof(DateTime) ? (DateTime)this : V.ToType(T, P); }
        ushort IConvertible.ToUInt16(IFormatProvider P) { return V.ToUInt16(P); }
        uint IConvertible.ToUInt32(IFormatProvider P) { return V.ToUInt32(P); }
        ulong IConvertible.ToUInt64(IFormatProvider P) { return V.ToUInt64(P); }
    }
}

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>The metaclass of the type a handle names.</summary>
        public static ClassReference __nd4cd7ea24a2e75b168225417(global::System.RuntimeTypeHandle Handle)
        {
            return ClassReference.Of(global::System.Type.GetTypeFromHandle(Handle));
        }
    }
}
