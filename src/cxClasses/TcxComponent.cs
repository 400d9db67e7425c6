/*
 * Provides two base classes that pass their work to helper classes. TcxComponent derives from
 * Component and routes each lifecycle and streaming hook through a protected virtual method to
 * TComponentHelper; each explicit interface member calls that virtual, so overriding the virtual
 * also changes the behaviour reached through the interface. It keeps three fake component links,
 * refreshed from GetFakeComponentLinks after loading at design time, and a one-time Dispose.
 * TcxInterfacedPersistent holds an owner fixed at construction and forwards persistence calls to
 * TPersistentHelper. Each nested Class type is a class reference with a static Instance whose
 * CreateInstance builds the outer type.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using cxClasses.Units;
namespace cxClasses
{
	//_____________________________________________________________________________________________________
	//
	//  TcxComponent
	//_____________________________________________________________________________________________________
	/// <summary>
	/// ancestor for cx-components and stylesheets
	/// </summary>
	[Borland.Delphi.TUnitName("cxClasses")]
	public partial class TcxComponent : Component, IDisposable, IComponentLifecycle, IPersistent
	{
		/// <summary>
		/// Slot for index 0 of SetFakeComponentLink; the three slots are filled only by
		/// UpdateFakeLinks or by the public properties.
		/// </summary>
		internal Component FFakeComponentLink1;
		internal Component FFakeComponentLink2;
		internal Component FFakeComponentLink3;
		/// <summary>
		/// Becomes true after the first Dispose finishes, so later Dispose calls skip clearing
		/// links and the base Dispose.
		/// </summary>
		internal bool Disposed_;
		#region Protected and internal methods
		/// <summary>
		/// Fixed at 3 to match the three slots. UpdateFakeLinks loops from 0 to this count minus 1,
		/// so adding a slot means changing this value and SetFakeComponentLink together.
		/// </summary>
		internal int GetFakeComponentLinkCount()
		{
			int Result = 3;
			return Result;
		} // function GetFakeComponentLinkCount
		//_________________________________________________________________________________________________
		internal bool GetIsDesigning()
		{
			// ComponentState is a flag set; a nonzero AND with csDesigning means the flag is
			// present.
			bool Result = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
			return Result;
		} // function GetIsDesigning
		//_________________________________________________________________________________________________
		internal bool GetIsDestroying()
		{
			// Same test as GetIsDesigning but with the csDestroying flag.
			bool Result = (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0;
			return Result;
		} // function GetIsDestroying
		//_________________________________________________________________________________________________
		internal void SetFakeComponentLink(int Index, Component Value)
		{
			// An index outside 0..2 matches no case, and the call then changes nothing.
			switch (Index)
			{
				case 0 : FFakeComponentLink1 = Value;
					break;
				case 1 : FFakeComponentLink2 = Value;
					break;
				case 2 : FFakeComponentLink3 = Value;
					break;
			} // switch
		} // procedure SetFakeComponentLink
		//_________________________________________________________________________________________________
		protected internal virtual void GetFakeComponentLinks(TList AList)
		{

		} // procedure GetFakeComponentLinks
		//_________________________________________________________________________________________________
		protected internal virtual void Loaded()
		{
			// The helper's loading runs first, then the links are rebuilt, so
			// GetFakeComponentLinks sees the component in its loaded state.
			TComponentHelper.Loaded(this);
			UpdateFakeLinks();
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.Loaded()
		{
			// Forwarding to the protected virtual means a descendant's override of Loaded is also
			// reached when the component is loaded through IComponentLifecycle.
			this.Loaded();
		}
		//_________________________________________________________________________________________________
		protected internal void UpdateFakeLinks()
		{
			// Links are refreshed only at design time, when not being destroyed and when an owner
			// exists; in any other case the slots keep their current values.
			if (!IsDesigning || IsDestroying || TComponentHelper.get_Owner(this) == null) return;
			// The list is a scratch buffer filled by descendants and freed below.
			TList List = new TList();
			try
			{
				// The base GetFakeComponentLinks adds nothing, so without an override all three
				// slots end up null.
				GetFakeComponentLinks(List);
				for(int I = 0; I <= GetFakeComponentLinkCount() - 1; I++)
				{
                    // Slots beyond the list are cleared. For example, with two entries listed,
                    // slots 0 and 1 take them and slot 2 becomes null; with five entries, only the
                    // first three are used. The as cast turns any entry that is not a Component
                    // into null.
                    if (I < List.Count)
                        SetFakeComponentLink(I, List.get_Items(I) as Component);
                    else
                        SetFakeComponentLink(I, null);
				}
			}
			finally
			{
				// Runs even if a descendant's GetFakeComponentLinks throws, so the list is still
				// freed.
				List.Free();
			}
		} // procedure UpdateFakeLinks
		#endregion
		//_________________________________________________________________________________________________
		public virtual void Dispose()
		{
			// Object links are cleared before base.Dispose, and the flag is set only after both
			// succeed. If either call throws, the flag stays false and a later Dispose runs the
			// whole sequence again.
			if (!Disposed_)
			{
				cxClasses.Units.cxClasses.cxClearObjectLinks(this);
				base.Dispose();
				Disposed_ = true;
			}
		} // procedure Dispose
		//_________________________________________________________________________________________________
		[Browsable(false)]
		public bool IsDesigning
		{
			// Reads the live component state on every access; nothing is cached.
			get { bool Result = GetIsDesigning(); return Result; }
		} // property IsDesigning
		[Browsable(false)]
		public bool IsDestroying
		{
			get { bool Result = GetIsDestroying(); return Result; }
		} // property IsDestroying
		//_________________________________________________________________________________________________
		public Component FakeComponentLink1
		{
			get { Component Result = FFakeComponentLink1; return Result; }
			set { FFakeComponentLink1 = value; }
		} // property FakeComponentLink1
		/// <summary>
		/// The three stored_ functions always return false, marking the fake links as not stored.
		/// </summary>
		public bool stored_FakeComponentLink1() { bool Result = false; return Result; }

		public Component FakeComponentLink2
		{
			get { Component Result = FFakeComponentLink2; return Result; }
			set { FFakeComponentLink2 = value; }
		} // property FakeComponentLink2
		public bool stored_FakeComponentLink2() { bool Result = false; return Result; }

		public Component FakeComponentLink3
		{
			get { Component Result = FFakeComponentLink3; return Result; }
			set { FFakeComponentLink3 = value; }
		} // property FakeComponentLink3
		public bool stored_FakeComponentLink3() { bool Result = false; return Result; }
		//_________________________________________________________________________________________________
		/// <summary>
		/// Gets the name of the component.
		/// </summary>
		[return : TComponentName]
		protected internal string GetName() {
			// Delegates to TComponentHelper; the component name is kept by the helper, not in a
			// field of this class.
			string Result = TComponentHelper.GetName(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Gets the name of the component.
		/// </summary>
		[return : TComponentName]
		public string get_Name()
		{
			// Goes through GetName, so both getters return the same value.
			string Result = GetName();
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Set the name of the component.
		/// </summary>
		protected internal virtual void SetName([In, TComponentName] string NewName) {
			// Virtual, so a descendant can check or react to a new name before or after calling
			// this base version.
			TComponentHelper.SetName(this, NewName);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.SetName(string NewName)
		{
			// Setting the name through IComponentLifecycle also reaches any SetName override.
			this.SetName(NewName);
		}
        //_________________________________________________________________________________________________
        /// <summary>
        /// Set the name of the component.
        /// </summary>
        public void set_Name([In, TComponentName] string NewName)
		{
			// The public setter routes through the virtual SetName, so overrides also see names
			// set here.
			SetName(NewName);
		}
		/// <summary>
		/// The decision whether the name is stored is left entirely to TComponentHelper.
		/// </summary>
		public bool stored_Name() { return TComponentHelper.stored_Name(this); }
		//_________________________________________________________________________________________________
		/// <summary>
		/// Gets the property of class's user pointer. 
		/// </summary>
		[return : Variant]
		protected internal object GetTag()
		{
			// The tag value is held by TComponentHelper; this class has no field for it.
			object Result = TComponentHelper.GetTag(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Gets the property of class's user pointer. 
		/// </summary>
		[Variant, Browsable(true)]
		public object Tag
		{
			// Tag is typed as object and marked Variant; both accessors go through GetTag and
			// SetTag.
			[return : Variant]
			get { object Result = GetTag(); return Result; }
			[param : Variant]
			set { SetTag(value); }
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Set the property of class's user pointer. 
		/// </summary>
		protected internal void SetTag([Variant] object Value)
		{
			// Tag writes go straight to the helper, with no check on the value.
			TComponentHelper.SetTag(this, Value);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Change the name of the running component instance.
		/// </summary>
		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			// Calls the helper's ChangeName directly instead of SetName, so SetName overrides do
			// not run for renames made here.
			TComponentHelper.ChangeName(this, NewName);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// DefineProperties is called while reading or writing a text form to read or write additional data that is not covered by specifying a published property. DefineProperties calls are defined in descendants of TComponent.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			// Descendants add streamed data by overriding this method and calling the base version
			// so the helper's definitions remain.
			TComponentHelper.DefineProperties(this, Filer);
		}
		//_________________________________________________________________________________________________
		void IPersistent.DefineProperties(TFiler Filer)
		{
			// Reaches the virtual, so an override also runs when a filer calls through
			// IPersistent.
			this.DefineProperties(Filer);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			// Proc is called for each child to be streamed, with Root as the root component of the
			// stream.
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		//_________________________________________________________________________________________________
		protected internal virtual Component GetChildOwner()
		{
			// The owner given to children created while reading is decided by the helper unless a
			// descendant overrides this.
			Component Result = TComponentHelper.GetChildOwner(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		Component IComponentLifecycle.GetChildOwner()
		{
			Component Result = this.GetChildOwner();
			return Result;
		}
		//_________________________________________________________________________________________________
		protected internal virtual Component GetChildParent()
		{
			// Likewise the parent of children read from a stream comes from the helper unless
			// overridden.
			Component Result = TComponentHelper.GetChildParent(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		Component IComponentLifecycle.GetChildParent()
		{
			Component Result = this.GetChildParent();
			return Result;
		}
		//_________________________________________________________________________________________________
		protected internal virtual MarshalByRefObject GetOwner()
		{
			// Unlike TcxInterfacedPersistent, the owner here is read from TComponentHelper and is
			// not stored in a field.
			MarshalByRefObject Result = TComponentHelper.GetOwner(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		MarshalByRefObject IPersistent.GetOwner()
		{
			MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
		//_________________________________________________________________________________________________
		protected internal TComponentSite GetSiteObject()
		{
			// Non-virtual: the site object always comes from the helper.
			TComponentSite Result = TComponentHelper.GetSiteObject(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args)
		{
			// The signature matches System.EventHandler, so the method can be attached to a
			// Disposed event; the handling itself is done by the helper.
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Call the Notification method when a scomponent is added to or removed from a component.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			// Descendants that keep references to other components can override this to drop them
			// on removal and then call the base version.
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void PaletteCreated()
		{
			// Forwards the palette notification unchanged to the helper.
			TComponentHelper.PaletteCreated(this);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}
		//_________________________________________________________________________________________________
		protected internal virtual void ReadState(TReader Reader)
		{
			// Reading of the component's own state is done by the helper; overrides can add work
			// before or after the base call.
			TComponentHelper.ReadState(this, Reader);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.ReadState(TReader Reader)
		{
			// Reaches the virtual ReadState, so streaming through the interface honours overrides.
			this.ReadState(Reader);
		}
		//_________________________________________________________________________________________________
		protected internal void SetAncestor(bool Value)
		{
			// The SetAncestor, SetDesigning, SetInline and SetDesignInstance setters are
			// non-virtual and only pass the flag to the helper.
			TComponentHelper.SetAncestor(this, Value);
		}
		//_________________________________________________________________________________________________
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			// The attribute records true as the default for SetChildren.
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		//_________________________________________________________________________________________________
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		//_________________________________________________________________________________________________
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			// Child order changes are applied by the helper; Order is the new position for Child.
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void Updating()
		{
			// Updating and Updated are forwarded separately, and the helper alone handles how the
			// two calls pair up.
			TComponentHelper.Updating(this);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.Updating()
		{
			this.Updating();
		}
		//_________________________________________________________________________________________________
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.Updated()
		{
			this.Updated();
		}
		//_________________________________________________________________________________________________
		protected internal virtual void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
		{
			// Renaming checks go to the helper with the component, its current name and the
			// proposed name.
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			// ValidateContainer and ValidateInsert both pass their component to the matching
			// helper method.
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		//_________________________________________________________________________________________________
		protected internal virtual void WriteState(TWriter Writer)
		{
			// Writing mirrors ReadState: the helper writes the state, and overrides can extend it.
			TComponentHelper.WriteState(this, Writer);
		}
		//_________________________________________________________________________________________________
		void IComponentLifecycle.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		//_________________________________________________________________________________________________
		public TcxComponent(Component AOwner)
		{
			// This constructor registers the instance with the helper and its owner; the
			// parameterless constructor below skips this call.
			TComponentHelper.Create(this, AOwner);
		}
		//_________________________________________________________________________________________________
		public void DestroyComponents()
		{
			// Destruction of owned components is left entirely to the helper.
			TComponentHelper.DestroyComponents(this);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// ComponentState includes the csDestroyingState flag while an object is being destroyed, that is, during processing of the component’s destructor.
		/// </summary>
		public void Destroying()
		{
			// The helper sets the destroying state, which is what GetIsDestroying and
			// UpdateFakeLinks read.
			TComponentHelper.Destroying(this);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// IComponent's implementation. Invokes the registered action handler.
		/// </summary>
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			// Returns the helper's answer on whether the action was handled.
			bool Result = TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Retrieves the specified object.
		/// </summary>
		public Component FindComponent([In] string AName)
		{
			// Lookup by name is done by the helper; the result is returned as is, whether found or
			// not.
			Component Result = TComponentHelper.FindComponent(this, AName);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Registers the component for notification when the component specified by AComponent is freed.
		/// </summary>
		public void FreeNotification(Component AComponent)
		{
			// FreeNotification and RemoveFreeNotification form a pair; the helper keeps the
			// notification list.
			TComponentHelper.FreeNotification(this, AComponent);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Causes the component to remove itself from the notification list maintained by another component.
		/// </summary>
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Public GetEnumerator method you should add to classes that use the compiler FOR EACH directive.
		/// </summary>
		public TComponentEnumerator GetEnumerator()
		{
			// Returning the helper's enumerator lets foreach run over this component.
			TComponentEnumerator Result = TComponentHelper.GetEnumerator(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Returns the parent component for this component.
		/// </summary>
		public virtual Component GetParentComponent()
		{
			// Virtual, so descendants can report a parent other than the helper's.
			Component Result = TComponentHelper.GetParentComponent(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Returns a path composed of component names that specifies the location of 
		/// a component in the component tree. This method exists to support SetParentComponent 
		/// and isn't intended for use otherwise.
		/// </summary>
		public virtual string GetNamePath()
		{
			// The name path is built by the helper unless a descendant overrides this.
			string Result = TComponentHelper.GetNamePath(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Returns True only if the component has a parent. Override this method 
		/// to determine whether a component has a parent component.
		/// </summary>
		public virtual bool HasParent()
		{
			// HasParent and GetParentComponent both default to the helper and can be overridden
			// separately.
			bool Result = TComponentHelper.HasParent(this);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// This is the complement to the RemoveComponent method; do not call this method directly.
		/// </summary>
		public void InsertComponent(Component AComponent)
		{
			// InsertComponent and RemoveComponent are non-virtual and go straight to the helper's
			// owner list handling.
			TComponentHelper.InsertComponent(this, AComponent);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// This is an internal method, not intended for general use. Do not use this method unless you want to write your own component manager.
		/// </summary>
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// SetParentComponent is called by from SetParent to allow components that are not visual controls to have a Parent property. 
		/// </summary>
		public virtual void SetParentComponent(Component Value)
		{
			// Virtual, so descendants that accept a parent can override how it is set.
			TComponentHelper.SetParentComponent(this, Value);
		}
		//_________________________________________________________________________________________________
		public void SetSubComponent(bool IsSubComponent)
		{
			// Marking as a subcomponent is forwarded without change.
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// IComponent's implementation. Determines whether an action can be executed.
		/// </summary>
		public virtual bool UpdateAction(TBasicAction Action)
		{
			// Paired with ExecuteAction; both defer to the helper and can be overridden.
			bool Result = TComponentHelper.UpdateAction(this, Action);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Call IsImplementorOf to determine whether any of the class's fields or properties are implementors of a given interface.
		/// </summary>
		public bool IsImplementorOf([In, IInterface] object I)
		{
			// Both interface-reference methods return the helper's result unchanged.
			bool Result = TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// IReferenceInterface logically releases all interface references contained within the class's fields or properties.
		/// </summary>
		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
		{
			bool Result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Allow changing on non-published components. 
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In]string NewName)
		{
			// The two static helpers act on any Component, not only TcxComponent instances.
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		//_________________________________________________________________________________________________
		/// <summary>
		/// Allow setting to non-published components. 
		/// </summary>
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
        //_________________________________________________________________________________________________
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // Assignment goes through TPersistentHelper rather than TComponentHelper, the same
            // helper used by TcxInterfacedPersistent.
            TPersistentHelper.AssignTo(this, Dest);
        }
        //_________________________________________________________________________________________________
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        //_________________________________________________________________________________________________
        public virtual void Assign(MarshalByRefObject Source)
        {
            // Virtual, so descendants copy their own fields and then call the base version for the
            // rest.
            TPersistentHelper.Assign(this, Source);
        }
        //_________________________________________________________________________________________________
        public virtual IDesignerNotify GetRootDesigner()
        {
            // The root designer is looked up by TPersistentHelper.
            IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
            return Result;
        }
        //_________________________________________________________________________________________________
        public TcxComponent()
        {
        }
        //_________________________________________________________________________________________________
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TcxComponentClass : ClassReference
		{
			/// <summary>
			/// Shared class reference, set once by the static constructor before the nested class
			/// is first used.
			/// </summary>
			public static TcxComponentClass Instance;
			static TcxComponentClass()
			{
				Instance = new TcxComponent.TcxComponentClass();
			}
			//_________________________________________________________________________________________________
			public TcxComponentClass()
			{
				// Descendant class references set their own type handle the same way, as the
				// example factories do.
				this.FInstanceTypeHandle = typeof(TcxComponent).TypeHandle;		
			}
			protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
			{
				// Registration updates are passed with the class reference itself as the first
				// argument.
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
			//_________________________________________________________________________________________________
			public virtual object CreateInstance(Component AOwner)
			{
				// This overload creates through the owner constructor, so the instance is
				// registered with the helper.
				object Result = new TcxComponent(AOwner);
				return Result;
			}
			//_________________________________________________________________________________________________
			public virtual object CreateInstance()
			{
				// This overload uses the parameterless constructor, which does not call
				// TComponentHelper.Create.
				object Result = new TcxComponent();
				return Result;
			}
		} // TcxComponentClass
	} // TcxComponent
	[Borland.Delphi.TUnitName("cxClasses")]
	public partial class TcxInterfacedPersistent : MarshalByRefObject, IPersistent
	{
		/// <summary>
		/// Set only by the constructor; with no setter, the owner cannot change afterwards.
		/// </summary>
		internal MarshalByRefObject FOwner;
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject Result = FOwner;
			return Result;
		}
		MarshalByRefObject IPersistent.GetOwner()
		{
			MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
		//_________________________________________________________________________________________________
		public TcxInterfacedPersistent(MarshalByRefObject AOwner)
		{
			// The helper is initialised before the owner is stored, so FOwner is still null while
			// TPersistentHelper.Create runs.
			TPersistentHelper.Create(this);
			FOwner = AOwner;
		} // procedure Create
		//_________________________________________________________________________________________________
		[Browsable(false)]
		public MarshalByRefObject Owner
		{
			// Returns the same field as GetOwner, but a GetOwner override does not change what
			// this property returns.
			get { MarshalByRefObject Result = FOwner; return Result; }
		} // property Owner
        //_________________________________________________________________________________________________
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // AssignTo and Assign are the two halves of copying; both are handled by
            // TPersistentHelper unless overridden.
            TPersistentHelper.AssignTo(this, Dest);
        }
        //_________________________________________________________________________________________________
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        //_________________________________________________________________________________________________
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            // Descendants add streamed data by overriding and calling this base version.
            TPersistentHelper.DefineProperties(this, Filer);
        }
        //_________________________________________________________________________________________________
        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        //_________________________________________________________________________________________________
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        //_________________________________________________________________________________________________
        public virtual string GetNamePath()
        {
            // The name path comes from TPersistentHelper, unlike TcxComponent's, which comes from
            // TComponentHelper.
            string Result = TPersistentHelper.GetNamePath(this);
            return Result;
        }
        //_________________________________________________________________________________________________
        /// <summary>
        /// Call GetRootDesigner to obtain the designer associated with the element being edited when the Component Editor for a component calls one of your property editors.
        /// </summary>
        public virtual IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
            return Result;
        }
        //_________________________________________________________________________________________________
        public ClassReference ClassType()
        {
            // Returns the class reference for this instance, as found by TObjectHelper.
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Marked as a class method: it takes the class reference as Self instead of using an
        /// instance.
        /// </summary>
        [TMethod(TMemberCodeKind.ClassMethod)]
        public static Type ClassInfo(TcxInterfacedPersistentClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        //_________________________________________________________________________________________________
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class TcxInterfacedPersistentClass : ClassReference
		{
			/// <summary>
			/// Shared class reference, set once by the static constructor.
			/// </summary>
			public static TcxInterfacedPersistentClass Instance;
			static TcxInterfacedPersistentClass()
			{
				Instance = new TcxInterfacedPersistent.TcxInterfacedPersistentClass();
			}
			//_________________________________________________________________________________________________
			public TcxInterfacedPersistentClass()
			{
				this.FInstanceTypeHandle = typeof(TcxInterfacedPersistent).TypeHandle;		
			}
			public virtual object CreateInstance(MarshalByRefObject AOwner)
			{
				// Creates the outer type with the given owner, which becomes its fixed Owner.
				object Result = new TcxInterfacedPersistent(AOwner);
				return Result;
			}
		} // TcxInterfacedPersistentClass
	} // TcxInterfacedPersistent
}
