/*
 * Implements a component that owns a set of container styles and passes their changes on to every
 * TcxContainerStyle registered with it as a listener. Changes to the owned styles reach
 * StyleChanged through FStyles.OnChanged. Changed then raises OnStyleChanged and calls
 * ControllerChangedNotification on each listener, and Loaded runs the same path after streaming.
 * Listeners join through AddListener, which also makes the controller's look-and-feel their
 * master, and leave through RemoveListener. Dispose raises FIsDestruction before sending free
 * notifications, which silences change broadcasts and keeps the listener list fixed while it is
 * walked. Most other members forward component, persistence and object work to TComponentHelper,
 * TPersistentHelper and TObjectHelper.
 */
namespace cxContainer
{
    using Borland.Delphi;
    using Borland.Vcl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("cxContainer")]
    public class TcxStyleController : Component, IDisposable, IComponentLifecycle, IPersistent
    {
        /// <summary>
        /// Registered listeners, held without duplicates; Changed and Dispose address entries by
        /// index and cast them back to TcxContainerStyle.
        /// </summary>
        private TList FListeners;
        /// <summary>
        /// Per-state styles created in the constructor; its Style entry is the controller's main
        /// style, which the Style property exposes.
        /// </summary>
        private TcxContainerStyles FStyles;
        /// <summary>
        /// Set only at the start of Dispose. Once it is true, Changed stops notifying listeners and
        /// RemoveListener leaves FListeners untouched.
        /// </summary>
        private bool FIsDestruction;
        /// <summary>
        /// Latches after the first font scaling, so ChangeFontScale applies a ratio to this
        /// controller's own font at most once; nothing in this class clears it.
        /// </summary>
        private bool FIsFontScaled;
        /// <summary>
        /// Single handler slot behind the OnStyleChanged event; adding a handler replaces whatever
        /// was stored before.
        /// </summary>
        private TNotifyEvent FOnStyleChanged;
        private bool Disposed_;

        /// <summary>
        /// Reads the controller reported by the main style instead of returning this, so the value
        /// depends on what that style holds.
        /// </summary>
        internal TcxStyleController GetFakeStyleController()
        {
            return this.Style.StyleController;
        }

        internal TcxContainerStyle GetInternalStyle(TcxContainerStateItem AState)
        {
            return this.FStyles[AState];
        }

        internal TcxContainerStyle GetStyle()
        {
            return this.FStyles.Style;
        }

        internal void SetFakeStyleController(TcxStyleController Value)
        {
        }

        /// <summary>
        /// Copies Value's settings into the existing per-state style with Assign instead of
        /// replacing the stored object, so anyone holding the style for that state keeps the same
        /// object.
        /// </summary>
        internal void SetInternalStyle(TcxContainerStateItem AState, TcxContainerStyle Value)
        {
            this.FStyles[AState].Assign(Value);
        }

        /// <summary>
        /// Attached to FStyles.OnChanged by the constructor; Sender is ignored, and each style
        /// change becomes one full Changed broadcast.
        /// </summary>
        internal void StyleChanged(object Sender)
        {
            this.Changed();
        }

        /// <summary>
        /// Null and already-registered listeners are ignored, so adding the same style twice leaves
        /// a single entry.
        /// </summary>
        protected internal virtual void AddListener(TcxContainerStyle AListener)
        {
            if ((AListener != null) && (this.FListeners.IndexOf(AListener) < 0))
            {
                this.FListeners.Add(AListener);
                // The listener's look-and-feel now follows the controller's main style;
                // RemoveListener clears this link again.
                AListener.LookAndFeel.MasterLookAndFeel = this.Style.LookAndFeel;
            }
        }

        /// <summary>
        /// The OnStyleChanged handler runs first, and listeners are notified afterwards unless
        /// disposal has begun. The last index is read before the loop starts, so a listener added
        /// during the walk is not reached in this pass.
        /// </summary>
        protected internal void Changed()
        {
            if (this.FOnStyleChanged != null)
            {
                this.FOnStyleChanged(this);
            }
            if (!this.IsDestruction())
            {
                int I = 0;
                int ALastIndex = this.Listeners.Count - 1;
                if (I <= ALastIndex)
                {
                    do
                    {
                        (this.Listeners[I] as TcxContainerStyle).ControllerChangedNotification(this);
                        I++;
                    }
                    while (I != (ALastIndex + 1));
                }
            }
        }

        /// <summary>
        /// Scales the font by M/D. When the main style has no font value of its own (svFont is not
        /// in AssignedValues), the request is handed to the active style controller. With no active
        /// controller, nothing happens.
        /// </summary>
        protected internal void ChangeFontScale(int M, int D)
        {
            if ((this.Style.AssignedValues & TcxContainerStyleValues.svFont) == 0)
            {
                if (this.Style.ActiveStyleController != null)
                    this.Style.ActiveStyleController.ChangeFontScale(M, D);
            }
            else if (!this.FIsFontScaled)
            {
                this.FIsFontScaled = true;
                // MulDiv multiplies and then divides with rounding; for example, size 8 with M =
                // 120 and D = 96 gives 8 * 120 / 96 = 10.
                this.Style.Font.Size = Borland.Vcl.Units.Windows.MulDiv(this.Style.Font.Size, M, D);
            }
        }

        /// <summary>
        /// Virtual factory hook: the constructor passes its result to TcxContainerStyles, so a
        /// subclass that overrides it changes the style class handed to the styles collection.
        /// </summary>
        protected internal virtual TcxContainerStyle.TcxContainerStyleFactory GetStyleClass()
        {
            return TcxContainerStyle.TcxContainerStyleFactory.Instance;
        }

        protected internal virtual TcxContainerStyles.ContainerStylesFactory GetStylesClass()
        {
            return TcxContainerStyles.ContainerStylesFactory.Instance;
        }

        protected internal bool IsDestruction()
        {
            return this.FIsDestruction;
        }

        /// <summary>
        /// The explicit interface members forward to protected virtual methods, so calls made
        /// through IComponentLifecycle or IPersistent reach subclass overrides.
        /// </summary>
        void IComponentLifecycle.Loaded()
        {
            this.Loaded();
        }

        void IComponentLifecycle.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        void IComponentLifecycle.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        void IComponentLifecycle.Updated()
        {
            this.Updated();
        }

        void IComponentLifecycle.Updating()
        {
            this.Updating();
        }

        void IComponentLifecycle.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        void IComponentLifecycle.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        void IComponentLifecycle.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        Component IComponentLifecycle.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        Component IComponentLifecycle.GetChildParent()
        {
            return this.GetChildParent();
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// The base loading work runs first, then Changed, so listeners and the OnStyleChanged
        /// handler see the values just read.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            this.Changed();
        }

        /// <summary>
        /// Unregistered or null listeners are ignored. During disposal the entry stays in
        /// FListeners because Dispose walks that list by index up to a bound fixed in advance, and
        /// a removal would shift later entries. The master look-and-feel link is cleared either
        /// way.
        /// </summary>
        protected internal virtual void RemoveListener(TcxContainerStyle AListener)
        {
            if ((AListener != null) && (this.FListeners.IndexOf(AListener) >= 0))
            {
                if (!this.IsDestruction())
                {
                    this.FListeners.Remove(AListener);
                }
                AListener.LookAndFeel.MasterLookAndFeel = null;
            }
        }

        void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        void IComponentLifecycle.PaletteCreated()
        {
            this.PaletteCreated();
        }

        void IComponentLifecycle.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        /// <summary>
        /// The accessors are synchronized on the instance, as are the event's add and remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnStyleChanged()
        {
            return this.FOnStyleChanged;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnStyleChanged(TNotifyEvent Value)
        {
            this.FOnStyleChanged = Value;
        }

        /// <summary>
        /// The event holds only one handler: add overwrites the current one, and remove clears it
        /// only when the handler passed in is the one stored, so removing any other handler does
        /// nothing.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnStyleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnStyleChanged(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.FOnStyleChanged == value)
                {
                    this.set_OnStyleChanged(null);
                }
            }
        }

        /// <summary>
        /// FListeners is created before FStyles, and the OnChanged hook is attached last, because
        /// StyleChanged leads to Changed, which walks Listeners.
        /// </summary>
        public TcxStyleController(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            this.FListeners = new TList();
            this.FStyles = new TcxContainerStyles(this, this.GetStyleClass());
            this.FStyles.OnChanged = new TNotifyEvent(this.StyleChanged);
        }

        /// <summary>
        /// FIsDestruction is raised first, so any Changed or RemoveListener call made while
        /// listeners handle their free notification skips the broadcast and leaves FListeners
        /// intact.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FIsDestruction = true;
                int I = 0;
                // The upper bound is captured once. With an empty list ALastIndex is -1 and the loop
                // body is skipped.
                int ALastIndex = this.FListeners.Count - 1;
                if (I <= ALastIndex)
                {
                    do
                    {
                        (this.FListeners[I] as TcxContainerStyle).ControllerFreeNotification(this);
                        I++;
                    }
                    while (I != (ALastIndex + 1));
                }
                // FreeAndNil takes an object by reference, so each field is copied to an object
                // local, freed and nulled there, and the null result is cast back into the field.
                object AStyles = this.FStyles;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref AStyles);
                this.FStyles = AStyles as TcxContainerStyles;
                object AListeners = this.FListeners;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref AListeners);
                this.FListeners = AListeners as TList;
                // Base disposal runs after the owned styles and listener list are released;
                // setting Disposed_ last makes any later Dispose call do nothing.
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Delegates to FStyles.RestoreDefaults; the controller adds no notification of its own
        /// here.
        /// </summary>
        public void RestoreStyles()
        {
            this.FStyles.RestoreDefaults();
        }

        public TcxStyleController FakeStyleController
        {
            get
            {
                return this.GetFakeStyleController();
            }
            set
            {
                this.SetFakeStyleController(value);
            }
        }

        /// <summary>
        /// Reports FakeStyleController as not stored, so it is never written out with the
        /// component.
        /// </summary>
        public bool stored_FakeStyleController()
        {
            return false;
        }

        /// <summary>
        /// Indexed by container state and exposed to other .NET languages as Styles through
        /// IndexerName; setting an entry copies the value rather than storing the reference.
        /// </summary>
        [IndexerName("Styles"), Browsable(false)]
        public TcxContainerStyle this[TcxContainerStateItem AState]
        {
            get
            {
                return this.GetInternalStyle(AState);
            }
            set
            {
                this.SetInternalStyle(AState, value);
            }
        }

        /// <summary>
        /// Forwards to TComponentHelper2 in cxClasses rather than to TComponentHelper.
        /// </summary>
        public MarshalByRefObject _GetComponentOwner()
        {
            return cxClasses.TComponentHelper2._GetComponentOwner(this);
        }

        /// <summary>
        /// From here on most members pass this to TComponentHelper; the virtual ones are the
        /// targets of the explicit interface members above.
        /// </summary>
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        public string Name
        {
            get
            {
                return this.GetName();
            }
            set
            {
                this.SetName(value);
            }
        }

        protected internal virtual void SetName(string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Follows the same stored_ convention as FakeStyleController, with the helper deciding
        /// whether Name is written.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Browsable(true)]
        public object Tag
        {
            get
            {
                return this.GetTag();
            }
            set
            {
                this.SetTag(value);
            }
        }

        protected internal void SetTag(object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName(string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent(string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf(object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface(object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// These static helpers act on the Component passed in, not on this controller.
        /// </summary>
        public static void ChangeComponentName(Component Instance, string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Persistence members forward to TPersistentHelper, object members to TObjectHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level queries take the metaclass as Self instead of an instance, so they can be
        /// answered without an object.
        /// </summary>
        public static string ClassName(TcxStyleControllerClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TcxStyleControllerClass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static ClassReference ClassParent(TcxStyleControllerClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TcxStyleControllerClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TcxStyleControllerClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TcxStyleControllerClass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TcxStyleControllerClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Returns the FListeners object itself, which Changed walks through this property.
        /// </summary>
        protected internal TList Listeners
        {
            get
            {
                return this.FListeners;
            }
        }

        /// <summary>
        /// The main style from FStyles: its LookAndFeel becomes each listener's master, and
        /// ChangeFontScale adjusts its font.
        /// </summary>
        public TcxContainerStyle Style
        {
            get
            {
                return this.GetStyle();
            }
        }

        /// <summary>
        /// Metaclass for TcxStyleController, built like the cxClasses metaclasses: a static
        /// Instance plus the type handle set in the constructor.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TcxStyleControllerClass : ClassReference
        {
            public static TcxStyleControllerClass Instance;

            public TcxStyleControllerClass()
            {
                this.FInstanceTypeHandle = typeof(TcxStyleController).TypeHandle;
            }

            static TcxStyleControllerClass()
            {
                TcxStyleController.TcxStyleControllerClass.Instance = new TcxStyleController.TcxStyleControllerClass();
            }

            /// <summary>
            /// Passes the owner on to the component constructor, which needs it.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TcxStyleController(AOwner);
            }

            /// <summary>
            /// Hands the registry update to TComponentHelper, with this metaclass as the subject.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }

    /// <summary>
    /// Empty value type with automatic layout; it has no fields, so any two instances hold the same
    /// data.
    /// </summary>
    [TUnitName("cxContainer"), StructLayout(LayoutKind.Auto)]
    public struct TcxContainerActiveStyleData
    {
    }
}
