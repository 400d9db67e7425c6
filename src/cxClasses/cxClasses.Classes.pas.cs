/*
 * Keeps an ordered list of component items and ties each item's membership to its parent
 * component. When an item's parent changes, the item leaves its collection, is reparented, and is
 * inserted again into whatever collection its GetCollection reports. The collection gives each
 * inserted item the next value of a counter as its ID and stores items in a TList whose order
 * defines Index. Structural changes go through Changed, which calls the virtual Update hook only
 * when no BeginUpdate/EndUpdate bracket is open. Many other members just forward to the VCL
 * helpers TComponentHelper, TPersistentHelper and TObjectHelper.
 */
namespace cxClasses {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;

    [TUnitName("cxClasses")]
    public abstract partial class TcxComponentCollectionItem : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentLifecycle, Borland.Vcl.IPersistent {
        /// <summary>
        /// Set by TcxComponentCollection.InsertItem and cleared to null by RemoveItem. While it is
        /// null, GetIndex returns -1, GetOwner returns null and Changed does nothing.
        /// </summary>
        internal TcxComponentCollection FCollection;
        /// <summary>
        /// Written only by InsertItem, from the collection's FNextID. Re-inserting the item, as
        /// SetParentComponent does, gives it a new ID. Example: inserted when FNextID is 3, the
        /// item gets ID 3 and the counter moves to 4.
        /// </summary>
        internal int FID;
        /// <summary>
        /// Stored by SetParentComponent after the helper call; HasParent is true exactly when this
        /// is non-null.
        /// </summary>
        internal System.ComponentModel.Component FParentComponent;
        /// <summary>
        /// Guards Dispose so that removing the item from its collection and disposing the base run
        /// at most once.
        /// </summary>
        internal bool Disposed_;

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ItemClass : ClassReference {
            public static ItemClass SharedInstance;
            public ItemClass()
                : base() {
                this.FInstanceTypeHandle = typeof(TcxComponentCollectionItem).TypeHandle;
            }

            static ItemClass() {
                SharedInstance = new ItemClass();
                // Forces the item class's static constructor to run, which in turn runs the unit's
                // class constructor, so unit setup happens before this reference is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxComponentCollectionItem).TypeHandle);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            /// <summary>
            /// Creates an object of InstanceType() by reflection, passing AOwner to its
            /// constructor. The instantiated type therefore needs a public constructor that takes
            /// one Component, or Activator throws. CreateItem reaches the item constructor through
            /// this method.
            /// </summary>
            public virtual object NewInstance(System.ComponentModel.Component AOwner) {
                object result = System.Activator.CreateInstance(InstanceType(), AOwner);
                return result;
            }

            public virtual object NewInstance() {
                object result = default(object);
                return result;
            }
        }

        /// <summary>
        /// Subclasses decide which collection the item belongs to. Dispose, SetParentComponent and
        /// the Collection property go through this, while GetIndex, GetOwner and Changed read
        /// FCollection, the link InsertItem actually set.
        /// </summary>
        protected internal abstract TcxComponentCollection GetCollection();

        /// <summary>
        /// Finds the item's position by a linear search of the collection's list, so the cost grows
        /// with Count. It gives -1 when the item is detached or not found in the list.
        /// </summary>
        internal int GetIndex() {
            int result = default(int);
            if (FCollection != null) {
                result = FCollection.FItems.IndexOf(this);
            }
            else {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// The collection acts as the persistent owner; the result is null while the item is
        /// detached.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            System.MarshalByRefObject result = default(System.MarshalByRefObject);
            result = FCollection;
            return result;
        }

        System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner() { return GetOwner(); }

        /// <summary>
        /// Forwards to the collection's Update hook unless the item is detached, the collection is
        /// inside an update bracket, or the item is being destroyed. With AAllItems true it passes
        /// null, which means the whole collection changed; otherwise it passes this item.
        /// </summary>
        protected internal void Changed(bool AAllItems) {
            if (FCollection != null && FCollection.UpdateCount == 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) {
                if (AAllItems) {
                    FCollection.Update(null);
                }
                else {
                    FCollection.Update(this);
                }
            }
        }

        /// <summary>
        /// A detached item, or a move to the current index, changes nothing. A real move calls
        /// Changed(true) because the indices of the other items shift too. Example: list [A,B,C],
        /// C.Index = 0 gives Move(2,0), so the list becomes [C,A,B], then Update(null) runs.
        /// </summary>
        protected internal virtual void SetIndex(int Value) {
            int aIndex = GetIndex();
            if (aIndex >= 0 && Value != aIndex) {
                FCollection.FItems.Move(aIndex, Value);
                Changed(true);
            }
        }

        protected internal TcxComponentCollection Collection { 
            get {
                TcxComponentCollection result = default(TcxComponentCollection);
                result = GetCollection();
                return result;
            }
        }

        /// <summary>
        /// Leaves the collection before disposing the base, so the list keeps no disposed item.
        /// Because this hides Component.Dispose rather than overriding it, a call through a
        /// Component-typed reference goes to the base method instead. Calls through IDisposable
        /// land here because the class lists IDisposable again.
        /// </summary>
        public new virtual void Dispose() {
            if (!Disposed_) {
                if (Collection != null) {
                    Collection.RemoveItem(this);
                }

                base.Dispose();
                // Set only after base.Dispose returns, so an exception there leaves the flag
                // clear.
                Disposed_ = true;
            }
        }

        public virtual System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = FParentComponent;
            return result;
        }

        public virtual bool HasParent() {
            bool result = default(bool);
            result = FParentComponent != null;
            return result;
        }

        /// <summary>
        /// Removes, reparents, then re-inserts. GetCollection is consulted again after
        /// FParentComponent changes, so if a subclass derives the collection from the parent, the
        /// item moves to the new parent's collection. Re-insertion appends the item at the end with
        /// a new ID, and Changed fires once for the removal and once for the insertion.
        /// </summary>
        public virtual void SetParentComponent(System.ComponentModel.Component AParent) {
            if (Collection != null) {
                Collection.RemoveItem(this);
            }

            // Runs before FParentComponent is updated, so the helper still sees the old value
            // through GetParentComponent if it asks.
            TComponentHelper.SetParentComponent(this, AParent);
            FParentComponent = AParent;
            if (Collection != null) {
                Collection.InsertItem(this);
            }
        }

        [Browsable(false)]
        public int ID { 
            get {
                int result = default(int);
                result = FID;
                return result;
            }
        }

        [Browsable(false)]
        public int Index { 
            get {
                int result = default(int);
                result = GetIndex();
                return result;
            }
            set {
                SetIndex(value);
            }
        }

        [return: TComponentName()]
        protected internal string GetName() {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName()]
        public string get_Name() {
            string result = default(string);
            result = GetName();
            return result;
        }

        /// <summary>
        /// Renaming is handled entirely by the component helper; this class adds no checks of its
        /// own.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName()] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }

        void Borland.Vcl.IComponentLifecycle.SetName(string NewName) { SetName(NewName); }

        [SpecialName]
        public void set_Name([In] [TComponentName()] string NewName) {
            SetName(NewName);
        }

        public bool stored_Name() {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant()]
        protected internal object GetTag() {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// The value is kept by TComponentHelper, not by a field of this class.
        /// </summary>
        [Browsable(true)]
        [Variant()]
        public object Tag { 
            [return: Variant()]
            get {
                object result = default(object);
                result = GetTag();
                return result;
            }
            [param: Variant()]
            set {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant()] object Value) {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName()] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer) { DefineProperties(Filer); }

        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Borland.Vcl.IComponentLifecycle.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) { GetChildren(Proc, Root); }

        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildOwner() { return GetChildOwner(); }

        protected internal virtual System.ComponentModel.Component GetChildParent() {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildParent() { return GetChildParent(); }

        protected internal TComponentSite GetSiteObject() {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }

        void Borland.Vcl.IComponentLifecycle.Loaded() { Loaded(); }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Borland.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) { Notification(AComponent, Operation); }

        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }

        void Borland.Vcl.IComponentLifecycle.PaletteCreated() { PaletteCreated(); }

        protected internal virtual void ReadState(TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }

        void Borland.Vcl.IComponentLifecycle.ReadState(Borland.Vcl.TReader Reader) { ReadState(Reader); }

        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value) {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value) {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Borland.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order) { SetChildOrder(Child, Order); }

        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }

        void Borland.Vcl.IComponentLifecycle.Updating() { Updating(); }

        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }

        void Borland.Vcl.IComponentLifecycle.Updated() { Updated(); }

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Borland.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { ValidateRename(AComponent, CurName, NewName); }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Borland.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent) { ValidateContainer(AComponent); }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Borland.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent) { ValidateInsert(AComponent); }

        protected internal virtual void WriteState(TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }

        void Borland.Vcl.IComponentLifecycle.WriteState(Borland.Vcl.TWriter Writer) { WriteState(Writer); }

        /// <summary>
        /// Runs the helper's component creation with AOwner. ItemClass.NewInstance(AOwner) calls
        /// this constructor, so a subclass used through CreateItem needs the same signature.
        /// </summary>
        public TcxComponentCollectionItem(System.ComponentModel.Component AOwner) {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// Skips the helper's creation step entirely, so no owner is recorded.
        /// </summary>
        public TcxComponentCollectionItem() {
        }

        public void DestroyComponents() {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying() {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action) {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([In] string AName) {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public Borland.Vcl.TComponentEnumerator GetEnumerator() {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual string GetNamePath() {
            return TComponentHelper.GetNamePath(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] [IInterface()] object I) {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [IInterface()] object I, TOperation Operation) {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest) { AssignTo(Dest); }

        public virtual void Assign(System.MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Clear and DestroyItem release items through this method rather than calling Dispose
        /// directly.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static class-method form: the class reference stands in for the class itself and is
        /// passed as Self. The same pattern holds for the static methods below.
        /// </summary>
        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static string ClassName(ItemClass Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static bool ClassNameIs(ItemClass Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ItemClass Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static System.Type ClassInfo(ItemClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static bool InheritsFrom(ItemClass Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static System.Reflection.MemberInfo MethodAddress(ItemClass Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static string MethodName(ItemClass Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Ensures the unit's class constructor has run before any item type is used.
        /// </summary>
        static TcxComponentCollectionItem() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxComponentCollection : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistent {
        /// <summary>
        /// Ordered storage of the items; list position is Index. Entries are untyped, so reads cast
        /// them back to TcxComponentCollectionItem.
        /// </summary>
        internal TList FItems;
        /// <summary>
        /// Used both as the factory in CreateItem and as the type filter in InsertItem.
        /// </summary>
        internal TcxComponentCollectionItem.ItemClass FItemClass;
        /// <summary>
        /// Starts at 0 and only increases, once per accepted insertion. Clear does not reset it, so
        /// IDs are not reused within one collection.
        /// </summary>
        internal int FNextID;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate. Changed calls Update only at 0.
        /// </summary>
        internal int FUpdateCount;
        internal bool Disposed_;
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class CollectionClass : ClassReference {
            public static CollectionClass SharedInstance;
            public CollectionClass()
                : base() {
                this.FInstanceTypeHandle = typeof(TcxComponentCollection).TypeHandle;
            }

            static CollectionClass() {
                SharedInstance = new CollectionClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxComponentCollection).TypeHandle);
            }

            /// <summary>
            /// Constructs the collection directly instead of by reflection, so InstanceType is not
            /// consulted here.
            /// </summary>
            public virtual object NewInstance(TcxComponentCollectionItem.ItemClass AItemClass) {
                object result = default(object);
                result = new TcxComponentCollection(AItemClass);
                return result;
            }
        }

        internal int GetCount() {
            int result = default(int);
            result = FItems.Count;
            return result;
        }

        /// <summary>
        /// Items not of FItemClass's instance type are ignored silently: they get no ID, no
        /// FCollection link and no notification. Accepted items are appended, so a new or
        /// re-inserted item always ends up last.
        /// </summary>
        internal void InsertItem(TcxComponentCollectionItem AItem) {
            if (FItemClass.InstanceType().IsInstanceOfType(AItem)) {
                FItems.Add(AItem);
                AItem.FCollection = this;
                AItem.FID = FNextID;
                FNextID = FNextID + 1;
                Changed();
            }
        }

        internal void RemoveItem(TcxComponentCollectionItem AItem) {
            // Removing the last entry is the common case when Clear frees from the end. Deleting
            // by index there avoids Remove's search through the list.
            if (object.Equals(AItem, FItems.Last())) {
                FItems.Delete(FItems.Count - 1);
            }
            else {
                FItems.Remove(AItem);
            }

            // Detaches the item, so its later GetIndex returns -1 and its Changed stops notifying.
            AItem.FCollection = null;
            Changed();
        }

        /// <summary>
        /// Single gate for notifications from insertion, removal and EndUpdate; inside an update
        /// bracket it does nothing.
        /// </summary>
        protected internal void Changed() {
            if (FUpdateCount == 0) {
                Update(null);
            }
        }

        /// <summary>
        /// The new item is owned by the owner of this collection's owner component. It becomes a
        /// member only through SetParentComponent, which inserts it into whatever collection
        /// GetCollection returns for that parent. If GetOwner is not a Component, the as-casts
        /// yield null.
        /// </summary>
        protected internal virtual TcxComponentCollectionItem CreateItem() {
            TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
            result = FItemClass.NewInstance(Borland.Vcl.TComponentHelper.get_Owner(GetOwner() as System.ComponentModel.Component)) as TcxComponentCollectionItem;
            result.SetParentComponent(GetOwner() as System.ComponentModel.Component);
            return result;
        }

        /// <summary>
        /// Only frees the item; it comes out of FItems only if freeing it runs the item's removal,
        /// as Dispose does through RemoveItem.
        /// </summary>
        protected internal virtual void DestroyItem(int AIndex) {
            (FItems.get_Items(AIndex) as TcxComponentCollectionItem).Free();
        }

        /// <summary>
        /// An entry that is not an item comes back as null; index range checking is left to TList.
        /// </summary>
        protected internal TcxComponentCollectionItem GetItem(int AIndex) {
            TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
            result = FItems.get_Items(AIndex) as TcxComponentCollectionItem;
            return result;
        }

        /// <summary>
        /// Keeps the existing entry and copies Value's state into it with Assign, so the stored
        /// item's ID and position stay unchanged.
        /// </summary>
        protected internal void SetItem(int AIndex, TcxComponentCollectionItem Value) {
            (FItems.get_Items(AIndex) as TcxComponentCollectionItem).Assign(Value);
        }

        /// <summary>
        /// Notification hook for subclasses. A null AItem means the whole collection changed;
        /// otherwise only that item did.
        /// </summary>
        protected internal virtual void Update(TcxComponentCollectionItem AItem) {
        }

        protected internal int NextID { 
            get {
                int result = default(int);
                result = FNextID;
                return result;
            }
        }

        protected internal int UpdateCount { 
            get {
                int result = default(int);
                result = FUpdateCount;
                return result;
            }
        }

        /// <summary>
        /// The collection starts empty with FNextID and FUpdateCount at 0.
        /// </summary>
        public TcxComponentCollection(TcxComponentCollectionItem.ItemClass AItemClass) : base() {
            TPersistentHelper.Create(this);
            FItemClass = AItemClass;
            FItems = new Borland.Vcl.TList();
        }

        public virtual void Dispose() {
            if (!Disposed_) {
                // Setting the count to 1 keeps Update from firing during teardown. Clear raises it
                // to 2, EndUpdate brings it back to 1, and Changed then does nothing.
                FUpdateCount = 1;
                if (FItems != null) {
                    Clear();
                }

                FItems.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The update bracket holds back one Update per added item; EndUpdate in finally sends a
        /// single notification, even if a copy fails. Example: copying 3 items into a collection of
        /// 2 frees the 2, adds 3, then calls Update(null) once if the count was 0 before. The new
        /// items get IDs from this collection's own counter.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source) {
            if (Source is TcxComponentCollection) {
                BeginUpdate();
                try {
                    Clear();
                    {
                        int LastIndex = (Source as TcxComponentCollection).Count - 1;
                        for (int I = 0;I <= LastIndex;I++) {
                            Add().Assign((Source as TcxComponentCollection)[I]);
                        }

                    }
                }
                finally {
                    EndUpdate();
                }
            }
            else {
                // Sources that are not collections go to the generic persistent assignment.
                TPersistentHelper.Assign(this, Source);
            }
        }

        /// <summary>
        /// Creation and insertion both happen inside CreateItem, so the returned item is already
        /// appended if InsertItem accepted it.
        /// </summary>
        public TcxComponentCollectionItem Add() {
            TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
            result = CreateItem();
            return result;
        }

        /// <summary>
        /// Each call must be matched by one EndUpdate, or Update stays suppressed.
        /// </summary>
        public virtual void BeginUpdate() {
            FUpdateCount = FUpdateCount + 1;
        }

        /// <summary>
        /// Frees from the end so each removal takes RemoveItem's last-entry shortcut. The loop
        /// stops only when freeing really shrinks FItems. The bracket turns many removals into at
        /// most one Update.
        /// </summary>
        public void Clear() {
            if (FItems.Count > 0) {
                BeginUpdate();
                try {
                    while (FItems.Count > 0) {
                        (FItems.Last() as TcxComponentCollectionItem).Free();
                    }
                }
                finally {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Same path as DestroyItem, so it is overridable through that virtual method.
        /// </summary>
        public void Delete(int AIndex) {
            DestroyItem(AIndex);
        }

        /// <summary>
        /// Calls Changed every time, but Update fires only when the count reaches 0. Example:
        /// Begin, Begin gives 2; End gives 1 and no Update; End gives 0 and Update(null).
        /// </summary>
        public virtual void EndUpdate() {
            FUpdateCount = FUpdateCount - 1;
            Changed();
        }

        /// <summary>
        /// Linear search in list order, returning the first match or null. Every entry must be an
        /// item, since a null cast result would fail on reading ID.
        /// </summary>
        public TcxComponentCollectionItem FindItemByID(int ID) {
            TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
            {
                int LastIndex = FItems.Count - 1;
                for (int I = 0;I <= LastIndex;I++) {
                    result = FItems.get_Items(I) as TcxComponentCollectionItem;
                    if (result.ID == ID) {
                        return result;
                    }

                }

            }

            return null;
        }

        /// <summary>
        /// The item is first appended by Add and then moved to AIndex. If the item was not
        /// inserted, its index is -1 and SetIndex leaves it alone.
        /// </summary>
        public TcxComponentCollectionItem Insert(int AIndex) {
            TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
            result = Add();
            result.Index = AIndex;
            return result;
        }

        [Browsable(false)]
        public int Count { 
            get {
                int result = default(int);
                result = GetCount();
                return result;
            }
        }

        /// <summary>
        /// The setter goes through SetItem, so assigning copies state into the existing item
        /// instead of replacing it.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TcxComponentCollectionItem this[int AIndex] { 
            get {
                TcxComponentCollectionItem result = default(TcxComponentCollectionItem);
                result = GetItem(AIndex);
                return result;
            }
            set {
                SetItem(AIndex, value);
            }
        }

        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest) { AssignTo(Dest); }

        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer) { DefineProperties(Filer); }

        /// <summary>
        /// CreateItem uses this owner both as the new item's parent and to find the new item's
        /// owner.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner() { return GetOwner(); }

        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static string ClassName(CollectionClass Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static bool ClassNameIs(CollectionClass Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(CollectionClass Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static System.Type ClassInfo(CollectionClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static bool InheritsFrom(CollectionClass Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static System.Reflection.MemberInfo MethodAddress(CollectionClass Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(Borland.Delphi.TMethodKind.Static)]
        public static string MethodName(CollectionClass Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the unit's class constructor before the collection type is used.
        /// </summary>
        static TcxComponentCollection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
        }
    }
}
