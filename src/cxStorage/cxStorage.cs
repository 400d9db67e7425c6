/*
 * Declares the storage layer's two exception types and the base reader and writer classes. Each
 * class is paired with a nested ClassReference metaclass that holds one shared static instance.
 * The static Create methods and the class queries take that instance as Self, while instance
 * members forward this to TObjectHelper. The base reader returns nothing (lists are left untouched
 * and properties read as a null variant), and the base writer discards every call, so data is only
 * stored or read through overriding classes. Each class's type initializer first runs the
 * cxStorage unit type's initializer.
 */
namespace cxStorage
{
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  public partial class EcxStorage : Exception
  {
    /// <summary>
    /// Metaclass for EcxStorage; its Instance is the value to pass as Self to the static Create
    /// methods below.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class StorageErrorSelf : ClassReference
    {
      /// <summary>
      /// Created during type initialization, so it is never read before it is set.
      /// </summary>
      public static StorageErrorSelf Instance = new StorageErrorSelf();
      public StorageErrorSelf() : base()
      {
        // Ties this metaclass to EcxStorage through the inherited FInstanceTypeHandle field.
        this.FInstanceTypeHandle = typeof(EcxStorage).TypeHandle;
      }
    }
    
    /// <summary>
    /// Builds the exception but does not throw it: Msg and Args go to ExceptionHelper together with
    /// Self, and the caller must throw the returned Exception. Args is params, so format arguments
    /// can be listed inline.
    /// </summary>
    public static Exception CreateFmt(StorageErrorSelf Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }
    
    /// <summary>
    /// Same pattern as CreateFmt, but it carries a help context number in place of format
    /// arguments.
    /// </summary>
    public static Exception CreateHelp(StorageErrorSelf Self, [In] string Msg, int AHelpContext)
    {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }
    
    /// <summary>
    /// Combines format arguments with a help context. Args here is a plain array rather than
    /// params, so the caller must build the array itself.
    /// </summary>
    public static Exception CreateFmtHelp(StorageErrorSelf Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    
    /// <summary>
    /// Takes only Msg with no arguments; as with the other Create methods, the result is returned
    /// and not thrown.
    /// </summary>
    public static Exception CreateRes(StorageErrorSelf Self, [In] string Msg)
    {
      return ExceptionHelper.CreateRes(Self, Msg);
    }
    
    public static Exception CreateResFmt(StorageErrorSelf Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateResFmt(Self, Msg, Args);
    }
    
    /// <summary>
    /// The instance helpers act on this exception object, while the static queries act on the
    /// metaclass passed as Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(StorageErrorSelf Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(StorageErrorSelf Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static ClassReference ClassParent(StorageErrorSelf Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(StorageErrorSelf Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(StorageErrorSelf Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(StorageErrorSelf Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(StorageErrorSelf Self, MemberInfo ACode)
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
    /// Runs the cxStorage unit type's initializer before EcxStorage is first used.
    /// </summary>
    static EcxStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
    
    /// <summary>
    /// These standard exception constructors pass the message and inner exception straight to
    /// System.Exception, bypassing ExceptionHelper.
    /// </summary>
    public EcxStorage()
    {
    }
    
    public EcxStorage(string message) : 
        base(message)
    {
    }
    
    public EcxStorage(string message, Exception innerException) : 
        base(message, innerException)
    {
    }
  }
  
  public partial class EcxHexStringConvertError : Exception
  {
    /// <summary>
    /// Metaclass for EcxHexStringConvertError, built the same way as StorageErrorSelf.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class HexConvertErrorSelf : ClassReference
    {
      public static HexConvertErrorSelf Instance = new HexConvertErrorSelf();
      public HexConvertErrorSelf() : base()
      {
        this.FInstanceTypeHandle = typeof(EcxHexStringConvertError).TypeHandle;
      }
    }
    
    /// <summary>
    /// Like EcxStorage.CreateFmt, this returns the exception and leaves throwing it to the caller.
    /// </summary>
    public static Exception CreateFmt(HexConvertErrorSelf Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }
    
    public static Exception CreateHelp(HexConvertErrorSelf Self, [In] string Msg, int AHelpContext)
    {
      return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }
    
    /// <summary>
    /// Args is not params here either, so the caller supplies an explicit array.
    /// </summary>
    public static Exception CreateFmtHelp(HexConvertErrorSelf Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
      return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    
    public static Exception CreateRes(HexConvertErrorSelf Self, [In] string Msg)
    {
      return ExceptionHelper.CreateRes(Self, Msg);
    }
    
    public static Exception CreateResFmt(HexConvertErrorSelf Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateResFmt(Self, Msg, Args);
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(HexConvertErrorSelf Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(HexConvertErrorSelf Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static ClassReference ClassParent(HexConvertErrorSelf Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(HexConvertErrorSelf Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(HexConvertErrorSelf Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(HexConvertErrorSelf Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(HexConvertErrorSelf Self, MemberInfo ACode)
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
    /// Shares the cxStorage unit initializer with the other classes in this file. Calling
    /// RunClassConstructor again is harmless, because the runtime runs a type initializer at most
    /// once.
    /// </summary>
    static EcxHexStringConvertError()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
    
    public EcxHexStringConvertError()
    {
    }
    
    /// <summary>
    /// These standard exception constructors go directly to System.Exception.
    /// </summary>
    public EcxHexStringConvertError(string message) : 
        base(message)
    {
    }
    
    public EcxHexStringConvertError(string message, Exception innerException) : 
        base(message, innerException)
    {
    }
  }
  
  public partial class TcxCustomReader
  {
    /// <summary>
    /// Metaclass for TcxCustomReader; ReadFrom is its shared instance.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class CustomReaderFactory : ClassReference
    {
      /// <summary>
      /// The shared reader metaclass, created during type initialization.
      /// </summary>
      public static CustomReaderFactory ReadFrom = new CustomReaderFactory();
      public CustomReaderFactory() : base()
      {
        this.FInstanceTypeHandle = typeof(TcxCustomReader).TypeHandle;
      }
      /// <summary>
      /// Virtual factory that a derived metaclass can override to create a specific reader; this
      /// one builds a base TcxCustomReader, which reads nothing.
      /// </summary>
      public virtual object CreateInstance([In] string AStorageName)
      {
        return new TcxCustomReader(AStorageName);
      }
    }
    
    /// <summary>
    /// The name of the storage to read, set by the constructor. Because it is a protected internal
    /// field and not a property, derived classes can also change it.
    /// </summary>
    protected internal string StorageName;
    
    public TcxCustomReader([In] string AStorageName)
    {
      StorageName = AStorageName;
    }
    
    /// <summary>
    /// The base version leaves AProperties untouched.
    /// </summary>
    public virtual void ReadProperties([In] string AObjectName, [In] string AClassName, TStrings AProperties)
    {
    }
    
    /// <summary>
    /// The base version returns a null variant for any object, class or property name, so reading
    /// through the base class makes every property come back as null.
    /// </summary>
    [return: Variant()]
    public virtual object ReadProperty([In] string AObjectName, [In] string AClassName, [In] string AName)
    {
      return Variants.Null();
    }
    
    /// <summary>
    /// The base version adds nothing to either list.
    /// </summary>
    public virtual void ReadChildren([In] string AObjectName, [In] string AClassName, TStrings AChildrenNames, TStrings AChildrenClassNames)
    {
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
    /// Class-level queries on the reader metaclass, each forwarding Self unchanged to
    /// TObjectHelper.
    /// </summary>
    public static string ClassName(CustomReaderFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(CustomReaderFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static ClassReference ClassParent(CustomReaderFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(CustomReaderFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(CustomReaderFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(CustomReaderFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(CustomReaderFactory Self, MemberInfo ACode)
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
    /// Runs the cxStorage unit type's initializer before TcxCustomReader is first used.
    /// </summary>
    static TcxCustomReader()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
  }
  
  public partial class TcxCustomWriter
  {
    /// <summary>
    /// Metaclass for TcxCustomWriter; WriteTo is its shared instance.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class CustomWriterFactory : ClassReference
    {
      /// <summary>
      /// The shared writer metaclass, created during type initialization.
      /// </summary>
      public static CustomWriterFactory WriteTo = new CustomWriterFactory();
      public CustomWriterFactory() : base()
      {
        this.FInstanceTypeHandle = typeof(TcxCustomWriter).TypeHandle;
      }
      /// <summary>
      /// Unlike the constructor, this factory method declares no default for AReCreate, so each
      /// caller must choose a value.
      /// </summary>
      public virtual object CreateInstance([In] string AStorageName, bool AReCreate)
      {
        return new TcxCustomWriter(AStorageName, AReCreate);
      }
    }
    
    /// <summary>
    /// Backing fields for ReCreate and StorageName. FReCreate starts as the constructor argument
    /// and can be changed later through the property.
    /// </summary>
    protected internal bool FReCreate;
    protected internal string FStorageName;
    
    /// <summary>
    /// AReCreate carries a metadata default of true. The base class only stores it and does not act
    /// on it anywhere here.
    /// </summary>
    public TcxCustomWriter([In] string AStorageName, [DefaultParameterValue(true)] bool AReCreate)
    {
      FStorageName = AStorageName;
      FReCreate = AReCreate;
    }
    
    /// <summary>
    /// The base writer ignores every call: BeginWriteObject, EndWriteObject and WriteProperty are
    /// all empty, so writing through the base class stores nothing.
    /// </summary>
    public virtual void BeginWriteObject([In] string AObjectName, [In] string AClassName)
    {
    }
    
    public virtual void EndWriteObject([In] string AObjectName, [In] string AClassName)
    {
    }
    
    public virtual void WriteProperty([In] string AObjectName, [In] string AClassName, [In] string AName, [Variant()] object AValue)
    {
    }
    
    /// <summary>
    /// Hidden from designer property browsers by Browsable(false). The getter and setter go
    /// straight to FReCreate with no checks.
    /// </summary>
    [Browsable(false)]
    public bool ReCreate
    {
      get
      {
        return FReCreate;
      }
      set
      {
        FReCreate = value;
      }
    }
    
    /// <summary>
    /// Has no setter, so the value comes from the constructor argument.
    /// </summary>
    [Browsable(false)]
    public string StorageName
    {
      get
      {
        return FStorageName;
      }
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
    /// Class-level queries on the writer metaclass, each forwarding Self unchanged to
    /// TObjectHelper.
    /// </summary>
    public static string ClassName(CustomWriterFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(CustomWriterFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static ClassReference ClassParent(CustomWriterFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(CustomWriterFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(CustomWriterFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(CustomWriterFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(CustomWriterFactory Self, MemberInfo ACode)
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
    /// Runs the cxStorage unit type's initializer before TcxCustomWriter is first used.
    /// </summary>
    static TcxCustomWriter()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxStorage.Units.cxStorage).TypeHandle);
    }
  }
}
