using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Forms;
using Borland.Vcl;
using cxClasses;
using cxControls;
using cxGraphics;

//----------------------------------------------------------------------------------------------------------------------
namespace cxScrollBar
{
    [StructLayout(LayoutKind.Auto)]
    internal struct SizeHolder
    { public int /* Integer */ ASize;
    }

} // namespace cxScrollBar
//----------------------------------------------------------------------------------------------------------------------
