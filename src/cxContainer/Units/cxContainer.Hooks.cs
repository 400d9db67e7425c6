using System;
using Borland.Delphi;
using Borland.Vcl;

namespace cxContainer.Units
{
  /// <summary>
  /// The unit's globals and routines that the rest of the unit calls: the default style controller,
  /// finalization, the application hooks' procedures and the window helpers they use.
  /// </summary>
  public sealed partial class cxContainer
  {
    internal static TcxStyleController cxContainerDefaultStyleController;
    internal static TcxCustomPopupWindow FBeingShownPopupWindow;

    /// <summary>
    /// Undoes Initialize: the hooks go first (they read the popup list), then the shared objects.
    /// The default controller's field is cleared before it is freed, so its styles fall back to no
    /// controller instead of the one being freed.
    /// </summary>
    public static void Finalization()
    {
      cxControls.Units.cxControls.cxGetParentWndForDocking = null;
      Unhook(ref cxContainer.FApplicationMouseMsgHook);
      Unhook(ref cxContainer.FApplicationGetMessageMsgHook);
      Unhook(ref cxContainer.FApplicationCallWndProcHook);
      TcxStyleController AController = cxContainer.cxContainerDefaultStyleController;
      cxContainer.cxContainerDefaultStyleController = null;
      if (AController != null)
        AController.Free();
      object AScreenCanvas = cxContainer.FScreenCanvas;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref AScreenCanvas);
      cxContainer.FScreenCanvas = AScreenCanvas as cxGraphics.TcxScreenCanvas;
      object AList = cxContainer.FVisiblePopupWindowList;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref AList);
      cxContainer.FVisiblePopupWindowList = AList as TList;
    }

    private static void Unhook(ref IntPtr AHook)
    {
      if (AHook != IntPtr.Zero)
        Borland.Vcl.Units.Windows.UnhookWindowsHookEx(AHook);
      AHook = IntPtr.Zero;
    }

    internal static void SetUsecxScrollBars()
    {
      cxContainer.FUsecxScrollBars = true;
    }

    [return: Borland.Vcl.THandle]
    internal static IntPtr ApplicationCallWndProcHookProc(int code, [Borland.Vcl.THandle] IntPtr wparam, [Borland.Vcl.THandle] IntPtr lparam)
    {
      return Borland.Vcl.Units.Windows.CallNextHookEx(cxContainer.FApplicationCallWndProcHook, code, wparam, lparam);
    }

    [return: Borland.Vcl.THandle]
    internal static IntPtr ApplicationGetMessageMsgHookProc(int code, [Borland.Vcl.THandle] IntPtr wparam, [Borland.Vcl.THandle] IntPtr lparam)
    {
      return Borland.Vcl.Units.Windows.CallNextHookEx(cxContainer.FApplicationGetMessageMsgHook, code, wparam, lparam);
    }

    /// <summary>
    /// A left click at AWnd closes, from the most recent down, the visible popups that do not
    /// contain AWnd; the first popup that contains it stays open with the ones below it. Returns
    /// false when the click closed a popup, so the mouse hook swallows it.
    /// </summary>
    internal static bool ClosePopupsOutside(ref MessageParams AParam, [Borland.Vcl.THandle] IntPtr AWnd)
    {
      bool Result = true;
      for (int I = cxContainer.FVisiblePopupWindowList.Count - 1; I >= 0; I--)
      {
        if (I >= cxContainer.FVisiblePopupWindowList.Count)
          continue;
        TcxCustomPopupWindow AWindow = cxContainer.FVisiblePopupWindowList.get_Items(I) as TcxCustomPopupWindow;
        if (cxContainer.HasNativeHandle(AWindow, AWnd, true))
          break;
        AWindow.CloseUp();
        Result = false;
      }
      return Result;
    }

    /// <summary>The top-level window that holds AWnd.</summary>
    [return: Borland.Vcl.THandle]
    internal static IntPtr GetTopLevelParent([Borland.Vcl.THandle] IntPtr AWnd)
    {
      IntPtr Result = AWnd;
      while ((Result != IntPtr.Zero) && cxControls.Units.cxControls.IsChildClassWindow(Result))
        Result = Borland.Vcl.Units.Windows.GetParent(Result);
      return Result;
    }

    /// <summary>The VCL form whose window is AFormHandle, and its FormStyle.</summary>
    internal static bool TryFindForm([Borland.Vcl.THandle] IntPtr AFormHandle, out TCustomForm AForm, out TFormStyle AFormStyle)
    {
      AForm = Borland.Vcl.Units.Controls.FindControl(AFormHandle) as TCustomForm;
      AFormStyle = AForm != null ? AForm.FormStyle : TFormStyle.fsNormal;
      return AForm != null;
    }

    /// <summary>
    /// AChild lies inside AParent: a descendant window of it, or a window of a visible popup that
    /// belongs to it.
    /// </summary>
    internal static bool IsChildWindow(TWinControl AParent, [Borland.Vcl.THandle] IntPtr AChild)
    {
      ChildHandleHolder AData = new ChildHandleHolder();
      AData.AChildHandle = AChild;
      return cxContainer.IsChildOfParentHandle(ref AData, AParent) || cxContainer.ContainsChildHandle(ref AData, AParent);
    }

    /// <summary>
    /// For docking, a visible popup's window stands for its owner control's window.
    /// </summary>
    [return: Borland.Vcl.THandle]
    internal static IntPtr GetPopupOwnerControl([Borland.Vcl.THandle] IntPtr AWnd)
    {
      for (int I = 0; I < cxContainer.FVisiblePopupWindowList.Count; I++)
      {
        TcxCustomPopupWindow AWindow = cxContainer.FVisiblePopupWindowList.get_Items(I) as TcxCustomPopupWindow;
        if (AWindow.HandleAllocated() && (AWindow.Handle == AWnd) && (AWindow.OwnerControl != null) && AWindow.OwnerControl.HandleAllocated())
          return AWindow.OwnerControl.Handle;
      }
      return AWnd;
    }
  }
}
