/*
 * Implements a popup form that opens beside an owner control, draws itself through a view-info
 * object and a style, and records open popups in a shared list. Popup sizes, positions and clamps
 * the window, adds it to that list, then shows and focuses it. In modal mode it then runs its own
 * message loop until the window is hidden. CloseUp removes the popup from the list, hides it and
 * raises the closing events. Membership in the list is what IsVisible, Focused, Popup and
 * Deactivate test. ClosePopup only posts a message, so the close runs later through
 * CMClosePopupWindow.
 */
using System;

using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static cxContainer.Units.cxContainer;

namespace cxContainer
{
	[TUnitName("cxContainer")]
	public partial class TcxCustomPopupWindow : cxControls.TcxPopupWindow
	{
		/// <summary>
		/// Capture mode changes how the window is created (CreateWnd detaches it from its parent
		/// when capture is off) and its z-order, so the handle is rebuilt. An open popup is then
		/// closed and reopened on FocusedControl so the new mode takes effect at once. Setting the
		/// current value does nothing.
		/// </summary>
		internal void SetCaptureFocus(bool Value)
			{
				if (Value != FCaptureFocus) {
					FCaptureFocus = Value;
					RecreateWindow();
					if (IsVisible()) {
						CloseUp();
						Popup(FocusedControl);
					}
				}
			}
		
		/// <summary>
		/// Same pattern as SetCaptureFocus: rebuild the handle if one exists, and reopen the popup
		/// if it is showing so the change applies now.
		/// </summary>
		internal void SetIsTopMost(bool Value)
			{
				if (Value != FIsTopMost) {
					FIsTopMost = Value;
					RecreateWindow();
					if (IsVisible()) {
						CloseUp();
						Popup(FocusedControl);
					}
				}
			}
		
		[MessageMethod(Borland.Vcl.Units.Messages.WM_ACTIVATEAPP)]
		public virtual void WMActivateApp(ref Borland.Vcl.TWMActivateApp Message)
			{
			}
		
		/// <summary>
		/// Returning 1 reports the background as already erased, so the default fill is skipped
		/// unless a subclass overrides HasBackground to return true.
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref Borland.Vcl.TWMEraseBkgnd Message)
			{
				if (HasBackground())
					base.WMEraseBkgnd(ref Message);
				else
					Message.Result = (IntPtr) 1;
			}
		
		/// <summary>
		/// Reached through the message that ClosePopup posts. Deactivate is locked around CloseUp
		/// so hiding this window cannot start Deactivate's sweep over the other open popups. The
		/// lock is a plain flag, not a counter, so it is cleared here even if it was set before.
		/// Afterwards the owner gets WM_SETFOCUS sent directly, but only if its handle exists.
		/// </summary>
		[MessageMethod(CM_CLOSEPOPUPWINDOW)]
		public virtual void CMClosePopupWindow(ref Borland.Vcl.TMessage Message)
			{
				LockDeactivate(true);
				try {
					CloseUp();
				}
				finally {
					LockDeactivate(false);
				}
				if (OwnerControl.HandleAllocated())
					{
					Borland.Vcl.Units.Windows.SendMessage(OwnerControl.Handle, Borland.Vcl.Units.Messages.WM_SETFOCUS, (IntPtr) 0, (IntPtr) 0);
					}
			}
		
		[MessageMethod(Borland.Vcl.Units.Controls.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref Borland.Vcl.TMessage Message)
			{
				// The base handling runs first, then the MouseEnter hook is called with no
				// control; in this class the hook does nothing.
				base.CMMouseEnter(ref Message);
				MouseEnter(null);
			}
		
		[MessageMethod(Borland.Vcl.Units.Controls.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref Borland.Vcl.TMessage Message)
			{
				base.CMMouseLeave(ref Message);
				MouseLeave(null);
			}
		
		/// <summary>
		/// Lets a posted message open the popup on the control stored in FocusedControl.
		/// </summary>
		[MessageMethod(CM_SHOWPOPUPWINDOW)]
		public virtual void CMShowPopupWindow(ref Borland.Vcl.TMessage Message)
			{
				Popup(FocusedControl);
			}
		
		/// <summary>
		/// Child controls are aligned inside the view info's client rectangle instead of the
		/// rectangle the base class computed.
		/// </summary>
		protected internal override void AdjustClientRect(ref Borland.Vcl.TRect Rect)
			{
				Rect = ViewInfo.ClientRect;
			}
		
		/// <summary>
		/// Does nothing while deactivation is locked. Otherwise it walks the shared list from the
		/// newest popup to the oldest, closing each one. It stops at the first popup that matches
		/// the window that was active when the walk began. Disabled popups are skipped and stay
		/// open. For example, with popups A, B and C open and B holding the active window, only C
		/// is closed.
		/// </summary>
		protected internal override void Deactivate()
			{
				FDeactivation = false;
				if (!IsDeactivateLocked()) {
					if (FVisiblePopupWindowList.Count > 0) {
						IntPtr APriorActiveWindow;
						TcxCustomPopupWindow AWindow;
						int I;
						APriorActiveWindow = Borland.Vcl.Units.Windows.GetActiveWindow();
						for (I = FVisiblePopupWindowList.Count - 1; I >= 0; I--) {
							AWindow = FVisiblePopupWindowList[I] as TcxCustomPopupWindow;
							if (HasHandle(AWindow, APriorActiveWindow))
								return;
							if (!Borland.Vcl.Units.Windows.IsWindowEnabled(AWindow.Handle))
								continue;
							AWindow.CloseUp();
						}
					}
					// CloseUp does nothing if this popup is no longer in the list, so this only
					// closes it when the walk above did not reach it.
					if (FVisiblePopupWindowList.Count > 0) {
						CloseUp();
					}
				}
			}
		
		/// <summary>
		/// OwnerBounds is taken as it stands, except for owners of a child window class. For those,
		/// both corners are converted from OwnerParent's client coordinates to screen coordinates.
		/// </summary>
		protected internal override Borland.Vcl.TRect GetOwnerScreenBounds()
			{
				Borland.Vcl.TRect Result;

				Result = OwnerBounds;
				if (cxControls.Units.cxControls.IsChildClassWindow(OwnerControl.Handle)) {
					Result.TopLeft = OwnerParent.ClientToScreen(Result.TopLeft);
					Result.BottomRight = OwnerParent.ClientToScreen(Result.BottomRight);
				}
				return Result;
			}
		
		protected internal override void InitPopup()
			{
			}
		
		protected internal override void KeyDown(ref ushort Key, Borland.Vcl.TShiftState Shift)
			{
				// When visible and holding mouse capture, the Escape key only releases the
				// capture and is swallowed; it does not reach the base handler.
				if ((IsVisible() && (HasCapture() && (Key == Borland.Vcl.Units.Windows.VK_ESCAPE)))) {
					Borland.Vcl.Units.Controls.SetCaptureControl(null);
					Key = 0;
				}
				else {
					base.KeyDown(ref Key, Shift);
				}
			}
		
		protected internal override void Paint()
			{
				ViewInfo.Paint(Canvas);
			}
		
		/// <summary>
		/// Acts only just after the window has become hidden with capture on. Focus is returned to
		/// the owner only if it currently rests inside the owner's parent form, the owner can take
		/// focus, and that form is not being destroyed.
		/// </summary>
		protected internal override void VisibleChanged()
			{
				TCustomForm Form;

				base.VisibleChanged();
				if ((CaptureFocus && ((OwnerControl != null) && (HandleAllocated() && !Borland.Vcl.Units.Windows.IsWindowVisible(NativeHandle(Handle)))))) {
					Form = Borland.Vcl.Units.Forms.GetParentForm(FOwnerControl, true);
					if (((Form != null) && (HasNativeHandle(Form, Borland.Vcl.Units.Windows.GetFocus(), false) && (OwnerControl.CanFocus() && ((Form.ComponentState & TComponentState.csDestroying) == 0))))) {
						OwnerControl.SetFocus();
					}
				}
			}
		
		/// <summary>
		/// The popup is placed in the shared list for the duration of the base handle creation, so
		/// list checks made during creation treat it as open. It is taken out again afterwards
		/// unless it was already in the list before this call, for example when the handle is
		/// rebuilt while the popup is shown.
		/// </summary>
		protected internal override void CreateHandle()
			{
				bool IsInHandleCreationProcess;

				IsInHandleCreationProcess = false;
				if (FVisiblePopupWindowList.IndexOf(this) == -1) {
					FVisiblePopupWindowList.Add(this);
				}
				else {
					IsInHandleCreationProcess = true;
				}
				base.CreateHandle();
				if (!IsInHandleCreationProcess) {
					FVisiblePopupWindowList.Remove(this);
				}
			}
		
		protected internal override void CreateWnd()
			{
				base.CreateWnd();
				// Without focus capture the window is detached from any parent window, so it
				// becomes a top-level window.
				if (!CaptureFocus) {
					Borland.Vcl.Units.Windows.SetParent(Handle, IntPtr.Zero);
				}
			}
		
		/// <summary>
		/// Base answer is false, which turns CorrectBoundsWithDesktopWorkArea into a no-op;
		/// subclasses that can be resized return true.
		/// </summary>
		protected internal virtual bool AcceptsAnySize()
			{
				bool Result = false;
				return Result;
			}
		
		protected internal virtual void DoClosed()
			{
				if (FOnClosed != null)
					FOnClosed(this);
			}
		
		protected internal virtual void DoClosing()
			{
				if (FOnClosing != null)
					FOnClosing(this);
			}
		
		protected internal virtual void DoShowed()
			{
				if (FOnShowed != null)
					FOnShowed(this);
			}
		
		protected internal void DoShowing()
			{
				if (FOnShowing != null)
					FOnShowing(this);
			}
		
		/// <summary>
		/// Chooses which control receives focus when the popup opens. A null argument gives the
		/// popup itself. A focusable tab-stop control is used as given. Otherwise the first control
		/// in tab order inside the popup is used, falling back to the popup itself if there is
		/// none.
		/// </summary>
		protected internal TWinControl GetFirstFocusControl(TWinControl AControl)
			{
				TWinControl Result;

				if (AControl == null) {
					Result = this;
				}
				else if ((AControl.CanFocus() && AControl.TabStop)) {
					Result = AControl;
				}
				else {
					Result = this.FindNextControl(null, true, true, false);
					if (Result == null)
						Result = this;
				}
				return Result;
			}
		
		protected internal virtual bool HasBackground()
			{
				bool Result = false;
				return Result;
			}
		
		protected internal bool IsDeactivateLocked()
			{
				bool Result;

				Result = FIsDeactivateLocked;
				return Result;
			}
		
		/// <summary>
		/// False when the owner has no window handle yet or its window is hidden; Popup refuses to
		/// open in either case.
		/// </summary>
		protected internal bool IsOwnerControlVisible()
			{
				int Temp = 0;

				if ((!OwnerControl.HandleAllocated() || !Borland.Vcl.Units.Windows.IsWindowVisible(OwnerControl.Handle))) {
					Temp = 0;
				}
				else {
					Temp = 1;
				}
				return (Temp != 0);
			}
		
		/// <summary>
		/// True for key codes 33 through 40 inclusive and for 115. For example, 36 gives true,
		/// while 41 and 114 give false.
		/// </summary>
		protected internal virtual bool IsSysKeyAccepted(ushort Key)
			{
				bool Result;

				if (((Key >= 33) && (Key <= 40)) || (Key == 115)) {
					Result = true;
				}
				else {
					Result = false;
				}
				return Result;
			}
		
		protected internal void LockDeactivate(bool ALock)
			{
				FIsDeactivateLocked = ALock;
			}
		
		protected internal virtual void ModalCloseUp()
			{
				CloseUp();
			}
		
		protected internal virtual void MouseEnter(TControl AControl)
			{
			}
		
		protected internal virtual void MouseLeave(TControl AControl)
			{
			}
		
		protected internal virtual void PopupWindowStyleChanged(System.Object Sender)
			{
			}
		
		/// <summary>
		/// Handle recreation is skipped when no handle exists, because the next handle creation
		/// will already use the current settings.
		/// </summary>
		protected internal void RecreateWindow()
			{
				if (HandleAllocated())
					RecreateWnd();
			}
		
		protected internal TcxContainerStyle Style {
			get {
				TcxContainerStyle Result;

				Result = FStyle;
				return Result;
			}
		}
		
		protected internal TcxContainerViewInfo ViewInfo {
			get {
				TcxContainerViewInfo Result;

				Result = FViewInfo;
				return Result;
			}
		}
		
		/// <summary>
		/// Goes through the CreateNew constructor with no owner component, so the style, view info
		/// and defaults are set up. The owner control is stored afterwards.
		/// </summary>
		public TcxCustomPopupWindow(TWinControl AOwnerControl) : this(null, 0, default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))
			{
				FOwnerControl = AOwnerControl;
			}
		
		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing. The popup leaves the shared list
		/// only if it was shown. The style's change handler is cleared before the style is freed,
		/// and both the view info and the style fields end up null.
		/// </summary>
		public override void Destroy()
			{
				if (!Disposed_) {
					if (IsVisible())
						FVisiblePopupWindowList.Remove(this);
					object AViewInfo = FViewInfo;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref AViewInfo);
					FViewInfo = AViewInfo as TcxContainerViewInfo;
					FStyle.set_OnChanged(null);
					object AStyle = FStyle;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref AStyle);
					FStyle = AStyle as TcxContainerStyle;
					base.Destroy();
					Disposed_ = true;
				}
			}
		
		/// <summary>
		/// True only while the popup is in the shared list with capture on and the focused native
		/// window passes HasNativeHandle for this popup.
		/// </summary>
		public override bool Focused()
			{
				int I;
				bool Result = false;

				I = FVisiblePopupWindowList.IndexOf(this);
				if (((I != -1) && CaptureFocus)) {
					IntPtr AFocused = Borland.Vcl.Units.Windows.GetFocus();
					Result = HasNativeHandle(this, AFocused, true);
				}
				return Result;
			}
		
		/// <summary>
		/// Depends only on Visible, so enabled state and parent checks are not consulted.
		/// </summary>
		public override bool CanFocus()
			{
				bool Result;

				Result = this.Visible;
				return Result;
			}
		
		/// <summary>
		/// Posted rather than sent, so the close runs after the current message handler returns.
		/// </summary>
		public void ClosePopup()
			{
				Borland.Vcl.Units.Windows.PostMessage(NativeHandle(Handle), CM_CLOSEPOPUPWINDOW, (IntPtr) 0, (IntPtr) 0);
			}
		
		/// <summary>
		/// Calling it when the popup is not in the list does nothing, so repeated calls are
		/// harmless. The popup is removed from the list before OnClosing fires, so handlers already
		/// see IsVisible as false. The shared showing flag is set while the window hides and is
		/// cleared in the finally block. If this popup holds mouse capture, the capture is
		/// released.
		/// </summary>
		public override void CloseUp()
			{
				if (FVisiblePopupWindowList.IndexOf(this) != -1) {
					FVisiblePopupWindowList.Remove(this);
					DoClosing();
					FPopupWindowShowing = true;
					FBeingShownPopupWindow = this;
					try {
						Borland.Vcl.Units.Windows.ShowWindow(NativeHandle(Handle), Borland.Vcl.Units.Windows.SW_HIDE);
						base.Hide();
						DoClosed();
						if (HasNativeHandle(this, Borland.Vcl.Units.Windows.GetCapture(), true))
							Borland.Vcl.Units.Controls.SetCaptureControl(null);
					}
					finally {
						FPopupWindowShowing = false;
					}
				}
			}
		
		/// <summary>
		/// Only acts when AcceptsAnySize is true; it pushes the window inside the desktop work area
		/// containing APosition, trimming its size where it sticks out. Example: work area
		/// (0,0)-(1920,1040), position (-50,900), size 300x200. X becomes 0 and width 250, and
		/// height is cut to 1040-900 = 140. If Height does not accept that value and Y sits on the
		/// work area's top edge, Y is moved by the difference.
		/// </summary>
		public virtual void CorrectBoundsWithDesktopWorkArea(ref Borland.Vcl.TPoint APosition)
			{
				int AWidthDelta;
				int AHeightDelta;

				if (AcceptsAnySize()) {
					AWidthDelta = Width;
					AHeightDelta = Height;
					Borland.Vcl.TRect R = cxControls.Units.cxControls.GetDesktopWorkArea(APosition);
					if (APosition.X < R.Left) {
						AWidthDelta = AWidthDelta + APosition.X - R.Left;
						APosition.X = R.Left;
					}
					if (APosition.Y < R.Top) {
						AHeightDelta = AHeightDelta + APosition.Y - R.Top;
						APosition.Y = R.Top;
					}
					if (AWidthDelta > (R.Right - APosition.X)) {
						AWidthDelta = R.Right - APosition.X;
					}
					if (AHeightDelta > (R.Bottom - APosition.Y)) {
						AHeightDelta = R.Bottom - APosition.Y;
					}
					Width = AWidthDelta;
					Height = AHeightDelta;
					if (((Height != AHeightDelta) && (APosition.Y == R.Top))) {
						APosition.Y = APosition.Y + (AHeightDelta - Height);
					}
				}
			}
		
		public virtual TcxContainerStyle.TcxContainerStyleFactory GetStyleClass()
			{
				TcxContainerStyle.TcxContainerStyleFactory Result;

				Result = TcxContainerStyle.TcxContainerStyleFactory.Instance;
				return Result;
			}
		
		public virtual TcxContainerViewInfo.ViewInfoClass GetViewInfoClass()
			{
				TcxContainerViewInfo.ViewInfoClass Result;

				Result = TcxContainerViewInfo.ViewInfoClass.Instance;
				return Result;
			}
		
		/// <summary>
		/// Here the window passed to HasNativeHandle is the current mouse-capture window, checked
		/// with the third argument false, where Focused uses true.
		/// </summary>
		public bool HasCapture()
			{
				bool Result;

				Result = HasNativeHandle(this, Borland.Vcl.Units.Windows.GetCapture(), false);
				return Result;
			}
		
		/// <summary>
		/// Open means present in the shared list; a list that is still null counts as not open.
		/// </summary>
		public bool IsVisible()
			{
				int Temp = 0;
				bool Result;

				if (((FVisiblePopupWindowList == null) || (FVisiblePopupWindowList.IndexOf(this) == -1))) {
					Temp = 0;
				}
				else {
					Temp = 1;
				}
				Result = (Temp != 0);
				return Result;
			}
		
		/// <summary>
		/// Returns without doing anything if the popup is already open or the owner is not visible.
		/// A holder carries the requested focus control into ShowPopup. ModalResult is reset before
		/// the OnShowed event.
		/// </summary>
		public virtual void Popup(TWinControl AFocusedControl)
			{
				FocusedControlHolder AHolder = new FocusedControlHolder();
				AHolder.AFocusedControl = AFocusedControl;
				if ((FVisiblePopupWindowList.IndexOf(this) != -1) || !IsOwnerControlVisible())
					return;
				ShowPopup(ref AHolder, this);
				base.ModalResult = 0;
				DoShowed();
				// Modal loop: the call does not return until the window is hidden or the
				// application terminates.
				if (FCaptureFocus && ModalMode) {
					while ((this.Visible && !Borland.Vcl.Units.Forms.Application.Terminated)) {
						Borland.Vcl.tagMSG Msg;

						// WM_SYSKEYDOWN for Enter, Alt or Space is pulled out of the queue and
						// dropped. Other system keys stay queued for HandleMessage.
						if (Borland.Vcl.Units.Windows.PeekMessage(out Msg, IntPtr.Zero, Borland.Vcl.Units.Messages.WM_SYSKEYDOWN, Borland.Vcl.Units.Messages.WM_SYSKEYDOWN, Borland.Vcl.Units.Windows.PM_NOREMOVE) != 0)
							{
							int AKey = Msg.wParam.ToInt32();
							if ((AKey == Borland.Vcl.Units.Windows.VK_RETURN) || (AKey == Borland.Vcl.Units.Windows.VK_MENU) || (AKey == Borland.Vcl.Units.Windows.VK_SPACE))
								Borland.Vcl.Units.Windows.PeekMessage(out Msg, IntPtr.Zero, Msg.message, Msg.message, Borland.Vcl.Units.Windows.PM_REMOVE);
							}
						// A nonzero ModalResult asks to close. CloseQuery can refuse, and then the
						// result is reset so the loop continues.
						if (base.ModalResult != 0)
							{
							if (this.CloseQuery())
								ModalCloseUp();
							else
								base.ModalResult = 0;
							}
						// Processes the next message, waiting for one if the queue is empty, so
						// the loop does not spin.
						Borland.Vcl.Units.Forms.Application.HandleMessage();
					}
				}
			}
		
		
		[System.ComponentModel.Browsable(false)]
		public bool CaptureFocus {
			get {
				bool Result;

				Result = FCaptureFocus;
				return Result;
			}
			set {
				SetCaptureFocus(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TWinControl FocusedControl {
			get {
				TWinControl Result;

				Result = FFocusedControl;
				return Result;
			}
			set {
				FFocusedControl = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool IsTopMost {
			get {
				bool Result;

				Result = FIsTopMost;
				return Result;
			}
			set {
				SetIsTopMost(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool JustClosed {
			get {
				bool Result;

				Result = FJustClosed;
				return Result;
			}
			set {
				FJustClosed = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool ModalMode {
			get {
				bool Result;

				Result = FModalMode;
				return Result;
			}
			set {
				FModalMode = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TWinControl OwnerControl {
			get {
				TWinControl Result;

				Result = FOwnerControl;
				return Result;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool TerminateOnDestroy {
			get {
				bool Result;

				Result = FTerminateOnDestroy;
				return Result;
			}
			set {
				FTerminateOnDestroy = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnClosed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClosed(value);
			}
			remove
			{
				set_OnClosed(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnClosed()
			{
				Borland.Vcl.TNotifyEvent Result;

				Result = FOnClosed;
				return Result;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClosed(Borland.Vcl.TNotifyEvent Value)
			{
				FOnClosed = Value;
			}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnClosing {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClosing(value);
			}
			remove
			{
				set_OnClosing(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnClosing()
			{
				Borland.Vcl.TNotifyEvent Result;

				Result = FOnClosing;
				return Result;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClosing(Borland.Vcl.TNotifyEvent Value)
			{
				FOnClosing = Value;
			}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TCloseQueryEvent get_OnCloseQuery()
			{
				Borland.Vcl.TCloseQueryEvent Result;

				Result = base.OnCloseQuery;
				return Result;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCloseQuery(Borland.Vcl.TCloseQueryEvent Value)
			{
				base.OnCloseQuery = Value;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnCloseQuery()
			{
				bool Result;

				Result = base.stored_OnCloseQuery();
				return Result;
			}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnShowed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShowed(value);
			}
			remove
			{
				set_OnShowed(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnShowed()
			{
				Borland.Vcl.TNotifyEvent Result;

				Result = FOnShowed;
				return Result;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShowed(Borland.Vcl.TNotifyEvent Value)
			{
				FOnShowed = Value;
			}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnShowing {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShowing(value);
			}
			remove
			{
				set_OnShowing(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnShowing()
			{
				Borland.Vcl.TNotifyEvent Result;

				Result = FOnShowing;
				return Result;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShowing(Borland.Vcl.TNotifyEvent Value)
			{
				FOnShowing = Value;
			}
		
		/// <summary>
		/// Runs the unit's static initializer first, so the shared popup list and flags exist
		/// before any popup uses them.
		/// </summary>
		static TcxCustomPopupWindow() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
		}

		[TIdentifier("CreateNew")]
		public TcxCustomPopupWindow(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AKind)
			: base(AOwner, Dummy, AKind)
		{
				// Set on this path, which the other constructor takes too, so that every popup has
				// the style and view info that Destroy and Paint use.
				FormStyle = TFormStyle.fsNormal;
				Visible = false;
				FStyle = GetStyleClass().CreateInstance(this, false, null, TcxContainerStateItem.csNormal) as TcxContainerStyle;
				FStyle.set_OnChanged(new TNotifyEvent(PopupWindowStyleChanged));
				FViewInfo = GetViewInfoClass().CreateInstance() as TcxContainerViewInfo;
				// Defaults: focus capture and modal mode are on. KeyPreview routes keys to the
				// form's KeyDown before the focused child sees them.
				FCaptureFocus = true;
				this.KeyPreview = true;
				FModalMode = true;
		}

		/// <summary>
		/// The z-order target is topmost if NeedsTopMost holds, or if capture is off and the
		/// unit-wide TopMostComboBoxes flag is set. Otherwise it is zero, which Win32 treats as the
		/// top of the ordinary, non-topmost band.
		/// </summary>
		private static IntPtr GetInsertAfterHandle([In] TcxCustomPopupWindow Self)
		{
			IntPtr Result;

			if (NeedsTopMost(Self) || ((!Self.CaptureFocus && cxContainer.Units.cxContainer.TopMostComboBoxes)))
			{
				Result = Borland.Vcl.Units.Windows.HWND_TOPMOST;
			}
			else
			{
				Result = System.IntPtr.Zero;
			}
			return Result;
		}

		/// <summary>
		/// Steps run in order: the InitPopup hook, then size, then position, then work-area
		/// clamping. The popup is added to the shared list before OnShowing fires and before it is
		/// shown. The shared showing flag is cleared in the finally block even if something throws.
		/// </summary>
		private static void ShowPopup([In] ref FocusedControlHolder AHolder, [In] TcxCustomPopupWindow Self)
		{
			Self.InitPopup();
			Self.CalculateSize();
			Borland.Vcl.TPoint ALocation = Self.CalculatePosition();
			Self.CorrectBoundsWithDesktopWorkArea(ref ALocation);
			cxContainer.Units.cxContainer.FPopupWindowShowing = true;
			cxContainer.Units.cxContainer.FBeingShownPopupWindow = Self;
			try
			{
				cxContainer.Units.cxContainer.FVisiblePopupWindowList.Add(Self);
				Self.DoShowing();
				Self.SetBounds(ALocation.X, ALocation.Y, Self.Width, Self.Height);
				Self.Show();
				// Bounds are applied again after Show so the window ends up at ALocation even if
				// showing it changed its bounds.
				Self.SetBounds(ALocation.X, ALocation.Y, Self.Width, Self.Height);
				// With capture on, the requested control goes through GetFirstFocusControl, which
				// never returns null. Without capture the request is kept as given, and a null
				// request focuses the popup itself.
				if (Self.CaptureFocus)
				{
					Self.FFocusedControl = Self.GetFirstFocusControl(AHolder.AFocusedControl);
				}
				else
				{
					Self.FFocusedControl = AHolder.AFocusedControl;
				}
				if (Self.FFocusedControl == null)
				{
					Self.SetFocus();
				}
				else
				{
					Self.FFocusedControl.SetFocus();
				}
				// Changes only the z-order and shows the window, without moving, resizing or
				// activating it.
				Borland.Vcl.Units.Windows.SetWindowPos(NativeHandle(Self.Handle), GetInsertAfterHandle(Self), 0, 0, 0, 0, Borland.Vcl.Units.Windows.SWP_NOSIZE | Borland.Vcl.Units.Windows.SWP_NOMOVE | Borland.Vcl.Units.Windows.SWP_NOACTIVATE | Borland.Vcl.Units.Windows.SWP_SHOWWINDOW);
			}
			finally
			{
				cxContainer.Units.cxContainer.FPopupWindowShowing = false;
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public new partial class PopupWindowFactory : cxControls.TcxPopupWindow.PopupWindowFactory
		{
			/// <summary>
			/// The factory creates TcxCustomPopupWindow instances and links to the base popup
			/// factory as its class parent.
			/// </summary>
			public PopupWindowFactory() : base()
			{
				FInstanceTypeHandle = typeof(TcxCustomPopupWindow).TypeHandle;
				FClassParent = cxControls.TcxPopupWindow.PopupWindowFactory.Instance;
			}

			/// <summary>
			/// Publishes the shared Instance, then forces the popup class's own static
			/// initialization.
			/// </summary>
			static PopupWindowFactory()
			{
				Instance = new TcxCustomPopupWindow.PopupWindowFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxCustomPopupWindow).TypeHandle);
			}

			/// <summary>
			/// Uses the owner-control constructor. CreateInstanceWithOwner below uses the CreateNew
			/// constructor with its owner component, Dummy and kind arguments.
			/// </summary>
			public override object CreateInstance(Borland.Vcl.TWinControl AOwnerControl)
			{
				object Result;

				Result = new TcxCustomPopupWindow(AOwnerControl);
				return Result;
			}

			public override object CreateInstanceWithOwner(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AKind)
			{
				object Result;

				Result = new TcxCustomPopupWindow(AOwner, Dummy, AKind);
				return Result;
			}
		}
	}

}
