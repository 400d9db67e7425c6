using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Forms;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxStyles
{
    [StructLayout(LayoutKind.Auto)]
    internal struct ChangedStylesHolder
    { public TList AChangedStyles;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct HasValuesHolder
    { public TcxStyleValues AHasValues;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FileEmptyHolder
    { public bool AIsFileEmpty;
    }

} // namespace cxStyles
//----------------------------------------------------------------------------------------------------------------------
