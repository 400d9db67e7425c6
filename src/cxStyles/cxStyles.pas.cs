/*
 * Declares internal auto-layout structs that bundle arguments for style code: a list of changed
 * styles, a style with its value set, a pair of styles, and an empty-file flag.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxStyles
{
    /// <summary>
    /// AChangedStyles is a list reference, so copies of the struct share one list.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ChangedStylesHolder
    { public TList AChangedStyles;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct HasValuesHolder
    { public TcxStyleValues AHasValues;
      public TcxStyle AStyle;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct StyleLookupArgs
    { public TcxStyle AStyle, AAssignedStyle;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FileEmptyHolder
    { public bool AIsFileEmpty;
    }

} // namespace cxStyles
//----------------------------------------------------------------------------------------------------------------------
