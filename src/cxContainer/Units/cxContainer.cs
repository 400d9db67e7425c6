/*
 * Provides the shared helpers and global state for container controls: border and shadow geometry,
 * region and invalidation of the frame around an inner rectangle, font and string comparison,
 * mouse and shift mapping, hint eligibility, and search of child and popup window handles. The
 * static constructor fills the lookup tables and hook delegates, forces the class constructors of
 * the units this code depends on, hands over a finalization handler and then calls Initialize.
 * Initialize creates the visible-popup list, installs three thread-local Windows hooks and builds
 * the screen canvas and default style controller. The visible-popup list is the main shared state:
 * the mouse hook, CanShowHint and ContainsChildHandle all read it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using cxControls;
using cxGraphics;
using cxLookAndFeels;

namespace cxContainer.Units
{
  public sealed partial class cxContainer
  {
    public const ushort CM_CLOSEPOPUPWINDOW = 32869;
    public const ushort CM_SHOWPOPUPWINDOW = 32870;
    public const ushort CM_UPDATESCROLLBARS = 32872;
    public const ushort cxDefaultAutoCompleteDelay = 500;
    public const byte cxContainerMaxBorderWidth = 2;
    public const byte cxContainerShadowWidth = 3;
    public static System.IntPtr cxEmptyBrush;
    public static TRect cxContainerDefaultBorderExtent;
    public const byte csvBorderColor = 0;
    public const byte csvBorderStyle = 1;
    public const byte csvColor = 2;
    public const byte csvEdges = 3;
    public const byte csvFont = 4;
    public const byte csvHotTrack = 5;
    public const byte csvShadow = 6;
    public const byte csvTextColor = 7;
    public const byte csvTextStyle = 8;
    public const byte csvTransparentBorder = 9;
    public const byte cxContainerStyleValueCount = 10;
    /// <summary>
    /// Names of the style values, indexed by the csv constants above; its ten entries match
    /// cxContainerStyleValueCount.
    /// </summary>
    public static string[] cxContainerStyleValueNameA;
    public static TColor cxContainerShadowColor;
    public static bool TopMostComboBoxes;
    /// <summary>
    /// Border width per TcxContainerBorderStyle ordinal (seven entries); GetContainerBorderWidth
    /// indexes it directly, so an ordinal outside 0..6 throws IndexOutOfRangeException.
    /// </summary>
    internal static int[] cxContainerBorderWidthByBorderStyle;
    /// <summary>
    /// Border width per TcxLookAndFeelKind ordinal (four entries), read the same way as the table
    /// above.
    /// </summary>
    internal static int[] cxContainerBorderWidthByLookAndFeel;
    internal static bool FPopupWindowShowing;
    internal static TcxScreenCanvas FScreenCanvas;
    internal static TShiftState FShiftState;
    internal static bool FUsecxScrollBars;
    /// <summary>
    /// Popup windows currently shown; created in Initialize and read by the hooks, CanShowHint and
    /// ContainsChildHandle, which all assume it is non-null.
    /// </summary>
    internal static TList FVisiblePopupWindowList;
    internal static System.IntPtr FApplicationCallWndProcHook;
    internal static System.IntPtr FApplicationGetMessageMsgHook;
    internal static System.IntPtr FApplicationMouseMsgHook;
    internal static bool FCaptionInactivationLocked;
    /// <summary>
    /// Window procedure replaced by HookWindowProc; WndProc puts it back.
    /// </summary>
    internal static System.IntPtr FOldWndProc;
    internal static TFNWndProc WndProcDelegate;
    /// <summary>
    /// Maps a TMouseButton ordinal to a TcxMouseButton, so its order must follow the TMouseButton
    /// ordinals: 0 gives left, 1 right, 2 middle.
    /// </summary>
    internal static TcxMouseButton[] ButtonMap;
    /// <summary>
    /// Hook delegates are kept in static fields so the managed callbacks stay reachable for as long
    /// as the native hooks may call them.
    /// </summary>
    internal static TFNHookProc ApplicationCallWndProcHookDelegate;
    internal static TFNHookProc ApplicationGetMessageMsgHookDelegate;
    internal static TFNHookProc ApplicationMouseMsgHookDelegate;

    /// <summary>
    /// Order matters here: the tables and the three hook delegates are filled before Initialize
    /// runs, because Initialize passes those delegates to SetWindowsHookEx.
    /// </summary>
    static cxContainer()
    {
      RuntimeHelpers.RunClassConstructor(typeof(cxContainer).TypeHandle);
      cxEmptyBrush = System.IntPtr.Zero;
      TRect borderExtent = new TRect();
      borderExtent.Left = 2;
      borderExtent.Top = 2;
      borderExtent.Right = 2;
      borderExtent.Bottom = 2;
      cxContainerDefaultBorderExtent = borderExtent;
      cxContainerStyleValueNameA = new string[]{ "BorderColor", "BorderStyle", "Color", "Edges", "Font", "HotTrack", "Shadow", "TextColor", "TextStyle", "TransparentBorder"};
      cxContainerShadowColor = TColor.clBtnShadow;
      cxContainer.TopMostComboBoxes = true;
      cxContainerBorderWidthByBorderStyle = new int[]{ 0, 1, 2, 2, 2, 1, 1};
      cxContainerBorderWidthByLookAndFeel = new int[]{ 2, 2, 1, 1};
      cxContainer.FPopupWindowShowing = false;
      cxContainer.FApplicationCallWndProcHook = System.IntPtr.Zero;
      cxContainer.FApplicationGetMessageMsgHook = System.IntPtr.Zero;
      cxContainer.FApplicationMouseMsgHook = System.IntPtr.Zero;
      ButtonMap = new TcxMouseButton[]{ TcxMouseButton.cxmbLeft, TcxMouseButton.cxmbRight, TcxMouseButton.cxmbMiddle};
      ApplicationCallWndProcHookDelegate = new TFNHookProc(ApplicationCallWndProcHookProc);
      ApplicationGetMessageMsgHookDelegate = new TFNHookProc(ApplicationGetMessageMsgHookProc);
      ApplicationMouseMsgHookDelegate = new TFNHookProc(ApplicationMouseMsgHookProc);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::dxThemeConsts.Units.dxThemeConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::dxThemeManager.Units.dxThemeManager).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::dxUxTheme.Units.dxUxTheme).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::cxClasses.Units.cxClasses).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::cxControls.Units.cxControls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::cxGraphics.Units.cxGraphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::cxScrollBar.Units.cxScrollBar).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::dxOffice11.Units.dxOffice11).TypeHandle);
      // Hands cxContainer.Finalization to the runtime helper as a _FinalizeHandler, after the
      // dependent unit constructors have run and before Initialize.
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(cxContainer.Finalization));
      Initialize();
    }

    /// <summary>
    /// Lazily caches a non-public instance event lookup: reflection runs only while the cached
    /// reference is null, and a failed lookup leaves it null, so the next call tries again.
    /// </summary>
    internal static void CheckEventInfo(System.Type AType, [In] string AName, ref EventInfo AEventInfo)
    {
      if (object.ReferenceEquals(AEventInfo, null))
      {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        AEventInfo = AType.GetEvent(AName, flags);
      }
    }

    /// <summary>
    /// Same lazy, retry-on-null caching as CheckEventInfo, for a non-public instance field.
    /// </summary>
    internal static void CheckFieldInfo(System.Type AType, [In] string AName, ref FieldInfo AFieldInfo)
    {
      if (object.ReferenceEquals(AFieldInfo, null))
      {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        AFieldInfo = AType.GetField(AName, flags);
      }
    }

    /// <summary>
    /// Same lazy caching for a non-public instance method; GetMethod throws AmbiguousMatchException
    /// if the name has overloads.
    /// </summary>
    internal static void CheckMethodInfo(System.Type AType, [In] string AName, ref MethodInfo AMethodInfo)
    {
      if (object.ReferenceEquals(AMethodInfo, null))
      {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        AMethodInfo = AType.GetMethod(AName, flags);
      }
    }

    /// <summary>
    /// Same lazy caching for a non-public instance property.
    /// </summary>
    internal static void CheckPropertyInfo(System.Type AType, [In] string AName, ref PropertyInfo APropertyInfo)
    {
      if (object.ReferenceEquals(APropertyInfo, null))
      {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        APropertyInfo = AType.GetProperty(AName, flags);
      }
    }

    /// <summary>
    /// Copies AFont2 into AFont1 only when at least one compared property differs, so Assign, and
    /// whatever it triggers, runs only on a real difference.
    /// </summary>
    public static void AssignFonts(TFont AFont1, TFont AFont2)
    {
      if ((AFont1.Height != AFont2.Height) || (AFont1.Style != AFont2.Style) || (AFont1.Charset != AFont2.Charset) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AFont1.Name, AFont2.Name) != 0) || (AFont1.Color != AFont2.Color) || (AFont1.Size != AFont2.Size) || (AFont1.Orientation != AFont2.Orientation))
        AFont1.Assign(AFont2);
    }

    /// <summary>
    /// The cast relies on the TMouseButton ordinals lining up with ButtonMap; any ordinal above 2
    /// throws.
    /// </summary>
    public static TcxMouseButton ButtonTocxButton(TMouseButton Button)
    {
      return cxContainer.ButtonMap[(int) Button];
    }

    /// <summary>
    /// A hint may show only while the application is active, the control has a visible window, and
    /// the VCL window under the mouse cursor is this control itself.
    /// </summary>
    public static bool CanShowHint(TWinControl AControl)
    {
      bool result = Borland.Vcl.Units.Forms.Application.Active && AControl.HandleAllocated() &&
        Borland.Vcl.Units.Windows.IsWindowVisible(AControl.Handle) &&
        Borland.Vcl.Units.Controls.FindVCLWindow(cxControls.Units.cxControls.GetMouseCursorPos()) == AControl;
      if (result)
      {
        TCustomForm form;
        TFormStyle formStyle;
        // Even then the hint is blocked when the top-level form is found, is not active and is not
        // an MDI parent form, unless the first visible popup is owned by a control inside that
        // form.
        System.IntPtr formHandle = cxContainer.GetTopLevelParent(AControl.Handle);
        result = !(cxContainer.TryFindForm(formHandle, out form, out formStyle) && !form.Active && formStyle != TFormStyle.fsMDIForm &&
          (cxContainer.FVisiblePopupWindowList.Count <= 0 ||
          !Borland.Vcl.Units.Windows.IsChild(formHandle, (cxContainer.FVisiblePopupWindowList.get_Items(0) as TcxCustomPopupWindow).OwnerControl.Handle)));
      }
      return result;
    }

    public static LongBool cxGetScrollBarInfo([Borland.Vcl.THandle] System.IntPtr hwnd, int idObject, ref TcxScrollBarInfo psbi)
    {
      // Win32 GetScrollBarInfo requires the caller to set cbSize before the call, so it is filled
      // from the marshalled size of the structure.
      psbi.cbSize = (uint) Marshal.SizeOf(typeof(TcxScrollBarInfo));
      return cxContainer.GetScrollBarInfo(hwnd, idObject, ref psbi);
    }

    public static TcxStyleController DefaultContainerStyleController()
    {
      return cxContainer.cxContainerDefaultStyleController;
    }

    /// <summary>
    /// Draws a drop shadow below and to the right of ARect, each strip offset 3 pixels and
    /// cxContainerShadowWidth thick; for ARect (0,0,100,50) it fills (3,50,100,53) and then
    /// (100,3,103,53).
    /// </summary>
    public static void DrawContainerShadow(TcxCanvas ACanvas, [In] TRect ARect)
    {
      ACanvas.Brush.Color = cxContainer.cxContainerShadowColor;
      TRect R = new TRect();
      R.Left = ARect.Left + 3;
      R.Top = ARect.Bottom;
      R.Right = ARect.Right;
      R.Bottom = R.Top + cxContainerShadowWidth;
      ACanvas.FillRect(R, (TBitmap) null, false);
      // Each strip is excluded from clipping after it is filled, so later painting on this canvas
      // leaves the shadow intact.
      ACanvas.ExcludeClipRect(R);
      R.Left = ARect.Right;
      R.Top = ARect.Top + 3;
      R.Right = R.Left + cxContainerShadowWidth;
      R.Bottom = ARect.Bottom + 3;
      ACanvas.FillRect(R, (TBitmap) null, false);
      ACanvas.ExcludeClipRect(R);
    }

    /// <summary>
    /// Grows R outward by ABorderWidth on each edge that is present in AEdges; for R (0,0,100,20),
    /// width 2 and bLeft|bRight it gives (-2,0,102,20).
    /// </summary>
    public static void ExtendRectByBorders(ref TRect R, int ABorderWidth, TcxBorders AEdges)
    {
      if ((AEdges & TcxBorders.bLeft) != 0)
        R.Left = R.Left - ABorderWidth;
      if ((AEdges & TcxBorders.bTop) != 0)
        R.Top = R.Top - ABorderWidth;
      if ((AEdges & TcxBorders.bRight) != 0)
        R.Right = R.Right + ABorderWidth;
      if ((AEdges & TcxBorders.bBottom) != 0)
        R.Bottom = R.Bottom + ABorderWidth;
    }

    /// <summary>
    /// Look up the width tables by enum ordinal; see the table fields for the valid ranges.
    /// </summary>
    public static int GetContainerBorderWidth(TcxContainerBorderStyle ABorderStyle)
    {
      return cxContainer.cxContainerBorderWidthByBorderStyle[(int) ABorderStyle];
    }

    public static int GetContainerBorderWidth(TcxLookAndFeelKind ALookAndFeelKind)
    {
      return cxContainer.cxContainerBorderWidthByLookAndFeel[(int) ALookAndFeelKind];
    }

    public static TRect GetControlRect(TControl AControl)
    {
      return Borland.Vcl.Units.Types.Rect(0, 0, AControl.Width, AControl.Height);
    }

    /// <summary>
    /// Returns the control when it is itself a TcxContainer, otherwise the container reported
    /// through IcxContainerInnerControl, and null for a null control or one that supports neither.
    /// </summary>
    public static TcxContainer GetcxContainer(TWinControl AControl)
    {
      TcxContainer result = null;
      if (AControl is TcxContainer)
      {
        result = AControl as TcxContainer;
      }
      else
      if (!object.ReferenceEquals(AControl, null))
      {
        object innerControl;
        if (Borland.Vcl.Units.SysUtils.Supports(AControl, typeof(IcxContainerInnerControl).TypeHandle, out innerControl))
          result = (innerControl as IcxContainerInnerControl).ControlContainer;
      }
      return result;
    }

    /// <summary>
    /// Builds the window region for a popup: none (zero) in native style, otherwise R, united with
    /// R offset by (3,3) when a shadow is wanted, minus AExcludeRect when that is not empty.
    /// </summary>
    [return: Borland.Vcl.THandle]
    internal static System.IntPtr GetWindowShadowRegion([Borland.Vcl.THandle] System.IntPtr AWindowHandle, TRect R, bool ANativeStyle, bool AShadow, [In] TRect AExcludeRect)
    {
      System.IntPtr result;
      if (ANativeStyle)
      {
        result = System.IntPtr.Zero;
      }
      else
      {
        result = Borland.Vcl.Units.Windows.CreateRectRgnIndirect(ref R);
        System.IntPtr region;
        if (AShadow)
        {
          // R is a by-value copy, so offsetting it for the shadow does not change the caller's
          // rectangle.
          Borland.Vcl.Units.Types.OffsetRect(ref R, 3, 3);
          region = Borland.Vcl.Units.Windows.CreateRectRgnIndirect(ref R);
          Borland.Vcl.Units.Windows.CombineRgn(result, result, region, Borland.Vcl.Units.Windows.RGN_OR);
          // The temporary regions are deleted once combined; only the returned region stays, and
          // the caller owns it.
          Borland.Vcl.Units.Windows.DeleteObject(region);
        }
        if (!Borland.Vcl.Units.Types.IsRectEmpty(AExcludeRect))
        {
          region = Borland.Vcl.Units.Windows.CreateRectRgnIndirect(ref AExcludeRect);
          Borland.Vcl.Units.Windows.CombineRgn(result, result, region, Borland.Vcl.Units.Windows.RGN_DIFF);
          Borland.Vcl.Units.Windows.DeleteObject(region);
        }
      }
      return result;
    }

    /// <summary>
    /// NativeHandle returns its argument unchanged, so this is a plain handle comparison with no
    /// child search.
    /// </summary>
    public static bool HasHandle(TWinControl AControl, [Borland.Vcl.THandle] System.IntPtr AHandle)
    {
      return cxContainer.HasNativeHandle(AControl, cxContainer.NativeHandle(AHandle), false);
    }

    /// <summary>
    /// False for a null control; with ACheckChildren it also accepts any window that IsChildWindow
    /// reports as belonging to the control.
    /// </summary>
    public static bool HasNativeHandle(TWinControl AControl, [Borland.Vcl.THandle] System.IntPtr ANativeHandle, [DefaultParameterValue(false)] bool ACheckChildren)
    {
      return !object.ReferenceEquals(AControl, null) &&
        (AControl.Handle == ANativeHandle || (ACheckChildren && cxContainer.IsChildWindow(AControl, ANativeHandle)));
    }

    public static bool HasOpenedPopupWindow(TWinControl AControl)
    {
      TcxContainer container = cxContainer.GetcxContainer(AControl);
      return !object.ReferenceEquals(container, null) && container.HasPopupWindow();
    }

    /// <summary>
    /// The opposite of ExtendRectByBorders: it shrinks R inward on each edge absent from AEdges;
    /// for R (0,0,100,20), width 2 and bLeft|bRight it gives (0,2,100,18).
    /// </summary>
    public static void InflateRectByBorders(ref TRect R, int ABorderWidth, TcxBorders AEdges)
    {
      if ((AEdges & TcxBorders.bLeft) == 0)
        R.Left = R.Left + ABorderWidth;
      if ((AEdges & TcxBorders.bTop) == 0)
        R.Top = R.Top + ABorderWidth;
      if ((AEdges & TcxBorders.bRight) == 0)
        R.Right = R.Right - ABorderWidth;
      if ((AEdges & TcxBorders.bBottom) == 0)
        R.Bottom = R.Bottom - ABorderWidth;
    }

    /// <summary>
    /// Case-sensitive comparison uses AnsiCompareStr; otherwise both strings are upper-cased with
    /// AnsiUpperCase and compared with the runtime helper, equality meaning a zero result.
    /// </summary>
    public static bool InternalCompareString([In][TCaption] string S1, [In][TCaption] string S2, bool ACaseSensitive)
    {
      bool result;
      if (ACaseSensitive)
        result = Borland.Vcl.Units.SysUtils.AnsiCompareStr(S1, S2) == 0;
      else
        result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.SysUtils.AnsiUpperCase(S1), Borland.Vcl.Units.SysUtils.AnsiUpperCase(S2)) == 0;
      return result;
    }

    /// <summary>
    /// Paints only the frame between AOuterRect and AInternalRect, in four strips; for outer
    /// (0,0,10,10) and inner (2,2,8,8) it fills (0,0,2,10), (2,0,8,2), (8,0,10,10) and (2,8,8,10).
    /// </summary>
    internal static void InternalFillRect(TcxCanvas ACanvas, [In] TRect AOuterRect, [In] TRect AInternalRect, TColor AColor)
    {
      // Nothing is painted when the outer rectangle is empty or equals the inner one, since the
      // frame then has no area.
      if (!Borland.Vcl.Units.Types.IsRectEmpty(AOuterRect) && !Borland.Vcl.Units.Types.EqualRect(AOuterRect, AInternalRect))
      {
        ACanvas.Brush.Color = AColor;
        // An empty inner rectangle means there is no hole, so the whole outer rectangle is filled
        // at once.
        if (Borland.Vcl.Units.Types.IsRectEmpty(AInternalRect))
          ACanvas.FillRect(AOuterRect, (TBitmap) null, false);
        else
        {
          ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(AOuterRect.Left, AOuterRect.Top, AInternalRect.Left, AOuterRect.Bottom), (TBitmap) null, false);
          ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(AInternalRect.Left, AOuterRect.Top, AInternalRect.Right, AInternalRect.Top), (TBitmap) null, false);
          ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(AInternalRect.Right, AOuterRect.Top, AOuterRect.Right, AOuterRect.Bottom), (TBitmap) null, false);
          ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(AInternalRect.Left, AInternalRect.Bottom, AInternalRect.Right, AOuterRect.Bottom), (TBitmap) null, false);
        }
      }
    }

    public static TPoint InternalGetCursorPos()
    {
      TPoint result;
      Borland.Vcl.Units.Windows.GetCursorPos(out result);
      return result;
    }

    public static TShiftState InternalGetShiftState()
    {
      // GetKeyboardState fills a 256-byte table, one byte per virtual key, which the VCL then
      // turns into a shift set.
      byte[] KeyState = new byte[256];
      Borland.Vcl.Units.Windows.GetKeyboardState(KeyState);
      return Borland.Vcl.Units.Forms.KeyboardStateToShiftState(KeyState);
    }

    internal static void InvalidateRectPart([In] ref HandleEraseState ARequest, [In] TRect R)
    {
      // The erase flag is passed as -1 for true and 0 for false.
      Borland.Vcl.Units.Windows.InvalidateRect(ARequest.AHandle, ref R, (LongBool) (-(ARequest.AEraseBackground ? 1 : 0)));
    }

    /// <summary>
    /// Invalidates the same four frame strips that InternalFillRect paints, or the whole outer
    /// rectangle when the inner one is empty, with one shared handle and erase flag.
    /// </summary>
    public static void InternalInvalidate([Borland.Vcl.THandle] System.IntPtr AHandle, [In] TRect AOuterRect, [In] TRect AInternalRect, [DefaultParameterValue(false)] bool AEraseBackground)
    {
      HandleEraseState request = new HandleEraseState();
      request.AEraseBackground = AEraseBackground;
      request.AHandle = AHandle;
      if (Borland.Vcl.Units.Types.IsRectEmpty(AInternalRect))
        cxContainer.InvalidateRectPart(ref request, AOuterRect);
      else
      {
        cxContainer.InvalidateRectPart(ref request, Borland.Vcl.Units.Types.Rect(AOuterRect.Left, AOuterRect.Top, AInternalRect.Left, AOuterRect.Bottom));
        cxContainer.InvalidateRectPart(ref request, Borland.Vcl.Units.Types.Rect(AInternalRect.Left, AOuterRect.Top, AInternalRect.Right, AInternalRect.Top));
        cxContainer.InvalidateRectPart(ref request, Borland.Vcl.Units.Types.Rect(AInternalRect.Right, AOuterRect.Top, AOuterRect.Right, AOuterRect.Bottom));
        cxContainer.InvalidateRectPart(ref request, Borland.Vcl.Units.Types.Rect(AInternalRect.Left, AInternalRect.Bottom, AInternalRect.Right, AOuterRect.Bottom));
      }
    }

    public static void InternalInvalidateRect(TWinControl AControl, [In] TRect R, bool AEraseBackground)
    {
      // Does nothing when the control has no window handle yet, so calling it never forces a
      // handle to be created.
      if (AControl.HandleAllocated())
        Borland.Vcl.Units.Windows.InvalidateRect(AControl.Handle, ref R, (LongBool) (-(AEraseBackground ? 1 : 0)));
    }

    public static bool InternalIsWindowVisible(TWinControl AControl)
    {
      return AControl.HandleAllocated() && Borland.Vcl.Units.Windows.IsWindowVisible(AControl.Handle);
    }

    /// <summary>
    /// Asks Windows whether the searched handle is a descendant of the parent's window.
    /// </summary>
    internal static bool IsChildOfParentHandle([In] ref ChildHandleHolder AData, TWinControl AParent)
    {
      return Borland.Vcl.Units.Windows.IsChild(cxContainer.NativeHandle(AParent.Handle), AData.AChildHandle);
    }

    /// <summary>
    /// Searches recursively for AData.AChildHandle: through each windowed child (direct match, its
    /// own subtree or a Windows descendant), then through visible popups that belong to AParent.
    /// </summary>
    internal static bool ContainsChildHandle([In] ref ChildHandleHolder AData, TWinControl AParent)
    {
      int controlCount = AParent.ControlCount;
      for (int i = 0; i < controlCount; i++)
      {
        if (AParent.get_Controls(i) is TWinControl)
        {
          TWinControl child = AParent.get_Controls(i) as TWinControl;
          if (cxContainer.HasNativeHandle(child, AData.AChildHandle, false) ||
            cxContainer.ContainsChildHandle(ref AData, child) ||
            cxContainer.IsChildOfParentHandle(ref AData, child))
            return true;
        }
      }
      TcxCustomPopupWindow window;
      // When AParent is itself a popup, other visible popups whose owner control sits on AParent
      // as parent form count as part of it too.
      if (AParent is TcxCustomPopupWindow)
      {
        int popupCount = cxContainer.FVisiblePopupWindowList.Count;
        for (int i = 0; i < popupCount; i++)
        {
          window = cxContainer.FVisiblePopupWindowList.get_Items(i) as TcxCustomPopupWindow;
          if (!object.Equals(window, AParent) && object.Equals(Borland.Vcl.Units.Forms.GetParentForm(window.OwnerControl, true), AParent))
          {
            if (cxContainer.HasNativeHandle(window, AData.AChildHandle, false) || cxContainer.ContainsChildHandle(ref AData, window))
              return true;
          }
        }
      }
      // Any visible popup owned directly by AParent is searched last, together with its own
      // children.
      int visibleCount = cxContainer.FVisiblePopupWindowList.Count;
      for (int i = 0; i < visibleCount; i++)
      {
        window = cxContainer.FVisiblePopupWindowList.get_Items(i) as TcxCustomPopupWindow;
        if (object.Equals(window.OwnerControl, AParent))
        {
          if (cxContainer.HasNativeHandle(window, AData.AChildHandle, false) || cxContainer.ContainsChildHandle(ref AData, window))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Buttons other than left, middle and right leave the result as the empty set.
    /// </summary>
    public static TShiftState MouseButtonToShift(TMouseButton Button)
    {
      TShiftState result = default(TShiftState);
      switch (Button)
      {
        case TMouseButton.mbLeft:
          result = TShiftState.ssLeft;
          break;
        case TMouseButton.mbMiddle:
          result = TShiftState.ssMiddle;
          break;
        case TMouseButton.mbRight:
          result = TShiftState.ssRight;
          break;
      }
      return result;
    }

    [return: Borland.Vcl.THandle]
    public static System.IntPtr NativeHandle([Borland.Vcl.THandle] System.IntPtr Handle)
    {
      return Handle;
    }

    public static TcxScreenCanvas ScreenCanvas()
    {
      return cxContainer.FScreenCanvas;
    }

    /// <summary>
    /// An empty bounds value removes the window region; otherwise the window is clipped to the
    /// bounds rectangle, and after a successful SetWindowRgn the region belongs to the system.
    /// </summary>
    public static void SetWindowRegion(TWinControl AControl, [In] TcxContainerInnerControlBounds ABounds)
    {
      if (ABounds.IsEmpty)
        Borland.Vcl.Units.Windows.SetWindowRgn(AControl.Handle, System.IntPtr.Zero, (LongBool) (-1));
      else
        Borland.Vcl.Units.Windows.SetWindowRgn(AControl.Handle, Borland.Vcl.Units.Windows.CreateRectRgnIndirect(ref ABounds.Rect), (LongBool) (-1));
    }

    public static bool UsecxScrollBars()
    {
      return cxContainer.FUsecxScrollBars;
    }

    /// <summary>
    /// Returns the corner square between the two visible scroll bars, relative to the inner
    /// control's window; if either bar is hidden it returns an empty rectangle.
    /// </summary>
    public static TRect GetSizeGripRect(IcxContainerInnerControl AControl)
    {
      TcxContainer container = AControl.ControlContainer;
      TRect R = new TRect();
      if (container.HScrollBar.Visible && container.VScrollBar.Visible)
      {
        // The corner is taken in container client coordinates, turned to screen coordinates, then
        // shifted by the inner control's window origin; width and height come from the vertical
        // and horizontal bars.
        R.TopLeft = container.ClientToScreen(Borland.Vcl.Units.Types.Point(container.VScrollBar.Left, container.HScrollBar.Top));
        TRect windowRect;
        Borland.Vcl.Units.Windows.GetWindowRect(AControl.Control.Handle, out windowRect);
        R.Left = R.Left - windowRect.Left;
        R.Top = R.Top - windowRect.Top;
        R.Right = R.Left + container.VScrollBar.Width;
        R.Bottom = R.Top + container.HScrollBar.Height;
      }
      else
        R = cxGraphics.Units.cxGraphics.cxEmptyRect;
      return R;
    }

    /// <summary>
    /// One-shot window procedure: on the first message it gets, it reinstalls the procedure saved
    /// by HookWindowProc and returns 1 without passing that message on.
    /// </summary>
    [return: Borland.Vcl.THandle]
    internal static System.IntPtr WndProc([Borland.Vcl.THandle] System.IntPtr hWnd, uint Msg, [Borland.Vcl.THandle] System.IntPtr WParam, [Borland.Vcl.THandle] System.IntPtr LParam)
    {
      Borland.Vcl.Units.Windows.SetWindowLong(hWnd, Borland.Vcl.Units.Windows.GWL_WNDPROC, cxContainer.FOldWndProc);
      return new System.IntPtr(1);
    }

    internal static void HookWindowProc([Borland.Vcl.THandle] System.IntPtr AWnd)
    {
      // The old procedure is saved before the swap so that WndProc can restore it; the delegate is
      // kept in a static field so it stays reachable while installed.
      cxContainer.FOldWndProc = Borland.Vcl.Units.Windows.GetWindowLong(AWnd, Borland.Vcl.Units.Windows.GWL_WNDPROC);
      cxContainer.WndProcDelegate = new TFNWndProc(cxContainer.WndProc);
      Borland.Vcl.Units.Windows.SetWindowLong(AWnd, Borland.Vcl.Units.Windows.GWL_WNDPROC, cxContainer.WndProcDelegate);
    }

    /// <summary>
    /// Thread mouse hook that only acts while at least one popup is visible and the code is
    /// HC_ACTION.
    /// </summary>
    [return: Borland.Vcl.THandle]
    internal static System.IntPtr ApplicationMouseMsgHookProc(int code, [Borland.Vcl.THandle] System.IntPtr wparam, [Borland.Vcl.THandle] System.IntPtr lparam)
    {
      MessageParams AParam = new MessageParams();
      AParam.lparam = lparam;
      AParam.wparam = wparam;
      if ((cxContainer.FVisiblePopupWindowList.Count > 0) && (code == Borland.Vcl.Units.Windows.HC_ACTION))
      {
        int message = AParam.wparam.ToInt32();
        switch (message)
        {
          case 0x00A1:
          case 0x00A3:
          case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN:
          case Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK:
            // For the four listed button messages the hook structure is read from lparam to learn
            // the target window, and popups outside it are closed.
            tagMOUSEHOOKSTRUCT hookStruct = (tagMOUSEHOOKSTRUCT) Marshal.PtrToStructure(AParam.lparam, typeof(tagMOUSEHOOKSTRUCT));
            // When ClosePopupsOutside returns false the hook returns 1, and a nonzero return from
            // a mouse hook keeps the message from reaching its target window.
            if (!cxContainer.ClosePopupsOutside(ref AParam, hookStruct.hwnd))
              return new System.IntPtr(1);
            break;
        }
      }
      // Every other case is passed down the hook chain unchanged.
      return Borland.Vcl.Units.Windows.CallNextHookEx(cxContainer.FApplicationMouseMsgHook, code, AParam.wparam, AParam.lparam);
    }

    public static void Initialize()
    {
      // Reads the scroll bar setting before anything below can depend on it.
      cxContainer.SetUsecxScrollBars();
      Borland.Vcl.Units.Classes.StartClassGroup(TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
      Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxStyleController.TcxStyleControllerClass.Instance, TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
      // The popup list is created before the hooks are installed, because the hook procedures read
      // its Count from their first call.
      cxContainer.FVisiblePopupWindowList = new TList();
      // The three hooks are thread-local to the calling thread; their handles are stored so each
      // hook procedure can pass itself to CallNextHookEx.
      cxContainer.FApplicationCallWndProcHook = Borland.Vcl.Units.Windows.SetWindowsHookEx(Borland.Vcl.Units.Windows.WH_CALLWNDPROC, cxContainer.ApplicationCallWndProcHookDelegate, System.IntPtr.Zero, Borland.Vcl.Units.Windows.GetCurrentThreadId());
      cxContainer.FApplicationGetMessageMsgHook = Borland.Vcl.Units.Windows.SetWindowsHookEx(Borland.Vcl.Units.Windows.WH_GETMESSAGE, cxContainer.ApplicationGetMessageMsgHookDelegate, System.IntPtr.Zero, Borland.Vcl.Units.Windows.GetCurrentThreadId());
      cxContainer.FApplicationMouseMsgHook = Borland.Vcl.Units.Windows.SetWindowsHookEx(Borland.Vcl.Units.Windows.WH_MOUSE, cxContainer.ApplicationMouseMsgHookDelegate, System.IntPtr.Zero, Borland.Vcl.Units.Windows.GetCurrentThreadId());
      cxContainer.FScreenCanvas = new TcxScreenCanvas();
      // Installs GetPopupOwnerControl as the cxControls callback for the parent window used in
      // docking.
      cxControls.Units.cxControls.cxGetParentWndForDocking = new TcxGetParentWndForDockingFunc(cxContainer.GetPopupOwnerControl);
      // Created last and not on demand: its own styles ask for the default controller while it is
      // built, and must find none.
      cxContainer.cxContainerDefaultStyleController = new TcxStyleController(null);
    }

    internal static LongBool GetScrollBarInfo([Borland.Vcl.THandle] System.IntPtr hwnd, int idObject, ref TcxScrollBarInfo psbi) => Borland.Vcl.Units.Windows.GetScrollBarInfo(hwnd, idObject, ref psbi);
  }
}
