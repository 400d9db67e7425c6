/*
 * Keeps a repository component that holds two lists, one of styles and one of style sheets, and a
 * style sheet component that belongs to at most one repository. A sheet joins or leaves a
 * repository only through its StyleRepository setter, which calls AddStyleSheet or
 * RemoveStyleSheet, so the repository's list follows each sheet's own field. Each sheet owns one
 * TcxCustomStyles object, built by the factory its class reference returns. It also keeps a second
 * list of styles objects, and DoStyleChanged passes change notices to them. Disposing a repository
 * frees its styles and sheets from the end of each list, before the lists themselves are freed.
 * Most other repository members hand the call to the Borland.Vcl helper classes with the
 * repository as the first argument.
 */
namespace cxStyles {
    using System ;
    using System.ComponentModel ;
    using System.Runtime.InteropServices ;
    using System.Runtime.CompilerServices ;
    using Borland.Vcl ;
    using Borland.Delphi ;
    using cxClasses ;
    using cxStyles ;
    using cxGraphics ;
    
    [Borland.Delphi.TUnitNameAttribute("cxStyles")]
    public partial class TcxStyleRepository : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentLifecycle, Borland.Vcl.IPersistent {
        /// <summary>
        /// Both lists are built in the constructor and freed and set to null in Dispose, so any use
        /// after Dispose fails. AddItem and AddStyleSheet check IndexOf first, so neither list
        /// holds the same object twice.
        /// </summary>
        internal TList FItems, FStyleSheets;
        /// <summary>
        /// Set only at the end of Dispose, so a second Dispose call skips the whole body and never
        /// frees the lists twice.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// RunClassConstructor runs the unit type's static initializer if it has not run yet, so
        /// unit-level setup is done before any repository is created.
        /// </summary>
        static TcxStyleRepository() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
        }
        
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class StyleRepositoryClass : Borland.Delphi.ClassReference {
            /// <summary>
            /// Single shared class reference for the repository type, filled in by the static
            /// constructor below.
            /// </summary>
            public static StyleRepositoryClass Instance;

            public StyleRepositoryClass() : 
                    base() {
                // The type handle ties this class reference to TcxStyleRepository, so helpers that
                // take the reference as Self resolve to that type.
                FInstanceTypeHandle = typeof(cxStyles.TcxStyleRepository).TypeHandle;
            }
            
            static StyleRepositoryClass() {
                // Instance is set before the repository's own type initializer is forced, so the
                // reference exists as soon as this nested class is first touched.
                Instance = new TcxStyleRepository.StyleRepositoryClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.TcxStyleRepository).TypeHandle);
            }
            
            /// <summary>
            /// Builds a repository for AOwner through the public constructor and hands it back as a
            /// plain object, so callers cast it.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
                object result = default(object);
                result = new TcxStyleRepository(AOwner);
                return result;
            }
            
            /// <summary>
            /// Passes the registration request on with this class reference as the subject.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In()] string ClassID, [System.Runtime.InteropServices.In()] string ProgID) {
                Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
        
        internal int GetCount() {
            int result = default(int);
            // Counts every registered style, whatever its owner, not just those owned by one root.
            result = FItems.Count;
            return result;
        }
        
        internal TcxCustomStyle GetItem(int Index) {
            TcxCustomStyle result = default(TcxCustomStyle);
            // The `as` cast yields null for an entry that is not a TcxCustomStyle. An out-of-range
            // index is left to TList to handle.
            result = FItems.get_Items(Index) as TcxCustomStyle;
            return result;
        }
        
        internal int GetStyleSheetCount() {
            int result = default(int);
            // Counts every registered sheet, regardless of owner.
            result = FStyleSheets.Count;
            return result;
        }
        
        internal TcxCustomStyleSheet GetStyleSheet(int Index) {
            TcxCustomStyleSheet result = default(TcxCustomStyleSheet);
            // Same lookup as GetItem, but over the sheet list.
            result = FStyleSheets.get_Items(Index) as TcxCustomStyleSheet;
            return result;
        }
        
        protected internal void AddItem(TcxCustomStyle AItem) {
            int I = default(int);
            // IndexOf returns -1 when the style is absent. Adding the same style twice therefore
            // leaves Count unchanged after the first add.
            I = FItems.IndexOf(AItem);
            if (I == -1) {
                FItems.Add(AItem);
            }
        }
        
        protected internal void AddStyleSheet(TcxCustomStyleSheet AStyleSheet) {
            int I = default(int);
            // Duplicate check for sheets. SetStyleRepository calls this each time a sheet is
            // attached, so re-attaching never makes a second entry.
            I = FStyleSheets.IndexOf(AStyleSheet);
            if (I == -1) {
                FStyleSheets.Add(AStyleSheet);
            }
        }
        
        /// <summary>
        /// Calls Proc for each style, then for each sheet, in list order. An item is passed only
        /// when its owner is Root, so items created with another owner through CreateItemEx or
        /// CreateStyleSheetEx are skipped.
        /// </summary>
        protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            int I = default(int);
            TcxCustomStyle LStyle = default(TcxCustomStyle);
            TcxCustomStyleSheet LStyleSheet = default(TcxCustomStyleSheet);
            {
                // The bound is taken once before the loop. With Count 3, _stop is 2 and indices 0,
                // 1 and 2 are visited. With Count 0, _stop is -1, the check fails and the do-while
                // body never runs.
                int _stop = Count - 1;
                I = 0;
                if ((I <= _stop)) {
                    do {
                        LStyle = this[I];
                        if ((TComponentHelper.get_Owner(LStyle) == Root)) {
                            Proc(LStyle);
                        }
                        ++I;
                    }
                    while ((I != (_stop + 1)));
                }
            }
            {
                // Same pattern for sheets. Proc must not change the sheet list while the loop
                // runs, because the bound is not recomputed.
                int _stop = StyleSheetCount - 1;
                I = 0;
                if ((I <= _stop)) {
                    do {
                        LStyleSheet = get_StyleSheets(I);
                        if ((TComponentHelper.get_Owner(LStyleSheet) == Root)) {
                            Proc(LStyleSheet);
                        }
                        ++I;
                    }
                    while ((I != (_stop + 1)));
                }
            }
        }
        
        /// <summary>
        /// The interface entry goes through the virtual method, so an override in a derived
        /// repository is also used by interface callers.
        /// </summary>
        void Borland.Vcl.IComponentLifecycle.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
            GetChildren(Proc, Root);
        }
        
        protected internal void RemoveItem(TcxCustomStyle AItem) {
            // Removes the style if it is listed and leaves the list as it is otherwise.
            FItems.Remove(AItem);
        }
        
        protected internal void RemoveStyleSheet(TcxCustomStyleSheet AStyleSheet) {
            // SetStyleRepository calls this on the old repository when a sheet moves or detaches.
            FStyleSheets.Remove(AStyleSheet);
        }
        
        public TcxStyleRepository(System.ComponentModel.Component AOwner) {
            // Owner registration through the helper happens first, then the two empty lists are
            // built. No other constructor creates them.
            TComponentHelper.Create(this, AOwner);
            this.FItems = new TList();
            this.FStyleSheets = new TList();
        }
        
        /// <summary>
        /// Order matters here. A sheet's Dispose sets its StyleRepository to null, which calls
        /// RemoveStyleSheet on FStyleSheets. So Clear and ClearStyleSheets must run while the lists
        /// still exist, and the lists are freed only afterwards.
        /// </summary>
        public virtual void Dispose() {
            if (!(Disposed_)) {
                Clear();
                ClearStyleSheets();
                this.FItems.Free();
                this.FItems = null;
                this.FStyleSheets.Free();
                this.FStyleSheets = null;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Frees from the last index down. With Count 3, the loop frees index 2, then 1, then 0.
        /// The loop ends only if freeing a style takes it out of FItems, because Count is read
        /// again on each pass.
        /// </summary>
        public void Clear() {
            while ((Count > 0)) {
                this[(Count - 1)].Free();
            }
        }
        
        /// <summary>
        /// A sheet leaves FStyleSheets when its Dispose sets StyleRepository to null. That is what
        /// makes StyleSheetCount fall and lets this loop end.
        /// </summary>
        public void ClearStyleSheets() {
            while ((StyleSheetCount > 0)) {
                get_StyleSheets((StyleSheetCount - 1)).Free();
            }
        }
        
        /// <summary>
        /// Uses the repository itself as owner, so the new style is reported by GetChildren when
        /// the repository is the root.
        /// </summary>
        public virtual TcxCustomStyle CreateItem(TcxCustomStyle.StyleMetaClass AStyleClass) {
            TcxCustomStyle result = default(TcxCustomStyle);
            result = CreateItemEx(AStyleClass, this);
            return result;
        }
        
        /// <summary>
        /// The class reference decides the concrete type through CreateInstance. The repository is
        /// then assigned to the new style. The owner can differ from this repository.
        /// </summary>
        public virtual TcxCustomStyle CreateItemEx(TcxCustomStyle.StyleMetaClass AStyleClass, System.ComponentModel.Component AOwner) {
            TcxCustomStyle result = default(TcxCustomStyle);
            result = AStyleClass.CreateInstance(AOwner) as TcxCustomStyle;
            result.StyleRepository = this;
            return result;
        }
        
        /// <summary>
        /// Uses the repository itself as owner of the new sheet.
        /// </summary>
        public virtual TcxCustomStyleSheet CreateStyleSheet(TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass) {
            TcxCustomStyleSheet result = default(TcxCustomStyleSheet);
            result = CreateStyleSheetEx(AStyleSheetClass, this);
            return result;
        }
        
        /// <summary>
        /// Setting StyleRepository runs SetStyleRepository, which adds the new sheet to
        /// FStyleSheets through AddStyleSheet.
        /// </summary>
        public virtual TcxCustomStyleSheet CreateStyleSheetEx(TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass, System.ComponentModel.Component AOwner) {
            TcxCustomStyleSheet result = default(TcxCustomStyleSheet);
            result = AStyleSheetClass.CreateInstance(AOwner) as TcxCustomStyleSheet;
            result.StyleRepository = this;
            return result;
        }
        
        /// <summary>
        /// Returns -1 when the style is not registered here.
        /// </summary>
        public int StyleIndexOf(TcxCustomStyle AStyle) {
            int result = default(int);
            result = FItems.IndexOf(AStyle);
            return result;
        }
        
        /// <summary>
        /// Returns -1 when the sheet is not registered here. TcxCustomStyleSheet.Index relies on
        /// this.
        /// </summary>
        public int StyleSheetIndexOf(TcxCustomStyleSheet AStyleSheet) {
            int result = default(int);
            result = FStyleSheets.IndexOf(AStyleSheet);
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
        
        [Browsable(false)]
        public int StyleSheetCount {
            get {
                int result = default(int);
                result = GetStyleSheetCount();
                return result;
            }
        }
        
        /// <summary>
        /// Exposed under the name Items, indexed from zero up to Count - 1.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("Items")]
        public TcxCustomStyle this[int Index] {
            get {
                TcxCustomStyle result = default(TcxCustomStyle);
                result = GetItem(Index);
                return result;
            }
        }
        
        /// <summary>
        /// Method-style accessor for the sheet list, indexed from zero up to StyleSheetCount - 1.
        /// </summary>
        public TcxCustomStyleSheet get_StyleSheets(int Index) {
            TcxCustomStyleSheet result = default(TcxCustomStyleSheet);
            result = GetStyleSheet(Index);
            return result;
        }
        
        public MarshalByRefObject _GetComponentOwner() {
            MarshalByRefObject result = default(MarshalByRefObject);
            // Delegates to the cxClasses helper rather than to TComponentHelper.
            result = cxClasses.TComponentHelper2._GetComponentOwner(this);
            return result;
        }
        
        [return: Borland.Vcl.TComponentName()]
        protected internal string GetName() {
            string result = default(string);
            result = TComponentHelper.GetName(this);
            return result;
        }
        
        [return: Borland.Vcl.TComponentName()]
        public string get_Name() {
            string result = default(string);
            result = GetName();
            return result;
        }
        
        /// <summary>
        /// Virtual, so a derived repository can check or react to renames. set_Name and the
        /// interface entry both go through it.
        /// </summary>
        protected internal virtual void SetName([Borland.Vcl.TComponentName()] [In()] string NewName) {
            TComponentHelper.SetName(this, NewName);
        }
        
        void Borland.Vcl.IComponentLifecycle.SetName(string NewName) {
            SetName(NewName);
        }
        
        public void set_Name([Borland.Vcl.TComponentName()] [In()] string NewName) {
            SetName(NewName);
        }
        
        /// <summary>
        /// Whether the component name is written when streaming is left to the helper.
        /// </summary>
        public bool stored_Name() {
            bool result = default(bool);
            result = TComponentHelper.stored_Name(this);
            return result;
        }
        
        [return: Borland.Vcl.Variant()]
        protected internal object GetTag() {
            object result = default(object);
            result = TComponentHelper.GetTag(this);
            return result;
        }
        
        [Borland.Vcl.Variant()]
        [Browsable(true)]
        public object Tag {
            [return: Borland.Vcl.Variant()]
            get {
                object result = default(object);
                result = GetTag();
                return result;
            }
            [param: Borland.Vcl.Variant()]
            set {
                SetTag(value);
            }
        }
        
        protected internal void SetTag([Borland.Vcl.Variant()] object Value) {
            TComponentHelper.SetTag(this, Value);
        }
        
        /// <summary>
        /// Passes the new name to the helper's ChangeName.
        /// </summary>
        protected internal void ChangeName([Borland.Vcl.TComponentName()] [In()] string NewName) {
            TComponentHelper.ChangeName(this, NewName);
        }
        
        /// <summary>
        /// Like the other virtual members below, this passes to TComponentHelper. The explicit
        /// interface implementation calls the virtual, so overrides reach interface callers too.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer) {
            TComponentHelper.DefineProperties(this, Filer);
        }
        
        void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer) {
            DefineProperties(Filer);
        }
        
        /// <summary>
        /// The owner chosen for children when they are read from a stream is left to the helper.
        /// </summary>
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = TComponentHelper.GetChildOwner(this);
            return result;
        }
        
        System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildOwner() {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = GetChildOwner();
            return result;
        }
        
        protected internal
         virtual System.ComponentModel.Component GetChildParent(
        ) {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = 
            TComponentHelper.GetChildParent(this)
            ;
            return result;
        }
        
        System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildParent(
        ) {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = GetChildParent(
            );
            return result;
        }
        
        /// <summary>
        /// Returns the persistent owner through the helper, and the interface entry calls this
        /// virtual.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner() {
            MarshalByRefObject result = default(MarshalByRefObject);
            result = TComponentHelper.GetOwner(this);
            return result;
        }
        
        MarshalByRefObject Borland.Vcl.IPersistent.GetOwner() {
            MarshalByRefObject result = default(MarshalByRefObject);
            result = GetOwner();
            return result;
        }
        
        protected internal Borland.Vcl.TComponentSite GetSiteObject() {
            Borland.Vcl.TComponentSite result = default(Borland.Vcl.TComponentSite);
            result = TComponentHelper.GetSiteObject(this);
            return result;
        }
        
        /// <summary>
        /// Disposal events from other components are handled by the helper for this component.
        /// </summary>
        protected internal void HandleDisposed(object Sender, EventArgs Args) {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        /// <summary>
        /// Called after streaming in. The repository itself adds no extra setup on load.
        /// </summary>
        protected internal virtual void Loaded() {
            TComponentHelper.Loaded(this);
        }
        
        void Borland.Vcl.IComponentLifecycle.Loaded() {
            Loaded();
        }
        
        /// <summary>
        /// Removal and insertion notices are left wholly to the helper. The repository's lists are
        /// not changed here.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        
        void Borland.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
            Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated() {
            TComponentHelper.PaletteCreated(this);
        }
        
        void Borland.Vcl.IComponentLifecycle.PaletteCreated() {
            PaletteCreated();
        }
        
        /// <summary>
        /// Reading is done by the helper. Sheets attach themselves to the reader's parent in their
        /// own ReadState.
        /// </summary>
        protected internal virtual void ReadState(Borland.Vcl.TReader Reader) {
            TComponentHelper.ReadState(this, Reader);
        }
        
        void Borland.Vcl.IComponentLifecycle.ReadState(Borland.Vcl.TReader Reader) {
            ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value) {
            TComponentHelper.SetAncestor(this, Value);
        }
        
        /// <summary>
        /// SetChildren's default of true is declared through an attribute, not a C# optional
        /// parameter, so C# callers pass it explicitly.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren) {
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
        
        void Borland.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order) {
            SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating() {
            TComponentHelper.Updating(this);
        }
        
        void Borland.Vcl.IComponentLifecycle.Updating() {
            Updating();
        }
        
        protected internal virtual void Updated() {
            TComponentHelper.Updated(this);
        }
        
        void Borland.Vcl.IComponentLifecycle.Updated() {
            Updated();
        }
        
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In()] string CurName, [System.Runtime.InteropServices.In()] string NewName) {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void Borland.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
            ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void Borland.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent) {
            ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void Borland.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent) {
            ValidateInsert(AComponent);
        }
        
        /// <summary>
        /// Writing is done by the helper, which enumerates children through GetChildren.
        /// </summary>
        protected internal virtual void WriteState(Borland.Vcl.TWriter Writer) {
            TComponentHelper.WriteState(this, Writer);
        }
        
        void Borland.Vcl.IComponentLifecycle.WriteState(Borland.Vcl.TWriter Writer) {
            WriteState(Writer);
        }
        
        /// <summary>
        /// Frees the components this repository owns through the helper.
        /// </summary>
        public void DestroyComponents() {
            TComponentHelper.DestroyComponents(this);
        }
        
        public void Destroying() {
            TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action) {
            bool result = default(bool);
            result = TComponentHelper.ExecuteAction(this, Action);
            return result;
        }
        
        /// <summary>
        /// Looks up an owned component by name through the helper.
        /// </summary>
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In()] string AName) {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = TComponentHelper.FindComponent(this, AName);
            return result;
        }
        
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        /// <summary>
        /// Enumerates owned components through the helper, not the style or sheet lists.
        /// </summary>
        public Borland.Vcl.TComponentEnumerator GetEnumerator() {
            Borland.Vcl.TComponentEnumerator result = default(Borland.Vcl.TComponentEnumerator);
            result = TComponentHelper.GetEnumerator(this);
            return result;
        }
        
        /// <summary>
        /// The repository defines no parent of its own beyond what the helper returns.
        /// </summary>
        public virtual System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            result = TComponentHelper.GetParentComponent(this);
            return result;
        }
        
        public virtual string GetNamePath() {
            string result = default(string);
            result = TComponentHelper.GetNamePath(this);
            return result;
        }
        
        public virtual bool HasParent() {
            bool result = default(bool);
            result = TComponentHelper.HasParent(this);
            return result;
        }
        
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            TComponentHelper.SetParentComponent(this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent) {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action) {
            bool result = default(bool);
            result = TComponentHelper.UpdateAction(this, Action);
            return result;
        }
        
        public bool IsImplementorOf([Borland.Vcl.IInterface()] [System.Runtime.InteropServices.In()] object I) {
            bool result = default(bool);
            result = TComponentHelper.IsImplementorOf(this, I);
            return result;
        }
        
        public bool ReferenceInterface([Borland.Vcl.IInterface()] [System.Runtime.InteropServices.In()] object I, Borland.Vcl.TOperation Operation) {
            bool result = default(bool);
            result = TComponentHelper.ReferenceInterface(this, I, Operation);
            return result;
        }
        
        /// <summary>
        /// Static helper that works on any component passed as Instance, not on this repository.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In()] string NewName) {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Copying to another object is left to TPersistentHelper, and the interface entry reaches
        /// it through the virtual.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest) {
            AssignTo(Dest);
        }
        
        /// <summary>
        /// Copying from a source is left to TPersistentHelper, and no repository lists are copied
        /// here.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
            Borland.Vcl.IDesignerNotify result = default(Borland.Vcl.IDesignerNotify);
            result = TPersistentHelper.GetRootDesigner(this);
            return result;
        }
        
        /// <summary>
        /// Frees through the object helper, which ends in Dispose for this disposable type.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassType(this);
            return result;
        }

        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static string ClassName(StyleRepositoryClass Self) {
            string result = default(string);
            result = TObjectHelper.ClassName(Self);
            return result;
        }

        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static bool ClassNameIs(StyleRepositoryClass Self, [System.Runtime.InteropServices.In()] string Name) {
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [return: Borland.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static ClassReference ClassParent(StyleRepositoryClass Self) {
            ClassReference result = default(ClassReference);
            result = TObjectHelper.ClassParent(Self);
            return result;
        }

        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static System.Type ClassInfo(StyleRepositoryClass Self) {
            System.Type result = default(System.Type);
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static bool InheritsFrom(StyleRepositoryClass Self, ClassReference AClass) {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static System.Reflection.MemberInfo MethodAddress(StyleRepositoryClass Self, [System.Runtime.InteropServices.In()] string AName) {
            System.Reflection.MemberInfo result = default(System.Reflection.MemberInfo);
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
        public static string MethodName(StyleRepositoryClass Self, System.Reflection.MemberInfo ACode) {
            string result = default(string);
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        /// <summary>
        /// Field lookup by name is done through the object helper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName) {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        /// <summary>
        /// Message dispatch is done by the object helper, and Message is passed by reference.
        /// </summary>
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    
    [Borland.Delphi.TUnitNameAttribute("cxStyles")]
    public partial class TcxCustomStyleSheet : cxClasses.TcxComponent {
        /// <summary>
        /// Empty means the caption follows the component name. SetCaption stores an empty string
        /// when the value matches the name, ignoring case.
        /// </summary>
        internal string FCaption;
        /// <summary>
        /// Starts true when the sheet is created in design state, and is read and written under the
        /// stream name BuiltIn.
        /// </summary>
        internal bool FBuiltIn;
        /// <summary>
        /// The sheet's own styles object, built in the owner constructor through the class
        /// reference's factory and freed in Dispose.
        /// </summary>
        internal TcxCustomStyles FStyles;
        /// <summary>
        /// Styles objects added by AddStyles and dropped by RemoveStyles. DoStyleChanged notifies
        /// each of them.
        /// </summary>
        internal TList FStylesList;
        /// <summary>
        /// Changed only through SetStyleRepository, which keeps the repository's sheet list in
        /// step.
        /// </summary>
        internal TcxStyleRepository FStyleRepository;

        static TcxCustomStyleSheet() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class StyleSheetClass : cxClasses.TcxComponent.TcxComponentClass {
            public static StyleSheetClass Instance;

            public StyleSheetClass() : 
                    base() {
                FInstanceTypeHandle = typeof(cxStyles.TcxCustomStyleSheet).TypeHandle;
                // Setting FClassParent to the component class reference links ClassParent lookups
                // to the base class.
                FClassParent = cxClasses.TcxComponent.TcxComponentClass.Instance;
            }
            
            static StyleSheetClass() {
                Instance = new TcxCustomStyleSheet.StyleSheetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxCustomStyleSheet).TypeHandle);
            }
            
            /// <summary>
            /// Builds a sheet through the owner constructor, which also creates FStyles and
            /// FStylesList.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result = default(object);
                result = new TcxCustomStyleSheet(AOwner);
                return result;
            }
            
            /// <summary>
            /// Virtual, so a derived sheet class reference can return another factory. The owner
            /// constructor reaches it through ClassType, so the runtime class of the sheet decides
            /// the styles type.
            /// </summary>
            public virtual TcxCustomStyles.TcxCustomStylesFactory GetStylesClass() {
                TcxCustomStyles.TcxCustomStylesFactory result = default(TcxCustomStyles.TcxCustomStylesFactory);
                result = TcxCustomStyles.TcxCustomStylesFactory.CustomStylesInstance;
                return result;
            }
            
            /// <summary>
            /// Uses the parameterless constructor, which creates neither FStyles nor FStylesList.
            /// Members that use them need the owner constructor's setup.
            /// </summary>
            public override object CreateInstance() {
                object result = default(object);
                result = new TcxCustomStyleSheet();
                return result;
            }
        }
        
        internal bool GetCaptionStored() {
            bool result = default(bool);
            // Caption is written only when one is held. When the caption equals the name, nothing
            // is stored.
            result = !string.IsNullOrEmpty(FCaption);
            return result;
        }
        
        internal string GetCaption() {
            string result = default(string);
            // Example: with FCaption empty and Name Sheet1, the caption reads Sheet1. After a
            // rename it follows the new name.
            if (!string.IsNullOrEmpty(FCaption)) {
                result = FCaption;
            }
            else {
                result = get_Name();
            }
            return result;
        }
        
        internal int GetIndex() {
            int result = default(int);
            // A sheet with no repository reports -1. Otherwise its position in the repository's
            // sheet list is returned.
            if ((StyleRepository != null)) {
                result = StyleRepository.StyleSheetIndexOf(this);
            }
            else {
                result = -1;
            }
            return result;
        }
        
        internal void SetCaption([System.Runtime.InteropServices.In()] string Value) {
            // Null and empty count as equal here, so setting null over an empty caption does
            // nothing.
            if (((FCaption ?? "") != (Value ?? ""))) {
                // CompareText ignores case. With Name Sheet1, setting SHEET1 stores an empty
                // string, so Caption reads Sheet1 and stored_Caption is false.
                if ((Borland.Vcl.Units.SysUtils.CompareText(get_Name(), Value) != 0)) {
                    FCaption = Value;
                }
                else {
                    FCaption = "";
                }
            }
        }
        
        internal void SetStyleRepository(TcxStyleRepository Value) {
            // Assigning the current repository again is a no-op, so AddStyleSheet is not called a
            // second time.
            if ((FStyleRepository != Value)) {
                if ((FStyleRepository != null)) {
                    // The sheet leaves the old list before the field changes, so it is never
                    // listed in two repositories.
                    FStyleRepository.RemoveStyleSheet(this);
                }
                FStyleRepository = Value;
                // Null only detaches, and Dispose relies on this to leave the repository.
                if ((Value != null)) {
                    Value.AddStyleSheet(this);
                }
            }
        }
        
        internal
         void ReadBuiltIn(Borland.Vcl.TReader AReader) {
            // Restores the flag when the hidden BuiltIn property is read from a stream.
            FBuiltIn = AReader.ReadBoolean();
        }
        
        internal
         void WriteBuiltIn(Borland.Vcl.TWriter AWriter) {
            // Writes the flag under the hidden BuiltIn property.
            AWriter.WriteBoolean(FBuiltIn);
        }
        
        protected internal override void DefineProperties(Borland.Vcl.TFiler AFiler) {
            base.DefineProperties(AFiler);
            // With HasData true, BuiltIn is written every time, whether it is true or false.
            AFiler.DefineProperty("BuiltIn", ReadBuiltIn, WriteBuiltIn, true);
        }
        
        /// <summary>
        /// AIndex is passed unchanged to each styles object in FStylesList, and UpdateFakeLinks is
        /// called afterwards.
        /// </summary>
        protected internal void DoStyleChanged(int AIndex) {
            int I = default(int);
            {
                // The bound is fixed before the loop. With two styles objects, _stop is 1 and both
                // are notified. With none, the body is skipped but UpdateFakeLinks still runs.
                int _stop = (FStylesList.Count - 1);
                I = 0;
                if ((I <= _stop)) {
                    do {
                        (FStylesList.get_Items(I) as TcxCustomStyles).DoChanged(AIndex);
                        ++I;
                    }
                    while ((I != (_stop + 1)));
                }
            }
            UpdateFakeLinks();
        }
        
        protected internal override void ReadState(Borland.Vcl.TReader Reader) {
            base.ReadState(Reader);
            // When the reader's parent is not a repository, the `as` cast yields null and the
            // sheet is left with no repository.
            StyleRepository = (Reader.Parent as TcxStyleRepository);
        }
        
        public TcxCustomStyleSheet(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // The flag is taken from the design state at creation time and can be changed later
            // only by reading BuiltIn from a stream.
            FBuiltIn = ((TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0);
            // ClassType gives the runtime class reference, so a derived sheet's GetStylesClass
            // decides which styles type is built for this sheet.
            FStyles = ((TObjectHelper.ClassType(this) as StyleSheetClass).GetStylesClass().CreateInstance(this) as TcxCustomStyles);
            // Back-link from the styles object to the sheet that owns it.
            FStyles.FOwnerStyleSheet = this;
            FStylesList = new TList();
        }
        
        /// <summary>
        /// Leaves every field at its default. Instances from this path lack FStyles and
        /// FStylesList.
        /// </summary>
        public TcxCustomStyleSheet() {
        }
        
        /// <summary>
        /// Destroying comes first, then each linked styles object is unhooked from the end of the
        /// list. The loop ends only if setting StyleSheet to null takes that object out of
        /// FStylesList. Afterwards the sheet leaves its repository, and its own styles object and
        /// the list are freed.
        /// </summary>
        public override void Dispose() {
            if (!(Disposed_)) {
                Destroying();
                while ((FStylesList.Count > 0)) {
                    (FStylesList.get_Items((FStylesList.Count - 1)) as TcxCustomStyles).StyleSheet = null;
                }
                // Runs SetStyleRepository with null, which calls RemoveStyleSheet on the
                // repository that held this sheet.
                StyleRepository = null;
                FStyles.Free();
                FStylesList.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        public void AddStyles(TcxCustomStyles AStyles) {
            // Registering the same styles object twice keeps a single entry, so it is notified
            // once per change.
            if ((FStylesList.IndexOf(AStyles) < 0)) {
                FStylesList.Add(AStyles);
            }
        }

        /// <summary>
        /// Copies the caption and the contents of the source's styles into this sheet's own styles
        /// object. The repository, the BuiltIn flag and the linked styles list are not copied.
        /// Sources of other types go to the base Assign.
        /// </summary>
        public override void Assign(MarshalByRefObject Source) {
            if ((Source is TcxCustomStyleSheet)) {
                TcxCustomStyleSheet LStyleSheet = default(TcxCustomStyleSheet);
                LStyleSheet = (Source as TcxCustomStyleSheet);
                // The caption read through Caption falls back to the source's name. SetCaption
                // blanks it again if it equals this sheet's name, ignoring case.
                Caption = LStyleSheet.Caption;
                // SetStyles calls Assign on this sheet's FStyles, so the source's styles object is
                // not shared.
                SetStyles(LStyleSheet.GetStyles());
            }
            else {
                base.Assign(Source);
            }
        }
        
        public override System.ComponentModel.Component GetParentComponent() {
            System.ComponentModel.Component result = default(System.ComponentModel.Component);
            // The repository is reported as the parent, so a sheet with no repository has no
            // parent here.
            result = StyleRepository;
            return result;
        }
        
        public override bool HasParent() {
            bool result = default(bool);
            // True exactly when the sheet is attached to a repository.
            result = (StyleRepository != null);
            return result;
        }
        
        public TcxCustomStyles GetStyles() {
            TcxCustomStyles result = default(TcxCustomStyles);
            // Returns the sheet's own object, not a copy, so changes through it change the sheet.
            result = FStyles;
            return result;
        }
        
        public void RemoveStyles(TcxCustomStyles AStyles) {
            // Removes the styles object if it is listed and leaves the list as it is otherwise.
            FStylesList.Remove(AStyles);
        }
        
        public void SetStyles([System.Runtime.InteropServices.In()] TcxCustomStyles Value) {
            // Copies Value's contents into the sheet's existing styles object instead of replacing
            // the reference.
            FStyles.Assign(Value);
        }
        
        public override void SetParentComponent(System.ComponentModel.Component AParent) {
            // Ignored while loading, because ReadState attaches the sheet to the reader's parent.
            // Otherwise a direct cast is used, so a parent that is not a repository throws, while
            // null detaches.
            if ((TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csLoading) == 0) {
                StyleRepository = (TcxStyleRepository)AParent;
            }
        }
        
        [Browsable(false)]
        public bool BuiltIn {
            // Read-only. It changes only in the owner constructor or when read from a stream.
            get {
                bool result = default(bool);
                result = FBuiltIn;
                return result;
            }
        }
        
        [Browsable(false)]
        public int Index {
            // Found by searching the repository's list on each read, so it shifts when earlier
            // sheets are removed.
            get {
                int result = default(int);
                result = GetIndex();
                return result;
            }
        }
        
        [Browsable(false)]
        public TcxStyleRepository StyleRepository {
            // The setter goes through SetStyleRepository, so the repository's list is updated too.
            get {
                TcxStyleRepository result = default(TcxStyleRepository);
                result = FStyleRepository;
                return result;
            }
            set {
                SetStyleRepository(value);
            }
        }
        
        public string Caption {
            get {
                // Falls back to the component name when no caption of its own is held.
                string result = default(string);
                result = GetCaption();
                return result;
            }
            set {
                SetCaption(value);
            }
        }
        
        /// <summary>
        /// False whenever the caption follows the name, so only a distinct caption is written.
        /// </summary>
        public bool stored_Caption() {
            bool result = default(bool);
            result = GetCaptionStored();
            return result;
        }
    }
}
