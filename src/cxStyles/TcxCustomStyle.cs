/*
 * A style component that can belong to one style repository at a time and keeps a list of
 * TcxCustomStyles listeners to notify. Assigning StyleRepository moves the style between
 * repositories through RemoveItem and AddItem. Changed sends StyleChanged to every registered
 * listener. Dispose first calls StyleRemoved on the listeners, then detaches from the repository
 * and frees the list. Streaming links the style to its parent in two ways: ReadState takes the
 * repository from the reader's parent, and SetParentComponent applies a parent only outside
 * loading. Most of the remaining members forward component, persistence and object plumbing to
 * TComponentHelper, TPersistentHelper and TObjectHelper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace cxStyles
{
  /// <summary>
  /// Declaration for Pascal class cxStyles.TcxCustomStyle
  /// </summary>
  [Borland.Delphi.TUnitName("cxStyles")]
  public partial class TcxCustomStyle : System.ComponentModel.Component, System.IDisposable, IComponentLifecycle, IPersistent
  {
    /// <summary>
    /// Listener collections notified by Changed and Dispose. AddListener keeps it free of
    /// duplicates. Dispose frees it, and RemoveListener checks for null to cope with that.
    /// </summary>
    internal TList FStyles;
    /// <summary>
    /// Backing field for StyleRepository; null when the style is detached. Write it only through
    /// SetStyleRepository so the repository's own item list stays in step.
    /// </summary>
    internal cxStyles.TcxStyleRepository FStyleRepository;
    /// <summary>
    /// Set at the end of Dispose so that further calls to Dispose do nothing.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Returns -1 when there is no repository; otherwise it returns whatever position the
    /// repository's StyleIndexOf reports for this style.
    /// </summary>
    internal int GetIndex()
    {
      int Result;
      if ((StyleRepository != null))
      {
        Result = StyleRepository.StyleIndexOf(this);
      }
      else
      {
        Result = -1;
      }
      return Result;
    }
    
    /// <summary>
    /// Moving from repository A to B runs A.RemoveItem(this), stores B, then runs B.AddItem(this).
    /// Assigning null only removes the style from A. Assigning the current repository again is
    /// skipped by the equality test, so the item is not removed and re-added.
    /// </summary>
    internal void SetStyleRepository(cxStyles.TcxStyleRepository Value)
    {
      if (!object.Equals(FStyleRepository, Value))
      {
        // The old repository is told before the field changes. It therefore still sees this style
        // as its member while it removes it.
        if ((FStyleRepository != null))
        {
          FStyleRepository.RemoveItem(this);
        }
        FStyleRepository = Value;
        if ((Value != null))
        {
          Value.AddItem(this);
        }
      }
    }
    
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class StyleMetaClass : ClassReference
    {
      /// <summary>
      /// Single shared metaclass object, created by the static constructor below.
      /// </summary>
      public static StyleMetaClass Instance;

      public StyleMetaClass() : 
          base()
      {
        // Binds this metaclass to TcxCustomStyle, so it describes and creates that exact type.
        FInstanceTypeHandle = typeof(TcxCustomStyle).TypeHandle;
      }
      
      /// <summary>
      /// Creates Instance first, then forces TcxCustomStyle's own static constructor to run, which
      /// in turn initializes the cxStyles unit.
      /// </summary>
      static StyleMetaClass()
      {
        Instance = new TcxCustomStyle.StyleMetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TcxCustomStyle).TypeHandle);
      }
      
      /// <summary>
      /// Creates a new TcxCustomStyle with the given owner and returns it typed as object.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object Result = new TcxCustomStyle(AOwner);
        return Result;
      }
      
      /// <summary>
      /// Passes registry registration for this class through to the component helper unchanged.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In()] string ClassID, [System.Runtime.InteropServices.In()] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
    
    /// <summary>
    /// Walks listeners from the last index down to 0, calling StyleChanged with this style. With
    /// three listeners the order is indexes 2, 1, 0. An empty list skips the loop because i starts
    /// at -1.
    /// </summary>
    protected internal virtual void Changed()
    {
      int i;
      i = (FStyles.Count - 1);
      if ((i >= 0))
      {
        do
        {
          (FStyles[i] as TcxCustomStyles).StyleChanged(this);
          i--;
        }
        while ((i != -1));
      }
    }
    
    /// <summary>
    /// The component helper reads the streamed properties first. The reader's parent is then cast
    /// with as, so a parent that is not a TcxStyleRepository yields null and leaves the style
    /// detached.
    /// </summary>
    protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
      // Assigning the property here goes through SetStyleRepository, which registers the style
      // with the repository it was loaded into.
      StyleRepository = Reader.Parent as TcxStyleRepository;
    }
    
    /// <summary>
    /// Explicit interface entry point that routes lifecycle calls to the overridable ReadState.
    /// </summary>
    void IComponentLifecycle.ReadState(Borland.Vcl.TReader Reader)
    {
      ReadState(Reader);
    }
    
    /// <summary>
    /// The component helper sets up ownership before the listener list is created. The list exists
    /// from the constructor onward until Dispose frees it.
    /// </summary>
    public TcxCustomStyle(System.ComponentModel.Component AOwner) : 
        base()
    {
      TComponentHelper.Create(this, AOwner);
      FStyles = new TList();
    }
    
    /// <summary>
    /// The order of steps matters. Listeners are notified while FStyles still exists, the style
    /// then leaves its repository, and only then is the list released. The round trip through a
    /// local object variable is needed because FreeAndNil takes its argument by reference as
    /// object.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        NotifyListenersRemoved(this);
        StyleRepository = null;
        object LStyles = FStyles;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref LStyles);
        // Copies the freed reference back into the field. RemoveListener tests for null, so late
        // calls from listeners stay harmless.
        FStyles = LStyles as Borland.Vcl.TList;
        base.Dispose();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// IndexOf guards against duplicates, so registering the same listener twice still gives it
    /// only one StyleChanged call per change.
    /// </summary>
    public virtual void AddListener(TcxCustomStyles AStyles)
    {
      if ((FStyles.IndexOf(AStyles) == -1))
      {
        FStyles.Add(AStyles);
      }
    }
    
    /// <summary>
    /// Reports the repository as the streaming parent; null when the style is detached.
    /// </summary>
    public virtual System.ComponentModel.Component GetParentComponent()
    {
      System.ComponentModel.Component Result = StyleRepository;
      return Result;
    }
    
    /// <summary>
    /// True exactly when StyleRepository is assigned, which matches GetParentComponent returning
    /// non-null.
    /// </summary>
    public virtual bool HasParent()
    {
      bool Result = (StyleRepository != null);
      return Result;
    }
    
    /// <summary>
    /// The null check lets listeners unregister even after Dispose has already freed the list.
    /// </summary>
    public virtual void RemoveListener(TcxCustomStyles AStyles)
    {
      if ((FStyles != null))
      {
        FStyles.Remove(AStyles);
      }
    }
    
    /// <summary>
    /// Does nothing at this level; it is virtual so derived styles can reset their own values.
    /// </summary>
    public virtual void RestoreDefaults()
    {
    }
    
    /// <summary>
    /// While the component state includes csLoading the parent is ignored, because ReadState
    /// assigns the repository during loading. Otherwise the parent is cast directly: null detaches
    /// the style, and a non-null parent of another type makes the cast throw.
    /// </summary>
    public virtual void SetParentComponent(System.ComponentModel.Component AParent)
    {
      if (((TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csLoading) == 0))
      {
        StyleRepository = (TcxStyleRepository)(AParent);
      }
    }
    
    /// <summary>
    /// Read-only position of the style inside its repository, computed fresh on each read by
    /// GetIndex; -1 when detached.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int Index
    {
      get
      {
        int Result = GetIndex();
        return Result;
      }
    }
    
    /// <summary>
    /// The setter routes through SetStyleRepository, so assigning this property also updates the
    /// membership lists of the old and new repositories.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public cxStyles.TcxStyleRepository StyleRepository
    {
      get
      {
        cxStyles.TcxStyleRepository Result = FStyleRepository;
        return Result;
      }
      set
      {
        SetStyleRepository(value);
      }
    }
    
    /// <summary>
    /// Ownership lookup is delegated to the cxClasses helper rather than to TComponentHelper.
    /// </summary>
    public System.MarshalByRefObject _GetComponentOwner()
    {
      System.MarshalByRefObject Result = cxClasses.TComponentHelper2._GetComponentOwner(this);
      return Result;
    }
    
    [return: Borland.Vcl.TComponentName()]
    protected internal string GetName()
    {
      string Result = TComponentHelper.GetName(this);
      return Result;
    }
    
    [return: Borland.Vcl.TComponentName()]
    [System.Runtime.CompilerServices.SpecialName()]
    public string get_Name()
    {
      string Result = GetName();
      return Result;
    }
    
    /// <summary>
    /// Virtual so derived styles can intercept renaming. Both set_Name and the IComponentLifecycle
    /// entry reach it.
    /// </summary>
    protected internal virtual void SetName([System.Runtime.InteropServices.In()] [Borland.Vcl.TComponentName()] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }
    
    void IComponentLifecycle.SetName(string NewName)
    {
      SetName(NewName);
    }
    
    [System.Runtime.CompilerServices.SpecialName()]
    public void set_Name([System.Runtime.InteropServices.In()] [Borland.Vcl.TComponentName()] string NewName)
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
      object Result = TComponentHelper.GetTag(this);
      return Result;
    }
    
    /// <summary>
    /// Variant-typed user value. Both accessors go through GetTag and SetTag, which store it via
    /// the component helper.
    /// </summary>
    [Borland.Vcl.Variant()]
    [System.ComponentModel.Browsable(true)]
    public object Tag
    {
      [return: Borland.Vcl.Variant()]
      get
      {
        object Result = GetTag();
        return Result;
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
    
    protected internal void ChangeName([System.Runtime.InteropServices.In()] [Borland.Vcl.TComponentName()] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }
    
    protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }
    
    void IPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
    {
      DefineProperties(Filer);
    }
    
    protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }
    
    void IComponentLifecycle.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      GetChildren(Proc, Root);
    }
    
    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }
    
    System.ComponentModel.Component IComponentLifecycle.GetChildOwner()
    {
      return GetChildOwner();
    }
    
    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }
    
    System.ComponentModel.Component IComponentLifecycle.GetChildParent()
    {
      return GetChildParent();
    }
    
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }
    
    System.MarshalByRefObject IPersistent.GetOwner()
    {
      return GetOwner();
    }
    
    protected internal Borland.Vcl.TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }
    
    /// <summary>
    /// Event-handler signature for reacting when another component reports disposal; all handling
    /// lives in the component helper.
    /// </summary>
    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }
    
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }
    
    void IComponentLifecycle.Loaded()
    {
      Loaded();
    }
    
    /// <summary>
    /// Virtual so derived styles can react to components being inserted or removed. The explicit
    /// interface method below routes to it.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
    }
    
    void IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
      Notification(AComponent, Operation);
    }
    
    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }
    
    void IComponentLifecycle.PaletteCreated()
    {
      PaletteCreated();
    }
    
    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }
    
    /// <summary>
    /// SetChildren defaults to true, so by default the designing flag is passed on to owned
    /// components.
    /// </summary>
    protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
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
      SetChildOrder(Child, Order);
    }
    
    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }
    
    void IComponentLifecycle.Updating()
    {
      Updating();
    }
    
    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }
    
    void IComponentLifecycle.Updated()
    {
      Updated();
    }
    
    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In()] string CurName, [System.Runtime.InteropServices.In()] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    
    void IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      ValidateRename(AComponent, CurName, NewName);
    }
    
    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }
    
    void IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      ValidateContainer(AComponent);
    }
    
    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }
    
    void IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      ValidateInsert(AComponent);
    }
    
    /// <summary>
    /// Writing state is entirely the helper's job; nothing style-specific is streamed here.
    /// </summary>
    protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }
    
    void IComponentLifecycle.WriteState(Borland.Vcl.TWriter Writer)
    {
      WriteState(Writer);
    }
    
    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }
    
    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }
    
    public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }
    
    public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In()] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }
    
    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }
    
    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }
    
    public Borland.Vcl.TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }
    
    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }
    
    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }
    
    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }
    
    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }
    
    public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }
    
    public bool IsImplementorOf([System.Runtime.InteropServices.In()] [Borland.Vcl.IInterface()] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }
    
    public bool ReferenceInterface([System.Runtime.InteropServices.In()] [Borland.Vcl.IInterface()] object I, Borland.Vcl.TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    
    /// <summary>
    /// Static wrapper that renames any component through the helper, not only styles.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In()] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    
    /// <summary>
    /// Static wrapper that sets the parent of any component through the helper.
    /// </summary>
    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    
    /// <summary>
    /// The IPersistent entry point below routes to this overridable method.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }
    
    void IPersistent.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }
    
    public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    
    /// <summary>
    /// Helper-based release of the object, separate from the Dispose path above.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Class methods receive the metaclass as an explicit Self argument in place of an instance,
    /// e.g. ClassName(StyleMetaClass.Instance).
    /// </summary>
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string ClassName(TcxCustomStyle.StyleMetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool ClassNameIs(TcxCustomStyle.StyleMetaClass Self, [System.Runtime.InteropServices.In()] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(TcxCustomStyle.StyleMetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static System.Type ClassInfo(TcxCustomStyle.StyleMetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static bool InheritsFrom(TcxCustomStyle.StyleMetaClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static System.Reflection.MemberInfo MethodAddress(TcxCustomStyle.StyleMetaClass Self, [System.Runtime.InteropServices.In()] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethod(TMemberCodeKind.ClassMethod)]
    public static string MethodName(TcxCustomStyle.StyleMetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs the cxStyles unit's class constructor before the type is first used, so unit-level
    /// initialization has already happened.
    /// </summary>
    static TcxCustomStyle()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
    }
    
    /// <summary>
    /// Repeatedly notifies the last listener until the list is empty. The loop ends only if each
    /// StyleRemoved call shrinks FStyles, for example by calling RemoveListener with that listener.
    /// </summary>
    private static void NotifyListenersRemoved([System.Runtime.InteropServices.In()] cxStyles.TcxCustomStyle Self)
    {
      while ((Self.FStyles.Count > 0))
      {
        (Self.FStyles.Last() as TcxCustomStyles).StyleRemoved(Self);
      }
    }
  }
}
