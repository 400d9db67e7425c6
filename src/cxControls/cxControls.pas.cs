/*
 * Declares small interfaces for compound controls, mouse capture, mouse tracking and popup menus,
 * plus enums and flag sets for keys, drag and drop, popup alignment and wheel scrolling. It also
 * declares the scroll-bar data record and internal auto-layout structs that only bundle fields.
 * TcxKeys bits follow TcxKey ordinals, and DialogCodeTable uses those same ordinals as indexes, so
 * DlgCodes[(int)TcxKey.kTab] is DLGC_WANTTAB and all three must keep one order.
 * ScrollDirectionTable is indexed by booleans as 0 or 1: a vertical turn with a negative delta
 * reads ADirections[1, 1], which is dirDown.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;
using cxClasses;
using cxGraphics;

//----------------------------------------------------------------------------------------------------------------------
namespace cxControls
{
[Guid("A4A77F28-1D03-425B-9A83-0B853B5D8DEF")]
public interface IcxCompoundControl
{
    /// <summary>
    /// ActiveControl is hidden from the designer's property browser and can only be read through
    /// the interface.
    /// </summary>
    [Browsable(false)] TWinControl ActiveControl { get; }
}

[Guid("ACB73657-6066-4564-9A3D-D4D0273AA82F")]
public interface IcxMouseCaptureObject
{
    void DoCancelMode();
}

[Guid("84A4BCBE-E001-4D60-B7A6-75E2B0DCD3E9")]
public interface IcxMouseTrackingCaller
{
    void MouseLeave();
}

[Guid("3A5D973B-F016-4F22-80B6-1D35668D7743")]
public interface IcxMouseTrackingCaller2 : IcxMouseTrackingCaller
{
    /// <summary>
    /// The result is marshalled as a single byte rather than the four-byte Win32 BOOL, and P is
    /// passed as a by-value struct.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool PtInCaller([In, MarshalAs(UnmanagedType.Struct)] TPoint P);
}

[Guid("61EEDA7D-88CC-45BF-8A00-5C25174D6501")]
public interface IcxPopupMenu
{
    bool IsShortCutKey(ref TWMKey Message);
    void Popup(int X, int Y);
}

public enum TcxControlBorderStyle : byte { cxcbsNone, cxcbsDefault };
public enum TcxDragAndDropState : byte { ddsNone, ddsStarting, ddsInProcess };
public enum TcxDragDetect : byte { ddNone, ddDrag, ddCancel };
public delegate TCustomForm TcxGetParentFormForDockingFunc(TControl AControl);
/// <summary>
/// The window handle passes both in and out as a native-sized integer.
/// </summary>
[return: THandleAttribute()] public delegate nint /* HWnd */ TcxGetParentWndForDockingFunc([THandleAttribute()] nint /* HWnd */ AWnd);
public enum TcxKey : byte { kAll, kArrows, kChars, kTab };
/// <summary>
/// Each flag is 1 shifted by the TcxKey ordinal: kArrows is 1 &lt;&lt; 1 = 2, and kAll plus kTab is
/// 1 | 8 = 9.
/// </summary>
[Flags] public enum TcxKeys : byte { kAll = 1, kArrows = 2, kChars = 4, kTab = 8 };
/// <summary>
/// mwskNone is ordinal 0, so a default value means no wheel scrolling.
/// </summary>
public enum TcxMouseWheelScrollingKind : byte { mwskNone, mwskHorizontal, mwskVertical };
public enum TcxNumberType : byte { ntInteger, ntFloat, ntExponent };
public enum TcxPopupAlignHorz : byte {pahLeft, pahCenter, pahRight };
public enum TcxPopupAlignVert : byte { pavTop, pavCenter, pavBottom };
public enum TcxPopupDirection : byte { pdHorizontal, pdVertical };

    [StructLayout(LayoutKind.Auto)]
    internal struct DirectionHolder
    { public TcxDirection ADirection;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct MouseEventState
    { public TMouseButton Button;
      public TShiftState Shift;
      public int /* Integer */ X, Y;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PointCoords
    { public int /* Integer */ X, Y;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct AutoScrollParams
    { public bool AllowHorScrolling, AllowVerScrolling;
      public int /* Integer */ AnchorSize;
      public TPoint AnchorPos;
      public TcxDirection Direction;
      public int /* Integer */ Speed;
      public bool BreakOnMouseUp;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PrevScrollBarState
    { public bool APrevUpdatingScrollBars, APrevHScrollBarVisible, APrevVScrollBarVisible;
    }

    /// <summary>
    /// The bool array is a reference, so copying this struct shares the same array rather than
    /// copying its entries.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct HideScrollBarFlags
    { public bool[] AHideScrollBar;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ScrollBarKindHolder
    { public TScrollBarKind AScrollBarKind;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PopupAlignState
    { public TcxPopupAlignHorz AAlignHorz;
      public TPoint Result, AOrigin;
      public TRect AOwnerScreenBounds;
      public TcxPopupAlignVert AAlignVert;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct DesktopWorkAreaHolder
    { public TRect ADesktopWorkArea;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BoundsSizeState
    { public TRect ABounds;
      public int /* Integer */ AClientWidth, AClientHeight;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct RectHolder
    { public TRect Rect;
    }

    /// <summary>The WM_GETDLGCODE bit of each TcxKey.</summary>
    internal static class DialogCodeTable
    { public static readonly int[] DlgCodes = { Borland.Vcl.Units.Windows.DLGC_WANTALLKEYS, Borland.Vcl.Units.Windows.DLGC_WANTARROWS, Borland.Vcl.Units.Windows.DLGC_WANTCHARS, Borland.Vcl.Units.Windows.DLGC_WANTTAB };
    }

    /// <summary>The direction a wheel turn scrolls, by [vertical, delta below zero]: away from the user scrolls up or left.</summary>
    internal static class ScrollDirectionTable
    { public static readonly TcxDirection[,] ADirections = { { TcxDirection.dirLeft, TcxDirection.dirRight }, { TcxDirection.dirUp, TcxDirection.dirDown } };
    }

    /// <summary>The values a TcxControl keeps for one of its scroll bars; copied, changed and written back.</summary>
    public struct TcxScrollBarData
    { public bool AllowHide, AllowShow, Enabled, Visible;
      public int /* Integer */ Min, Max, PageSize, Position;
      public TScrollBarInc SmallChange, LargeChange;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PopupMenuHolder
    { public TPopupMenu APopupMenu;
    }

} // namespace cxControls
//----------------------------------------------------------------------------------------------------------------------
