/*
 * Declares the contracts and value types for containers: an interface that exposes an inner
 * control and its container, enums for border style, hot tracking and style values, flag sets
 * whose bits follow the ordinals of the matching plain enums, and the Win32 scroll-bar record for
 * native calls. The internal auto-layout structs only bundle fields for managed code.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Borland.Delphi;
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
/// Each flag is 1 shifted by the ordinal of the same name in TcxContainerStateItem, so csActive
/// plus csHotTrack is 2 | 8 = 10. No member is zero, so an empty set has no name.
/// </summary>
[Flags] public enum TcxContainerState : byte { csNormal = 1, csActive = 2, csDisabled = 4, csHotTrack  = 8 };
public enum TcxContainerStateItem : byte { csNormal, csActive, csDisabled, csHotTrack };
/// <summary>
/// MinValue and MaxValue bound the range at 0 to 31, the bit positions a uint set can hold.
/// svBorderColor shares 0 with MinValue and the named values run from 0 to 9, so svFont, at 4, is
/// bit 1 &lt;&lt; 4 = 16 in TcxContainerStyleValues.
/// </summary>
public enum TcxContainerStyleValue : byte { MinValue = 0, MaxValue = 31,
    svBorderColor = 0, svBorderStyle, svColor, svEdges, svFont, svHotTrack, svShadow, svTextColor, svTextStyle, svTransparentBorder };
/// <summary>
/// The set of TcxContainerStyleValue: one bit per value, in the order of the unit's csv* constants.
/// </summary>
[Flags] public enum TcxContainerStyleValues : uint { svNone = 0, svBorderColor = 1 << 0, svBorderStyle = 1 << 1, svColor = 1 << 2,
    svEdges = 1 << 3, svFont = 1 << 4, svHotTrack = 1 << 5, svShadow = 1 << 6, svTextColor = 1 << 7, svTextStyle = 1 << 8,
    svTransparentBorder = 1 << 9 };
public enum TcxMouseButton : byte { cxmbNone, cxmbLeft, cxmbRight, cxmbMiddle };

/// <summary>The bounds of an inner control's window region; IsEmpty clears the region.</summary>
public struct TcxContainerInnerControlBounds
{ public bool IsEmpty;
  public TRect Rect;
}

/// <summary>The Win32 SCROLLBARINFO record.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct TcxScrollBarInfo
{ public uint cbSize;
  public TRect rcScrollBar;
  public int dxyLineButton, xyThumbTop, xyThumbBottom, reserved;
  /// <summary>
  /// rgstate is marshalled inline as six values. With Sequential layout the record matches the
  /// native one field for field, and cbSize must hold the record's size before a native call fills
  /// it.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public uint[] rgstate;
}

    [StructLayout(LayoutKind.Auto)]
    internal struct OwnerHolder
    { public MarshalByRefObject AOwner;
      public TcxContainerStyle.TcxContainerStyleFactory AStyleClass;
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
