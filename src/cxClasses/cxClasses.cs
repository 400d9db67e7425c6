/*
 * Two classes for a Delphi-style object model on .NET, with most of their behaviour handed to the
 * TPersistentHelper, TComponentHelper and TObjectHelper routines. TcxAlignment keeps a horizontal
 * and a vertical alignment next to their defaults. It raises one change callback when either value
 * actually changes, and decides per axis whether the value needs storing, either by comparing it
 * with its default or by whether it was ever set. TcxFreeNotificator is a component that
 * subscribes to removal notifications from other components and passes each removed component to
 * one callback. Each class has a nested factory object that stands for the class itself: the
 * factory's static constructor builds its single Instance and forces the outer class's static
 * constructor, which in turn runs the static initialization of Units.cxClasses.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
namespace cxClasses
{
  [TUnitName("cxClasses")]
  public partial class TcxAlignment : MarshalByRefObject, IPersistent
  {
    /// <summary>
    /// Owner passed at construction and returned unchanged by GetOwner; no shown code reassigns it.
    /// </summary>
    internal MarshalByRefObject FOwner;
    /// <summary>
    /// Selects the rule used by IsHorzStored and IsVertStored, fixed at construction. When true, a
    /// value counts as stored once it has been set at all, even to its default. When false, a value
    /// counts as stored only while it differs from its default.
    /// </summary>
    internal bool FUseAssignedValues;
    /// <summary>
    /// The defaults seed the current values in the constructor and are what Reset restores; Assign
    /// does not copy them.
    /// </summary>
    internal TAlignment FDefaultHorz;
    internal TAlignment FHorz;
    internal TcxAlignmentVert FDefaultVert;
    internal TcxAlignmentVert FVert;
    /// <summary>
    /// Raised by SetHorz/SetVert even when the value is unchanged, copied by Assign, and cleared
    /// only by Reset.
    /// </summary>
    internal bool FIsHorzAssigned;
    internal bool FIsVertAssigned;
    /// <summary>
    /// Single handler slot rather than a multicast list, so a second subscriber replaces the first.
    /// </summary>
    internal TNotifyEvent FOnChanged;
    
    [CLSCompliant(false), ComVisible(false)]
    public partial class AlignmentFactory : ClassReference
    {
      /// <summary>
      /// Singleton created by the static constructor below; it is the object passed as Self to the
      /// static class methods of TcxAlignment.
      /// </summary>
      public static AlignmentFactory Instance;
      public AlignmentFactory() : base()
      {
        // Ties this class reference to TcxAlignment's runtime type.
        this.FInstanceTypeHandle = typeof(TcxAlignment).TypeHandle;
      }
      static AlignmentFactory()
      {
        AlignmentFactory.Instance = new AlignmentFactory();
        // Forces TcxAlignment's static constructor, and through it the unit initialization, to run
        // before anything is created through the factory.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxAlignment).TypeHandle);
      }

      /// <summary>
      /// Takes the same parameters and defaults as the TcxAlignment constructor and passes them
      /// straight through; callers receive the instance typed as Object.
      /// </summary>
      public virtual Object CreateInstance(MarshalByRefObject AOwner, [Optional, DefaultParameterValue(false)] bool AUseAssignedValues, [Optional, DefaultParameterValue(TAlignment.taLeftJustify)] TAlignment ADefaultHorz, [Optional, DefaultParameterValue(TcxAlignmentVert.vaTop)] TcxAlignmentVert ADefaultVert)
      {
        return new TcxAlignment(AOwner, AUseAssignedValues, ADefaultHorz, ADefaultVert);
      }
    }

    /// <summary>
    /// Example: with FUseAssignedValues false and default taLeftJustify, setting Horz to
    /// taLeftJustify yields false. With FUseAssignedValues true, the same assignment yields true,
    /// because SetHorz marked the axis as assigned.
    /// </summary>
    internal bool IsHorzStored()
    {
      if (FUseAssignedValues) return FIsHorzAssigned;
      return !(FHorz == FDefaultHorz);
    }

    internal bool IsVertStored()
    {
      if (FUseAssignedValues) return FIsVertAssigned;
      return !(FVert == FDefaultVert);
    }

    internal void SetHorz([In] TAlignment Value)
    {
      // The flag is raised before the comparison. Assigning the current value therefore still
      // counts as assigned in the FUseAssignedValues mode, while no change notification is sent.
      FIsHorzAssigned = true;
      if (Value != FHorz)
      {
        FHorz = Value;
        DoChanged();
      }
    }

    internal void SetVert([In] TcxAlignmentVert Value)
    {
      FIsVertAssigned = true;
      if (Value != FVert)
      {
        FVert = Value;
        DoChanged();
      }
    }

    /// <summary>
    /// Calls the single handler with this alignment as sender; does nothing when no handler is
    /// attached.
    /// </summary>
    protected internal void DoChanged()
    {
      if (FOnChanged != null) FOnChanged(this);
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      return FOwner;
    }

    MarshalByRefObject IPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    /// <summary>
    /// Current values start equal to the defaults and both assigned flags start false, so a new
    /// instance reports nothing to store in either mode. TPersistentHelper.Create runs before any
    /// field is set.
    /// </summary>
    public TcxAlignment(MarshalByRefObject AOwner, [Optional, DefaultParameterValue(false)] bool AUseAssignedValues, [Optional, DefaultParameterValue(TAlignment.taLeftJustify)] TAlignment ADefaultHorz, [Optional, DefaultParameterValue(TcxAlignmentVert.vaTop)] TcxAlignmentVert ADefaultVert)
    {
      TPersistentHelper.Create(this);
      FOwner = AOwner;
      FUseAssignedValues = AUseAssignedValues;
      FDefaultHorz = ADefaultHorz;
      FDefaultVert = ADefaultVert;
      FHorz = FDefaultHorz;
      FVert = FDefaultVert;
    }

    /// <summary>
    /// Copies both values and both assigned flags from another TcxAlignment, but not its defaults,
    /// owner, storage mode or handler. Any other source type goes to TPersistentHelper.Assign.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      if (Source is TcxAlignment)
      {
        TcxAlignment S = ((TcxAlignment) (Source));
        bool vChanged;
        // Each comparison is made before the field is overwritten; a source that differs only in
        // its assigned flags produces no notification.
        vChanged = !(FHorz == S.FHorz);
        FHorz = S.FHorz;
        vChanged = vChanged || (FVert != S.FVert);
        FVert = S.FVert;
        FIsHorzAssigned = S.FIsHorzAssigned;
        FIsVertAssigned = S.FIsVertAssigned;
        // Notifying after all four fields are written means the handler sees the fully copied
        // state. It fires at most once even when both axes changed.
        if (vChanged) DoChanged();
        return;
      }
      TPersistentHelper.Assign(this, Source);
    }

    /// <summary>
    /// Returns both axes to their defaults and clears the assigned flags, so nothing is reported as
    /// stored afterwards in either mode. Example: Horz taRightJustify with default taLeftJustify
    /// and Vert already at default gives exactly one notification; if both are already at default,
    /// none fires.
    /// </summary>
    public void Reset()
    {
      FIsHorzAssigned = false;
      FIsVertAssigned = false;
      bool vChanged;
      vChanged = !(FHorz == FDefaultHorz);
      FHorz = FDefaultHorz;
      vChanged = vChanged || (FVert != FDefaultVert);
      FVert = FDefaultVert;
      if (vChanged) DoChanged();
    }

    /// <summary>
    /// Synchronized locks on the instance, so these accessors and the event accessors below are
    /// serialized against each other.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChanged()
    {
      return FOnChanged;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanged(TNotifyEvent Value)
    {
      FOnChanged = Value;
    }

    [Browsable(false)]
    public event TNotifyEvent OnChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnChanged() == value) set_OnChanged(null);
      }
    }

    /// <summary>
    /// The setter goes through SetHorz, so assigning marks the axis assigned and notifies only on a
    /// real change.
    /// </summary>
    public TAlignment Horz
    {
      get
      {
      return FHorz;
      }
      set
      {
      SetHorz(value);
      }
    }

    /// <summary>
    /// Exposes IsHorzStored under a name paired with the Horz property; stored_Vert does the same
    /// for Vert.
    /// </summary>
    public bool stored_Horz()
    {
      return IsHorzStored();
    }

    public TcxAlignmentVert Vert
    {
      get
      {
      return FVert;
      }
      set
      {
      SetVert(value);
      }
    }

    public bool stored_Vert()
    {
      return IsVertStored();
    }

    /// <summary>
    /// The explicit IPersistent members below forward to these protected virtual methods, so
    /// overrides in derived classes are also reached through the interface.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistent.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These static class methods take the factory object as Self, standing in for the class, and
    /// delegate to TObjectHelper.
    /// </summary>
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string ClassName(TcxAlignment.AlignmentFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool ClassNameIs(TcxAlignment.AlignmentFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TcxAlignment.AlignmentFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static Type ClassInfo(TcxAlignment.AlignmentFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool InheritsFrom(TcxAlignment.AlignmentFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static System.Reflection.MemberInfo MethodAddress(TcxAlignment.AlignmentFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string MethodName(TcxAlignment.AlignmentFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Instance-level TObjectHelper calls, each passing this object as the first argument.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the Units.cxClasses static constructor before TcxAlignment is first used.
    /// </summary>
    static TcxAlignment()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
    }
  }

  [TUnitName("cxClasses")]
  public partial class TcxFreeNotificator : System.ComponentModel.Component, IComponentLifecycle, IPersistent
  {
    /// <summary>
    /// Single handler slot, invoked with each component reported as removed; a new subscription
    /// replaces the old one.
    /// </summary>
    internal TcxFreeNotificationEvent FOnFreeNotification;
    
    [CLSCompliant(false), ComVisible(false)]
    public partial class FreeNotificatorFactory : ClassReference
    {
      public static FreeNotificatorFactory Instance;
      public FreeNotificatorFactory() : base()
      {
        this.FInstanceTypeHandle = typeof(TcxFreeNotificator).TypeHandle;
      }
      static FreeNotificatorFactory()
      {
        FreeNotificatorFactory.Instance = new FreeNotificatorFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxFreeNotificator).TypeHandle);
      }

      /// <summary>
      /// Registry update is delegated to TComponentHelper, with the factory itself passed in place
      /// of the class.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }

      /// <summary>
      /// Owner-taking creation path; the parameterless overload below uses the empty constructor
      /// instead.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TcxFreeNotificator(AOwner);
      }

      public virtual object CreateInstance()
      {
        return new TcxFreeNotificator();
      }
    }

    /// <summary>
    /// Base notification handling runs first. Then, only for opRemove, the removed component is
    /// passed to the handler; insert notifications are not forwarded.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if ((Operation == TOperation.opRemove) && (FOnFreeNotification != null))
      {
        FOnFreeNotification(AComponent);
      }
    }

    void IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    /// <summary>
    /// Passes ASender first and this notificator second to TComponentHelper.FreeNotification, so
    /// the removal of ASender is reported back here through Notification. A null sender is ignored.
    /// </summary>
    public void AddSender(System.ComponentModel.Component ASender)
    {
      if (ASender != null) TComponentHelper.FreeNotification(ASender, this);
    }

    /// <summary>
    /// Undoes AddSender with the same argument order; a null sender is ignored.
    /// </summary>
    public void RemoveSender(System.ComponentModel.Component ASender)
    {
      if (ASender != null) TComponentHelper.RemoveFreeNotification(ASender, this);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TcxFreeNotificationEvent get_OnFreeNotification()
    {
      return FOnFreeNotification;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFreeNotification(TcxFreeNotificationEvent Value)
    {
      FOnFreeNotification = Value;
    }

    /// <summary>
    /// Same single-slot add/remove behaviour as TcxAlignment.OnChanged: add replaces, and remove
    /// clears only when given the handler currently held.
    /// </summary>
    [Browsable(false)]
    public event TcxFreeNotificationEvent OnFreeNotification
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnFreeNotification(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnFreeNotification() == value) set_OnFreeNotification(null);
      }
    }

    [return: TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    /// <summary>
    /// get_Name and set_Name, marked SpecialName, serve as Name accessors. set_Name goes through
    /// the virtual SetName, so overrides apply to it.
    /// </summary>
    [SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName([In] [TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void IComponentLifecycle.SetName([In][TComponentName] string NewName)
    {
      this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name([In] [TComponentName] string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: Borland.Vcl.Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// Tag is read and written through TComponentHelper as a variant value.
    /// </summary>
    [Borland.Vcl.Variant]
    [Browsable(true)]
    public object Tag
    {
      [return: Borland.Vcl.Variant]
      get
      {
        return GetTag();
      }
      [param: Borland.Vcl.Variant]
      set
      {
        SetTag(value);
      }
    }

    protected internal void SetTag([Borland.Vcl.Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In] [TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    /// <summary>
    /// As in TcxAlignment, the explicit interface members forward to protected virtual methods so
    /// that derived overrides are honoured.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void IPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IComponentLifecycle.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IComponentLifecycle.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    MarshalByRefObject IPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void IComponentLifecycle.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void IComponentLifecycle.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void IComponentLifecycle.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [Optional, DefaultParameterValue(true)] bool SetChildren)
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

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void IComponentLifecycle.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void IComponentLifecycle.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IComponentLifecycle.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    /// <summary>
    /// Registers the new component with AOwner through TComponentHelper.Create after the base
    /// Component constructor.
    /// </summary>
    public TcxFreeNotificator(System.ComponentModel.Component AOwner) : base()
    {
      TComponentHelper.Create(this, AOwner);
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

    public System.ComponentModel.Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    /// <summary>
    /// Argument order differs from AddSender: here this component comes first and AComponent second
    /// in the TComponentHelper.FreeNotification call.
    /// </summary>
    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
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

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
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

    public bool IsImplementorOf([In] [IInterface] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// Static helpers that act on any component passed in, not on this instance.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IPersistent.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    /// <summary>
    /// No TcxFreeNotificator-specific copying; every source goes to TPersistentHelper.Assign.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Static class methods using the factory as Self, as in TcxAlignment.
    /// </summary>
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string ClassName(TcxFreeNotificator.FreeNotificatorFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool ClassNameIs(TcxFreeNotificator.FreeNotificatorFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TcxFreeNotificator.FreeNotificatorFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static Type ClassInfo(TcxFreeNotificator.FreeNotificatorFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool InheritsFrom(TcxFreeNotificator.FreeNotificatorFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static System.Reflection.MemberInfo MethodAddress(TcxFreeNotificator.FreeNotificatorFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string MethodName(TcxFreeNotificator.FreeNotificatorFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the Units.cxClasses static constructor before TcxFreeNotificator is first used.
    /// </summary>
    static TcxFreeNotificator()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
    }

    /// <summary>
    /// The body is empty. Unlike the owner-taking constructor, it makes no TComponentHelper.Create
    /// call.
    /// </summary>
    public TcxFreeNotificator()
    {
    }
  }
}
