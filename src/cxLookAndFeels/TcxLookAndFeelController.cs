/*
 * Exposes the shared root look-and-feel's Kind and NativeStyle as properties of a placeable
 * component. It keeps no copy of either value: every read and write goes straight through
 * RootLookAndFeel(), with fixed fallbacks when that returns null. The constructor registers the
 * controller as a change listener on the root and Dispose unregisters it. While registered, root
 * changes and root destruction reach the component through the IcxLookAndFeelNotificationListener
 * methods. Almost every other member forwards component, persistence and class-reflection calls to
 * TComponentHelper, TPersistentHelper or TObjectHelper, and a nested metaclass supplies
 * owner-based construction and class-level queries.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace cxLookAndFeels
{
[Borland.Delphi.TUnitNameAttribute("cxLookAndFeels")]
public partial class TcxLookAndFeelController : System.ComponentModel.Component, IcxLookAndFeelNotificationListener, IDisposable, Borland.Vcl.IComponentLifecycle, Borland.Vcl.IPersistent
{
  /// <summary>
  /// Set once the first Dispose has finished, so later Dispose calls neither unregister from the
  /// root again nor repeat the base disposal.
  /// </summary>
  protected internal bool Disposed_ = false;

  /// <summary>
  /// When no root look-and-feel exists this reports lfUltraFlat, which is the same value declared
  /// as Kind's DefaultValue. Reading the property therefore gives the default rather than failing.
  /// </summary>
  internal TcxLookAndFeelKind GetKind()
  {
    TcxLookAndFeelKind Result = default(TcxLookAndFeelKind);
    Result = (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() == null) ? TcxLookAndFeelKind.lfUltraFlat : cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().Kind;
    return Result;
  }

  /// <summary>
  /// With no root this reports false, matching NativeStyle's DefaultValue of 0.
  /// </summary>
  internal Boolean GetNativeStyle()
  {
    Boolean Result = false;
    Result = (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() == null) ? false : cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().NativeStyle;
    return Result;
  }

  /// <summary>
  /// The value lands on the shared root, so every listener of the root sees the change, not only
  /// this controller. With no root the write is dropped, and a later read of Kind returns
  /// lfUltraFlat instead of Value.
  /// </summary>
  internal void SetKind(TcxLookAndFeelKind Value)
  {
    if (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() != null)
    {
      cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().Kind = Value;
    }
  }

  /// <summary>
  /// Same pass-through as SetKind. With no root the value is dropped, and a later read returns
  /// false.
  /// </summary>
  internal void SetNativeStyle(Boolean Value)
  {
    if (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() != null)
    {
      cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().NativeStyle = Value;
    }
  }

  internal void Modified()
  {
  }

  /// <summary>
  /// The controller itself is the object a listener reports. The explicit interface method below
  /// simply forwards here.
  /// </summary>
  internal Object GetObject()
  {
    Object Result = this;
    return Result;
  }

  Object IcxLookAndFeelNotificationListener.GetObject()
  {
    return this.GetObject();
  }

  internal void MasterLookAndFeelChanged(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues)
  {
    // Modified is reached only while csDesigning is in the component state. At run time a change
    // on the root leaves this controller untouched.
    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
    {
      Modified();
    }
  }

  void IcxLookAndFeelNotificationListener.MasterLookAndFeelChanged(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues)
  {
    this.MasterLookAndFeelChanged(Sender, AChangedValues);
  }

  /// <summary>
  /// Looks for the form whose designer should hear about the root going away. The owner-is-a-frame
  /// case is tested first, then the owner-is-a-form case. Example: a controller owned by a frame
  /// that a form owns gives Form_ as that form. A frame with no form owner, or any other owner,
  /// leaves Form_ null and nothing happens.
  /// </summary>
  internal void MasterLookAndFeelDestroying(TcxLookAndFeel Sender)
  {
    TCustomForm Form_ = null;
    if (TComponentHelper.get_Owner(this) is TFrame && TComponentHelper.get_Owner(TComponentHelper.get_Owner(this) as TFrame) is TForm)
    {
      Form_ = TComponentHelper.get_Owner(TComponentHelper.get_Owner(this) as TFrame) as TForm;
    }
    else
      if (TComponentHelper.get_Owner(this) is TForm)
      {
        Form_ = TComponentHelper.get_Owner(this) as TForm;
      }
    // Both checks are needed, because a form outside design time can have no Designer.
    if (Form_ != null && Form_.Designer != null)
    {
      Form_.Designer.Modified();
    }
  }

  void IcxLookAndFeelNotificationListener.MasterLookAndFeelDestroying(TcxLookAndFeel Sender)
  {
    this.MasterLookAndFeelDestroying(Sender);
  }

  /// <summary>
  /// TComponentHelper.Create runs first so the owner is attached before the controller becomes
  /// visible to the root. Registration happens only if a root exists at this moment, and nothing in
  /// this class registers the controller later.
  /// </summary>
  public TcxLookAndFeelController(System.ComponentModel.Component AOwner) : base()
  {
    TComponentHelper.Create(this, AOwner);
    if (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() != null)
    {
      cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().AddChangeListener(this);
    }
  }

  /// <summary>
  /// The controller leaves the root's listener list before the base disposal runs, so the root does
  /// not notify a disposed component. Disposed_ is set last, which makes a second call a no-op.
  /// </summary>
  public virtual void Dispose()
  {
    if (!Disposed_)
    {
      if (cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel() != null)
      {
        cxLookAndFeels.Units.cxLookAndFeels.RootLookAndFeel().RemoveChangeListener(this);
      }
      base.Dispose();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// There is no backing field. The getter and setter are the root pass-throughs, so the shown
  /// DefaultValue only matches what is read when no root exists.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.DefaultValue((short)TcxLookAndFeelKind.lfUltraFlat)]
  public TcxLookAndFeelKind Kind
  {
    get
    {
      TcxLookAndFeelKind Result = GetKind();
      return Result;
    }

    set
    {
      SetKind(value);
    }

  }

  /// <summary>
  /// Like Kind, this writes through to the shared root. A value of 0 here is false.
  /// </summary>
  [System.ComponentModel.DefaultValue((short)0)]
  [System.ComponentModel.Browsable(true)]
  public Boolean NativeStyle
  {
    get
    {
      Boolean Result = GetNativeStyle();
      return Result;
    }

    set
    {
      SetNativeStyle(value);
    }

  }

  /// <summary>
  /// Unlike the neighbouring members, this goes through TComponentHelper2 rather than
  /// TComponentHelper.
  /// </summary>
  public System.MarshalByRefObject _GetComponentOwner()
  {
    return cxClasses.TComponentHelper2._GetComponentOwner(this);
  }

  [return:  Borland.Vcl.TComponentName]
  protected internal String GetName()
  {
    return TComponentHelper.GetName(this);
  }

  /// <summary>
  /// get_Name and set_Name form the Name accessor pair for callers that use the explicit method
  /// names.
  /// </summary>
  [return:  Borland.Vcl.TComponentName]
  [System.Runtime.CompilerServices.SpecialName]
  public String get_Name()
  {
    String Result = GetName();
    return Result;
  }

  /// <summary>
  /// Every rename path here funnels into this virtual method: set_Name and
  /// IComponentLifecycle.SetName both call it. An override therefore affects all of them.
  /// </summary>
  protected internal virtual void SetName([System.Runtime.InteropServices.In] [ Borland.Vcl.TComponentName] String NewName)
  {
    TComponentHelper.SetName(this, NewName);
  }

  void Borland.Vcl.IComponentLifecycle.SetName(String NewName)
  {
    this.SetName(NewName);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void set_Name([System.Runtime.InteropServices.In] [ Borland.Vcl.TComponentName] String NewName)
  {
    this.SetName(NewName);
  }

  /// <summary>
  /// Reports whether Name is written when the component is streamed, as decided by
  /// TComponentHelper.
  /// </summary>
  public Boolean stored_Name()
  {
    return TComponentHelper.stored_Name(this);
  }

  [return:  Borland.Vcl.Variant]
  protected internal Object GetTag()
  {
    return TComponentHelper.GetTag(this);
  }

  /// <summary>
  /// Tag is an untyped Object marked as Variant. Get and set go through GetTag and SetTag to the
  /// helper.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  [ Borland.Vcl.Variant]
  public Object Tag
  {
    [return:  Borland.Vcl.Variant]
    get
    {
      Object Result = GetTag();
      return Result;
    }

    [param:  Borland.Vcl.Variant]
    set
    {
      SetTag(value);
    }

  }

  protected internal void SetTag([ Borland.Vcl.Variant]Object Value)
  {
    TComponentHelper.SetTag(this, Value);
  }

  /// <summary>
  /// Unlike SetName, this is not virtual and has no interface counterpart, so it bypasses the
  /// SetName route.
  /// </summary>
  protected internal void ChangeName([System.Runtime.InteropServices.In] [ Borland.Vcl.TComponentName] String NewName)
  {
    TComponentHelper.ChangeName(this, NewName);
  }

  /// <summary>
  /// The pattern from here on: a protected virtual method wraps the helper, and an explicit
  /// interface implementation forwards to it. The streaming and lifecycle code therefore reaches
  /// any subclass override.
  /// </summary>
  protected internal virtual void DefineProperties(TFiler Filer)
  {
    TComponentHelper.DefineProperties(this, Filer);
  }

  void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer)
  {
    this.DefineProperties(Filer);
  }

  /// <summary>
  /// Child enumeration and ownership for streaming are left entirely to TComponentHelper.
  /// </summary>
  protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
  {
    TComponentHelper.GetChildren(this, Proc, Root);
  }

  void Borland.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
  {
    this.GetChildren(Proc, Root);
  }

  protected internal virtual System.ComponentModel.Component GetChildOwner()
  {
    return TComponentHelper.GetChildOwner(this);
  }

  System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildOwner()
  {
    return this.GetChildOwner();
  }

  protected internal virtual System.ComponentModel.Component GetChildParent()
  {
    return TComponentHelper.GetChildParent(this);
  }

  System.ComponentModel.Component Borland.Vcl.IComponentLifecycle.GetChildParent()
  {
    return this.GetChildParent();
  }

  protected internal virtual System.MarshalByRefObject GetOwner()
  {
    return TComponentHelper.GetOwner(this);
  }

  System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
  {
    return this.GetOwner();
  }

  /// <summary>
  /// Neither virtual nor part of an interface; it returns the helper's site object as is.
  /// </summary>
  protected internal TComponentSite GetSiteObject()
  {
    TComponentSite Result = default(TComponentSite);
    Result = TComponentHelper.GetSiteObject(this);
    return Result;
  }

  /// <summary>
  /// Has the standard event-handler signature, so it can be attached to a Disposed event. The work
  /// is done by the helper.
  /// </summary>
  protected internal void HandleDisposed(Object Sender, System.EventArgs Args)
  {
    TComponentHelper.HandleDisposed(this, Sender, Args);
  }

  /// <summary>
  /// Called once a component has finished loading from a stream. Nothing controller-specific
  /// happens here.
  /// </summary>
  protected internal virtual void Loaded()
  {
    TComponentHelper.Loaded(this);
  }

  void Borland.Vcl.IComponentLifecycle.Loaded()
  {
    this.Loaded();
  }

  protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
  {
    TComponentHelper.Notification(this, AComponent, Operation);
  }

  void Borland.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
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

  /// <summary>
  /// ReadState and WriteState below form the streaming pair, both passed straight to the helper.
  /// </summary>
  protected internal virtual void ReadState(TReader Reader)
  {
    TComponentHelper.ReadState(this, Reader);
  }

  void Borland.Vcl.IComponentLifecycle.ReadState(TReader Reader)
  {
    this.ReadState(Reader);
  }

  protected internal void SetAncestor(Boolean Value)
  {
    TComponentHelper.SetAncestor(this, Value);
  }

  /// <summary>
  /// SetChildren defaults to true through DefaultParameterValue, so callers that omit it also
  /// update child components.
  /// </summary>
  protected internal void SetDesigning(Boolean Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] Boolean SetChildren)
  {
    TComponentHelper.SetDesigning(this, Value, SetChildren);
  }

  protected internal void SetInline(Boolean Value)
  {
    TComponentHelper.SetInline(this, Value);
  }

  protected internal void SetDesignInstance(Boolean Value)
  {
    TComponentHelper.SetDesignInstance(this, Value);
  }

  protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, Int32 Order)
  {
    TComponentHelper.SetChildOrder(this, Child, Order);
  }

  void Borland.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, Int32 Order)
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

  /// <summary>
  /// ValidateRename, ValidateContainer and ValidateInsert only delegate. Whatever checks and
  /// failures the helper applies are unchanged here.
  /// </summary>
  protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] String CurName, [System.Runtime.InteropServices.In] String NewName)
  {
    TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }

  void Borland.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent,String CurName, String NewName)
  {
    this.ValidateRename(AComponent, CurName, NewName);
  }

  protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
  {
    TComponentHelper.ValidateContainer(this, AComponent);
  }

  void Borland.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
  {
    this.ValidateContainer(AComponent);
  }

  protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
  {
    TComponentHelper.ValidateInsert(this, AComponent);
  }

  void Borland.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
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

  /// <summary>
  /// The public ownership and tree members from here on add no behaviour. Each returns or performs
  /// exactly what TComponentHelper does for this instance.
  /// </summary>
  public void DestroyComponents()
  {
    TComponentHelper.DestroyComponents(this);
  }

  public void Destroying()
  {
    TComponentHelper.Destroying(this);
  }

  /// <summary>
  /// ExecuteAction and UpdateAction are virtual, so a subclass can handle actions before falling
  /// back to the helper's result.
  /// </summary>
  public virtual Boolean ExecuteAction(TBasicAction Action)
  {
    Boolean Result = false;
    Result = TComponentHelper.ExecuteAction(this, Action);
    return Result;
  }

  public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] String AName)
  {
    System.ComponentModel.Component Result = default(System.ComponentModel.Component);
    Result = TComponentHelper.FindComponent(this, AName);
    return Result;
  }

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
    TComponentEnumerator Result = default(TComponentEnumerator);
    Result = TComponentHelper.GetEnumerator(this);
    return Result;
  }

  public virtual System.ComponentModel.Component GetParentComponent()
  {
    System.ComponentModel.Component Result = default(System.ComponentModel.Component);
    Result = TComponentHelper.GetParentComponent(this);
    return Result;
  }

  public virtual String GetNamePath()
  {
    String Result = default(String);
    Result = TComponentHelper.GetNamePath(this);
    return Result;
  }

  public virtual Boolean HasParent()
  {
    Boolean Result = false;
    Result = TComponentHelper.HasParent(this);
    return Result;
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

  public void SetSubComponent(Boolean IsSubComponent)
  {
    TComponentHelper.SetSubComponent(this, IsSubComponent);
  }

  public virtual Boolean UpdateAction(TBasicAction Action)
  {
    Boolean Result = false;
    Result = TComponentHelper.UpdateAction(this, Action);
    return Result;
  }

  public Boolean IsImplementorOf([System.Runtime.InteropServices.In] [Borland.Vcl.IInterface] Object I)
  {
    Boolean Result = false;
    Result = TComponentHelper.IsImplementorOf(this, I);
    return Result;
  }

  public Boolean ReferenceInterface([System.Runtime.InteropServices.In] [Borland.Vcl.IInterface] Object I, TOperation Operation)
  {
    Boolean Result = false;
    Result = TComponentHelper.ReferenceInterface(this, I, Operation);
    return Result;
  }

  /// <summary>
  /// Static helpers that take the target instance explicitly instead of using this controller.
  /// </summary>
  public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] String NewName)
  {
    TComponentHelper.ChangeComponentName(Instance, NewName);
  }

  public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
  {
    TComponentHelper.SetComponentParent(Instance, Parent);
  }

  /// <summary>
  /// Assignment goes through TPersistentHelper rather than TComponentHelper. Assign is public and
  /// virtual, while AssignTo is reached through IPersistent.
  /// </summary>
  protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
  {
    TPersistentHelper.AssignTo(this, Dest);
  }

  void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest)
  {
    this.AssignTo(Dest);
  }

  public virtual void Assign(System.MarshalByRefObject Source)
  {
    TPersistentHelper.Assign(this, Source);
  }

  public virtual IDesignerNotify GetRootDesigner()
  {
    IDesignerNotify Result = default(IDesignerNotify);
    Result = TPersistentHelper.GetRootDesigner(this);
    return Result;
  }

  /// <summary>
  /// Free and ClassType use TObjectHelper on the instance.
  /// </summary>
  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
  public Borland.Delphi.ClassReference ClassType()
  {
    Borland.Delphi.ClassReference Result = default(Borland.Delphi.ClassReference);
    Result = TObjectHelper.ClassType(this);
    return Result;
  }

  /// <summary>
  /// Class-level queries take a ControllerMetaclass as Self in place of an instance, so they can be
  /// called without a controller object existing.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4)]
  public static String ClassName(ControllerMetaclass Self)
  {
    String Result = default(String);
    Result = TObjectHelper.ClassName(Self);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  public static Boolean ClassNameIs(ControllerMetaclass Self, [System.Runtime.InteropServices.In] String Name)
  {
    Boolean Result = false;
    Result = TObjectHelper.ClassNameIs(Self, Name);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
  public static Borland.Delphi.ClassReference ClassParent(ControllerMetaclass Self)
  {
    Borland.Delphi.ClassReference Result = default(Borland.Delphi.ClassReference);
    Result = TObjectHelper.ClassParent(Self);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  public static System.Type ClassInfo(ControllerMetaclass Self)
  {
    System.Type Result = default(System.Type);
    Result = TObjectHelper.ClassInfo(Self);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  public static Boolean InheritsFrom(ControllerMetaclass Self, Borland.Delphi.ClassReference AClass)
  {
    Boolean Result = false;
    Result = TObjectHelper.InheritsFrom(Self, AClass);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  public static System.Reflection.MemberInfo MethodAddress(ControllerMetaclass Self, [System.Runtime.InteropServices.In] String AName)
  {
    System.Reflection.MemberInfo Result = default(System.Reflection.MemberInfo);
    Result = TObjectHelper.MethodAddress(Self, AName);
    return Result;
  }

  [Borland.Delphi.TMethodAttribute(4)]
  public static String MethodName(ControllerMetaclass Self, System.Reflection.MemberInfo ACode)
  {
    String Result = default(String);
    Result = TObjectHelper.MethodName(Self, ACode);
    return Result;
  }

  /// <summary>
  /// FieldAddress and Dispatch are instance members forwarded to TObjectHelper. Dispatch passes the
  /// message by reference, so the helper may replace it.
  /// </summary>
  public Object FieldAddress([System.Runtime.InteropServices.In] String AName)
  {
    Object Result = default(Object);
    Result = TObjectHelper.FieldAddress(this, AName);
    return Result;
  }

  public void Dispatch(ref Object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }


    // Virtual class methods
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class ControllerMetaclass : Borland.Delphi.ClassReference
  {
    /// <summary>
    /// The single shared metaclass object, assigned by the static constructor below.
    /// </summary>
    public static ControllerMetaclass Instance;

    /// <summary>
    /// Binds this class reference to the controller type through its type handle, so class-level
    /// queries and construction refer to TcxLookAndFeelController.
    /// </summary>
    public ControllerMetaclass() : base()
    {
      FInstanceTypeHandle = typeof(TcxLookAndFeelController).TypeHandle;
    }

    /// <summary>
    /// Builds the single metaclass Instance, then forces the controller's own static
    /// constructor so the look-and-feel unit is initialised as well.
    /// </summary>
    static ControllerMetaclass()
    {
      Instance = new TcxLookAndFeelController.ControllerMetaclass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxLookAndFeelController).TypeHandle);
    }

    // Virtual class method emulation: Create
    public virtual Object CreateInstance(System.ComponentModel.Component AOwner)
    {
      // Being virtual, a metaclass derived from this one can return a different instance for the
      // same owner. This version always builds a TcxLookAndFeelController, which registers with
      // the root as its constructor does.
      Object Result = new TcxLookAndFeelController(AOwner);
      return Result;
    }

    /// <summary>
    /// Registry updates go to the helper with the metaclass as the subject, not a controller
    /// instance.
    /// </summary>
    protected internal virtual void UpdateRegistry(Boolean Register, [System.Runtime.InteropServices.In] String ClassID, [System.Runtime.InteropServices.In] String ProgID)
    {
      TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
    }

  }

  /// <summary>
  /// Forces the static constructor of the cxLookAndFeels unit class to run before any controller
  /// member is used, so that unit's static initialisation has happened by the time
  /// RootLookAndFeel() is first called from this class.
  /// </summary>
  static TcxLookAndFeelController()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
  }

}
}
