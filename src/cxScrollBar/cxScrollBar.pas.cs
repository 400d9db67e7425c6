/*
 * Declares a scroll bar's visual state, made of its hot and pressed parts, plus an internal holder
 * for a single size.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;
using cxClasses;
using cxControls;
using cxGraphics;
using cxLookAndFeelPainters;

//----------------------------------------------------------------------------------------------------------------------
namespace cxScrollBar
{
    /// <summary>The part under the mouse and the part being pressed.</summary>
    public struct TcxScrollBarState
    { public TcxScrollBarPart HotPart;
      /// <summary>
      /// Both fields default to sbpNone, ordinal 0, so a new state has no part hot or pressed.
      /// </summary>
      public TcxScrollBarPart PressedPart;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SizeHolder
    { public int /* Integer */ ASize;
    }

} // namespace cxScrollBar
//----------------------------------------------------------------------------------------------------------------------
