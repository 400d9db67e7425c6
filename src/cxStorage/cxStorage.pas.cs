/*
 * Declares the storage contracts: an object that reports its name and property names and reads and
 * writes values by name, and a parent that creates, deletes and lists named children. It adds
 * callback delegates for looking up components, reading modes and testing class properties, a mode
 * flag set, and internal auto-layout structs that pair a name with a value. When these interfaces
 * are marshalled, strings cross as BSTRs and booleans as single bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxStorage
{
[Guid("79A05009-CAC3-47E8-B454-F6F3D91F495D")]
public interface IcxStoredObject
{
    [return: MarshalAs(UnmanagedType.BStr)] string GetObjectName();
    [return: MarshalAs(UnmanagedType.U1)] bool GetProperties([MarshalAs(UnmanagedType.Interface), In] TStrings AProperties);
    /// <summary>
    /// PreserveSig keeps this void signature as written instead of the HRESULT form. AValue is a
    /// ref Variant, so the callee writes the value into the caller's variable.
    /// </summary>
    [PreserveSig] void GetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string AName, [MarshalAs(UnmanagedType.Struct), Variant()] ref object /* Variant */ AValue);
    void SetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string AName, [In, MarshalAs(UnmanagedType.Struct), Variant()] object /* Variant */ AValue);
}

[Guid("6AF48CD0-3A0B-4BEC-AC88-5D323432A686")]
public interface IcxStoredParent
{
    /// <summary>
    /// The new child comes back marshalled as IUnknown.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)] object /* TObject */ CreateChild([In, MarshalAs(UnmanagedType.BStr)] string AObjectName, [In, MarshalAs(UnmanagedType.BStr)] string AClassName);
    void DeleteChild([In, MarshalAs(UnmanagedType.BStr)] string AObjectName, [MarshalAs(UnmanagedType.IUnknown), In] object /* TObject */ AObject);
    [PreserveSig] void GetChildren(TStringList AChildren);
}

[return: MarshalAs(UnmanagedType.Interface)] public delegate Component TcxGetComponentByNameEvent(string AName);
public delegate TcxStorageModes TcxGetStorageModesEvent();
[return: MarshalAs(UnmanagedType.U1)] public delegate bool TcxGetUseInterfaceOnlyEvent();
public enum TcxStorageMode : byte { smChildrenCreating, smChildrenDeleting, smSavePublishedClassProperties };
/// <summary>
/// Each flag is 1 shifted by the TcxStorageMode ordinal, so smChildrenCreating with
/// smSavePublishedClassProperties is 1 | 4 = 5.
/// </summary>
[Flags] public enum TcxStorageModes : byte { smChildrenCreating = 1, smChildrenDeleting = 2, smSavePublishedClassProperties = 4 };
[return: MarshalAs(UnmanagedType.U1)] public delegate bool TcxTestClassPropertyEvent(string AName, [MarshalAs(UnmanagedType.IUnknown)] object /* TObject */ AObject);

    [StructLayout(LayoutKind.Auto)]
    internal struct NamedResult
    { public string AName;
      public object Result;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct NamedValue
    { public string AName;
      public object AValue;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct EnumNameList
    { public string[] AEnumNames;
      public int /* Integer */ AInt;
    }

} // namespace cxStorage
//----------------------------------------------------------------------------------------------------------------------
