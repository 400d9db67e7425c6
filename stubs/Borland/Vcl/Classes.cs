// Stand-in for Borland VCL for .NET's Classes unit: lists, string lists, streams, persistent
// and component helpers (ownership, names, free notification), written from what the library calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);
    public delegate void TGetChildProc(Component Child);
    public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);

    public enum TOperation { opInsert = 0, opRemove = 1 }

    public enum TAlignment : byte { taLeftJustify = 0, taRightJustify = 1, taCenter = 2 }

    [Flags]
    public enum TComponentState
    {
        csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32,
        csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class VariantAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class THandleAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TComponentNameAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IInterfaceAttribute : Attribute { }

    public interface IPersistent
    {
        MarshalByRefObject GetOwner();
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
    }

    public interface IComponentLifecycle
    {
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    public interface IDesignerNotify { void Modified(); }
    public class TComponentSite { }
    public class TBasicAction : Component { }

    public class EComponentError : Exception
    {
        public EComponentError(string Msg) : base(Msg) { }
    }

    public class EListError : Exception
    {
        public EListError(string Msg) : base(Msg) { }
    }

    public class EConvertError : Exception
    {
        public EConvertError(string Msg) : base(Msg) { }
    }

    /// <summary>The IPersistent view of an object that lacks it (class helper cast).</summary>
    public sealed class TPersistentView : MarshalByRefObject, IPersistent
    {
        private readonly object FObject;
        public TPersistentView(object AObject) { FObject = AObject; }
        public MarshalByRefObject GetOwner() { return FObject is Component C ? TComponentHelper.get_Owner(C) : null; }
        public void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(FObject as MarshalByRefObject, Dest); }
        public void DefineProperties(TFiler Filer) { }
    }

    public partial class TList : IDisposable
    {
        private readonly List<object> FItems = new();

        public class __n0e4d4525bb9617f3d90c531d : ClassReference
        {
            public static __n0e4d4525bb9617f3d90c531d __nb235c1e93c71e7796b98d39c = new();
            public __n0e4d4525bb9617f3d90c531d() { FInstanceTypeHandle = typeof(TList).TypeHandle; }
            public virtual object CreateInstance() { return new TList(); }
        }

        public int Count
        {
            get => FItems.Count;
            set
            {
                if (value < 0) throw new EListError("Borland.Vcl.Consts:SListCountError");
                if (value < FItems.Count) FItems.RemoveRange(value, FItems.Count - value);
                else while (FItems.Count < value) FItems.Add(null);
            }
        }

        public int Capacity
        {
            get => FItems.Capacity;
            // A capacity below Count is ignored here, while the VCL's TList.SetCapacity raises
            // EListError for it.
            set { if (value >= FItems.Count) FItems.Capacity = value; }
        }

        private void Check(int Index)
        {
            if (Index < 0 || Index >= FItems.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
        }

        public object this[int Index]
        {
            get { Check(Index); return FItems[Index]; }
            set { Check(Index); FItems[Index] = value; }
        }

        public object get_Items(int Index) { return this[Index]; }
        public void set_Items(int Index, object Value) { this[Index] = Value; }

        public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }

        public void Insert(int Index, object Item)
        {
            if (Index < 0 || Index > FItems.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
            FItems.Insert(Index, Item);
        }

        public void Delete(int Index) { Check(Index); FItems.RemoveAt(Index); }

        public int Remove(object Item)
        {
            int I = IndexOf(Item);
            if (I >= 0) FItems.RemoveAt(I);
            return I;
        }

        public int IndexOf(object Item)
        {
            for (int I = 0; I < FItems.Count; I++)
                if (ReferenceEquals(FItems[I], Item) || (FItems[I] is ClassReference R && R.Equals(Item))
                    || (FItems[I] is global::System.IntPtr && FItems[I].Equals(Item))) return I;
            return -1;
        }

        public void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex) return;
            Check(NewIndex);
            object Item = this[CurIndex];
            FItems.RemoveAt(CurIndex);
            FItems.Insert(NewIndex, Item);
        }

        public object Last() { return FItems.Count == 0 ? null : FItems[FItems.Count - 1]; }

        public virtual void Clear() { FItems.Clear(); }

        public virtual void Dispose() { Clear(); }
    }

    public abstract partial class TPersistentBase : MarshalByRefObject, IPersistent
    {
        public virtual MarshalByRefObject GetOwner() { return null; }
        public virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        public virtual void DefineProperties(TFiler Filer) { }
        public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
    }

    public partial class TStrings : TPersistentBase, IDisposable
    {
        protected readonly List<string> FStrings = new();
        protected readonly List<object> FObjects = new();

        public virtual int Count => FStrings.Count;

        public string this[int Index]
        {
            get => get_Strings(Index);
            set => set_Strings(Index, value);
        }

        protected void Check(int Index)
        {
            if (Index < 0 || Index >= FStrings.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
        }

        public virtual string get_Strings(int Index) { Check(Index); return FStrings[Index]; }
        public virtual void set_Strings(int Index, string Value) { Check(Index); FStrings[Index] = Value; }
        public virtual object get_Objects(int Index) { Check(Index); return FObjects[Index]; }

        public int Add(string S) { return AddObject(S, null); }
        public virtual int AddObject(string S, object AObject)
        {
            int I = FStrings.Count;
            InsertObject(I, S, AObject);
            return I;
        }

        public void Insert(int Index, string S) { InsertObject(Index, S, null); }
        public virtual void InsertObject(int Index, string S, object AObject)
        {
            // An index below 0 or above Count makes List<T>.Insert throw
            // ArgumentOutOfRangeException here, while the VCL's TStringList.InsertObject raises
            // EListError for it.
            FStrings.Insert(Index, S ?? "");
            FObjects.Insert(Index, AObject);
        }

        public virtual void Delete(int Index) { Check(Index); FStrings.RemoveAt(Index); FObjects.RemoveAt(Index); }
        public virtual void Clear() { FStrings.Clear(); FObjects.Clear(); }

        public virtual int IndexOf(string S)
        {
            for (int I = 0; I < FStrings.Count; I++)
                if (CompareStrings(FStrings[I], S) == 0) return I;
            return -1;
        }

        public int IndexOfObject(object AObject)
        {
            for (int I = 0; I < FObjects.Count; I++)
                if (ReferenceEquals(FObjects[I], AObject) || (FObjects[I] is ClassReference R && R.Equals(AObject))) return I;
            return -1;
        }

        protected virtual int CompareStrings(string S1, string S2)
        {
            return string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep no update count and do nothing here. In the VCL, TStrings
        /// counts nested calls and calls SetUpdateState when the first BeginUpdate begins an update
        /// and when the last EndUpdate ends it.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TStrings S)
            {
                BeginUpdate();
                try
                {
                    Clear();
                    AddStrings(S);
                }
                finally { EndUpdate(); }
            }
            else base.Assign(Source);
        }

        /// <summary>Appends the strings of another list with their objects.</summary>
        public void AddStrings(TStrings Strings)
        {
            for (int I = 0; I < Strings.Count; I++) AddObject(Strings.FStrings[I], Strings.FObjects[I]);
        }

        public virtual void Dispose() { }
    }

    public partial class TStringList : TStrings
    {
        public class __nc06299aa81f37dc9f40982cd : ClassReference
        {
            public static __nc06299aa81f37dc9f40982cd __nb235c1e93c71e7796b98d39c = new();
            public __nc06299aa81f37dc9f40982cd() { FInstanceTypeHandle = typeof(TStringList).TypeHandle; }
            public virtual object CreateInstance() { return new TStringList(); }
        }

        public bool CaseSensitive { get; set; }

        protected override int CompareStrings(string S1, string S2)
        {
            return CaseSensitive ? string.Compare(S1, S2, StringComparison.CurrentCulture)
                                 : string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
        }

        public void Exchange(int Index1, int Index2)
        {
            Check(Index1); Check(Index2);
            (FStrings[Index1], FStrings[Index2]) = (FStrings[Index2], FStrings[Index1]);
            (FObjects[Index1], FObjects[Index2]) = (FObjects[Index2], FObjects[Index1]);
        }

        /// <summary>In-place quicksort that exchanges strings with their objects and compares by live index.</summary>
        public void CustomSort(TStringListSortCompare Compare)
        {
            if (Count > 1) QuickSort(0, Count - 1, Compare);
        }

        private void QuickSort(int L, int R, TStringListSortCompare SCompare)
        {
            int I, J, P;
            do
            {
                I = L; J = R; P = (L + R) >> 1;
                do
                {
                    while (SCompare(this, I, P) < 0) I++;
                    while (SCompare(this, J, P) > 0) J--;
                    if (I <= J)
                    {
                        if (I != J) Exchange(I, J);
                        if (P == I) P = J; else if (P == J) P = I;
                        I++; J--;
                    }
                } while (I <= J);
                if (L < J) QuickSort(L, J, SCompare);
                L = I;
            } while (I < R);
        }
    }

    /// <summary>A list of items of one item class that it creates and owns.</summary>
    public partial class TCollection : TPersistentBase, IDisposable
    {
        private readonly ClassReference FItemClass;
        internal readonly List<TCollectionItem> FItems = new();

        public TCollection(ClassReference ItemClass) { FItemClass = ItemClass; }

        [Browsable(false)]
        public int Count => FItems.Count;

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from List&lt;T&gt; here. The
        /// VCL's TCollection reads its items through a TList, which raises EListError instead.
        /// </summary>
        public TCollectionItem get_Items(int Index) { return FItems[Index]; }

        /// <summary>A new item of the item class, created with this collection and appended.</summary>
        public TCollectionItem Add() { return (TCollectionItem)Activator.CreateInstance(FItemClass.InstanceType(), this); }

        public virtual void Dispose()
        {
            while (FItems.Count > 0) FItems[FItems.Count - 1].Dispose();
        }
    }

    /// <summary>An item of a collection; freeing it takes it out of its collection.</summary>
    public partial class TCollectionItem : TPersistentBase, IDisposable
    {
        private TCollection FCollection;

        public TCollectionItem(TCollection Collection)
        {
            FCollection = Collection;
            Collection?.FItems.Add(this);
        }

        public virtual void Dispose()
        {
            FCollection?.FItems.Remove(this);
            FCollection = null;
        }
    }

    public delegate void TReaderProc(TReader Reader);
    public delegate void TWriterProc(TWriter Writer);

    public partial class TFiler : IDisposable
    {
        public virtual void Dispose() { }

        /// <summary>
        /// Declares a property that is not published. The filers here read and write single values
        /// and stream no components, so no property is ever asked for by name and this streams nothing.
        /// </summary>
        public virtual void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) { }
    }

    public class TComponentEnumerator
    {
        private readonly Component FComponent;
        private int FIndex = -1;
        public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
        public Component Current => TComponentHelper.get_Components(FComponent, FIndex);
        public bool MoveNext() { return ++FIndex < TComponentHelper.get_ComponentCount(FComponent); }
    }

    public partial class TPersistentHelper
    {
        protected object FInstance;

        public TPersistentHelper() { }

        public static void Create(MarshalByRefObject Self) { }

        /// <summary>Assign falls back to the source's AssignTo.</summary>
        public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
        {
            if (Source is IPersistent P) P.AssignTo(Self);
            else AssignTo(Source, Self);
        }

        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
        {
            string S = Self == null ? "nil" : Self.GetType().Name;
            throw new EConvertError(string.Format("Borland.Vcl.Consts:SAssignError", S, Dest == null ? "nil" : Dest.GetType().Name));
        }

        public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }
        public static string GetNamePath(MarshalByRefObject Self) { return Self?.GetType().Name; }
        public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) { return null; }
        public static MarshalByRefObject GetOwner(MarshalByRefObject Self) { return null; }
    }

    /// <summary>TComponent's state for .NET components: owner, owned components, name, free notifications.</summary>
    public partial class TComponentHelper
    {
        protected object FInstance;

        public TComponentHelper() { }

        internal sealed class State
        {
            public Component Owner;
            public List<Component> Components;
            public string Name = "";
            public object Tag;
            public TComponentState ComponentState;
            public List<Component> FreeNotifies;
            public bool Hooked;
            public bool SubComponent;
        }

        private static readonly ConditionalWeakTable<Component, State> FStates = new();

        internal static State StateOf(Component C)
        {
            State S = FStates.GetValue(C, X => new State());
            if (!S.Hooked)
            {
                S.Hooked = true;
                C.Disposed += (Sender, Args) => Destroy(C);
            }
            return S;
        }

        public static void Create(Component Self, Component AOwner)
        {
            StateOf(Self);
            if (AOwner != null) InsertComponent(AOwner, Self);
        }

        /// <summary>The destructor's work, run when the component is disposed.</summary>
        private static void Destroy(Component Self)
        {
            State S = StateOf(Self);
            if ((S.ComponentState & TComponentState.csDestroying) != 0 && S.Components == null && S.FreeNotifies == null && S.Owner == null) return;
            S.ComponentState |= TComponentState.csDestroying;
            if (S.FreeNotifies != null)
            {
                while (S.FreeNotifies != null && S.FreeNotifies.Count > 0)
                {
                    Component C = S.FreeNotifies[S.FreeNotifies.Count - 1];
                    S.FreeNotifies.RemoveAt(S.FreeNotifies.Count - 1);
                    CallNotification(C, Self, TOperation.opRemove);
                    if (S.FreeNotifies == null) break;
                }
                S.FreeNotifies = null;
            }
            DestroyComponents(Self);
            if (S.Owner != null) RemoveComponent(S.Owner, Self);
        }

        public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { Destroy(Self); }

        public static Component get_Owner(Component Self) { return Self == null ? null : StateOf(Self).Owner; }
        public static MarshalByRefObject GetOwner(Component Self) { return get_Owner(Self); }
        public static string GetName(Component Self) { return StateOf(Self).Name; }
        public static string get_Name(Component Self) { return GetName(Self); }
        public static object GetTag(Component Self) { return StateOf(Self).Tag; }
        public static void SetTag(Component Self, object Value) { StateOf(Self).Tag = Value; }
        public static bool stored_Name(Component Self) { return true; }
        public static TComponentState get_ComponentState(Component Self) { return StateOf(Self).ComponentState; }

        public static int get_ComponentCount(Component Self)
        {
            List<Component> L = StateOf(Self).Components;
            return L == null ? 0 : L.Count;
        }

        public static Component get_Components(Component Self, int Index) { return StateOf(Self).Components[Index]; }

        /// <summary>Sets a name through the component's own SetName where it has one.</summary>
        public static void set_Name(Component Self, string Value)
        {
            if (Self is IComponentLifecycle L) L.SetName(Value);
            else SetName(Self, Value);
        }

        public static bool IsValidIdent(string S)
        {
            if (string.IsNullOrEmpty(S) || !(char.IsAsciiLetter(S[0]) || S[0] == '_')) return false;
            foreach (char C in S)
                if (!(char.IsAsciiLetterOrDigit(C) || C == '_')) return false;
            return true;
        }

        public static void SetName(Component Self, string NewName)
        {
            State S = StateOf(Self);
            NewName ??= "";
            if (S.Name == NewName) return;
            if (NewName != "" && !IsValidIdent(NewName))
                throw new EComponentError(string.Format("Borland.Vcl.Consts:SInvalidName", NewName));
            if (S.Owner != null) CallValidateRename(S.Owner, Self, S.Name, NewName);
            else CallValidateRename(Self, null, S.Name, NewName);
            ChangeName(Self, NewName);
        }

        public static void ChangeName(Component Self, string NewName) { StateOf(Self).Name = NewName ?? ""; }
        public static void ChangeComponentName(Component Instance, string NewName) { ChangeName(Instance, NewName); }

        private static void CallValidateRename(Component Self, Component AComponent, string CurName, string NewName)
        {
            if (Self is IComponentLifecycle L) L.ValidateRename(AComponent, CurName, NewName);
            else ValidateRename(Self, AComponent, CurName, NewName);
        }

        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
        {
            if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase)
                && get_Owner(AComponent) == Self && FindComponent(Self, NewName) != null)
                throw new EComponentError(string.Format("Borland.Vcl.Consts:SDuplicateName", NewName));
        }

        public static Component FindComponent(Component Self, string AName)
        {
            if (string.IsNullOrEmpty(AName)) return null;
            List<Component> L = StateOf(Self).Components;
            if (L != null)
                foreach (Component C in L)
                    if (string.Equals(StateOf(C).Name, AName, StringComparison.OrdinalIgnoreCase)) return C;
            return null;
        }

        public static void InsertComponent(Component Self, Component AComponent)
        {
            CallValidateContainer(AComponent, Self);
            string N = StateOf(AComponent).Name;
            if (N != "") CallValidateRename(Self, AComponent, "", N);
            State S = StateOf(Self);
            State A = StateOf(AComponent);
            if (A.Owner != null) RemoveComponent(A.Owner, AComponent);
            (S.Components ??= new List<Component>()).Add(AComponent);
            A.Owner = Self;
            if ((S.ComponentState & TComponentState.csDesigning) != 0) A.ComponentState |= TComponentState.csDesigning;
            CallNotification(Self, AComponent, TOperation.opInsert);
        }

        private static void CallValidateContainer(Component Self, Component AComponent)
        {
            if (Self is IComponentLifecycle L) L.ValidateContainer(AComponent);
        }

        public static void RemoveComponent(Component Self, Component AComponent)
        {
            State S = StateOf(Self);
            CallNotification(Self, AComponent, TOperation.opRemove);
            S.Components?.Remove(AComponent);
            if (S.Components != null && S.Components.Count == 0) S.Components = null;
            StateOf(AComponent).Owner = null;
        }

        public static void DestroyComponents(Component Self)
        {
            State S = StateOf(Self);
            while (S.Components != null && S.Components.Count > 0)
            {
                Component C = S.Components[S.Components.Count - 1];
                S.Components.RemoveAt(S.Components.Count - 1);
                if (S.Components.Count == 0) S.Components = null;
                StateOf(C).Owner = null;
                TObjectHelper.Free(C);
            }
        }

        public static void Destroying(Component Self) { StateOf(Self).ComponentState |= TComponentState.csDestroying; }

        public static void CallNotification(Component Target, Component AComponent, TOperation Operation)
        {
            if (Target is IComponentLifecycle L) L.Notification(AComponent, Operation);
            else Notification(Target, AComponent, Operation);
        }

        /// <summary>The base notification: drops a removed component's free notification and passes the news to owned components.</summary>
        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            if (Operation == TOperation.opRemove && AComponent != null) RemoveFreeNotification(Self, AComponent);
            List<Component> L = StateOf(Self).Components;
            if (L == null) return;
            for (int I = L.Count - 1; I >= 0; I--)
            {
                if (L == null || I >= L.Count) continue;
                CallNotification(L[I], AComponent, Operation);
                L = StateOf(Self).Components;
            }
        }

        /// <summary>Asks AComponent to tell Self when it is destroyed (and the other way round).</summary>
        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (AComponent == null) return;
            State S = StateOf(Self);
            State A = StateOf(AComponent);
            if (S.Owner == null || get_Owner(AComponent) != S.Owner)
            {
                if (!(A.FreeNotifies ??= new List<Component>()).Contains(Self)) A.FreeNotifies.Add(Self);
                if (!(S.FreeNotifies ??= new List<Component>()).Contains(AComponent)) S.FreeNotifies.Add(AComponent);
            }
            S.ComponentState |= TComponentState.csFreeNotification;
        }

        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            if (AComponent == null) return;
            State S = StateOf(Self);
            State A = StateOf(AComponent);
            S.FreeNotifies?.Remove(AComponent);
            A.FreeNotifies?.Remove(Self);
        }

        public static void SetAncestor(Component Self, bool Value) { SetFlag(Self, TComponentState.csAncestor, Value, true); }
        public static void SetDesigning(Component Self, bool Value, bool SetChildren = true) { SetFlag(Self, TComponentState.csDesigning, Value, SetChildren); }
        public static void SetInline(Component Self, bool Value) { SetFlag(Self, TComponentState.csInline, Value, false); }
        public static void SetDesignInstance(Component Self, bool Value) { SetFlag(Self, TComponentState.csDesignInstance, Value, false); }

        private static void SetFlag(Component Self, TComponentState Flag, bool Value, bool SetChildren)
        {
            State S = StateOf(Self);
            if (Value) S.ComponentState |= Flag; else S.ComponentState &= ~Flag;
            if (SetChildren && S.Components != null)
                foreach (Component C in S.Components.ToArray()) SetFlag(C, Flag, Value, true);
        }

        public static void Loaded(Component Self) { StateOf(Self).ComponentState &= ~TComponentState.csLoading; }
        public static void Updating(Component Self) { StateOf(Self).ComponentState |= TComponentState.csUpdating; }
        public static void Updated(Component Self) { StateOf(Self).ComponentState &= ~TComponentState.csUpdating; }

        public static void UpdateRegistry(object Self, bool Register, string ClassID, string ProgID) { }
        /// <summary>A component's place on the design surface (Left, Top), as form files hold it: read and dropped,
        /// since nothing at run time reads it.</summary>
        public static void DefineProperties(Component Self, TFiler Filer)
        {
            Filer.DefineProperty("Left", Reader => Reader.ReadInteger(), null, false);
            Filer.DefineProperty("Top", Reader => Reader.ReadInteger(), null, false);
        }
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
        public static Component GetChildOwner(Component Self) { return null; }
        public static Component GetChildParent(Component Self) { return Self; }
        public static TComponentSite GetSiteObject(Component Self) { return null; }
        public static void PaletteCreated(Component Self) { }
        public static void ReadState(Component Self, TReader Reader) { }
        public static void WriteState(Component Self, TWriter Writer) { }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        /// <summary>
        /// ExecuteAction and UpdateAction always return false here. The VCL's TComponent runs or
        /// updates the action on this component when the action handles it as a target, and then
        /// returns true.
        /// </summary>
        public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }
        public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }
        public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Self); }
        public static Component GetParentComponent(Component Self) { return null; }
        public static bool HasParent(Component Self) { return false; }
        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetComponentParent(Component Instance, Component Parent) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { StateOf(Self).SubComponent = IsSubComponent; }
        public static bool IsImplementorOf(Component Self, object I) { return I != null && ReferenceEquals(I, Self); }
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
        {
            if (I is Component C)
            {
                if (Operation == TOperation.opInsert) FreeNotification(C, Self); else RemoveFreeNotification(C, Self);
                return true;
            }
            return false;
        }

        public static string GetNamePath(Component Self) { return GetName(Self); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Classes unit's routines.</summary>
    public sealed partial class Classes
    {
        private static readonly Dictionary<string, ClassReference> FRegistered = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes a class findable by name for streaming.</summary>
        public static void RegisterClass(ClassReference AClass)
        {
            if (AClass == null) return;
            // A second class with the same name replaces the first here without complaint. The
            // VCL's RegisterClass raises an error when a different class of that name is already
            // registered.
            lock (FRegistered) FRegistered[AClass.InstanceType().Name] = AClass;
        }

        public static void RegisterClasses(ClassReference[] AClasses)
        {
            foreach (ClassReference C in AClasses) RegisterClass(C);
        }

        public static ClassReference GetClass(string AClassName)
        {
            lock (FRegistered) return AClassName != null && FRegistered.TryGetValue(AClassName, out ClassReference R) ? R : null;
        }

        /// <summary>Two upper-case hex digits for each of BufSize bytes.</summary>
        public static void BinToHex(byte[] Buffer, int BufOffset, ref byte[] Text, int TextOffset, int BufSize)
        {
            const string Digits = "0123456789ABCDEF";
            for (int I = 0; I < BufSize; I++)
            {
                Text[TextOffset + 2 * I] = (byte)Digits[Buffer[BufOffset + I] >> 4];
                Text[TextOffset + 2 * I + 1] = (byte)Digits[Buffer[BufOffset + I] & 15];
            }
        }

        /// <summary>Up to BufSize bytes from pairs of hex digits (either case); stops at the first pair that is not hex. Returns the bytes made.</summary>
        public static int HexToBin(byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int BufSize)
        {
            static int Digit(byte C) => C >= '0' && C <= '9' ? C - '0' : C >= 'A' && C <= 'F' ? C - 'A' + 10 : C >= 'a' && C <= 'f' ? C - 'a' + 10 : -1;
            int I = 0;
            for (; I < BufSize && TextOffset + 2 * I + 1 < Text.Length; I++)
            {
                int Hi = Digit(Text[TextOffset + 2 * I]), Lo = Digit(Text[TextOffset + 2 * I + 1]);
                if (Hi < 0 || Lo < 0) break;
                Buffer[BufOffset + I] = (byte)(Hi * 16 + Lo);
            }
            return I;
        }

        /// <summary>One class group serves every class here, so grouping only records nothing.</summary>
        public static void StartClassGroup(ClassReference AClass) { }
        public static void GroupDescendentsWith(ClassReference AClass, ClassReference AClassGroup) { }
    }
}

namespace Borland.Vcl
{
    public interface IInterfaceList
    {
        object Get(int Index);
        int GetCount();
        int Add(object Item);
        int Remove(object Item);
    }

    /// <summary>A list of interface references, each held once per Add; Remove takes the first.</summary>
    public class TInterfaceList : IInterfaceList
    {
        /// <summary>
        /// A plain list with no lock. The VCL's TInterfaceList keeps a TThreadList and locks it in
        /// each call.
        /// </summary>
        private readonly List<object> FItems = new List<object>();

        public object Get(int Index)
        {
            if (Index < 0 || Index >= FItems.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
            return FItems[Index];
        }

        public int GetCount() { return FItems.Count; }

        public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }

        public int Remove(object Item)
        {
            int I = FItems.FindIndex(X => ReferenceEquals(X, Item));
            if (I >= 0) FItems.RemoveAt(I);
            return I;
        }
    }

    public static class IPersistentHelper
    {
        public static IDesignerNotify GetRootDesigner(this IPersistent Self)
        {
            return TPersistentHelper.GetRootDesigner(Self as global::System.MarshalByRefObject);
        }
    }
}
