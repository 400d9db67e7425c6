/*
 * Adds to a VCL custom control a pair of managed scroll bars with a size grip, a look-and-feel
 * border, its own drag-and-drop state machine, middle-button panning and popup-menu and
 * mouse-capture bookkeeping. Windows and VCL messages enter through the message-method handlers
 * and WndProc and are turned into calls on virtual hooks (Scroll, BoundsChanged, FocusChanged,
 * ColorChanged and others) that descendants override. Drag-and-drop moves from none through
 * starting to in process: MouseDown asks StartDragAndDrop, MouseMove promotes and drives it, and
 * MouseUp, Escape or WM_CANCELMODE end it through FinishDragAndDrop. Scroll-bar layout flows from
 * BoundsChanged into UpdateScrollBars, which asks InitScrollBarsParameters (through
 * SetScrollBarInfo) for data until bar visibility settles, then positions the bars and grip.
 * Descendants must call LockScrollBars and UnlockScrollBars in pairs to defer that work.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using System.Reflection.Emit;
namespace cxControls {
[Borland.Delphi.TUnitNameAttribute("cxControls")]
public partial class TcxControl : Borland.Vcl.TCustomControl, cxLookAndFeels.IcxLookAndFeelContainer {
  
  /// <summary>
  /// Screen canvas used only while no window handle exists; GetActiveCanvas creates it lazily and
  /// frees it once a handle is available.
  /// </summary>
  internal cxGraphics.TcxCanvas FActiveCanvas;
  internal TcxControlBorderStyle FBorderStyle;
  /// <summary>
  /// Set only inside CalculateScrollBarsParams; while true, the visibility getters report the
  /// pending Data.Visible instead of the bars' real Visible.
  /// </summary>
  internal  bool FCalculatingScrollBarsParams;
  internal cxGraphics.TcxCanvas FCanvas;
  /// <summary>
  /// Cursor that GetCursor returns by default; UpdateCursorOnMouseMove saves and restores it so
  /// per-position cursors do not overwrite it.
  /// </summary>
  internal Borland.Vcl.TCursor FDefaultCursor;
  internal TcxDragAndDropObject FDragAndDropObject;
  /// <summary>
  /// Screen cursor saved by BeginDragAndDrop and put back by EndDragAndDrop.
  /// </summary>
  internal Borland.Vcl.TCursor FDragAndDropPrevCursor;
  internal TcxDragAndDropState FDragAndDropState;
  internal TcxDragImageList FDragImages;
  /// <summary>
  /// Reentrancy guard for FinishDragAndDrop; while set, SetDragAndDropState does not call
  /// DoCancelMode when the state drops to none.
  /// </summary>
  internal  bool FFinishingDragAndDrop;
  internal  bool FFocusOnClick;
  internal Borland.Vcl.IInterfaceList FFontListenerList;
  internal TcxControlScrollBar FHScrollBar;
  /// <summary>
  /// Visibility of each bar captured by the outermost UpdateScrollBars call, so nested calls can
  /// detect that the bars have flipped back to where they started.
  /// </summary>
  internal  bool FInitialHScrollBarVisible;
  internal  bool FInitialVScrollBarVisible;
  /// <summary>
  /// Set by a nested UpdateScrollBars once the visibility has settled, so deeper nested calls skip
  /// recalculation; the outermost call clears it on exit.
  /// </summary>
  internal  bool FIsInitialScrollBarsParams;
  internal TcxKeys FKeys;
  /// <summary>
  /// True from a mouse down that left the control capturing the mouse until the next mouse up or
  /// cancel mode; GetDesignHitTest reads it.
  /// </summary>
  internal  bool FMouseButtonPressed;
  /// <summary>
  /// Object that currently owns the mouse capture; a non-null value keeps MouseCapture on, and the
  /// replaced object is sent DoCancelMode if it supports IcxMouseCaptureObject.
  /// </summary>
  internal System.Object FMouseCaptureObject;
  internal Borland.Vcl.TPoint FMouseDownPos;
  /// <summary>
  /// Either a TPopupMenu or a component supporting IcxPopupMenu; SetPopupMenu turns any other value
  /// into null.
  /// </summary>
  internal System.ComponentModel.Component FPopupMenu;
  internal Borland.Vcl.TScrollStyle FScrollBars;
  /// <summary>
  /// Nesting depth of LockScrollBars; while above zero, UpdateScrollBars only records that an
  /// update is owed in FScrollBarsUpdateNeeded.
  /// </summary>
  internal int FScrollBarsLockCount;
  internal bool FScrollBarsUpdateNeeded;
  internal TcxSizeGrip FSizeGrip;
  /// <summary>
  /// True while UpdateScrollBars runs; nested calls made through BoundsChanged see it and keep the
  /// initial visibility recorded by the outer call.
  /// </summary>
  internal  bool FUpdatingScrollBars;
  internal TcxControlScrollBar FVScrollBar;
  /// <summary>
  /// Explicit bounds for layout; when empty, GetBounds falls back to the client rectangle or to
  /// 0,0,Width,Height.
  /// </summary>
  protected internal Borland.Vcl.TRect FBounds;
  internal cxLookAndFeels.TcxLookAndFeel FLookAndFeel;
  /// <summary>
  /// Factory for the drag-and-drop object; null means the default TcxDragAndDropObject factory is
  /// used.
  /// </summary>
  internal TcxDragAndDropObject.DragAndDropObjectFactory FDragAndDropObjectClass;
  
  /// <summary>
  /// Returns the control's own canvas once a handle exists and frees the screen canvas at that
  /// point; before that it hands out one lazily created screen canvas, so callers can measure
  /// before the window is created.
  /// </summary>
  internal cxGraphics.TcxCanvas GetActiveCanvas() {
    cxGraphics.TcxCanvas result;
    if (HandleAllocated()) {
      if (FActiveCanvas != null) {
        object tempObj = FActiveCanvas;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObj);
        FActiveCanvas = tempObj as cxGraphics.TcxCanvas;
      }
      result = Canvas;
    }
    else {
      if (FActiveCanvas == null) {
        FActiveCanvas = new cxGraphics.TcxScreenCanvas();
      }
      result = FActiveCanvas;
    }
    return result;
  }
  
  /// <summary>
  /// Creates the drag-and-drop object on first use through the configured factory;
  /// FinishDragAndDrop frees it, so each operation starts with a fresh object.
  /// </summary>
  internal TcxDragAndDropObject GetDragAndDropObject() {
    if (FDragAndDropObject == null) {
      FDragAndDropObject = GetDragAndDropObjectClass().CreateInstance(this) as TcxDragAndDropObject;
    }
    TcxDragAndDropObject result = FDragAndDropObject;
    return result;
  }
  
  /// <summary>
  /// Reports false whenever the control needs no scroll bars; during a parameter calculation it
  /// reports the pending data so InitScrollBarsParameters sees its own decisions.
  /// </summary>
  internal bool GetHScrollBarVisible() {
    bool result;
    if (NeedsScrollBars()) {
      if (FCalculatingScrollBarsParams) {
        result = FHScrollBar.Data.Visible;
      }
      else {
        result = FHScrollBar.Visible;
      }
    }
    else {
      result = false;
    }
    return result;
  }
  
  internal bool GetIsCopyDragDrop() {
    System.Boolean result = cxControls.Units.cxControls.IsCtrlPressed();
    return result;
  }
  
  internal bool GetIsDestroying() {
    // Tests the csDesigning-style component state bits; here csDestroying, set while the component
    // is being torn down.
    bool result = ((int)(Borland.Vcl.TComponentHelper.get_ComponentState(this)) & (int)(Borland.Vcl.TComponentState.csDestroying)) != 0;
    return result;
  }
  
  internal bool GetIsLoading() {
    bool result = ((int)(Borland.Vcl.TComponentHelper.get_ComponentState(this)) & (int)(Borland.Vcl.TComponentState.csLoading)) != 0;
    return result;
  }
  
  internal bool GetVScrollBarVisible() {
    bool result;
    if (NeedsScrollBars()) {
      if (FCalculatingScrollBarsParams) {
        result = FVScrollBar.Data.Visible;
      }
      else {
        result = FVScrollBar.Visible;
      }
    }
    else {
      result = false;
    }
    return result;
  }
  
  /// <summary>
  /// Border width feeds ClientBounds and the scroll-bar layout, so a change re-runs BoundsChanged;
  /// assigning the same value does nothing.
  /// </summary>
  internal void SetBorderStyle(TcxControlBorderStyle Value) {
    if (FBorderStyle != Value) {
      FBorderStyle = Value;
      BoundsChanged();
    }
  }
  
  /// <summary>
  /// Dropping to ddsNone from outside FinishDragAndDrop also cancels the mouse state through
  /// DoCancelMode; inside FinishDragAndDrop that step is suppressed by FFinishingDragAndDrop.
  /// </summary>
  internal void SetDragAndDropState(TcxDragAndDropState Value) {
    if (FDragAndDropState != Value) {
      FDragAndDropState = Value;
      if (((Value) == (TcxDragAndDropState.ddsNone)) && (!FFinishingDragAndDrop)) {
        DoCancelMode();
      }
    }
  }
  
  internal void SetLookAndFeel(cxLookAndFeels.TcxLookAndFeel Value) {
    // Copies the settings of Value into the owned look-and-feel object instead of replacing it, so
    // the OnChanged handler wired in the constructor stays attached.
    LookAndFeel.Assign(Value);
  }
  
  internal void SetKeys(TcxKeys Value) {
    if (FKeys != Value) {
      FKeys = Value;
    }
  }
  
  /// <summary>
  /// Switching capture owners first cancels the previous owner, then ties MouseCapture to whether
  /// any owner remains.
  /// </summary>
  internal void SetMouseCaptureObject(object Value) {
    if (!System.Object.Equals(FMouseCaptureObject, Value)) {
      bool OldValue;
      if (FMouseCaptureObject != null) {
        {
          object CaptureIntf;
          if (Borland.Vcl.Units.SysUtils.Supports(FMouseCaptureObject, typeof(IcxMouseCaptureObject).TypeHandle, out CaptureIntf)) {
            (CaptureIntf as IcxMouseCaptureObject).DoCancelMode();
          }
        }
      }
      FMouseCaptureObject = Value;
      OldValue = base.MouseCapture;
      base.MouseCapture = FMouseCaptureObject != null;
      // When capture is released while a drag is only starting, the pending drag is cancelled
      // synchronously through the WM_CANCELMODE handler, which calls FinishDragAndDrop(false).
      if ((OldValue && !base.MouseCapture) && ((DragAndDropState) == (TcxDragAndDropState.ddsStarting))) {
        base.Perform(Borland.Vcl.Units.Messages.WM_CANCELMODE, System.IntPtr.Zero, System.IntPtr.Zero);
      }
    }
  }
  
  /// <summary>
  /// Accepts a TPopupMenu or a component supporting IcxPopupMenu; anything else is stored as null.
  /// Free notification is moved from the old menu to the new one, so Notification can clear the
  /// reference when the menu is destroyed.
  /// </summary>
  internal void SetPopupMenu(System.ComponentModel.Component Value) {
    if ((Value != null) && (!(Value is Borland.Vcl.TPopupMenu))) {
      {
        object MenuIntf;
        if (!Borland.Vcl.Units.SysUtils.Supports(Value, typeof(IcxPopupMenu).TypeHandle, out MenuIntf)) {
          Value = null;
        }
      }
    }
    if (!System.Object.Equals(FPopupMenu, Value)) {
      if (FPopupMenu != null) {
        Borland.Vcl.TComponentHelper.RemoveFreeNotification(FPopupMenu, this);
      }
      FPopupMenu = Value;
      if (FPopupMenu != null) {
        Borland.Vcl.TComponentHelper.FreeNotification(FPopupMenu, this);
      }
    }
  }
  
  internal void SetScrollBars(Borland.Vcl.TScrollStyle Value) {
    if (FScrollBars != Value) {
      FScrollBars = Value;
      BoundsChanged();
    }
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_CANCELMODE)]
  public virtual void WMCancelMode(ref Borland.Vcl.TWMNoParams Message) {
    base.WMCancelMode(ref Message);
    FinishDragAndDrop(false);
    DoCancelMode();
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
  public virtual void WMEraseBkgnd(ref Borland.Vcl.TWMEraseBkgnd Message) {
    if (HasBackground()) {
      base.WMEraseBkgnd(ref Message);
    }
    else {
      Message.Result = 1;
    }
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_GETDLGCODE)]
  public virtual void WMGetDlgCode(ref Borland.Vcl.TWMNoParams Message) {
    int Result = 0;
    // Walks every TcxKey value from kAll to kTab; the bit for a key is 1 shifted by its ordinal,
    // matching how TcxKeys flags are tested.
    for (TcxKey Key = TcxKey.kAll; Key <= TcxKey.kTab; Key++) {
      if (((FKeys & (TcxKeys)(1 << (int)Key)) !=  (TcxKeys)0) && ((Key != TcxKey.kTab) || (Borland.Vcl.Units.Windows.GetAsyncKeyState(Borland.Vcl.Units.Windows.VK_CONTROL) >= 0))) {
        Result = Result + DialogCodeTable.DlgCodes[(int)Key];
      }
    }
    Message.Result = (nint)Result;
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_NCCALCSIZE)]
  public virtual void WMNCCalcSize(ref Borland.Vcl.TWMNCCalcSize Message) {
    base.WMNCCalcSize(ref Message);
    // The size-change notice is posted rather than sent so CMNCSizeChanged runs after the
    // non-client recalculation has finished.
    Borland.Vcl.Units.Windows.PostMessage(base.Handle, cxControls.Units.cxControls.CM_NCSIZECHANGED, System.IntPtr.Zero, System.IntPtr.Zero);
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_PAINT)]
  public virtual void WMPaint(ref Borland.Vcl.TWMPaint Message) {
    // The drag image is hidden around the paint so the control does not paint over it or leave
    // stale pixels behind.
    HideDragImage();
    base.WMPaint(ref Message);
    ShowDragImage();
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_SETCURSOR)]
  public virtual void WMSetCursor(ref Borland.Vcl.TWMSetCursor Message) {
    Borland.Vcl.TPoint CursorPos = ScreenToClient(cxControls.Units.cxControls.GetMouseCursorPos());
    if (IsDesigning && ((DragAndDropState) == (TcxDragAndDropState.ddsNone)) && GetDesignHitTest(CursorPos.X, CursorPos.Y, Borland.Vcl.TShiftState.ssLeft)) {
      Borland.Vcl.Units.Windows.SetCursor(Borland.Vcl.Units.Forms.Screen.Cursors[(int)GetCursor(CursorPos.X, CursorPos.Y)]);
    }
    else {
      base.WMSetCursor(ref Message);
    }
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_COLORCHANGED)]
  public virtual void CMColorChanged(ref Borland.Vcl.TMessage Message) {
    // ColorChanged runs before the inherited handler; font, text and visibility hooks run after
    // theirs.
    ColorChanged();
    base.CMColorChanged(ref Message);
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_CURSORCHANGED)]
  public virtual void CMCursorChanged(ref Borland.Vcl.TMessage Message) {
    CursorChanged();
    base.CMCursorChanged(ref Message);
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
  public virtual void CMFontChanged(ref Borland.Vcl.TMessage Message) {
    base.CMFontChanged(ref Message);
    FontChanged();
  }
  [Borland.Delphi.MessageMethodAttribute(cxControls.Units.cxControls.CM_NCSIZECHANGED)]
  public virtual void CMNCSizeChanged(ref Borland.Vcl.TMessage Message) {
    if (NeedsScrollBars()) {
      int NewVScrollBarWidth;
      int NewHScrollBarHeight;
      NewHScrollBarHeight = Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CYHSCROLL);
      NewVScrollBarWidth = Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL);
      if ((FHScrollBar.Height != NewHScrollBarHeight) || (FVScrollBar.Width != NewVScrollBarWidth)) {
        FHScrollBar.Height = NewHScrollBarHeight;
        FVScrollBar.Width = NewVScrollBarWidth;
        BoundsChanged();
      }
    }
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_MOUSEENTER)]
  public virtual void CMMouseEnter(ref Borland.Vcl.TMessage Message) {
    base.CMMouseEnter(ref Message);
    MouseEnter(null);
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_MOUSELEAVE)]
  public virtual void CMMouseLeave(ref Borland.Vcl.TMessage Message) {
    base.CMMouseLeave(ref Message);
    MouseLeave(null);
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
  public virtual void CMTextChanged(ref Borland.Vcl.TMessage Message) {
    base.CMTextChanged(ref Message);
    TextChanged();
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_VISIBLECHANGED)]
  public virtual void CMVisibleChanged(ref Borland.Vcl.TMessage Message) {
    base.CMVisibleChanged(ref Message);
    VisibleChanged();
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CN_KEYDOWN)]
  public virtual void CNKeyDown(ref Borland.Vcl.TWMKey Message) {
    // A key that is a shortcut of a popup menu of this control or a TcxControl parent is reported
    // handled so the menu item can run.
    if (IsMenuKey(ref Message)) {
      Message.Result = 1;
    }
    else {
      // Escape during drag-and-drop is sent straight to the window as WM_KEYDOWN, so KeyDown can
      // end the drag, and the key is reported handled.
      if (((DragAndDropState) != (TcxDragAndDropState.ddsNone)) && (Message.CharCode == Borland.Vcl.Units.Windows.VK_ESCAPE)) {
        Borland.Vcl.Units.Windows.SendMessage(base.Handle, Borland.Vcl.Units.Messages.WM_KEYDOWN, (System.IntPtr)Message.CharCode, Message.KeyData);
        Message.Result = 1;
      }
      else {
        base.CNKeyDown(ref Message);
      }
    }
  }
  [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CN_SYSKEYDOWN)]
  public virtual void CNSysKeyDown(ref Borland.Vcl.TWMKey Message) {
    if (IsMenuKey(ref Message)) {
      Message.Result = 1;
    }
    else {
      base.CNSysKeyDown(ref Message);
    }
  }
  /// <summary>
  /// Descendant overrides of HasDragImages, NeedsScrollBars and MayFocus are called here before any
  /// descendant constructor body has run, so they must not depend on descendant fields.
  /// </summary>
  public TcxControl(System.ComponentModel.Component AOwner) : base(AOwner) {
    if (HasDragImages()) {
      base.ControlStyle = base.ControlStyle | Borland.Vcl.TControlStyle.csDisplayDragImage;
    }
    // TcxCanvas wraps the inherited VCL canvas, so drawing through Canvas reaches the same device
    // context.
    FCanvas = new cxGraphics.TcxCanvas(base.Canvas);
    FDefaultCursor = base.Cursor;
    FFocusOnClick = true;
    FFontListenerList = new Borland.Vcl.TInterfaceList();
    FLookAndFeel = new cxLookAndFeels.TcxLookAndFeel(this);
    FLookAndFeel.set_OnChanged(new cxLookAndFeels.TcxLookAndFeelChangedEvent(LookAndFeelChanged));
    FScrollBars = Borland.Vcl.TScrollStyle.ssBoth;
    CreateScrollBars();
    base.TabStop = MayFocus();
    // FLastParentBackground is set to the same value as ParentBackground so WndProc does not fire
    // ParentBackgroundChanged on the first paint.
    FLastParentBackground = true;
    ParentBackground = true;
  }
  
  public override void Destroy() {
    // Guarded by Disposed_ so a second Destroy call does nothing.
    if (!Disposed_) {
      // Ends any VCL drag first, then tears down the scroll bars while the control is still
      // intact.
      base.EndDrag(false);
      DestroyScrollBars();
      FFontListenerList = null;
      object tempObj = FActiveCanvas;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObj);
      FActiveCanvas = tempObj as cxGraphics.TcxCanvas;
      FCanvas.Free();
      object lookAndFeelObj = FLookAndFeel;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref lookAndFeelObj);
      FLookAndFeel = lookAndFeelObj as cxLookAndFeels.TcxLookAndFeel;
      // Clears the object links registered for this control through cxAddObjectLink before the
      // inherited destruction runs.
      cxClasses.Units.cxClasses.cxClearObjectLinks(this);
      base.Destroy();
      Disposed_ = true;
    }
  }
  
  internal void CreateScrollBars() {
    // Scroll bars and size grip are created without a parent; InitControl parents them after the
    // window exists. The control also registers with the settings controller, and
    // DestroyScrollBars unregisters it.
    if (NeedsScrollBars()) {
      FHScrollBar = new TcxControlScrollBar(this);
      FHScrollBar.Kind = Borland.Vcl.TScrollBarKind.sbHorizontal;
      FHScrollBar.set_OnScroll(new Borland.Vcl.TScrollEvent(ScrollEvent));
      FVScrollBar = new TcxControlScrollBar(this);
      FVScrollBar.Kind = Borland.Vcl.TScrollBarKind.sbVertical;
      FVScrollBar.set_OnScroll(new Borland.Vcl.TScrollEvent(ScrollEvent));
      FSizeGrip = new TcxSizeGrip(this);
      cxControls.Units.cxControls.cxSettingsController().AddListener(this);
    }
  }
  
  internal void DestroyScrollBars() {
    if (NeedsScrollBars()) {
      cxControls.Units.cxControls.cxSettingsController().RemoveListener(this);
      FSizeGrip.Free();
      FVScrollBar.Free();
      FHScrollBar.Free();
    }
  }
  
  internal void ScrollEvent(System.Object Sender, Borland.Vcl.TScrollCode ScrollCode, ref int ScrollPos) {
    // Both bars share this handler; the sender's Kind selects the axis passed to Scroll.
    Scroll((Sender as TcxControlScrollBar).Kind, ScrollCode, ref ScrollPos);
  }
  
  protected internal override void CreateParams(ref Borland.Vcl.TCreateParams Params) {
    base.CreateParams(ref Params);
    // WS_CLIPCHILDREN keeps the control's own painting out of the areas of its child scroll bars
    // and size grip.
    Params.Style = Params.Style | Borland.Vcl.Units.Windows.WS_CLIPCHILDREN;
  }
  
  protected internal override void CreateWnd() {
    base.CreateWnd();
    // Internal controls can only be parented once a window handle exists, so InitControl runs
    // after the inherited window creation.
    InitControl();
  }
  
  protected internal override void Resize() {
    base.Resize();
    BoundsChanged();
  }
  
  protected internal override void WndProc(ref Borland.Vcl.TMessage Message) {
    // The link lets the code after dispatch detect that a handler destroyed the control; every
    // later step checks Link.Ref first.
    cxClasses.TcxObjectLink Link = cxClasses.Units.cxClasses.cxAddObjectLink(this);
    try {
      if ((Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDOWN) || (Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK)) {
        if (!base.Dragging()) {
          // Left-button down or double-click is taken over when the designer hit test claims it at
          // design time, or at run time in automatic drag mode; automatic drag is then started by
          // AfterMouseDown once DragDetect reports a real drag.
          if ((IsDesigning && GetDesignHitTest(GetMessagePoint(ref Message, this).X, GetMessagePoint(ref Message, this).Y, Borland.Vcl.TShiftState.ssLeft)) || (!IsDesigning && ((DragMode) == (Borland.Vcl.TDragMode.dmAutomatic)))) {
            Borland.Vcl.TWMMouse MouseMsg = new Borland.Vcl.TWMMouse(Message);
            if (!base.IsControlMouseMsg(ref MouseMsg)) {
              // csLButtonDown is set only for the duration of the direct Dispatch, mirroring the
              // state the inherited handling would keep for the button.
              base.ControlState = base.ControlState | Borland.Vcl.TControlState.csLButtonDown;
              {
                System.Object MessageObj = Message;
                base.Dispatch(ref MessageObj);
                Message = MessageObj as Borland.Vcl.TMessage;
              }
              base.ControlState = base.ControlState & (~(Borland.Vcl.TControlState.csLButtonDown));
            }
            // This return still runs the finally block, so focus, background and
            // AfterMouseDownDispatch handling also apply to the taken-over messages.
            return;
          }
        }
      }
      base.WndProc(ref Message);
    }
    finally {
      if (Link.Ref != null) {
        switch (Message.Msg) {
          case Borland.Vcl.Units.Messages.WM_SETFOCUS:
          case Borland.Vcl.Units.Messages.WM_KILLFOCUS:
            FocusChanged();
            break;
          case Borland.Vcl.Units.Messages.WM_PAINT:
            // Parent-background changes are detected lazily at paint time by comparing with the
            // last value seen.
            if (ParentBackground != FLastParentBackground) {
              FLastParentBackground = ParentBackground;
              ParentBackgroundChanged();
            }
            break;
        }
        // Runs after the message has been fully handled, so AfterMouseDown sees the capture and
        // state that MouseDown left behind.
        AfterMouseDownDispatch(this, ref Message);
      }
      cxClasses.Units.cxClasses.cxRemoveObjectLink(Link);
    }
  }

  
  protected internal override void DoContextPopup(Borland.Vcl.TPoint MousePos, ref bool Handled) {
    base.DoContextPopup(MousePos, ref Handled);
    if (!Handled) {
      Borland.Vcl.TPoint P;
      // A position of (-1,-1) marks a context menu raised from the keyboard; the menu is then
      // shown at the client origin.
      if ((MousePos.X == -1) && (MousePos.Y == -1)) {
        P = base.ClientToScreen(Borland.Vcl.Units.Types.Point(0, 0));
      }
      else {
        P = base.ClientToScreen(MousePos);
      }
      Handled = DoShowPopupMenu(PopupMenu, P.X, P.Y);
    }
  }
  
  /// <summary>
  /// When the inherited handling ignores the wheel, each wheel event scrolls by the system's
  /// wheel-lines count, for example 3 ScrollContent calls per event with the default setting; only
  /// the sign of WheelDelta picks the direction, not its size.
  /// </summary>
  protected internal override bool DoMouseWheel(Borland.Vcl.TShiftState Shift, int WheelDelta, Borland.Vcl.TPoint MousePos) {
    bool result;
    bool Handled;
    int I;
    Handled = base.DoMouseWheel(Shift, WheelDelta, MousePos);
    if (!Handled && ((MouseWheelScrollingKind) != (TcxMouseWheelScrollingKind.mwskNone))) {
      int LineCount = Borland.Vcl.Units.Controls.Mouse.WheelScrollLines;
      for (I = 0; I < LineCount; I++) {
        // The direction table is indexed by axis (1 for vertical) and by sign (1 for a negative
        // delta).
        ScrollContent(ScrollDirectionTable.ADirections[((MouseWheelScrollingKind) == (TcxMouseWheelScrollingKind.mwskVertical))?1:0, ((WheelDelta) < (0))?1:0]);
      }
      Handled = true;
    }
    result = Handled;
    return result;
  }
  
  protected internal virtual bool DoShowPopupMenu(System.ComponentModel.Component AMenu, int X, int Y) {
    System.Boolean result = cxControls.Units.cxControls.ShowPopupMenu(this, AMenu, X, Y);
    return result;
  }
  
  /// <summary>
  /// Only a real TPopupMenu is exposed to the VCL; a component that merely supports IcxPopupMenu is
  /// shown through DoShowPopupMenu instead.
  /// </summary>
  protected internal override Borland.Vcl.TPopupMenu GetPopupMenu() {
    Borland.Vcl.TPopupMenu result;
    if (FPopupMenu is Borland.Vcl.TPopupMenu) {
      result = FPopupMenu as Borland.Vcl.TPopupMenu;
    }
    else {
      result = null;
    }
    return result;
  }
  
  /// <summary>
  /// Walks from this control up through every parent; non-cx parents are skipped but the walk
  /// continues past them. Always false at design time.
  /// </summary>
  protected internal bool IsMenuKey(ref Borland.Vcl.TWMKey Message) {
    bool result;
    Borland.Vcl.TWinControl Control;
    result = false;
    if (!IsDesigning) {
      Control = this;
      do {
        if ((Control is TcxControl) && cxControls.Units.cxControls.IsPopupMenuShortCut((Control as TcxControl).PopupMenu, ref Message)) {
          result = true;
          break;
        }
        Control = Control.Parent;
      } while (!(Control == null));
    }
    return result;
  }
  
  protected internal override void KeyDown(ref ushort Key, Borland.Vcl.TShiftState Shift) {
    if (Key == Borland.Vcl.Units.Windows.VK_ESCAPE) {
      // Escape ends any drag-and-drop without accepting it before the key reaches the inherited
      // handler.
      FinishDragAndDrop(false);
    }
    base.KeyDown(ref Key, Shift);
  }
  
  /// <summary>
  /// At design time, reports a change to the designer only when this control and every parent up
  /// the chain pass IsComponentNotBusy; the walk stops at the first busy one.
  /// </summary>
  protected internal void Modified() {
    if (IsDesigning) {
      bool IsControlModified;
      Borland.Vcl.TWinControl Control;
      IsControlModified = false;
      Control = this;
      if (Control != null) {
        do {
          IsControlModified = IsComponentNotBusy(Control);
          if (!IsControlModified) {
            break;
          }
          Control = Control.Parent;
        } while (!(Control == null));
      }
      if (IsControlModified) {
        cxControls.Units.cxControls.SetDesignerModified(this);
      }
    }
  }
  
  /// <summary>
  /// Order matters: focus first, then the drag-and-drop start decision, then BeforeMouseDown, then
  /// the inherited OnMouseDown. Each step may destroy the control, hence the link checks between
  /// them.
  /// </summary>
  protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
    MouseEventState MouseInfo = new MouseEventState();
    MouseInfo.Y = Y;
    MouseInfo.X = X;
    MouseInfo.Shift = Shift;
    MouseInfo.Button = Button;
    // Stored before anything else so IsMouseInPressedArea can measure later movement from this
    // point.
    FMouseDownPos = Borland.Vcl.Units.Types.Point(MouseInfo.X, MouseInfo.Y);
    cxClasses.TcxObjectLink Link = cxClasses.Units.cxClasses.cxAddObjectLink(this);
    try {
      // Double clicks never move the focus.
      if (CanFocusOnClick(MouseInfo.X, MouseInfo.Y) && (((int)(MouseInfo.Shift) & (int)(Borland.Vcl.TShiftState.ssDouble)) == 0)) {
        this.SetFocus();
        if (Link.Ref == null) {
          return;
        }
        // If the form already lists this control as active but the window lacks focus, the Win32
        // focus is set directly.
        if ((Borland.Vcl.Units.Forms.GetParentForm(this, true) != null) && System.Object.Equals(Borland.Vcl.Units.Forms.GetParentForm(this, true).ActiveControl, this) && !IsFocused) {
          Borland.Vcl.Units.Windows.SetFocus(base.Handle);
        }
        // A click that could not take the focus aborts here unless the descendant allows dragging
        // without focus; capture is dropped so later moves are not delivered here.
        if (!IsFocused && !AllowDragAndDropWithoutFocus()) {
          base.MouseCapture = false;
          return;
        }
      }
      StartDragOnMouseDown(this, ref MouseInfo);
      if (Link.Ref == null) {
        return;
      }
      BeforeMouseDown(MouseInfo.Button, MouseInfo.Shift, MouseInfo.X, MouseInfo.Y);
      if (Link.Ref == null) {
        return;
      }
      base.MouseDown(MouseInfo.Button, MouseInfo.Shift, MouseInfo.X, MouseInfo.Y);
    }
    finally {
      // Records a pressed button only while the control still exists and still holds the capture.
      if ((Link.Ref != null) && base.MouseCapture) {
        FMouseButtonPressed = true;
      }
      cxClasses.Units.cxClasses.cxRemoveObjectLink(Link);
    }
  }
  
  protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
    PointCoords MousePoint = new PointCoords();
    MousePoint.Y = Y;
    MousePoint.X = X;
    // The cursor is recomputed for every position before the inherited OnMouseMove fires.
    UpdateCursorOnMouseMove(ref MousePoint, this);
    base.MouseMove(Shift, MousePoint.X, MousePoint.Y);
    // A pending drag turns into a running one once the mouse leaves the drag-detect area around
    // the mouse-down point.
    if (((DragAndDropState) == (TcxDragAndDropState.ddsStarting)) && !IsMouseInPressedArea(MousePoint.X, MousePoint.Y)) {
      BeginDragAndDrop();
    }
    if ((DragAndDropState) == (TcxDragAndDropState.ddsInProcess)) {
      bool Accepted = false;
      DragAndDrop(Borland.Vcl.Units.Types.Point(MousePoint.X, MousePoint.Y), ref Accepted);
    }
  }
  
  protected internal override void MouseUp(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
    // A mouse up ends the pressed state and any drag-and-drop, which is finished as accepted, and
    // releases the capture object.
    FMouseButtonPressed = false;
    CancelMouseOperations();
    base.MouseUp(Button, Shift, X, Y);
  }
  
  protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
    base.Notification(AComponent, Operation);
    // Clears the popup menu when the referenced menu component is being removed, so no stale
    // reference remains.
    if (((Operation) == (Borland.Vcl.TOperation.opRemove)) && System.Object.Equals(AComponent, PopupMenu)) {
      PopupMenu = null;
    }
  }
  
  protected internal override void Paint() {
    // Only the default border style draws the look-and-feel border; clipping to ClientBounds then
    // keeps descendant painting off the border and scroll-bar area.
    if (FBorderStyle == TcxControlBorderStyle.cxcbsDefault) {
      LookAndFeelPainter.DrawBorder(Canvas, Bounds);
      Canvas.IntersectClipRect(ClientBounds);
    }
    base.Paint();
  }
  
  protected internal virtual void ColorChanged() {
  }
  
  protected internal virtual void ParentBackgroundChanged() {
  }
  
  protected internal virtual void VisibleChanged() {
  }
  
  protected internal virtual void AddChildComponent(TcxControlChildComponent AComponent) {
    AComponent.Control = this;
  }
  
  protected internal virtual void RemoveChildComponent(TcxControlChildComponent AComponent) {
    AComponent.Control = null;
  }
  
  protected internal Borland.Vcl.IInterfaceList FontListenerList {
    get {
      Borland.Vcl.IInterfaceList result;
      result = FFontListenerList;
      return result;
    }
  }
  
  /// <summary>
  /// Automatic VCL drag starts only for the left button while capture is held, when CanDrag allows
  /// it and DragDetect confirms a drag; the middle button always enters panning.
  /// </summary>
  protected internal virtual void AfterMouseDown(Borland.Vcl.TMouseButton AButton, int X, int Y) {
    if (((DragMode) == (Borland.Vcl.TDragMode.dmAutomatic)) && ((AButton) == (Borland.Vcl.TMouseButton.mbLeft)) && base.MouseCapture) {
      if (!IsDesigning || AllowAutoDragAndDropAtDesignTime(X, Y, (Borland.Vcl.TShiftState)0)) {
        if (CanDrag(X, Y) && ((cxControls.Units.cxControls.DragDetect(base.Handle)) == (TcxDragDetect.ddDrag))) {
          base.BeginDrag(true, -1);
        }
      }
    }
    if ((AButton) == (Borland.Vcl.TMouseButton.mbMiddle)) {
      DoScrolling();
    }
  }
  
  /// <summary>
  /// Middle-button panning: an anchor marks where the button went down; with the mouse away from
  /// it the content scrolls towards the mouse, faster with the distance, until a button or a key
  /// goes down, the capture is lost, or the middle button comes up after the mouse has moved off
  /// the anchor.
  /// </summary>
  protected internal virtual void DoScrolling() {
    // Timer identifier and tick interval in milliseconds for the panning loop; each tick scrolls
    // Speed lines.
    const int ScrollTimerID = 1;
    const uint ScrollTimerInterval = 50;
    AutoScrollParams AInfo = new AutoScrollParams();
    AInfo.AllowHorScrolling = HScrollBarVisible;
    AInfo.AllowVerScrolling = VScrollBarVisible;
    // With neither bar visible there is nothing to pan, and no anchor window is shown.
    if (!AInfo.AllowHorScrolling && !AInfo.AllowVerScrolling) {
      return;
    }
    AInfo.AnchorPos = cxControls.Units.cxControls.GetMouseCursorPos();
    AInfo.Direction = cxClasses.TcxDirection.dirNone;
    System.IntPtr AnchorWnd = TcxControl.CreateAnchorWindow(this, ref AInfo);
    FIsScrollingContent = true;
    base.MouseCapture = true;
    Borland.Vcl.Units.Windows.SetTimer(base.Handle, (System.IntPtr)ScrollTimerID, ScrollTimerInterval, null);
    try {
      TcxControl.SetAutoScrollCursor(ref AInfo);
      Borland.Vcl.tagMSG Msg;
      // Runs a local message loop for as long as this window holds the capture; losing the capture
      // ends panning.
      while (Borland.Vcl.Units.Windows.GetCapture() == base.Handle) {
        if (Borland.Vcl.Units.Windows.PeekMessage(out Msg, System.IntPtr.Zero, 0, 0, Borland.Vcl.Units.Windows.PM_REMOVE) == 0) {
          Borland.Vcl.Units.Windows.WaitMessage();
          continue;
        }
        switch ((int)Msg.message) {
          // Mouse moves are consumed here and only steer the direction and cursor; they are not
          // dispatched to the control.
          case Borland.Vcl.Units.Messages.WM_MOUSEMOVE:
            TcxControl.UpdateAutoScrollDirection(ref AInfo, cxControls.Units.cxControls.GetMouseCursorPos());
            TcxControl.SetAutoScrollCursor(ref AInfo);
            continue;
          case Borland.Vcl.Units.Messages.WM_MBUTTONUP:
            // A middle-button release ends panning only after the mouse has once left the anchor
            // zone, so a plain click keeps panning active until another button or key.
            if (AInfo.BreakOnMouseUp) {
              return;
            }
            continue;
          case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN:
          case Borland.Vcl.Units.Messages.WM_RBUTTONDOWN:
          case Borland.Vcl.Units.Messages.WM_MBUTTONDOWN:
          case Borland.Vcl.Units.Messages.WM_KEYDOWN:
          case Borland.Vcl.Units.Messages.WM_SYSKEYDOWN:
            return;
        }
        // Only this control's own panning timer scrolls content; any other message, including
        // other timers, is translated and dispatched normally.
        if ((Msg.message == Borland.Vcl.Units.Messages.WM_TIMER) && (Msg.hwnd == base.Handle) && ((long)Msg.wParam == ScrollTimerID)) {
          for (int I = 0; I < AInfo.Speed; I++) {
            ScrollContent(AInfo.Direction);
          }
        }
        else {
          Borland.Vcl.Units.Windows.TranslateMessage(ref Msg);
          Borland.Vcl.Units.Windows.DispatchMessage(ref Msg);
        }
      }
    }
    finally {
      // Cleanup runs on every exit path, including the returns inside the loop.
      Borland.Vcl.Units.Windows.KillTimer(base.Handle, (System.IntPtr)ScrollTimerID);
      Borland.Vcl.Units.Windows.DestroyWindow(AnchorWnd);
      base.MouseCapture = false;
      FIsScrollingContent = false;
    }
  }
  
  protected internal virtual bool AllowAutoDragAndDropAtDesignTime(int X, int Y, Borland.Vcl.TShiftState Shift) {
    bool result;
    result = true;
    return result;
  }
  
  protected internal virtual bool AllowDragAndDropWithoutFocus() {
    bool result;
    result = false;
    return result;
  }
  
  /// <summary>
  /// Hook called from MouseDown after the drag-and-drop decision and before the inherited
  /// OnMouseDown.
  /// </summary>
  protected internal virtual void BeforeMouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
  }
  
  /// <summary>
  /// Every size, border or scroll-style change funnels here; descendants that override it should
  /// keep calling the inherited method so the scroll bars are re-laid out.
  /// </summary>
  protected internal virtual void BoundsChanged() {
    UpdateScrollBars();
  }
  
  protected internal virtual void BringInternalControlsToFront() {
    FHScrollBar.BringToFront();
    FVScrollBar.BringToFront();
    FSizeGrip.BringToFront();
  }
  
  protected internal virtual void CancelMouseOperations() {
    // Any running drag-and-drop is finished as accepted before the capture object is released.
    FinishDragAndDrop(true);
    MouseCaptureObject = null;
  }
  
  protected internal virtual bool CanDrag(int X, int Y) {
    bool result;
    result = (DragAndDropState) == (TcxDragAndDropState.ddsNone);
    return result;
  }
  
  protected internal virtual bool CanFocusOnClick() {
    bool result;
    int iif;
    // False at design time, when FocusOnClick is off, or when MayFocus or CanFocus refuse.
    if (IsDesigning || !FFocusOnClick || !MayFocus() || !this.CanFocus()) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  protected internal virtual bool CanFocusOnClick(int X, int Y) {
    bool result;
    result = CanFocusOnClick();
    return result;
  }
  
  protected internal virtual void CursorChanged() {
    // Keeps FDefaultCursor in step with the Cursor property whenever it changes from outside the
    // mouse-move cursor update.
    FDefaultCursor = base.Cursor;
  }
  
  protected internal virtual void DoCancelMode() {
    FMouseButtonPressed = false;
    MouseCaptureObject = null;
  }
  
  protected internal virtual void FocusChanged() {
    if (FOnFocusChanged != null) {
      FOnFocusChanged(this);
    }
  }
  
  protected internal virtual bool FocusWhenChildIsClicked(Borland.Vcl.TControl AChild) {
    bool result;
    result = CanFocusOnClick();
    return result;
  }
  
  protected internal virtual void FontChanged() {
    // The listener count is read once before the loop, then every listener is told about the new
    // font before the control repaints.
    int ListenerCount = FFontListenerList.GetCount();
    for (int I = 0; I < ListenerCount; I++) {
      (FFontListenerList.Get(I) as cxGraphics.IcxFontListener).Changed(this, base.Font);
    }
    this.Invalidate();
  }
  
  protected internal virtual int GetBorderSize() {
    int result;
    // cxcbsNone has no border; any other style takes the look-and-feel painter's border size.
    if ((FBorderStyle) == (TcxControlBorderStyle.cxcbsNone)) {
      result = 0;
    }
    else {
      result = LookAndFeelPainter.BorderSize();
    }
    return result;
  }
  
  protected internal virtual Borland.Vcl.TRect GetBounds() {
    Borland.Vcl.TRect result;
    if (Borland.Vcl.Units.Types.IsRectEmpty(FBounds)) {
      if (base.HandleAllocated()) {
        result = base.ClientRect;
      }
      else {
        result = Borland.Vcl.Units.Types.Bounds(0, 0, base.Width, base.Height);
      }
    }
    else {
      result = FBounds;
    }
    return result;
  }
  
  /// <summary>
  /// Starts from Bounds, insets by the border on all sides, then removes the strips taken by
  /// visible bars; for example a 200x100 bounds with a 2-pixel border and a 17-pixel vertical bar
  /// gives 2,2 to 181,98.
  /// </summary>
  protected internal virtual Borland.Vcl.TRect GetClientBounds() {
    Borland.Vcl.TRect result;
    result = Bounds;
    Borland.Vcl.Units.Windows.InflateRect(ref result, -BorderSize, -BorderSize);
    if (HScrollBarVisible) {
      result.Bottom = result.Bottom - FHScrollBar.Height;
    }
    if (VScrollBarVisible) {
      result.Right = result.Right - FVScrollBar.Width;
    }
    return result;
  }
  
  protected internal virtual Borland.Vcl.TCursor GetCursor(int X, int Y) {
    Borland.Vcl.TCursor result;
    result = FDefaultCursor;
    return result;
  }
  
  protected internal virtual bool GetDesignHitTest(int X, int Y, Borland.Vcl.TShiftState Shift) {
    bool result;
    int iif;
    // At design time the control claims the mouse only while its own drag-and-drop or button press
    // is in progress.
    if (((DragAndDropState) == (TcxDragAndDropState.ddsNone)) && !FMouseButtonPressed) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  protected internal virtual Borland.Vcl.TDragControlObject.__n73db837562f393c6dbeb8a59 GetDragObjectClass() {
    Borland.Vcl.TDragControlObject.__n73db837562f393c6dbeb8a59 result;
    result = TcxDragControlObject.DragControlObjectFactory.Instance;
    return result;
  }
  
  protected internal virtual bool GetIsDesigning() {
    bool result = ((int)(Borland.Vcl.TComponentHelper.get_ComponentState(this)) & (int)(Borland.Vcl.TComponentState.csDesigning)) != 0;
    return result;
  }
  
  protected internal virtual bool GetIsFocused() {
    bool result = this.Focused();
    return result;
  }
  
  /// <summary>
  /// Vertical wins when both bars are visible.
  /// </summary>
  protected internal virtual TcxMouseWheelScrollingKind GetMouseWheelScrollingKind() {
    TcxMouseWheelScrollingKind result;
    if (VScrollBarVisible) {
      result = TcxMouseWheelScrollingKind.mwskVertical;
    }
    else if (HScrollBarVisible) {
      result = TcxMouseWheelScrollingKind.mwskHorizontal;
    }
    else {
      result = TcxMouseWheelScrollingKind.mwskNone;
    }
    return result;
  }
  
  /// <summary>
  /// Returning false makes WM_ERASEBKGND skip erasing; descendants that need an erased background
  /// override it.
  /// </summary>
  protected internal virtual bool HasBackground() {
    bool result;
    result = false;
    return result;
  }
  
  protected internal virtual void InitControl() {
    // Parents the bars and grip created in CreateScrollBars; requires the window created in
    // CreateWnd.
    if (NeedsScrollBars()) {
      FHScrollBar.Parent = this;
      FVScrollBar.Parent = this;
      FSizeGrip.Parent = this;
    }
  }
  
  /// <summary>
  /// True for the two scroll bars and the size grip.
  /// </summary>
  protected internal virtual bool IsInternalControl(Borland.Vcl.TControl AControl) {
    bool result;
    int iif;
    if (!System.Object.Equals(AControl, FHScrollBar) && !System.Object.Equals(AControl, FVScrollBar) && !System.Object.Equals(AControl, FSizeGrip)) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  protected internal virtual bool MayFocus() {
    bool result;
    result = true;
    return result;
  }
  
  protected internal virtual void MouseEnter(Borland.Vcl.TControl AControl) {
    if (FOnMouseEnter != null) {
      FOnMouseEnter(this);
    }
  }
  
  protected internal virtual void MouseLeave(Borland.Vcl.TControl AControl) {
    if (FOnMouseLeave != null) {
      FOnMouseLeave(this);
    }
  }
  
  protected internal virtual void TextChanged() {
  }
  
  protected internal virtual cxLookAndFeels.TcxLookAndFeel GetLookAndFeelValue() {
    cxLookAndFeels.TcxLookAndFeel result;
    result = LookAndFeel;
    return result;
  }
  
  cxLookAndFeels.TcxLookAndFeel cxLookAndFeels.IcxLookAndFeelContainer.GetLookAndFeel() {
    return this.GetLookAndFeelValue();
  }
  
  /// <summary>
  /// The painter comes from the look-and-feel settings and drives border drawing and border size.
  /// </summary>
  protected internal virtual cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass GetLookAndFeelPainter() {
    cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result;
    result = LookAndFeel.Painter;
    return result;
  }
  
  protected internal virtual void LookAndFeelChanged(cxLookAndFeels.TcxLookAndFeel Sender, cxLookAndFeels.TcxLookAndFeelValues AChangedValues) {
  }
  
  protected internal cxLookAndFeels.TcxLookAndFeel LookAndFeel {
    get {
      cxLookAndFeels.TcxLookAndFeel result;
      result = FLookAndFeel;
      return result;
    }
    set {
      SetLookAndFeel(value);
    }
  }
  
  protected internal cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass LookAndFeelPainter {
    get {
      cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result;
      result = GetLookAndFeelPainter();
      return result;
    }
  }
  
  /// <summary>
  /// A strip directly below the client bounds, as tall as the horizontal bar and as wide as the
  /// client area.
  /// </summary>
  protected internal virtual Borland.Vcl.TRect GetHScrollBarBounds() {
    Borland.Vcl.TRect result;
    result = ClientBounds;
    result.Top = result.Bottom;
    result.Bottom = result.Top + FHScrollBar.Height;
    return result;
  }
  
  /// <summary>
  /// Built from the bars' current positions, so SetInternalControlsBounds must place both bars
  /// before the grip.
  /// </summary>
  protected internal virtual Borland.Vcl.TRect GetSizeGripBounds() {
    Borland.Vcl.TRect result = new Borland.Vcl.TRect();
    result.Left = FVScrollBar.Left;
    result.Right = result.Left + FVScrollBar.Width;
    result.Top = FHScrollBar.Top;
    result.Bottom = result.Top + FHScrollBar.Height;
    return result;
  }
  
  /// <summary>
  /// A strip directly to the right of the client bounds, as wide as the vertical bar.
  /// </summary>
  protected internal virtual Borland.Vcl.TRect GetVScrollBarBounds() {
    Borland.Vcl.TRect result;
    result = ClientBounds;
    result.Left = result.Right;
    result.Right = result.Left + FVScrollBar.Width;
    return result;
  }
  
  /// <summary>
  /// Hook in which descendants call SetScrollBarInfo for each axis; CalculateScrollBarsParams may
  /// call it several times per update.
  /// </summary>
  protected internal virtual void InitScrollBarsParameters() {
  }
  
  /// <summary>
  /// Pixel bars are the only ones HideUnneededScrollBars may hide when the other bar's thickness
  /// would make room.
  /// </summary>
  protected internal virtual bool IsPixelScrollBar(Borland.Vcl.TScrollBarKind AKind) {
    bool result;
    result = false;
    return result;
  }
  
  protected internal virtual bool NeedsScrollBars() {
    bool result;
    result = true;
    return result;
  }
  
  protected internal virtual bool NeedsToBringInternalControlsToFront() {
    bool result;
    result = !IsDesigning;
    return result;
  }
  
  protected internal virtual void Scroll(Borland.Vcl.TScrollBarKind AScrollBarKind, Borland.Vcl.TScrollCode AScrollCode, ref int AScrollPos) {
  }
  
  protected internal virtual void SetInternalControlsBounds() {
    // Only visible internal controls are repositioned.
    if (FHScrollBar.Visible) {
      FHScrollBar.BoundsRect = GetHScrollBarBounds();
    }
    if (FVScrollBar.Visible) {
      FVScrollBar.BoundsRect = GetVScrollBarBounds();
    }
    if (FSizeGrip.Visible) {
      FSizeGrip.BoundsRect = GetSizeGripBounds();
    }
  }
  
  /// <summary>
  /// Recalculates bar data, applies it and lays out the internal controls; a visibility change
  /// re-enters through BoundsChanged, since each bar's presence shrinks the client area the other
  /// depends on.
  /// </summary>
  protected internal virtual void UpdateScrollBars() {
    PrevScrollBarState PrevState = new PrevScrollBarState();
    if (NeedsScrollBars()) {
      // While locked, only records that an update is owed; UnlockScrollBars performs it.
      if (FScrollBarsLockCount > 0) {
        FScrollBarsUpdateNeeded = true;
      }
      else {
        if (!FUpdatingScrollBars) {
          FInitialHScrollBarVisible = FHScrollBar.Visible;
          FInitialVScrollBarVisible = FVScrollBar.Visible;
        }
        PrevState.APrevUpdatingScrollBars = FUpdatingScrollBars;
        FUpdatingScrollBars = true;
        try {
          PrevState.APrevHScrollBarVisible = FHScrollBar.Visible;
          PrevState.APrevVScrollBarVisible = FVScrollBar.Visible;
          // Recalculates unless a nested call already found the visibility stable.
          if (!FIsInitialScrollBarsParams) {
            CalculateScrollBarsParams(this);
            FIsInitialScrollBarsParams = IsScrollBarsParamsStable(this, ref PrevState);
            // A nested call whose result returns to the initial visibility would flip the bars
            // back and forth; instead any bar whose visibility changed is shown disabled, ending
            // the recursion.
            if (FIsInitialScrollBarsParams) {
              ShowScrollBarIfChanged(FHScrollBar, FInitialHScrollBarVisible);
              ShowScrollBarIfChanged(FVScrollBar, FInitialVScrollBarVisible);
            }
            else {
              FHScrollBar.ApplyData();
              FVScrollBar.ApplyData();
            }
          }
          // A changed visibility alters the client area, so the whole layout is redone by
          // recursion before any bar is positioned.
          if (ScrollBarsVisibilityChanged(ref PrevState, this)) {
            BoundsChanged();
          }
          else {
            // The grip fills the corner only when both bars are shown.
            FSizeGrip.Visible = FHScrollBar.Visible && FVScrollBar.Visible;
            SetInternalControlsBounds();
            if (NeedsToBringInternalControlsToFront()) {
              BringInternalControlsToFront();
            }
          }
        }
        finally {
          // Only the outermost call resets the stable flag and so re-enables calculation for the
          // next update.
          if (!PrevState.APrevUpdatingScrollBars) {
            FIsInitialScrollBarsParams = false;
          }
          FUpdatingScrollBars = PrevState.APrevUpdatingScrollBars;
        }
      }
    }
  }
  
  protected internal bool CalculatingScrollBarsParams {
    get {
      bool result;
      result = FCalculatingScrollBarsParams;
      return result;
    }
  }
  
  protected internal TcxControlScrollBar HScrollBar {
    get {
      TcxControlScrollBar result;
      result = FHScrollBar;
      return result;
    }
  }
  
  protected internal bool HScrollBarVisible {
    get {
      bool result;
      result = GetHScrollBarVisible();
      return result;
    }
  }
  
  protected internal Borland.Vcl.TScrollStyle ScrollBars {
    get {
      Borland.Vcl.TScrollStyle result;
      result = FScrollBars;
      return result;
    }
    set {
      SetScrollBars(value);
    }
  }
  
  protected internal TcxSizeGrip SizeGrip {
    get {
      TcxSizeGrip result;
      result = FSizeGrip;
      return result;
    }
  }
  
  protected internal bool UpdatingScrollBars {
    get {
      bool result;
      result = FUpdatingScrollBars;
      return result;
    }
  }
  
  protected internal TcxControlScrollBar VScrollBar {
    get {
      TcxControlScrollBar result;
      result = FVScrollBar;
      return result;
    }
  }
  
  protected internal bool VScrollBarVisible {
    get {
      bool result;
      result = GetVScrollBarVisible();
      return result;
    }
  }
  
  protected internal virtual void DragAndDrop([System.Runtime.InteropServices.In] Borland.Vcl.TPoint P, ref bool Accepted) {
    // Delegates each mouse move of a running drag-and-drop to the drag-and-drop object.
    DragAndDropObject.DoDragAndDrop(P, ref Accepted);
  }
  
  /// <summary>
  /// Resets state, screen cursor and capture before telling the drag-and-drop object the outcome,
  /// so its handler sees the control already out of drag mode.
  /// </summary>
  protected internal virtual void EndDragAndDrop(bool Accepted) {
    DragAndDropState = TcxDragAndDropState.ddsNone;
    Borland.Vcl.Units.Forms.Screen.Cursor = FDragAndDropPrevCursor;
    base.MouseCapture = false;
    MouseCaptureObject = null;
    DragAndDropObject.DoEndDragAndDrop(Accepted);
  }
  
  protected internal virtual TcxDragAndDropObject.DragAndDropObjectFactory GetDragAndDropObjectClass() {
    TcxDragAndDropObject.DragAndDropObjectFactory result;
    result = FDragAndDropObjectClass;
    if (result == null) {
      result = TcxDragAndDropObject.DragAndDropObjectFactory.Instance;
    }
    return result;
  }
  
  protected internal virtual bool StartDragAndDrop([System.Runtime.InteropServices.In] Borland.Vcl.TPoint P) {
    bool result;
    result = false;
    return result;
  }
  
  protected internal override void DoStartDrag(ref Borland.Vcl.TDragObject DragObject) {
    // Paints pending updates before the drag begins, so drag images are built from an up-to-date
    // control.
    this.Update();
    base.DoStartDrag(ref DragObject);
    // A drag object supplied by the inherited handler is kept; otherwise one is created from
    // GetDragObjectClass.
    if ((DragObject == null) && (GetDragObjectClass() != null)) {
      DragObject = GetDragObjectClass().__n44d8890f883820620ec58307(this) as Borland.Vcl.TDragControlObject;
    }
    // StartDrag returning false discards the drag object and cancels the VCL drag.
    if (!StartDrag(DragObject)) {
      DragObject.Free();
      DragObject = null;
      Borland.Vcl.Units.Controls.CancelDrag();
    }
  }
  
  protected internal override void DoEndDrag(System.Object Target, int X, int Y) {
    base.DoEndDrag(Target, X, Y);
    // Drag images are rebuilt for every drag, so they are freed when one ends.
    object tempObj = FDragImages;
    Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObj);
    FDragImages = tempObj as TcxDragImageList;
  }
  
  protected internal override void DragOver(System.Object Source, int X, int Y, Borland.Vcl.TDragState State, ref bool Accept) {
    // Tracks the current VCL drag object at unit level while it is over this control, clearing it
    // on leave; HideDragImage and ShowDragImage act on the object GetDragObject returns.
    if (Source is Borland.Vcl.TDragObject) {
      if ((State) == (Borland.Vcl.TDragState.dsDragLeave)) {
        cxControls.Units.cxControls.FDragObject = null;
      }
      else {
        cxControls.Units.cxControls.FDragObject = Source as Borland.Vcl.TDragObject;
      }
    }
    base.DragOver(Source, X, Y, State, ref Accept);
  }
  
  protected internal virtual void DrawDragImage(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] Borland.Vcl.TRect R) {
  }
  
  protected internal virtual TcxDragImageList.DragImageListFactory GetDragImagesClass() {
    TcxDragImageList.DragImageListFactory result;
    result = TcxDragImageList.DragImageListFactory.Instance;
    return result;
  }
  
  protected internal virtual Borland.Vcl.TPoint GetDragImagesSize() {
    Borland.Vcl.TPoint result;
    result = Borland.Vcl.Units.Types.Point(0, 0);
    return result;
  }
  
  protected internal virtual bool HasDragImages() {
    bool result;
    result = false;
    return result;
  }
  
  protected internal void HideDragImage() {
    if (cxControls.Units.cxControls.GetDragObject() != null) {
      cxControls.Units.cxControls.GetDragObject().HideDragImage();
    }
  }
  
  /// <summary>
  /// Sizes the list from GetDragImagesSize; a zero width or height adds no image, which makes
  /// GetDragImages report no drag images.
  /// </summary>
  protected internal virtual void InitDragImages(TcxDragImageList ADragImages) {
    Borland.Vcl.TBitmap Image;
    cxGraphics.TcxCanvas ImageCanvas;
    Borland.Vcl.TPoint Size;
    Size = GetDragImagesSize();
    ADragImages.Width = Size.X;
    ADragImages.Height = Size.Y;
    if ((Size.X == 0) || (Size.Y == 0)) {
      return;
    }
    Image = new Borland.Vcl.TBitmap();
    try {
      Image.Width = ADragImages.Width;
      Image.Height = ADragImages.Height;
      ImageCanvas = new cxGraphics.TcxCanvas(Image.Canvas);
      try {
        // The descendant draws the image into a bitmap of the list's size; the bitmap's
        // transparent color becomes the mask when it is added.
        DrawDragImage(ImageCanvas, Borland.Vcl.Units.Types.Rect(0, 0, Image.Width, Image.Height));
      }
      finally {
        ImageCanvas.Free();
      }
      ADragImages.AddMasked(Image, Image.TransparentColor);
    }
    finally {
      Image.Free();
    }
  }
  
  protected internal void ShowDragImage() {
    if (cxControls.Units.cxControls.GetDragObject() != null) {
      cxControls.Units.cxControls.GetDragObject().ShowDragImage();
    }
  }
  
  protected internal TcxDragImageList DragImages {
    get {
      TcxDragImageList result;
      result = FDragImages;
      return result;
    }
  }
  
  protected internal int BorderSize {
    get {
      int result;
      result = GetBorderSize();
      return result;
    }
  }
  
  protected internal TcxControlBorderStyle BorderStyle {
    get {
      TcxControlBorderStyle result;
      result = FBorderStyle;
      return result;
    }
    set {
      SetBorderStyle(value);
    }
  }
  
  protected internal bool FocusOnClick {
    get {
      bool result;
      result = FFocusOnClick;
      return result;
    }
    set {
      FFocusOnClick = value;
    }
  }
  
  protected internal bool IsCopyDragDrop {
    get {
      bool result;
      result = GetIsCopyDragDrop();
      return result;
    }
  }
  
  protected internal TcxKeys Keys {
    get {
      TcxKeys result;
      result = FKeys;
      return result;
    }
    set {
      SetKeys(value);
    }
  }
  
  protected internal TcxMouseWheelScrollingKind MouseWheelScrollingKind {
    get {
      TcxMouseWheelScrollingKind result;
      result = GetMouseWheelScrollingKind();
      return result;
    }
  }
  
  protected internal System.ComponentModel.Component PopupMenu {
    get {
      System.ComponentModel.Component result;
      result = FPopupMenu;
      return result;
    }
    set {
      SetPopupMenu(value);
    }
  }
  
  internal bool FIsScrollingContent;
  protected internal bool IsScrollingContent {
    get {
      bool result;
      result = FIsScrollingContent;
      return result;
    }
  }
  
  internal bool FLastParentBackground;
  protected internal bool ParentBackground {
    get {
      bool result;
      result = base.ParentBackground;
      return result;
    }
    set {
      base.ParentBackground = value;
    }
  }
  internal TNotifyEvent FOnFocusChanged;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TNotifyEvent get_OnFocusChanged() {
    TNotifyEvent result;
    result = FOnFocusChanged;
    return result;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnFocusChanged(TNotifyEvent Value) {
    FOnFocusChanged = Value;
  }
  [System.ComponentModel.Browsable(false)]
  protected internal event TNotifyEvent OnFocusChanged {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      // Adding a handler replaces any earlier one instead of combining them; removal clears it
      // only when the same handler is passed.
      set_OnFocusChanged(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (FOnFocusChanged == value) {
        set_OnFocusChanged(null);
      }
    }
  }
  internal TNotifyEvent FOnMouseEnter;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TNotifyEvent get_OnMouseEnter() {
    TNotifyEvent result;
    result = FOnMouseEnter;
    return result;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnMouseEnter(TNotifyEvent Value) {
    FOnMouseEnter = Value;
  }
  [System.ComponentModel.Browsable(false)]
  protected internal event TNotifyEvent OnMouseEnter {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnMouseEnter(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (FOnMouseEnter == value) {
        set_OnMouseEnter(null);
      }
    }
  }
  internal TNotifyEvent FOnMouseLeave;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TNotifyEvent get_OnMouseLeave() {
    TNotifyEvent result;
    result = FOnMouseLeave;
    return result;
  }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnMouseLeave(TNotifyEvent Value) {
    FOnMouseLeave = Value;
  }
  [System.ComponentModel.Browsable(false)]
  protected internal event TNotifyEvent OnMouseLeave {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnMouseLeave(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (FOnMouseLeave == value) {
        set_OnMouseLeave(null);
      }
    }
  }
  
  public override Borland.Vcl.TDragImageList GetDragImages() {
    Borland.Vcl.TDragImageList result;
    // Drag images exist only when HasDragImages is true; the list is built on first request for
    // each drag, and an empty list is reported as null.
    if (HasDragImages()) {
      if (FDragImages == null) {
        FDragImages = GetDragImagesClass().CreateInstance(null) as TcxDragImageList;
        InitDragImages(FDragImages);
      }
      if (FDragImages.Count == 0) {
        result = null;
      }
      else {
        result = FDragImages;
      }
    }
    else {
      result = null;
    }
    return result;
  }
  
  public virtual bool CanFocusEx() {
    bool result;
    // Also refuses when the parent form cannot take focus or is disabled or hidden.
    Borland.Vcl.TCustomForm ParentForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
    int iif;
    if (!this.CanFocus() || ((ParentForm != null) && (!ParentForm.CanFocus() || !ParentForm.Enabled || !ParentForm.Visible))) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  public virtual bool AcceptMousePosForClick(int X, int Y) {
    bool result;
    int iif;
    // In manual drag mode any position is accepted; otherwise a click counts only if the mouse is
    // still within the drag-detect area of the mouse-down point.
    if (((DragMode) != (Borland.Vcl.TDragMode.dmManual)) && !IsMouseInPressedArea(X, Y)) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  /// <summary>
  /// Does nothing before the window handle exists.
  /// </summary>
  public void InvalidateRect([System.Runtime.InteropServices.In] Borland.Vcl.TRect R, bool EraseBackground) {
    if (base.HandleAllocated()) {
      Borland.Vcl.Units.Windows.InvalidateRect(base.Handle, ref R, (Borland.Delphi.LongBool)(EraseBackground ? -1 : 0));
    }
  }
  
  public void InvalidateRgn(cxGraphics.TcxRegion ARegion, bool EraseBackground) {
    // Ignores a null or empty region as well as a missing handle.
    if (base.HandleAllocated() && (ARegion != null) && !ARegion.IsEmpty) {
      Borland.Vcl.Units.Windows.InvalidateRgn(base.Handle, ARegion.Handle, (Borland.Delphi.LongBool)(EraseBackground ? -1 : 0));
    }
  }
  
  public bool IsMouseInPressedArea(int X, int Y) {
    bool result;
    result = cxControls.Units.cxControls.IsPointInDragDetectArea(MouseDownPos, X, Y);
    return result;
  }
  
  /// <summary>
  /// Posts a synthetic mouse move at the given client point so hover and cursor logic runs again
  /// without real mouse movement.
  /// </summary>
  public void PostMouseMove(Borland.Vcl.TPoint AMousePos) {
    if (base.HandleAllocated()) {
      Borland.Vcl.Units.Windows.PostMessage(base.Handle, Borland.Vcl.Units.Messages.WM_MOUSEMOVE, System.IntPtr.Zero, Borland.Vcl.Units.Windows.MakeLParam((ushort)AMousePos.X, (ushort)AMousePos.Y));
    }
  }
  
  public void PostMouseMove() {
    if (base.HandleAllocated()) {
      PostMouseMove(base.ScreenToClient(cxControls.Units.cxControls.GetMouseCursorPos()));
    }
  }
  
  /// <summary>
  /// Converts a direction into one line step on the matching bar, for example dirRight into
  /// sbHorizontal with scLineDown at the current horizontal position; dirNone and controls without
  /// bars do nothing.
  /// </summary>
  public void ScrollContent(cxClasses.TcxDirection ADirection) {
    DirectionHolder DirectionInfo = new DirectionHolder();
    DirectionInfo.ADirection = ADirection;
    if (((DirectionInfo.ADirection) != (cxClasses.TcxDirection.dirNone)) && NeedsScrollBars()) {
      int ScrollPos = GetScrollBarPosition(this, ref DirectionInfo);
      Scroll(GetScrollBarKindForDirection(ref DirectionInfo), GetScrollCodeForDirection(ref DirectionInfo), ref ScrollPos);
    }
  }
  
  /// <summary>
  /// Hides the drag image while content is moved so its pixels are not scrolled along; the exposed
  /// area is invalidated and erased.
  /// </summary>
  public void ScrollWindow(int DX, int DY, [System.Runtime.InteropServices.In] Borland.Vcl.TRect AScrollRect) {
    HideDragImage();
    try {
      cxControls.Units.cxControls.ScrollWindowEx(base.Handle, DX, DY, ref AScrollRect, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero, Borland.Vcl.Units.Windows.SW_INVALIDATE | Borland.Vcl.Units.Windows.SW_ERASE);
    }
    finally {
      ShowDragImage();
    }
  }
  
  /// <summary>
  /// Stores one axis's scroll data on its bar for later application. Showing requires both
  /// AAllowShow and a ScrollBars style that includes the axis; a range that fits in one page, an
  /// inverted range or a position below the minimum hides the bar or, when hiding is not allowed,
  /// shows it disabled.
  /// </summary>
  public void SetScrollBarInfo(Borland.Vcl.TScrollBarKind AScrollBarKind, int AMin, int AMax, int AStep, int APage, int APos, bool AAllowShow, bool AAllowHide) {
    ScrollBarKindHolder KindInfo = new ScrollBarKindHolder();
    KindInfo.AScrollBarKind = AScrollBarKind;
    TcxScrollBarData Data = GetScrollBarForInfo(this, ref KindInfo).Data;
    if ((KindInfo.AScrollBarKind) == (Borland.Vcl.TScrollBarKind.sbHorizontal)) {
      Data.AllowShow = AAllowShow && ((FScrollBars == Borland.Vcl.TScrollStyle.ssHorizontal) || (FScrollBars == Borland.Vcl.TScrollStyle.ssBoth));
    }
    else {
      Data.AllowShow = AAllowShow && ((FScrollBars == Borland.Vcl.TScrollStyle.ssVertical) || (FScrollBars == Borland.Vcl.TScrollStyle.ssBoth));
    }
    Data.AllowHide = AAllowHide;
    if (Data.AllowShow) {
      // For example AMin 0, AMax 99 and APage 100 give a range of 100 that fits in the page, so no
      // scrolling is needed.
      if ((AMax < AMin) || (AMax - AMin + 1 <= APage) || (APos < AMin)) {
        if (Data.AllowHide) {
          Data.Visible = false;
        }
        else {
          Data.Enabled = false;
          Data.Visible = true;
        }
      }
      else {
        Data.PageSize = APage;
        Data.Min = AMin;
        Data.Max = AMax;
        Data.SmallChange = (Borland.Vcl.TScrollBarInc)(ushort)AStep;
        Data.LargeChange = (Borland.Vcl.TScrollBarInc)(ushort)APage;
        Data.Position = APos;
        Data.Enabled = true;
        Data.Visible = true;
      }
    }
    else {
      Data.Visible = false;
    }
    // The modified data is assigned back to the bar it was read from.
    GetScrollBarForInfo(this, ref KindInfo).Data = Data;
  }
  
  public virtual bool StartDrag(Borland.Vcl.TDragObject DragObject) {
    bool result;
    result = true;
    return result;
  }
  
  public void UpdateWithChildren() {
    if (base.HandleAllocated()) {
      // Paints the invalid areas of the control and all its child windows immediately.
      Borland.Vcl.Units.Windows.RedrawWindow(base.Handle, System.IntPtr.Zero, System.IntPtr.Zero, Borland.Vcl.Units.Windows.RDW_UPDATENOW | Borland.Vcl.Units.Windows.RDW_ALLCHILDREN);
    }
  }
  
  /// <summary>
  /// The drag-and-drop object is notified first; the screen cursor saved here is restored by
  /// EndDragAndDrop.
  /// </summary>
  public virtual void BeginDragAndDrop() {
    DragAndDropObject.DoBeginDragAndDrop();
    base.MouseCapture = true;
    FDragAndDropPrevCursor = Borland.Vcl.Units.Forms.Screen.Cursor;
    DragAndDropState = TcxDragAndDropState.ddsInProcess;
  }
  
  public void FinishDragAndDrop(bool Accepted) {
    // Ignores reentrant calls, such as those from cancel-mode handling triggered while ending the
    // drag.
    if (!FFinishingDragAndDrop) {
      FFinishingDragAndDrop = true;
      try {
        if ((DragAndDropState) == (TcxDragAndDropState.ddsInProcess)) {
          EndDragAndDrop(Accepted);
        }
        else {
          // A drag that was only starting is dropped without an end notification.
          DragAndDropState = TcxDragAndDropState.ddsNone;
        }
        // The object is freed in every case, so the next DragAndDropObject access builds a new
        // one.
        object tempObj = FDragAndDropObject;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObj);
        FDragAndDropObject = tempObj as TcxDragAndDropObject;
      }
      finally {
        FFinishingDragAndDrop = false;
      }
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public TcxDragAndDropObject DragAndDropObject {
    get {
      TcxDragAndDropObject result;
      result = GetDragAndDropObject();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public TcxDragAndDropObject.DragAndDropObjectFactory DragAndDropObjectClass {
    get {
      TcxDragAndDropObject.DragAndDropObjectFactory result;
      result = GetDragAndDropObjectClass();
      return result;
    }
    set {
      FDragAndDropObjectClass = value;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public TcxDragAndDropState DragAndDropState {
    get {
      TcxDragAndDropState result;
      result = FDragAndDropState;
      return result;
    }
    set {
      SetDragAndDropState(value);
    }
  }
  
  public void AddFontListener(cxGraphics.IcxFontListener AListener) {
    // Listeners are told of every font change in FontChanged; each must be removed before it is
    // destroyed.
    FFontListenerList.Add(AListener);
  }
  
  public void RemoveFontListener(cxGraphics.IcxFontListener AListener) {
    FFontListenerList.Remove(AListener);
  }
  
  public void LockScrollBars() {
    // The first lock clears any owed update, so only changes made while locked trigger an update
    // on unlock.
    if (FScrollBarsLockCount == 0) {
      FScrollBarsUpdateNeeded = false;
    }
    FScrollBarsLockCount++;
  }
  
  public void UnlockScrollBars() {
    // An unlock without a matching lock is ignored; the last unlock runs any update deferred
    // meanwhile.
    if (FScrollBarsLockCount > 0) {
      FScrollBarsLockCount--;
      if ((FScrollBarsLockCount == 0) && FScrollBarsUpdateNeeded) {
        UpdateScrollBars();
      }
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public cxGraphics.TcxCanvas ActiveCanvas {
    get {
      cxGraphics.TcxCanvas result;
      result = GetActiveCanvas();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public Borland.Vcl.TRect Bounds {
    get {
      Borland.Vcl.TRect result;
      result = GetBounds();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public cxGraphics.TcxCanvas Canvas {
    get {
      cxGraphics.TcxCanvas result;
      result = FCanvas;
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public Borland.Vcl.TRect ClientBounds {
    get {
      Borland.Vcl.TRect result;
      result = GetClientBounds();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public bool IsDesigning {
    get {
      bool result;
      result = GetIsDesigning();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public bool IsDestroying {
    get {
      bool result;
      result = GetIsDestroying();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public bool IsLoading {
    get {
      bool result;
      result = GetIsLoading();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public bool IsFocused {
    get {
      bool result;
      result = GetIsFocused();
      return result;
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public object MouseCaptureObject {
    get {
      object result;
      result = FMouseCaptureObject;
      return result;
    }
    set {
      SetMouseCaptureObject(value);
    }
  }
  
  [System.ComponentModel.Browsable(false)]
  public Borland.Vcl.TPoint MouseDownPos {
    get {
      Borland.Vcl.TPoint result;
      result = FMouseDownPos;
      return result;
    }
    set {
      FMouseDownPos = value;
    }
  }
  
  static TcxControl() {
    // Forces the cxControls unit's static initialization before any TcxControl member is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
  }
  
  private static Borland.Vcl.TPoint GetMessagePoint([System.Runtime.InteropServices.In] ref Borland.Vcl.TMessage Message, [System.Runtime.InteropServices.In] TcxControl Self) {
    Borland.Vcl.TPoint Result;
    if (Self.HandleAllocated()) {
      // For a control wider or taller than 32768 pixels, the position is taken from the current
      // cursor instead of the message's packed coordinates.
      if ((Self.Width > 32768) || (Self.Height > 32768)) {
        Result = Self.ScreenToClient(cxControls.Units.cxControls.GetMouseCursorPos());
        return Result;
      }
    }

    Result = Borland.Vcl.Units.Windows.SmallPointToPoint(new Borland.Vcl.TWMMouse(Message).Pos);
    return Result;
  }
  
  private static Borland.Vcl.TMouseButton GetMessageMouseButton([System.Runtime.InteropServices.In] ref Borland.Vcl.TMessage Message) {
    Borland.Vcl.TMouseButton Result;
    // Identifies the button by its offset from WM_LBUTTONDOWN: 0 is left, 3 is right, and the
    // rest, meaning middle-button down here, is middle.
    switch ((Message.Msg) - (Borland.Vcl.Units.Messages.WM_LBUTTONDOWN)) {
      case 0:
      Result = Borland.Vcl.TMouseButton.mbLeft;
      break;
      case 3:
      Result = Borland.Vcl.TMouseButton.mbRight;
      break;
      default:
      Result = Borland.Vcl.TMouseButton.mbMiddle;
      break;
    }
    return Result;
  }
  
  private static void AfterMouseDownDispatch([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref Borland.Vcl.TMessage Message) {
    Borland.Vcl.TPoint Pos;
    // Only button-down messages reach AfterMouseDown; double-clicks and other messages are
    // ignored.
    switch (Message.Msg) {
      case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN:
      case Borland.Vcl.Units.Messages.WM_RBUTTONDOWN:
      case Borland.Vcl.Units.Messages.WM_MBUTTONDOWN:
      Pos = TcxControl.GetMessagePoint(ref Message, Self);
      Self.AfterMouseDown(TcxControl.GetMessageMouseButton(ref Message), Pos.X, Pos.Y);
      break;
    }
  }
  
  private static bool IsComponentNotBusy(System.ComponentModel.Component AComponent) {
    // Tests the component state against a fixed mask; any matching bit counts as busy.
    bool result = ((int)(Borland.Vcl.TComponentHelper.get_ComponentState(AComponent)) & 13) == 0;
    return result;
  }
  
  private static void StartDragOnMouseDown([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref MouseEventState AInfo) {
    // Only a single left click for which StartDragAndDrop accepts the point begins drag-and-drop;
    // every other mouse down finishes any earlier one unaccepted.
    if (((AInfo.Button) == (Borland.Vcl.TMouseButton.mbLeft)) && (((int)(AInfo.Shift) & (int)(Borland.Vcl.TShiftState.ssDouble)) == 0) && Self.StartDragAndDrop(Borland.Vcl.Units.Types.Point(AInfo.X, AInfo.Y))) {
      // ImmediateStart skips the starting phase; otherwise MouseMove waits for the mouse to leave
      // the drag-detect area.
      if (Self.DragAndDropObject.ImmediateStart) {
        Self.BeginDragAndDrop();
      }
      else {
        Self.DragAndDropState = TcxDragAndDropState.ddsStarting;
      }
    }
    else {
      Self.FinishDragAndDrop(false);
    }
  }
  
  private static void UpdateCursorOnMouseMove([System.Runtime.InteropServices.In] ref PointCoords AInfo, [System.Runtime.InteropServices.In] TcxControl Self) {
    Borland.Vcl.TCursor OldDefaultCursor;
    // Setting Cursor reaches CursorChanged through the cursor-changed message, which would
    // overwrite FDefaultCursor; saving and restoring keeps the default intact.
    OldDefaultCursor = Self.FDefaultCursor;
    Self.Cursor = Self.GetCursor(AInfo.X, AInfo.Y);
    Self.FDefaultCursor = OldDefaultCursor;
  }
  
  private static System.IntPtr CreateAnchorWindow([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref AutoScrollParams AInfo) {
    int AnchorSize;
    Borland.Vcl.TBitmap Bitmap;
    System.IntPtr Handle;
    System.IntPtr Region;
    System.IntPtr DisplayDC;
    Bitmap = new Borland.Vcl.TBitmap();
    // The bitmap, chosen by which axes may scroll, sets the anchor size, which is stored for the
    // scroll zone and speed calculations.
    Bitmap.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), TcxControl.GetAnchorBitmapName(ref AInfo));
    AnchorSize = Bitmap.Width;
    int AnchorHeight = Bitmap.Height;
    AInfo.AnchorSize = AnchorSize;
    // A topmost popup window centred on the anchor point and owned by the control shows the anchor
    // without taking focus.
    Handle = Borland.Vcl.Units.Windows.CreateWindowEx(Borland.Vcl.Units.Windows.WS_EX_TOPMOST, "STATIC", System.IntPtr.Zero, Borland.Vcl.Units.Windows.WS_POPUP, AInfo.AnchorPos.X - AnchorSize / 2, AInfo.AnchorPos.Y - AnchorHeight / 2, AnchorSize, AnchorHeight, Self.Handle, System.IntPtr.Zero, Borland.Vcl.Units.WinUtils.HInstance(), System.IntPtr.Zero);
    Region = Borland.Vcl.Units.Windows.CreateEllipticRgn(0, 0, AnchorSize+1, AnchorHeight+1);
    // After SetWindowRgn the system owns this region, so only the second region made for the frame
    // is deleted here.
    Borland.Vcl.Units.Windows.SetWindowRgn(Handle, Region, unchecked((Borland.Delphi.LongBool)(-1)));
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, System.IntPtr.Zero, 0, 0, 0, 0, Borland.Vcl.Units.Windows.SWP_NOSIZE | Borland.Vcl.Units.Windows.SWP_NOMOVE | Borland.Vcl.Units.Windows.SWP_NOZORDER | Borland.Vcl.Units.Windows.SWP_NOACTIVATE | Borland.Vcl.Units.Windows.SWP_SHOWWINDOW);
    DisplayDC = Borland.Vcl.Units.Windows.GetWindowDC(Handle);
    Borland.Vcl.Units.Windows.BitBlt(DisplayDC, 0, 0, AnchorSize, AnchorHeight, Bitmap.Canvas.Handle, 0, 0, Borland.Vcl.Units.Windows.SRCCOPY);
    Region = Borland.Vcl.Units.Windows.CreateEllipticRgn(0, 0, AnchorSize+1, AnchorHeight+1);
    Borland.Vcl.Units.Windows.FrameRgn(DisplayDC, Region, Borland.Vcl.Units.Windows.GetSysColorBrush(Borland.Vcl.Units.Windows.COLOR_WINDOWFRAME), 1, 1);
    Borland.Vcl.Units.Windows.DeleteObject(Region);
    Borland.Vcl.Units.Windows.ReleaseDC(Handle, DisplayDC);
    Bitmap.Free();
    return Handle;
  }
  
  private static string GetAnchorBitmapName([System.Runtime.InteropServices.In] ref AutoScrollParams AInfo) {
    string Result;
    // Both axes use the full bitmap; otherwise the bitmap of the single allowed axis is used,
    // vertical when horizontal is not allowed.
    if (AInfo.AllowHorScrolling && AInfo.AllowVerScrolling) {
      Result = "CX_FULLSCROLLBITMAP";
    }
    else {
      if (AInfo.AllowHorScrolling) {
        Result = "CX_HORSCROLLBITMAP";
      }
      else {
        Result = "CX_VERSCROLLBITMAP";
      }
    }
    return Result;
  }
  
  private static void UpdateAutoScrollDirection([System.Runtime.InteropServices.In] ref AutoScrollParams AInfo, [System.Runtime.InteropServices.In] Borland.Vcl.TPoint P) {
    const int SpeedDivisor = 5;
    const int MaxSpeed = 12;
    int Distance;
    // Inside the anchor zone panning pauses at speed 0.
    if (Borland.Vcl.Units.Types.PtInRect(TcxControl.GetAutoScrollZone(ref AInfo), P)) {
      AInfo.Direction = cxClasses.TcxDirection.dirNone;
      AInfo.Speed = 0;
    }
    else {
      // Once the mouse has left the zone, a middle-button release will end panning.
      AInfo.BreakOnMouseUp = true;
      int DX = P.X-AInfo.AnchorPos.X;
      int DY = P.Y-AInfo.AnchorPos.Y;
      // Horizontal is chosen when it is the only allowed axis or when horizontal movement
      // dominates; ties go vertical when both are allowed.
      if (AInfo.AllowHorScrolling && ((!AInfo.AllowVerScrolling) || (Math.Abs(DX) > Math.Abs(DY)))) {
        if ((DX) < (0)) {
          AInfo.Direction = cxClasses.TcxDirection.dirLeft;
        }
        else {
          AInfo.Direction = cxClasses.TcxDirection.dirRight;
        }
        Distance = Math.Abs(DX);
      }
      else {
        if ((DY) < (0)) {
          AInfo.Direction = cxClasses.TcxDirection.dirUp;
        }
        else {
          AInfo.Direction = cxClasses.TcxDirection.dirDown;
        }
        Distance = Math.Abs(DY);
      }
      int HalfAnchorSize = AInfo.AnchorSize / 2;
      Distance = Distance - HalfAnchorSize;
      // Speed grows by one line per 5 pixels beyond half the anchor size, capped at 12; with a
      // 32-pixel anchor and DX of -40, the direction is left and speed is 1 + (40 - 16) / 5 = 5
      // lines per tick.
      AInfo.Speed = 1+Distance/SpeedDivisor;
      if (AInfo.Speed > MaxSpeed) {
        AInfo.Speed = MaxSpeed;
      }
    }
  }
  
  private static Borland.Vcl.TRect GetAutoScrollZone([System.Runtime.InteropServices.In] ref AutoScrollParams AInfo) {
    Borland.Vcl.TRect Result;
    // A square of the anchor size around the anchor; an axis that cannot scroll spans the whole
    // screen, so movement along it never leaves the zone.
    Result = Borland.Vcl.Units.Types.Bounds(AInfo.AnchorPos.X - AInfo.AnchorSize / 2, AInfo.AnchorPos.Y - AInfo.AnchorSize / 2, AInfo.AnchorSize, AInfo.AnchorSize);
    if (!AInfo.AllowHorScrolling) {
      Result.Left = 0;
      Result.Right = Borland.Vcl.Units.Forms.Screen.Width;
    }
    if (!AInfo.AllowVerScrolling) {
      Result.Top = 0;
      Result.Bottom = Borland.Vcl.Units.Forms.Screen.Height;
    }
    return Result;
  }
  
  private static void SetAutoScrollCursor([System.Runtime.InteropServices.In] ref AutoScrollParams AInfo) {
    const int crAnchorSizeAll = 2101;
    const int crAnchorSizeWE = 2102;
    const int crAnchorSizeNS = 2103;
    const int crAnchorScrollUp = 2104;
    const int crAnchorScrollRight = 2105;
    const int crAnchorScrollDown = 2106;
    const int crAnchorScrollLeft = 2107;
    int ACursor;
    // Picks a panning cursor, looked up by the index constants above in Screen.Cursors: an
    // axes-dependent resting cursor for dirNone, otherwise one per direction.
    switch (AInfo.Direction) {
      case cxClasses.TcxDirection.dirNone:
      if (AInfo.AllowHorScrolling && AInfo.AllowVerScrolling) {
        ACursor = crAnchorSizeAll;
      }
      else {
        if (AInfo.AllowHorScrolling) {
          ACursor = crAnchorSizeWE;
        }
        else {
          ACursor = crAnchorSizeNS;
        }
      }
      break;
      case cxClasses.TcxDirection.dirLeft:
      ACursor = crAnchorScrollLeft;
      break;
      case cxClasses.TcxDirection.dirUp:
      ACursor = crAnchorScrollUp;
      break;
      case cxClasses.TcxDirection.dirRight:
      ACursor = crAnchorScrollRight;
      break;
      default:
      // TcxDirection.dirDown
      
      ACursor = crAnchorScrollDown;
      break;
    }
    Borland.Vcl.Units.Windows.SetCursor(Borland.Vcl.Units.Forms.Screen.Cursors[ACursor]);
  }
  
  private static void CalculateScrollBarsParams([System.Runtime.InteropServices.In] TcxControl Self) {
    bool HScrollBarVisible;
    bool VScrollBarVisible;
    // Guarded against reentry; starts from both bars hidden and calls InitScrollBarsParameters
    // until a pass leaves both visibilities unchanged, since showing one bar can shrink the area
    // and demand the other.
    if (!Self.FCalculatingScrollBarsParams) {
      Self.FCalculatingScrollBarsParams = true;
      try {
        Self.FHScrollBar.Data.Visible = false;
        Self.FVScrollBar.Data.Visible = false;
        do {
          HScrollBarVisible = Self.HScrollBarVisible;
          VScrollBarVisible = Self.VScrollBarVisible;
          Self.InitScrollBarsParameters();
        } while (!((Self.HScrollBarVisible == HScrollBarVisible) && (Self.VScrollBarVisible == VScrollBarVisible)));
        // After the loop has settled, bars that are only needed because of each other may still be
        // removed.
        TcxControl.HideUnneededScrollBars(Self);
      }
      finally {
        Self.FCalculatingScrollBarsParams = false;
      }
    }
  }
  
  private static void HideUnneededScrollBars([System.Runtime.InteropServices.In] TcxControl Self) {
    HideScrollBarFlags Info;
    TcxControlScrollBar ScrollBar;
    Borland.Vcl.TScrollBarKind Kind;
    Info.AHideScrollBar = new bool[2];
    // Applies only when both bars are visible, enabled and hideable.
    if (!TcxControl.CanHideScrollBar(Self, Borland.Vcl.TScrollBarKind.sbHorizontal) || !TcxControl.CanHideScrollBar(Self, Borland.Vcl.TScrollBarKind.sbVertical)) {
      return;
    }
    Info.AHideScrollBar[0] = false;
    Info.AHideScrollBar[1] = false;
    TcxControl.MarkScrollBarForHiding(ref Info, Self, Borland.Vcl.TScrollBarKind.sbHorizontal);
    TcxControl.MarkScrollBarForHiding(ref Info, Self, Borland.Vcl.TScrollBarKind.sbVertical);
    // Both bars must qualify; hiding just one would leave the other still reducing the space.
    if (!(Info.AHideScrollBar[0] && Info.AHideScrollBar[1])) {
      return;
    }
    Kind = Borland.Vcl.TScrollBarKind.sbHorizontal;
    do {
      ScrollBar = TcxControl.GetScrollBarByKind(Self, Kind);
      TcxScrollBarData ScrollBarData;
      ScrollBarData = ScrollBar.Data;
      // Re-sends each bar's data with its page enlarged by the other bar's thickness; for example
      // range 0 to 499 with page 490 and a 17-pixel vertical bar gives page 507, and since 500
      // fits in 507 SetScrollBarInfo hides the bar.
      Self.SetScrollBarInfo(Kind, ScrollBarData.Min, ScrollBarData.Max, (int)(ScrollBarData.SmallChange), ScrollBarData.PageSize+TcxControl.GetScrollBarSize(Self, Kind), ScrollBarData.Position, ScrollBarData.AllowShow, ScrollBarData.AllowHide);
      Kind = (Borland.Vcl.TScrollBarKind)((int)(Kind)+1);
    } while ((Kind) <= (Borland.Vcl.TScrollBarKind.sbVertical));
  }
  
  private static TcxControlScrollBar GetScrollBarByKind([System.Runtime.InteropServices.In] TcxControl Self, Borland.Vcl.TScrollBarKind AScrollBarKind) {
    TcxControlScrollBar Result;
    if ((AScrollBarKind) == (Borland.Vcl.TScrollBarKind.sbHorizontal)) {
      Result = Self.FHScrollBar;
    }
    else {
      Result = Self.FVScrollBar;
    }
    return Result;
  }
  
  private static bool CanHideScrollBar([System.Runtime.InteropServices.In] TcxControl Self, Borland.Vcl.TScrollBarKind AScrollBarKind) {
    bool result;
    TcxScrollBarData Data;
    Data = TcxControl.GetScrollBarByKind(Self, AScrollBarKind).Data;
    int iif;
    if (!Data.Visible || !Data.Enabled || !Data.AllowHide) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  /// <summary>
  /// Returns the thickness of the other bar, which is the space freed along this axis if that bar
  /// disappears.
  /// </summary>
  private static int GetScrollBarSize([System.Runtime.InteropServices.In] TcxControl Self, Borland.Vcl.TScrollBarKind AScrollBarKind) {
    int Result;
    if ((AScrollBarKind) == (Borland.Vcl.TScrollBarKind.sbHorizontal)) {
      Result = Self.FVScrollBar.Width;
    }
    else {
      Result = Self.FHScrollBar.Height;
    }
    return Result;
  }
  
  private static void MarkScrollBarForHiding([System.Runtime.InteropServices.In] ref HideScrollBarFlags Info, [System.Runtime.InteropServices.In] TcxControl Self, Borland.Vcl.TScrollBarKind AScrollBarKind) {
    TcxScrollBarData Data;
    if (!Self.IsPixelScrollBar(AScrollBarKind)) {
      return;
    }
    Data = TcxControl.GetScrollBarByKind(Self, AScrollBarKind).Data;
    // Marks a pixel bar whose page plus the other bar's thickness covers its whole range; for
    // example page 480 plus 17 against range 500 gives 497, which is not marked.
    if (Data.PageSize+TcxControl.GetScrollBarSize(Self, AScrollBarKind) >= (Data.Max-Data.Min+1)) {
      Info.AHideScrollBar[((int)(AScrollBarKind))] = true;
    }
  }
  
  private static bool IsScrollBarsParamsStable([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref PrevScrollBarState PrevState) {
    bool result;
    int iif;
    // Stable only within a nested update whose computed visibility matches the visibility recorded
    // when the outermost update began.
    if (!PrevState.APrevUpdatingScrollBars || !((Self.FHScrollBar.Data.Visible) == (Self.FInitialHScrollBarVisible)) || !((Self.FVScrollBar.Data.Visible) == (Self.FInitialVScrollBarVisible))) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  private static void ShowScrollBarIfChanged(TcxControlScrollBar AScrollBar, bool AInitialVisible) {
    // A bar whose visibility differs from the initial state is left visible but disabled rather
    // than toggled again.
    if ((AScrollBar.Visible) != (AInitialVisible)) {
      AScrollBar.Enabled = false;
      AScrollBar.Visible = true;
    }
  }
  
  private static bool ScrollBarsVisibilityChanged([System.Runtime.InteropServices.In] ref PrevScrollBarState PrevState, [System.Runtime.InteropServices.In] TcxControl Self) {
    bool result;
    int iif;
    // Compares current visibility with the state captured at the start of this UpdateScrollBars
    // level.
    if (((Self.FHScrollBar.Visible) == (PrevState.APrevHScrollBarVisible)) && ((Self.FVScrollBar.Visible) == (PrevState.APrevVScrollBarVisible))) {
      iif = 0;
    }
    else {
      iif = 1;
    }
    result = iif != 0;
    return result;
  }
  
  private static Borland.Vcl.TScrollBarKind GetScrollBarKindForDirection([System.Runtime.InteropServices.In] ref DirectionHolder DirectionInfo) {
    Borland.Vcl.TScrollBarKind result;
    switch (DirectionInfo.ADirection) {
      case cxClasses.TcxDirection.dirLeft:
      case cxClasses.TcxDirection.dirRight:
      result = Borland.Vcl.TScrollBarKind.sbHorizontal;
      break;
      default:
      result = Borland.Vcl.TScrollBarKind.sbVertical;
      break;
    }
    return result;
  }
  
  private static Borland.Vcl.TScrollCode GetScrollCodeForDirection([System.Runtime.InteropServices.In] ref DirectionHolder DirectionInfo) {
    Borland.Vcl.TScrollCode result;
    cxClasses.TcxDirection Direction = DirectionInfo.ADirection;
    // Left and up step towards the minimum with scLineUp; right, down and any other direction use
    // scLineDown.
    if (((Direction) == (cxClasses.TcxDirection.dirLeft)) || ((Direction) == (cxClasses.TcxDirection.dirUp))) {
      result = Borland.Vcl.TScrollCode.scLineUp;
    }
    else {
      result = Borland.Vcl.TScrollCode.scLineDown;
    }
    return result;
  }
  
  private static int GetScrollBarPosition([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref DirectionHolder DirectionInfo) {
    int result;
    if (TcxControl.GetScrollBarKindForDirection(ref DirectionInfo) == Borland.Vcl.TScrollBarKind.sbHorizontal) {
      result = Self.FHScrollBar.Position;
    }
    else {
      result = Self.FVScrollBar.Position;
    }
    return result;
  }
  
  private static TcxControlScrollBar GetScrollBarForInfo([System.Runtime.InteropServices.In] TcxControl Self, [System.Runtime.InteropServices.In] ref ScrollBarKindHolder KindInfo) {
    TcxControlScrollBar result;
    if (KindInfo.AScrollBarKind == Borland.Vcl.TScrollBarKind.sbHorizontal) {
      result = Self.FHScrollBar;
    }
    else {
      result = Self.FVScrollBar;
    }
    return result;
  }
}}
