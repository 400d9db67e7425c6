// Stand-in for Borland VCL for .NET's TypInfo unit over .NET reflection: published properties
// are the public instance properties not marked [Browsable(false)].
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TTypeKind
    {
        tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar,
        tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray
    }

    [Flags]
    public enum TTypeKinds
    {
        tkUnknown = 1, tkInteger = 2, tkChar = 4, tkEnumeration = 8, tkFloat = 16, tkString = 32, tkSet = 64,
        tkClass = 128, tkMethod = 256, tkWChar = 512, tkLString = 1024, tkWString = 2048, tkVariant = 4096,
        tkArray = 8192, tkRecord = 16384, tkInterface = 32768, tkInt64 = 65536, tkDynArray = 131072
    }

    public partial class TTypeData
    {
        private readonly Type FType;
        public TTypeData(Type AType) { FType = AType; }

        public int PropCount() { return Units.TypInfo.GetPropInfos(FType).Length; }

        /// <summary>The metaclass of a class type.</summary>
        public ClassReference ClassType() { return ClassReference.Of(FType); }

        public long MinValue()
        {
            if (FType.IsEnum) { long M = long.MaxValue; foreach (object V in Enum.GetValues(FType)) M = System.Math.Min(M, Convert.ToInt64(V)); return M; }
            return Convert.ToInt64(FType.GetField("MinValue")?.GetValue(null) ?? 0);
        }

        public long MaxValue()
        {
            if (FType.IsEnum) { long M = long.MinValue; foreach (object V in Enum.GetValues(FType)) M = System.Math.Max(M, Convert.ToInt64(V)); return M; }
            return Convert.ToInt64(FType.GetField("MaxValue")?.GetValue(null) ?? 0);
        }
    }

    public static class TPropInfoHelper
    {
        public static Type PropType(MemberInfo Info) { return (Info as PropertyInfo)?.PropertyType; }
    }

    public static class TTypeInfoHelper
    {
        public static TTypeKind Kind(Type ATypeInfo) { return Units.TypInfo.KindOf(ATypeInfo); }
    }

    public class EPropertyConvertError : Exception
    {
        public EPropertyConvertError(string Msg) : base(Msg) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class TypInfo
    {
        public static TTypeData GetTypeData(Type ATypeInfo) { return new TTypeData(ATypeInfo); }

        /// <summary>The type kind of a property type.</summary>
        public static TTypeKind KindOf(Type T)
        {
            if (T == typeof(int) || T == typeof(short) || T == typeof(byte) || T == typeof(sbyte) || T == typeof(ushort) || T == typeof(uint)) return TTypeKind.tkInteger;
            if (T == typeof(char)) return TTypeKind.tkWChar;
            if (T == typeof(bool)) return TTypeKind.tkEnumeration;
            if (T.IsEnum) return T.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (T == typeof(double) || T == typeof(float) || T == typeof(decimal) || T == typeof(DateTime) || T == typeof(Currency) || T == typeof(TDateTime)) return TTypeKind.tkFloat;
            if (T == typeof(string)) return TTypeKind.tkWString;
            if (T == typeof(long) || T == typeof(ulong)) return TTypeKind.tkInt64;
            if (T == typeof(object)) return TTypeKind.tkVariant;
            if (typeof(Delegate).IsAssignableFrom(T)) return TTypeKind.tkMethod;
            if (T.IsInterface) return TTypeKind.tkInterface;
            if (T.IsArray) return TTypeKind.tkDynArray;
            if (T.IsValueType) return TTypeKind.tkRecord;
            return TTypeKind.tkClass;
        }

        /// <summary>Published properties, base class first; a property redeclared in a descendant appears once per declaration.</summary>
        public static MemberInfo[] GetPropList(Type ATypeInfo, TTypeKinds Kinds, bool SortList)
        {
            List<MemberInfo> L = new();
            List<Type> Chain = new();
            for (Type T = ATypeInfo; T != null && T != typeof(object); T = T.BaseType) Chain.Insert(0, T);
            foreach (Type T in Chain)
                foreach (PropertyInfo P in T.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (P.GetIndexParameters().Length > 0 || !IsPublished(P)) continue;
                    if (((int)Kinds & (1 << (int)KindOf(P.PropertyType))) == 0) continue;
                    L.Add(P);
                }
            if (SortList) L.Sort((A, B) => string.CompareOrdinal(A.Name, B.Name));
            return L.ToArray();
        }

        public static MemberInfo[] GetPropList(object AObject)
        {
            return AObject == null ? null : GetPropList(AObject.GetType(), (TTypeKinds)262143, false);
        }

        public static bool IsPublished(PropertyInfo P)
        {
            BrowsableAttribute B = P.GetCustomAttribute<BrowsableAttribute>(true);
            return P.GetMethod != null && P.GetMethod.IsPublic && (B == null || B.Browsable);
        }
        /// <summary>Every published property, as GetTypeData(..).PropCount() counts them.</summary>
        public static MemberInfo[] GetPropInfos(Type ATypeInfo) { return GetPropList(ATypeInfo, (TTypeKinds)262143, false); }

        /// <summary>A published property by name, without regard to case; null when there is none.</summary>
        public static MemberInfo GetPropInfo(Type ATypeInfo, string PropName)
        {
            foreach (MemberInfo M in GetPropInfos(ATypeInfo))
                if (string.Equals(M.Name, PropName, StringComparison.OrdinalIgnoreCase)) return M;
            return null;
        }

        private static object Get(object Instance, MemberInfo PropInfo) { return ((PropertyInfo)PropInfo).GetValue(Instance); }

        /// <summary>Sets a property that has a public setter; a read-only one is left alone.</summary>
        private static void Set(object Instance, MemberInfo PropInfo, object Value)
        {
            PropertyInfo P = (PropertyInfo)PropInfo;
            if (P.SetMethod != null && P.SetMethod.IsPublic) P.SetValue(Instance, Value);
        }

        public static int GetOrdProp(object Instance, MemberInfo PropInfo) { return (int)Convert.ToInt64(Get(Instance, PropInfo)); }

        public static void SetOrdProp(object Instance, MemberInfo PropInfo, int Value)
        {
            Type T = TPropInfoHelper.PropType(PropInfo);
            object V = T == typeof(char) ? (char)Value : T == typeof(bool) ? Value != 0 : T.IsEnum ? Enum.ToObject(T, Value) : Convert.ChangeType(T == typeof(uint) ? (object)unchecked((uint)Value) : Value, T);
            Set(Instance, PropInfo, V);
        }

        public static string GetEnumProp(object Instance, MemberInfo PropInfo) { return Convert.ToString(Get(Instance, PropInfo)); }

        public static void SetEnumProp(object Instance, MemberInfo PropInfo, string Value)
        {
            Type T = TPropInfoHelper.PropType(PropInfo);
            if (T == typeof(bool) && bool.TryParse(Value, out bool B)) Set(Instance, PropInfo, B);
            else if (T.IsEnum && Enum.TryParse(T, Value, true, out object E)) Set(Instance, PropInfo, E);
            else throw new EPropertyConvertError(Value);
        }

        public static double GetFloatProp(object Instance, MemberInfo PropInfo)
        {
            object V = Get(Instance, PropInfo);
            return V is DateTime D ? D.ToOADate() : Convert.ToDouble(V);
        }

        public static void SetFloatProp(object Instance, MemberInfo PropInfo, double Value)
        {
            Type T = TPropInfoHelper.PropType(PropInfo);
            object V = T == typeof(DateTime) ? DateTime.FromOADate(Value) : T == typeof(TDateTime) ? new TDateTime(Value)
                     : T == typeof(Currency) ? (Currency)(decimal)Value : Convert.ChangeType(Value, T);
            Set(Instance, PropInfo, V);
        }

        public static string GetStrProp(object Instance, MemberInfo PropInfo) { return Convert.ToString(Get(Instance, PropInfo)) ?? ""; }
        public static string GetWideStrProp(object Instance, MemberInfo PropInfo) { return GetStrProp(Instance, PropInfo); }

        public static void SetStrProp(object Instance, string PropName, string Value)
        {
            // An unknown name gives a null PropInfo here, so the cast in Set fails with a
            // NullReferenceException, where the VCL's by-name overloads raise EPropertyError for a
            // property that does not exist.
            SetWideStrProp(Instance, GetPropInfo(Instance.GetType(), PropName), Value);
        }

        public static void SetWideStrProp(object Instance, MemberInfo PropInfo, string Value) { Set(Instance, PropInfo, Value); }

        /// <summary>The members of a set (a [Flags] enum) by name, in ordinal order: "[a,b]".</summary>
        public static string GetSetProp(object Instance, MemberInfo PropInfo, bool Brackets)
        {
            object V = Get(Instance, PropInfo);
            long Bits = Convert.ToInt64(V);
            List<string> Names = new();
            foreach (object E in Enum.GetValues(V.GetType()))
            {
                long B = Convert.ToInt64(E);
                if (B != 0 && (B & (B - 1)) == 0 && (Bits & B) == B) Names.Add(Enum.GetName(V.GetType(), E));
            }
            string S = string.Join(",", Names);
            return Brackets ? "[" + S + "]" : S;
        }

        public static void SetSetProp(object Instance, MemberInfo PropInfo, string Value)
        {
            Type T = TPropInfoHelper.PropType(PropInfo);
            long Bits = 0;
            foreach (string N in (Value ?? "").Trim().TrimStart('[').TrimEnd(']').Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                if (!Enum.TryParse(T, N, true, out object E)) throw new EPropertyConvertError(N);
                Bits |= Convert.ToInt64(E);
            }
            Set(Instance, PropInfo, Enum.ToObject(T, Bits));
        }

        public static object GetVariantProp(object Instance, MemberInfo PropInfo) { return Get(Instance, PropInfo); }
        public static void SetVariantProp(object Instance, MemberInfo PropInfo, object Value) { Set(Instance, PropInfo, Value); }

        public static long GetInt64Prop(object Instance, MemberInfo PropInfo)
        {
            object V = Get(Instance, PropInfo);
            return V is ulong U ? unchecked((long)U) : Convert.ToInt64(V);
        }

        public static void SetInt64Prop(object Instance, MemberInfo PropInfo, long Value)
        {
            Set(Instance, PropInfo, TPropInfoHelper.PropType(PropInfo) == typeof(ulong) ? unchecked((ulong)Value) : Value);
        }

        /// <summary>The object a class property holds, or null when it is not of MinClass.</summary>
        public static object GetObjectProp(object Instance, MemberInfo PropInfo, ClassReference MinClass)
        {
            object V = Get(Instance, PropInfo);
            return MinClass == null || TObjectHelper.InheritsFrom(V, MinClass) ? V : null;
        }

        public static object GetObjectProp(object Instance, string PropName, ClassReference MinClass)
        {
            // As with SetStrProp, an unknown name reaches Get as null and fails there with a
            // NullReferenceException instead of the VCL's EPropertyError.
            return GetObjectProp(Instance, GetPropInfo(Instance.GetType(), PropName), MinClass);
        }

        /// <summary>A value not of the property's class is ignored when ValidateClass is set.</summary>
        public static void SetObjectProp(object Instance, MemberInfo PropInfo, object Value, bool ValidateClass)
        {
            if (Value == null || !ValidateClass || TPropInfoHelper.PropType(PropInfo).IsInstanceOfType(Value)) Set(Instance, PropInfo, Value);
        }

        public static ClassReference GetObjectPropClass(object Instance, MemberInfo PropInfo) { return ClassReference.Of(TPropInfoHelper.PropType(PropInfo)); }
    }
}
