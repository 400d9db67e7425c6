// Stand-in for Borland VCL for .NET's TypInfo unit over .NET reflection: published properties
// are the public instance properties not marked [Browsable(false)].
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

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
            if (T == typeof(double) || T == typeof(float) || T == typeof(decimal) || T == typeof(DateTime)) return TTypeKind.tkFloat;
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
    }
}
