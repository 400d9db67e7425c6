using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Forms;
using Borland.Vcl;
using cxClasses;
using cxControls;
using cxLookAndFeels;
using cxGraphics;
using cxLookAndFeelPainters;

//----------------------------------------------------------------------------------------------------------------------
namespace cxContainer
{
[Guid("1B111318-D9C9-4C35-9EFF-5D95793C0106")]
public interface IcxContainerInnerControl
{
    [Browsable(false)] TWinControl Control { get; }
    [Browsable(false)] TcxContainer ControlContainer { get; }
}

public enum TcxContainerBorderStyle : byte { cbsNone, cbsSingle, cbsThick, cbsFlat, cbs3D, cbsUltraFlat, cbsOffice11 };
public enum TcxContainerHotState : byte { chsNoHotTrack, chsNormal, chsSelected };
/// <summary>
/// Each flag has the value 1 shifted by the ordinal of the same-named member of
/// TcxContainerStateItem, so csHotTrack is ordinal 3 and flag 8; the two enums must be kept in the
/// same order.
/// </summary>
[Flags] public enum TcxContainerState : byte { csNormal = 1, csActive = 2, csDisabled = 4, csHotTrack  = 8 };
public enum TcxContainerStateItem : byte { csNormal, csActive, csDisabled, csHotTrack };
/// <summary>
/// Only the two bounds are named, so any byte from 0 to 31 is a valid style value; 32 members fit
/// one 32-bit set.
/// </summary>
public enum TcxContainerStyleValue : byte { MinValue = 0, MaxValue = 31 };
public enum TcxMouseButton : byte { cxmbNone, cxmbLeft, cxmbRight, cxmbMiddle };

    [StructLayout(LayoutKind.Auto)]
    internal struct OwnerHolder
    { public MarshalByRefObject AOwner;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct CanvasHolder
    { public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct DimensionPair
    { public int /* Integer */ Major, Minor;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct MouseTrackingState
    { public TPoint P;
      public bool AMouseTracking;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct HandleEraseState
    { public nint /* HWnd */ AHandle;
      public bool AEraseBackground;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ScrollingState
    { public bool AIsScrolling;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ChildHandleHolder
    { public nint /* HWnd */ AChildHandle;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FocusedControlHolder
    { public TWinControl AFocusedControl;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct MessageParams
    { public nint wparam, lparam;
    }

} // namespace cxContainer
//----------------------------------------------------------------------------------------------------------------------
