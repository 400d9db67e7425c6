// Stand-in for the Borland Delphi for .NET runtime (Borland.Delphi, System unit): metaclasses,
// the TObject helper, the compiler's attributes and the System unit's routines, written from
// what the library calls.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
    public delegate void _FinalizeHandler();

    public enum TMethodKind { Static = 0, Virtual = 1, Dynamic = 2, Message = 3, Constructor = 4, Destructor = 5 }

    public enum TMemberCodeKind : uint { ClassMethod = 4 }

    /// <summary>A metaclass: one object per class, equal when it describes the same class.</summary>
    public class ClassReference
    {
        protected global::System.RuntimeTypeHandle FInstanceTypeHandle;
        protected ClassReference FClassParent;

        public global::System.Type InstanceType()
        {
            return global::System.Type.GetTypeFromHandle(FInstanceTypeHandle);
        }

        public ClassReference ClassParent()
        {
            if (FClassParent != null) return FClassParent;
            global::System.Type T = InstanceType();
            return T == null || T.BaseType == null ? null : Of(T.BaseType);
        }

        public override bool Equals(object obj)
        {
            return obj is ClassReference R && R.FInstanceTypeHandle.Equals(FInstanceTypeHandle);
        }

        public override int GetHashCode()
        {
            return FInstanceTypeHandle.GetHashCode();
        }

        public override string ToString()
        {
            return InstanceType()?.Name;
        }

        public static bool operator ==(ClassReference A, ClassReference B)
        {
            return ReferenceEquals(A, B) || (A is not null && A.Equals(B));
        }

        public static bool operator !=(ClassReference A, ClassReference B)
        {
            return !(A == B);
        }

        private static readonly ConcurrentDictionary<global::System.Type, ClassReference> FMetas = new();

        private sealed class PlainClassReference : ClassReference
        {
            public PlainClassReference(global::System.Type T) { FInstanceTypeHandle = T.TypeHandle; }
        }

        /// <summary>The metaclass singleton of a type: its nested metaclass' static instance, else a plain one.</summary>
        public static ClassReference Of(global::System.Type T)
        {
            if (T == null) return null;
            return FMetas.GetOrAdd(T, Find);
        }

        private static ClassReference Find(global::System.Type T)
        {
            foreach (global::System.Type N in T.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!typeof(ClassReference).IsAssignableFrom(N) || N.IsAbstract || N.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(N.TypeHandle);
                foreach (FieldInfo F in N.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    if (F.FieldType == N && F.GetValue(null) is ClassReference R && R.InstanceType() == T) return R;
                }
            }
            return new PlainClassReference(T);
        }
    }

    /// <summary>TObject's members for every .NET object.</summary>
    public static partial class TObjectHelper
    {
        public static void Free(this object Self)
        {
            if (Self is global::System.IDisposable D) D.Dispose();
        }

        public static ClassReference ClassType(this object Self)
        {
            return Self == null ? null : ClassReference.Of(Self.GetType());
        }

        private static global::System.Type TypeOf(object Self)
        {
            return Self is ClassReference R ? R.InstanceType() : Self?.GetType();
        }

        public static string ClassName(this object Self)
        {
            return TypeOf(Self)?.Name;
        }

        public static bool ClassNameIs(this object Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, global::System.StringComparison.OrdinalIgnoreCase);
        }

        public static ClassReference ClassParent(this object Self)
        {
            return Self is ClassReference R ? R.ClassParent() : ClassType(Self)?.ClassParent();
        }

        public static global::System.Type ClassInfo(this object Self)
        {
            return TypeOf(Self);
        }

        public static bool InheritsFrom(this object Self, ClassReference AClass)
        {
            global::System.Type T = TypeOf(Self);
            global::System.Type A = AClass?.InstanceType();
            return T != null && A != null && A.IsAssignableFrom(T);
        }

        public static MemberInfo MethodAddress(this object Self, string AName)
        {
            return TypeOf(Self)?.GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
        }

        public static string MethodName(this object Self, MemberInfo ACode)
        {
            return ACode?.Name;
        }

        public static object FieldAddress(this object Self, string AName)
        {
            return TypeOf(Self)?.GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>Hands a message record to the most derived [MessageMethod(id)] handler, else DefaultHandler.</summary>
        public static void Dispatch(this object Self, ref object Message)
        {
            int Id = MessageId(Message);
            for (global::System.Type T = Self.GetType(); T != null; T = T.BaseType)
            {
                foreach (MethodInfo M in T.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    MessageMethodAttribute A = M.GetCustomAttribute<MessageMethodAttribute>();
                    if (A == null || A.ID != Id) continue;
                    ParameterInfo[] P = M.GetParameters();
                    if (P.Length != 1) continue;
                    global::System.Type PT = P[0].ParameterType.IsByRef ? P[0].ParameterType.GetElementType() : P[0].ParameterType;
                    if (!PT.IsInstanceOfType(Message)) continue;
                    object[] Args = { Message };
                    M.Invoke(Self, Args);
                    Message = Args[0];
                    return;
                }
            }
            MethodInfo DH = Self.GetType().GetMethod("DefaultHandler", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object).MakeByRefType() }, null);
            if (DH != null)
            {
                object[] Args = { Message };
                DH.Invoke(Self, Args);
                Message = Args[0];
            }
        }

        /// <summary>Message records carry their id in a field or property named Msg.</summary>
        public static int MessageId(object Message)
        {
            if (Message == null) return -1;
            global::System.Type T = Message.GetType();
            FieldInfo F = T.GetField("Msg");
            if (F != null) return global::System.Convert.ToInt32(F.GetValue(Message));
            PropertyInfo P = T.GetProperty("Msg");
            return P != null ? global::System.Convert.ToInt32(P.GetValue(Message)) : -1;
        }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TUnitNameAttribute : global::System.Attribute
    {
        public TUnitNameAttribute(string AName) { Name = AName; }
        public string Name;
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TMethodAttribute : global::System.Attribute
    {
        public TMethodAttribute(uint AFlags) { }
        public TMethodAttribute(TMethodKind AKind) { }
        public TMethodAttribute(TMemberCodeKind AKind) { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TAliasTypeAttribute : global::System.Attribute
    {
        public TAliasTypeAttribute(global::System.Type AType) { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TClassHelperAttribute : global::System.Attribute
    {
        public TClassHelperAttribute(global::System.Type AType) { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TResourceKeyStringAttribute : global::System.Attribute { }

    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TSetElementTypeAttribute : global::System.Attribute
    {
        public TSetElementTypeAttribute(global::System.Type AType) { ElementType = AType; }
        public global::System.Type ElementType;
    }

    /// <summary>A text file variable: the name AssignFile gives it and the writer Rewrite opens.</summary>
    public class Text
    {
        internal string FName;
        internal global::System.IO.StreamWriter FWriter;
    }

    /// <summary>Marks a message handler: Dispatch calls it for messages whose Msg equals ID.</summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method)]
    public sealed class MessageMethodAttribute : global::System.Attribute
    {
        public MessageMethodAttribute(int AID) { ID = AID; }
        public int ID;
    }
}

namespace Borland.Delphi.Units
{
    /// <summary>The Delphi System unit.</summary>
    public sealed partial class System
    {
        private static readonly List<_FinalizeHandler> FFinalizers = new();

        static System()
        {
            global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => RunFinalization();
        }

        /// <summary>Queues a unit's finalization; the queue runs, last first, at process exit.</summary>
        public static void add_Finalize(_FinalizeHandler Handler)
        {
            lock (FFinalizers) FFinalizers.Add(Handler);
        }

        public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler Handler)
        {
            add_Finalize(Handler);
        }

        internal static void RunFinalization()
        {
            _FinalizeHandler[] Handlers;
            lock (FFinalizers) { Handlers = FFinalizers.ToArray(); FFinalizers.Clear(); }
            for (int I = Handlers.Length - 1; I >= 0; I--)
            {
                try { Handlers[I](); } catch (global::System.Exception) { }
            }
        }

        /// <summary>Ordinal string comparison with null as the empty string.</summary>
        public static int CompStr(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }

        public static int __n5c13c701d68c16d38d30a747(string S1, string S2)
        {
            return CompStr(S1, S2);
        }

        /// <summary>1-based substring, clamped like Delphi's Copy.</summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            long Rest = S.Length - Index + 1;
            return S.Substring(Index - 1, (int)global::System.Math.Min(Rest, Count));
        }

        public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count)
        {
            return Copy(S, Index, Count);
        }

        public static void Delete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
            S = S.Remove(Index - 1, (int)global::System.Math.Min((long)S.Length - Index + 1, Count));
        }

        public static void Insert(string Source, ref string S, int Index)
        {
            S ??= "";
            if (Index < 1) Index = 1;
            if (Index > S.Length + 1) Index = S.Length + 1;
            S = S.Insert(Index - 1, Source ?? "");
        }

        /// <summary>1-based position of SubStr in S, 0 when absent.</summary>
        public static int Pos(string SubStr, string S)
        {
            if (string.IsNullOrEmpty(SubStr) || S == null) return 0;
            return S.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
        }

        /// <summary>Sets the character at a 0-based index.</summary>
        public static void SetCharAt(ref string S, int Index, char Ch)
        {
            char[] A = S.ToCharArray();
            A[Index] = Ch;
            S = new string(A);
        }

        public static char UpCase(char Ch)
        {
            return Ch >= 'a' && Ch <= 'z' ? (char)(Ch - 32) : Ch;
        }

        /// <summary>One char a byte, unchanged.</summary>
        public static string StringOf(byte[] Bytes)
        {
            if (Bytes == null) return "";
            char[] A = new char[Bytes.Length];
            for (int I = 0; I < Bytes.Length; I++) A[I] = (char)Bytes[I];
            return new string(A);
        }

        /// <summary>One byte a char (the low byte).</summary>
        public static byte[] BytesOf(string S)
        {
            S ??= "";
            byte[] B = new byte[S.Length];
            for (int I = 0; I < S.Length; I++) B[I] = (byte)S[I];
            return B;
        }

        /// <summary>A set value moved between set types of the given byte sizes and lowest ordinals.</summary>
        public static ulong __n6ffda8d2dab056e496fa4ef9(ulong Value, int DestSize, int DestLow, int SrcSize, int SrcLow)
        {
            ulong V = SrcLow >= DestLow ? Value << (SrcLow - DestLow) : Value >> (DestLow - SrcLow);
            return DestSize >= 8 ? V : V & ((1UL << (DestSize * 8)) - 1);
        }

        private static global::System.Exception FInOutError;

        /// <summary>AssignFile: a new text file variable for the name.</summary>
        public static void __na044272106ae1f054dd32890(ref Text F, string FileName)
        {
            F = new Text { FName = FileName };
        }

        /// <summary>Rewrite: creates the file, or empties it; a failure waits for the I/O check.</summary>
        public static void __n7dd30df0ee08fa2fa5829c2f(Text F)
        {
            try { F.FWriter = new global::System.IO.StreamWriter(F.FName, false); }
            catch (global::System.Exception E) { FInOutError = E; }
        }

        /// <summary>CloseFile.</summary>
        public static void __nd73bff9837e11f3bfecdee3e(Text F)
        {
            try { F.FWriter?.Dispose(); F.FWriter = null; }
            catch (global::System.Exception E) { FInOutError = E; }
        }

        /// <summary>The I/O check after a file routine: raises the failure it left, once.</summary>
        public static void __n59b97438b7f5db8dad1b3afd()
        {
            global::System.Exception E = FInOutError;
            FInOutError = null;
            if (E != null) throw new global::System.IO.IOException(E.Message, E);
        }

        public static object TObject(object O)
        {
            return O;
        }

        public static ClassReference GetMetaFromObject(object O)
        {
            return TObjectHelper.ClassType(O);
        }

        public static ClassReference __nef0726f7190bd53527b35cfc(object O)
        {
            return GetMetaFromObject(O);
        }

        public static object As(object O, global::System.Type T)
        {
            if (O == null || T.IsInstanceOfType(O)) return O;
            throw new global::System.InvalidCastException();
        }

        /// <summary>The object seen through a class helper: itself where it has the helper's interface, else a view.</summary>
        public static object ClassHelperCast(object O, global::System.Type Helper)
        {
            if (O is Borland.Vcl.IPersistent) return O;
            return new Borland.Vcl.TPersistentView(O);
        }
    }
}

namespace Borland.Delphi
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TIdentifierAttribute : global::System.Attribute
    {
        public TIdentifierAttribute(string AName) { }
    }
}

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

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>The exception being handled: a handler sets it on entry and clears it on leaving.</summary>
        public static global::System.Exception __n27183e02080b4dd4d85181a9;
    }
}
