/*
 * Wraps a Windows timer and defines a component that attaches to a TcxControl. Every timer uses
 * the shared window handle from cxTimerWindow(), and its timer id is a GCHandle to the timer
 * itself. Ids of running timers are kept in ActiveTimerList. The Enabled, Interval and OnTimer
 * setters all go through UpdateTimer, which stops the timer and then starts it again when it is
 * enabled and has a handler. Most other TcxTimer members pass the call on to TComponentHelper,
 * TPersistentHelper or TObjectHelper. TcxControlChildComponent registers with its control through
 * AddChildComponent, leaves it on Dispose, and reports that control as its parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using cxClasses;

namespace cxControls
{
	[Borland.Delphi.TUnitName("cxControls")]
	public partial class TcxTimer : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentLifecycle, Borland.Vcl.IPersistent
    {
        #region Metaclass
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TcxTimerClass : Borland.Delphi.ClassReference
        {
            /// <summary>
            /// Single metaclass instance shared by all callers, built once by the static
            /// constructor below.
            /// </summary>
            public static TcxTimerClass TcxTimerPrototype;

            /// <summary>
            /// Goes through the public constructor, so the new timer starts enabled, with a 1000
            /// interval and its own GCHandle id, but does not run until a handler is assigned.
            /// </summary>
            public virtual object CreateComponent(System.ComponentModel.Component AOwner)
            {
                return new TcxTimer(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID,
                [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public TcxTimerClass() : base()
            {
                // Binds this class reference to the TcxTimer type so the class-reference helpers
                // resolve to it.
                FInstanceTypeHandle = typeof(TcxTimer).TypeHandle;
            }

            static TcxTimerClass()
            {
                // The prototype is built first, and then TcxTimer's static constructor is forced
                // to run, which in turn runs the cxControls unit's static constructor.
                TcxTimerPrototype = new TcxTimer.TcxTimerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxTimer).TypeHandle);
            }
        }
        #endregion

        internal bool FEnabled;
        /// <summary>
        /// Passed as the Windows timer period in milliseconds; SetInterval keeps it above zero.
        /// </summary>
        internal uint FInterval;
        internal TNotifyEvent FOnTimer;
        /// <summary>
        /// True while a Windows timer is registered for FEventID; it is written only through
        /// TimerOn, so ActiveTimerList stays in step.
        /// </summary>
        internal bool FTimerOn;
        // The GCHandle value of this timer, native-width so that a 64-bit handle is not cut.
        internal IntPtr FEventID;
        /// <summary>
        /// Makes Dispose run its cleanup once only.
        /// </summary>
        internal bool Disposed_;

        /// <summary>
        /// A timer starts only when all three hold. For example, with Enabled true and OnTimer
        /// null, SetTimer does nothing, so there is never a timer without a handler.
        /// </summary>
        internal bool CanSetTimer()
        {
            return FEnabled && !TimerOn && FOnTimer != null;
        }

        /// <summary>
        /// Does nothing when no timer is running, so repeated calls are harmless. Clearing TimerOn
        /// also removes the id from ActiveTimerList.
        /// </summary>
        internal void KillTimer()
        {
            if (this.TimerOn)
            {
                Borland.Vcl.Units.Windows.KillTimer(global::cxControls.Units.cxControls.cxTimerWindow().FHandle, FEventID);
                this.TimerOn = false;
            }
        }

        /// <summary>
        /// Only a real change restarts the timer. For false, UpdateTimer kills the timer, and
        /// SetTimer then declines because CanSetTimer fails.
        /// </summary>
        internal void SetEnabled(bool Value)
        {
            if (FEnabled != Value)
            {
                FEnabled = Value;
                UpdateTimer();
            }
        }

        internal void SetInterval(uint Value)
        {
            // Zero is ignored without an error: with 500 set, assigning 0 leaves 500. A real
            // change restarts the countdown from the new period.
            if (FInterval != Value && Value > 0) 
            {
                FInterval = Value; 
                UpdateTimer();
            }
        }

        internal void SetOnTimer(TNotifyEvent Value)
        {
            // There is no equality check, so assigning the same handler again still kills and
            // restarts the timer and resets its countdown. Assigning null stops the timer.
            FOnTimer = Value; 
            UpdateTimer();
        }

        /// <summary>
        /// Only a change of state touches the list, so an id is added once when the timer starts
        /// and removed once when it stops, and is never duplicated.
        /// </summary>
        internal void SetTimerOn(bool Value)
        {
            if (FTimerOn != Value)
            {
                if (Value)
                {
                    global::cxControls.Units.cxControls.ActiveTimerList().Add(FEventID);
                }
                else
                {
                    global::cxControls.Units.cxControls.ActiveTimerList().Remove(FEventID);
                }
                FTimerOn = Value;
            }
        }

        internal void SetTimer()
        {
            if (CanSetTimer())
            {
                // With a null callback, Windows posts WM_TIMER messages carrying FEventID to the
                // shared timer window instead of calling a procedure. Because the id is a GCHandle
                // value, GCHandle.FromIntPtr can turn it back into this timer, as Dispose does.
                Borland.Vcl.Units.Windows.SetTimer(global::cxControls.Units.cxControls.cxTimerWindow().FHandle, FEventID, FInterval, null);
                this.TimerOn = true;
            }
        }

        internal void UpdateTimer()
        {
            // Killing first is required: CanSetTimer refuses while TimerOn is true, so calling
            // SetTimer alone on a running timer would keep the old period.
            KillTimer();
            SetTimer();
        }

		internal bool TimerOn
		{
			get
			{
				return FTimerOn;
			}
			set
			{
				SetTimerOn(value);
			}
		}

		/// <summary>
		/// Raises OnTimer with this timer as the sender; does nothing when no handler is set.
		/// </summary>
		protected internal virtual void TimeOut()
		{
			if (FOnTimer != null)
			{
				FOnTimer(this);
			}
		}

		public TcxTimer(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			// These defaults do not start a timer, because FOnTimer is still null.
			FEnabled = true;
			FInterval = 1000;
			// A normal GCHandle keeps this object reachable until Dispose frees it, and its
			// native-width value serves as a unique timer id.
			FEventID = (IntPtr)(GCHandle.Alloc(this));
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The timer is killed while FEventID still refers to a live handle, and only then
				// is the handle freed.
				KillTimer();
				GCHandle.FromIntPtr(FEventID).Free();
				GC.SuppressFinalize(this);
				base.Dispose();
				Disposed_ = true;
			}
		}

		[DefaultValue((short)-1), Browsable(true)]
		public bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				SetEnabled(value);
			}
		}

		/// <summary>
		/// Matches the 1000 set in the constructor.
		/// </summary>
		[DefaultValue(1000), Browsable(true)]
		public uint Interval
		{
			get
			{
				return FInterval;
			}
			set
			{
				SetInterval(value);
			}
		}

		/// <summary>
		/// Synchronized methods lock on this instance, so the handler accessors and the event
		/// accessors below are serialized with each other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTimer()
		{
			return FOnTimer;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnTimer(TNotifyEvent Value)
		{
			SetOnTimer(Value);
		}

		/// <summary>
		/// Holds a single handler: add replaces any earlier handler instead of combining, so only
		/// the last subscriber is called. remove clears it only when given the current handler; any
		/// other value is ignored.
		/// </summary>
		public event TNotifyEvent OnTimer
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnTimer(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnTimer == value)
				{
					set_OnTimer(null);
				}
			}
		}

		#region ComponentCode
		/// <summary>
		/// Members in this region pass this component, and their arguments, to TComponentHelper
		/// (TComponentHelper2 here). This gives VCL component behaviour to a class derived from
		/// System.ComponentModel.Component.
		/// </summary>
		public MarshalByRefObject _GetComponentOwner()
		{
			return TComponentHelper2._GetComponentOwner(this);
		}

		[return: TComponentName()]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: TComponentName()]
		public string get_Name()
		{ 
			return GetName();
		}

		protected internal virtual void SetName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		/// <summary>
		/// Explicit interface members call the protected virtual versions, so overrides in
		/// subclasses also serve callers that use the interface.
		/// </summary>
		void Borland.Vcl.IComponentLifecycle.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		public void set_Name([In] [TComponentName()] string NewName)
		{ 
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Borland.Vcl.Variant()]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[Borland.Vcl.Variant(), Browsable(true)]
		public object Tag
		{
			[return: Borland.Vcl.Variant()]
			get
			{
				return GetTag();
			}
			[param: Borland.Vcl.Variant()]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Borland.Vcl.Variant()] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName()] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Borland.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component Borland.Vcl.IComponentLifecycle.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component Borland.Vcl.IComponentLifecycle.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(Object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void Borland.Vcl.IComponentLifecycle.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Borland.Vcl.IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.IComponentLifecycle.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true for callers that omit it.
		/// </summary>
		protected internal void SetDesigning(bool Value, 
			[System.Runtime.InteropServices.DefaultParameterValue(true)] 
			 bool SetChildren)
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

		void Borland.Vcl.IComponentLifecycle.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void Borland.Vcl.IComponentLifecycle.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void Borland.Vcl.IComponentLifecycle.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.IComponentLifecycle.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.IComponentLifecycle.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.IComponentLifecycle.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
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

		public Component FindComponent([In] string AName)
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

		public bool IsImplementorOf([In] [IInterface()] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [IInterface()] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		/// <summary>
		/// The static helpers act on the component passed in, not on this timer.
		/// </summary>
		public static void ChangeComponentName(Component Instance, 
			[In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		#endregion

		#region PersistentCode
		/// <summary>
		/// The persistence members pass the call on to TPersistentHelper in the same way.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		#endregion

		#region TObjectCode
		/// <summary>
		/// Object-level members pass the call on to TObjectHelper. The static ones take the
		/// metaclass as Self instead of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodKind.Static)]
		public static string ClassName(TcxTimer.TcxTimerClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodKind.Static)]
		public static bool ClassNameIs(TcxTimer.TcxTimerClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodKind.Static)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TcxTimer.TcxTimerClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodKind.Static)]
		public static Type ClassInfo(TcxTimer.TcxTimerClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodKind.Static)]
		public static bool InheritsFrom(TcxTimer.TcxTimerClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodKind.Static)]
		public static System.Reflection.MemberInfo MethodAddress(TcxTimer.TcxTimerClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodKind.Static)]
		public static string MethodName(TcxTimer.TcxTimerClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion 

        /// <summary>
        /// Forces the cxControls unit's static initialization to run before any TcxTimer member is
        /// used.
        /// </summary>
        static TcxTimer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(global::cxControls.Units.cxControls).TypeHandle);
        }
    }

    [Borland.Delphi.TUnitName("cxControls")]
    public partial class TcxControlChildComponent : global::cxClasses.TcxComponent
    {
        #region Metaclass
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TcxControlChildComponentClass : global::cxClasses.TcxComponent.TcxComponentClass
        {
            /// <summary>
            /// Shared metaclass instance, created by the static constructor below.
            /// </summary>
            public static TcxControlChildComponentClass ChildComponentPrototype;

            /// <summary>
            /// Overrides the base factory, so creating through the class reference gives this type
            /// and runs Initialize through the owner constructor.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new TcxControlChildComponent(AOwner);
            }

            /// <summary>
            /// Factory form of the attaching constructor. When AAssignOwner is true, the control's
            /// owner becomes the child's owner.
            /// </summary>
            public virtual object CreateChildForControl(TcxControl AControl,
                [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AAssignOwner,
                [In] [System.Runtime.InteropServices.DefaultParameterValue(default(TcxControlChildComponent.ChildComponentOptions))] TcxControlChildComponent.ChildComponentOptions AOptions)
            {
                return new TcxControlChildComponent(AControl, AAssignOwner, AOptions);
            }

            public virtual object CreateInstance()
            {
                return new TcxControlChildComponent();
            }

            public TcxControlChildComponentClass() : base()
            {
                FInstanceTypeHandle = typeof(TcxControlChildComponent).TypeHandle;
                // Links to TcxComponent's metaclass, so class-parent and inheritance checks
                // continue up that chain.
                FClassParent = global::cxClasses.TcxComponent.TcxComponentClass.Instance;
            }

            static TcxControlChildComponentClass()
            {
                // Builds the prototype, then forces the instance type's static constructor, which
                // runs the cxControls unit's initialization.
                ChildComponentPrototype = new TcxControlChildComponent.TcxControlChildComponentClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxControlChildComponent).TypeHandle);
            }
        }
        #endregion

        /// <summary>Marks the constructor that creates the child for a control.</summary>
        public enum ChildComponentOptions { Default }

        /// <summary>
        /// The control this child belongs to. Dispose uses it to detach, and GetParentComponent and
        /// HasParent report it.
        /// </summary>
        internal TcxControl FControl;

        internal bool GetIsLoading()
        {
            // Tests the csLoading bit of the component state set.
            return ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) != 0;
        }

        /// <summary>
        /// Same bit test as GetIsLoading, for csDestroying. A state that holds both bits makes both
        /// properties true.
        /// </summary>
        protected internal virtual bool GetIsDestroying()
        {
            return ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDestroying) != 0;
        }

        /// <summary>
        /// Empty hook run by the owner constructor after base construction. The parameterless
        /// constructor does not call it.
        /// </summary>
        protected internal virtual void Initialize()
        {
        }

        /// <summary>
        /// Only stores the reference. Registration with the control happens through
        /// AddChildComponent in the attaching constructor and in SetParentComponent.
        /// </summary>
        protected internal virtual void SetControl(TcxControl Value)
        {
            FControl = Value;
        }

		public TcxControlChildComponent(Component AOwner) : base(AOwner)
		{ 
			Initialize();
		}

		/// <summary>
		/// Used by the parameterless CreateInstance. It skips Initialize and leaves FControl null.
		/// </summary>
		public TcxControlChildComponent()
		{
		}

		/// <summary>
		/// Creates the child for AControl, owned by the control's owner when AAssignOwner is set,
		/// and attaches it to the control.
		/// </summary>
		public TcxControlChildComponent(TcxControl AControl, bool AAssignOwner, ChildComponentOptions AOptions)
			: this(AAssignOwner ? TComponentHelper.get_Owner(AControl) : null)
		{
			// The chained owner constructor has already run Initialize, so Initialize runs before
			// the child is attached to AControl.
			AControl.AddChildComponent(this);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Detaching before base disposal removes this child from the control's list while
				// the object is still intact. A child that never got a control skips this step.
				if (FControl != null)
				{
					FControl.RemoveChildComponent(this);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Reports the control, not the owner, as the parent, so the two can differ when the owner
		/// was not assigned.
		/// </summary>
		public override Component GetParentComponent()
		{
			return FControl;
		}

		public override bool HasParent()
		{
			return FControl != null;
		}

		/// <summary>
		/// The base handling runs first. Only a TcxControl value also registers this child with it;
		/// any other value, or null, goes to the base alone.
		/// </summary>
		public override void SetParentComponent(Component Value)
		{
			base.SetParentComponent(Value);
			if (Value is TcxControl)
			{
				(Value as TcxControl).AddChildComponent(this);
			}
		}

		[Browsable(false)]
		public TcxControl Control
		{
			get
			{
				return FControl;
			}
			set
			{
				SetControl(value);
			}
		}

		/// <summary>
		/// Read-only view of the csDestroying bit in the component state.
		/// </summary>
		[Browsable(false)]
		public bool IsDestroying
		{
			get
			{
				return GetIsDestroying();
			}
		}

		/// <summary>
		/// Read-only view of the csLoading bit in the component state.
		/// </summary>
		[Browsable(false)]
		public bool IsLoading
		{
			get
			{
				return GetIsLoading();
			}
		}

        static TcxControlChildComponent()
        {
            // Ensures the cxControls unit's static initialization has run before this type is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(global::cxControls.Units.cxControls).TypeHandle);
        }
    }
}
