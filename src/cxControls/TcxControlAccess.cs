/*
 * Exposes four TcxControl operations (drag and drop, focus change, horizontal scroll bar bounds
 * and the modified notice) through static methods that take a metaclass object as Self and the
 * control to act on. ControlAccessFactory is that metaclass: it holds one shared Instance, is tied
 * to TcxControlAccess by its type handle, and creates new TcxControlAccess objects. Class-level
 * queries forward Self to TObjectHelper, and instance members forward this. Initialization is
 * chained: touching the factory runs TcxControlAccess's type initializer, which then runs the type
 * initializer of the cxControls unit type.
 */
namespace cxControls
{
  using System;
  using Borland.Delphi;
  using Borland.Vcl;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  public partial class TcxControlAccess
  {
    [ComVisible(false), CLSCompliant(false)]
    public partial class ControlAccessFactory : ClassReference
    {
      /// <summary>
      /// The shared metaclass object, assigned in the static constructor, so it is set by the time
      /// any code can read it.
      /// </summary>
      public static ControlAccessFactory Instance;
      public ControlAccessFactory() : base()
      {
        // Records which type this metaclass stands for, in the field inherited from
        // ClassReference.
        FInstanceTypeHandle = typeof(TcxControlAccess).TypeHandle;
      }
      /// <summary>
      /// Creates Instance first, then forces TcxControlAccess's type initializer, which in turn
      /// runs the cxControls unit's initializer.
      /// </summary>
      static ControlAccessFactory()
      {
        Instance = new TcxControlAccess.ControlAccessFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TcxControlAccess).TypeHandle);
      }
      /// <summary>
      /// Virtual so that a derived factory can build something else; this one returns a new
      /// TcxControlAccess, typed as object.
      /// </summary>
      public virtual object CreateInstance()
      {
        return new TcxControlAccess();
      }
    }

    /// <summary>
    /// Self is not used here. P and Accepted go straight to AInstance, and because Accepted is
    /// passed by reference the control's answer comes back to the caller.
    /// </summary>
    public static void _DragAndDrop(ControlAccessFactory Self, TcxControl AInstance, [In] TPoint P, ref bool Accepted)
    {
      AInstance.DragAndDrop(P, ref Accepted);
    }
    
    public static void _FocusChanged(ControlAccessFactory Self, TcxControl AInstance)
    {
      AInstance.FocusChanged();
    }
    
    /// <summary>
    /// Returns the rectangle the control computes on each call; nothing is cached here.
    /// </summary>
    public static TRect _GetHScrollBarBounds(ControlAccessFactory Self, TcxControl AInstance)
    {
      return AInstance.GetHScrollBarBounds();
    }
    
    public static void _Modified(ControlAccessFactory Self, TcxControl AInstance)
    {
      AInstance.Modified();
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
    /// Class-level queries take the metaclass as Self in place of an instance; this method and the
    /// ones below hand it to TObjectHelper unchanged.
    /// </summary>
    public static string ClassName(ControlAccessFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(ControlAccessFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static ClassReference ClassParent(ControlAccessFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(ControlAccessFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(ControlAccessFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(ControlAccessFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(ControlAccessFactory Self, MemberInfo ACode)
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
    
    /// <summary>
    /// Makes sure the cxControls unit type is initialized before any TcxControlAccess member runs.
    /// </summary>
    static TcxControlAccess()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
    }
    
    public TcxControlAccess()
    {
    }
  }
}
