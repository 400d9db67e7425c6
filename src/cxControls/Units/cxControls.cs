/*
 * Static helpers and shared state for the cx control classes. The static constructor resets the
 * platform flags and the docking delegates, then runs the class constructors of the units it
 * depends on. After that it hands Finalization to the runtime and calls RegisterCursors, which
 * fills the platform flags, adds the custom cursors to Screen.Cursors and loads USER32. The
 * message window, the timer window, the settings controller and the two timer lists are created on
 * first use through accessor functions, and Finalization frees whichever of them exist. Mouse
 * tracking keeps one timer per caller in a list, and the hourglass cursor is reference counted so
 * that nested Show/Hide pairs restore the cursor only once.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace cxControls.Units
{
	public sealed partial class cxControls
	{
		public const System.UInt16 CM_NCSIZECHANGED = ((System.UInt16)(33073));
		public const System.UInt16 FAPPCOMMAND_MASK = ((System.UInt16)(0xf000));
		public const System.Byte APPCOMMAND_BROWSER_BACKWARD = ((System.Byte)(0x01));
		public const System.Byte APPCOMMAND_BROWSER_FORWARD = ((System.Byte)(0x02));
		/// <summary>
		/// crBase and crDragCopy share 2100. RegisterCursors fills the slots 2100 to 2113 of
		/// Screen.Cursors, and for the scroll cursors 2101 to 2107 it uses literal numbers, not
		/// named constants.
		/// </summary>
		public const System.UInt16 crBase = ((System.UInt16)(2100));
		public const System.UInt16 crDragCopy = ((System.UInt16)(2100));
		public const System.UInt16 crcxRemove = ((System.UInt16)(2108));
		public const System.UInt16 crcxVertSize = ((System.UInt16)(2109));
		public const System.UInt16 crcxHorzSize = ((System.UInt16)(2110));
		public const System.UInt16 crcxDragMulti = ((System.UInt16)(2111));
		public const System.UInt16 crcxNoDrop = ((System.UInt16)(2112));
		public const System.UInt16 crcxDrag = ((System.UInt16)(2113));
		/// <summary>
		/// Unlike the others this value is negative and lies outside the 2100..2113 block;
		/// RegisterCursors fills it with a predefined system cursor, loaded with a null instance
		/// handle.
		/// </summary>
		public const System.Int16 crcxHandPoint = ((System.Int16)(-2099));
		public static TcxGetParentFormForDockingFunc cxGetParentFormForDocking;
		public static TcxGetParentWndForDockingFunc cxGetParentWndForDocking;
		/// <summary>
		/// These flags stay false until InitPlatformInfo runs, which RegisterCursors does from the
		/// static constructor.
		/// </summary>
		public static System.Boolean IsWin95X;
		public static System.Boolean IsWin2KOrXP;
		public static System.Boolean IsWinXP;
		public static System.Boolean IsWinNT;
		/// <summary>
		/// GetDragObject returns this field as it is.
		/// </summary>
		internal static TDragObject FDragObject;
		/// <summary>
		/// Set by LoadLibrary in RegisterCursors and released with FreeLibrary in Finalization.
		/// </summary>
		internal static IntPtr FUser32DLL;
		/// <summary>
		/// This field and the three after it are null until their accessor function
		/// (cxMessageWindow, cxTimerWindow, ActiveTimerList, cxSettingsController) first runs;
		/// Finalization frees them and sets them back to null.
		/// </summary>
		internal static TcxMessageWindow FcxMessageWindow;
		internal static TcxTimerWindow FcxTimerWindow;
		internal static TList FActiveTimerList;
		internal static TcxSettingsController FSettingsController;
		/// <summary>
		/// Owns the TMouseTrackingTimer objects: EndMouseTracking frees one when its caller stops,
		/// and Finalization frees the timers that are still running.
		/// </summary>
		internal static TList FMouseTrackingTimerList;
		/// <summary>
		/// The cursor that HideHourglassCursor restores. It is saved only when
		/// FHourglassCursorUseCount goes from 0 to 1.
		/// </summary>
		internal static TCursor FPrevScreenCursor;
		internal static Int32 FHourglassCursorUseCount;

		internal static Borland.Delphi.LongBool ScrollWindowEx([Borland.Vcl.THandle] IntPtr hWnd, System.Int32 dx, System.Int32 dy, [System.Runtime.InteropServices.In] ref TRect prcScroll, IntPtr prcClip, [Borland.Vcl.THandle] IntPtr hrgnUpdate, IntPtr prcUpdate, System.UInt32 flags) => (Borland.Delphi.LongBool)Borland.Vcl.Units.Windows.ScrollWindowEx(hWnd, dx, dy, ref prcScroll, prcClip, hrgnUpdate, prcUpdate, flags);
		internal static System.Boolean _GetMonitorInfo([HMONITOR] System.Int32 hMonitor, ref TMonitorInfo MonitorInfo) => Borland.Vcl.Units.Windows.GetMonitorInfo((IntPtr)hMonitor, ref MonitorInfo);
		/// <summary>
		/// The monitor handle is carried as Int32, and 0 means no monitor was found, which
		/// GetDesktopWorkArea checks before asking for monitor information.
		/// </summary>
		[return: HMONITOR]
		internal static System.Int32 _MonitorFromPoint(TPoint ptScreenCoords, System.UInt32 dwFlags) => (System.Int32)Borland.Vcl.Units.Windows.MonitorFromPoint(ptScreenCoords, dwFlags);

		static cxControls()
		{
			cxControls.cxGetParentFormForDocking = null;
			cxControls.cxGetParentWndForDocking = null;
			cxControls.IsWin95X = false;
			cxControls.IsWin2KOrXP = false;
			cxControls.IsWinXP = false;
			cxControls.IsWinNT = false;
			// The units used below, Screen and LoadCursor among them, get their class constructors
			// run before RegisterCursors needs them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxScrollBar.Units.cxScrollBar).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeelPainters.Units.cxLookAndFeelPainters).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxUxTheme.Units.dxUxTheme).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeConsts.Units.dxThemeConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(Finalization);
			// Must stay last: RegisterCursors uses Screen and WinUtils, whose units are
			// initialized just above.
			RegisterCursors();
		}

		/// <summary>
		/// Frees what the unit created on demand: its windows, the timer lists (with the mouse
		/// tracking timers still running) and the USER32 handle.
		/// </summary>
		internal static void Finalization()
		{
			// FreeAndNil takes a ref object, so each field is copied into Temp; only Temp becomes
			// null, which is why every field is also cleared by hand.
			object Temp = FcxMessageWindow;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
			FcxMessageWindow = null;
			Temp = FSettingsController;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
			FSettingsController = null;
			if (FMouseTrackingTimerList != null)
			{
				// Walks from the last item to the first, so the remaining indices stay valid even
				// if freeing a timer takes it out of the list.
				for (System.Int32 I = FMouseTrackingTimerList.Count - 1; I >= 0; I--)
				{
					(FMouseTrackingTimerList.get_Items(I) as TMouseTrackingTimer).Free();
				}
				FMouseTrackingTimerList.Free();
				FMouseTrackingTimerList = null;
			}
			Temp = FcxTimerWindow;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
			FcxTimerWindow = null;
			Temp = FActiveTimerList;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
			FActiveTimerList = null;
			Borland.Vcl.Units.Windows.FreeLibrary(FUser32DLL);
		}

		/// <summary>
		/// Looks only at the ancestors, never at AControl itself, and returns true at the first
		/// parent that already has a window handle. A control without a parent gives false.
		/// AControl must not be null.
		/// </summary>
		public static System.Boolean CanAllocateHandle(TWinControl AControl)
		{
			System.Boolean Result = false;
			while (AControl.Parent != null)
			{
				if (AControl.Parent.HandleAllocated())
				{
					Result = true;
					break;
				}
				AControl = AControl.Parent;
			}
			return Result;
		}

		/// <summary>
		/// Lazily creates the shared message window; later calls return the same instance until
		/// Finalization frees it.
		/// </summary>
		public static TcxMessageWindow cxMessageWindow()
		{
			if (FcxMessageWindow == null)
			{
				FcxMessageWindow = new TcxMessageWindow();
			}
			return FcxMessageWindow;
		}

		public static System.Int32 GetDblClickInterval()
		{
			System.Int32 Result = (System.Int32)(Borland.Vcl.Units.Windows.GetDoubleClickTime());
			return Result;
		}

		public static TPoint GetMouseCursorPos()
		{
			TPoint Result;
			// Screen coordinates of the mouse, read at call time.
			Borland.Vcl.Units.Windows.GetCursorPos(out Result);
			return Result;
		}

		public static System.Boolean IsCtrlPressed()
		{
			// The high bit of GetAsyncKeyState, which makes the result negative, means the key is
			// down at call time, not when a queued message was posted.
			System.Boolean Result = Borland.Vcl.Units.Windows.GetAsyncKeyState(Borland.Vcl.Units.Windows.VK_CONTROL) < 0;
			return Result;
		}

		/// <summary>
		/// Both distances must be strictly below the drag threshold. Example with a threshold of 5
		/// and mouse-down at (10,10): X=14 is still inside, X=15 is outside.
		/// </summary>
		public static System.Boolean IsPointInDragDetectArea([System.Runtime.InteropServices.In] TPoint AMouseDownPos, System.Int32 X, System.Int32 Y)
		{
			System.Boolean Result = ((System.Math.Abs(X - AMouseDownPos.X) < Borland.Vcl.Units.Controls.Mouse.DragThreshold)
				&& (System.Math.Abs(Y - AMouseDownPos.Y) < Borland.Vcl.Units.Controls.Mouse.DragThreshold));
			return Result;
		}

		/// <summary>
		/// Signs and digits are allowed for every number type, and only at the character level, so
		/// "+-" passes here. The decimal separator is added for the ntFloat..ntExponent range,
		/// which relies on the enum order; 'e' and 'E' are added only for ntExponent.
		/// </summary>
		public static System.Boolean IsNumericChar(System.Char C, TcxNumberType AType)
		{
			System.Boolean Result = (((C == '-') || (C == '+')) || (System.Char.IsDigit(C)));
			if ((AType >= TcxNumberType.ntFloat) && (AType <= TcxNumberType.ntExponent))
			{
				Result = Result || (C == Borland.Vcl.Units.SysUtils.DecimalSeparator[0]);
				if (AType == TcxNumberType.ntExponent)
				{
					Result = Result || ((C == 'e') || (C == 'E'));
				}
			}
			return Result;
		}

		/// <summary>
		/// Accepts character codes 32..255 and any letter or digit above that; control characters
		/// such as tab (9) or carriage return (13) are rejected.
		/// </summary>
		public static System.Boolean IsTextChar(System.Char C)
		{
			System.Boolean Result = (((C >= 32) && (C <= 255)) || (System.Char.IsLetterOrDigit(C)));
			return Result;
		}

		/// <summary>
		/// Moves the rectangle without resizing it: right and bottom are pulled in first, then left
		/// and top. So a rectangle larger than the work area ends up with its top-left corner in
		/// view. Example with a work area of 0..1024: Left 0, Right 1200 first shifts by -176 to
		/// -176..1024, then by +176 back to 0..1200.
		/// </summary>
		public static void MakeVisibleOnDesktop(ref TRect ABounds, [System.Runtime.InteropServices.In] TPoint ADesktopPoint)
		{
			TRect WorkArea = GetDesktopWorkArea(ADesktopPoint);
			if (ABounds.Right > WorkArea.Right)
			{
				Borland.Vcl.Units.Types.OffsetRect(ref ABounds, WorkArea.Right - ABounds.Right, 0);
			}
			if (ABounds.Bottom > WorkArea.Bottom)
			{
				Borland.Vcl.Units.Types.OffsetRect(ref ABounds, 0, WorkArea.Bottom - ABounds.Bottom);
			}
			if (ABounds.Left < WorkArea.Left)
			{
				Borland.Vcl.Units.Types.OffsetRect(ref ABounds, WorkArea.Left - ABounds.Left, 0);
			}
			if (ABounds.Top < WorkArea.Top)
			{
				Borland.Vcl.Units.Types.OffsetRect(ref ABounds, 0, WorkArea.Top - ABounds.Top);
			}
		}

		/// <summary>
		/// The work area (the desktop without the task bars) of the monitor that holds the point or
		/// is nearest to it; without monitor information, that of the primary monitor.
		/// </summary>
		public static TRect GetDesktopWorkArea([System.Runtime.InteropServices.In] TPoint P)
		{
			TMonitorInfo Info = new TMonitorInfo();
			// GetMonitorInfo requires cbSize to hold the structure size before the call.
			Info.cbSize = (System.UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(TMonitorInfo));
			System.Int32 Monitor = _MonitorFromPoint(P, Borland.Vcl.Units.Windows.MONITOR_DEFAULTTONEAREST);
			if ((Monitor != 0) && _GetMonitorInfo(Monitor, ref Info))
			{
				return Info.rcWork;
			}
			// SystemParametersInfo writes through a ref, so the rectangle is kept in a holder
			// field.
			DesktopWorkAreaHolder Holder = new DesktopWorkAreaHolder();
			Borland.Vcl.Units.Windows.SystemParametersInfo(Borland.Vcl.Units.Windows.SPI_GETWORKAREA, 0, ref Holder.ADesktopWorkArea, 0);
			return Holder.ADesktopWorkArea;
		}

		/// <summary>
		/// True when the window is a child window, whose bounds are given in its parent's client
		/// coordinates.
		/// </summary>
		public static System.Boolean IsChildClassWindow([Borland.Vcl.THandle] IntPtr AWnd)
		{
			return (Borland.Vcl.Units.Windows.GetWindowLong(AWnd, Borland.Vcl.Units.Windows.GWL_STYLE) & Borland.Vcl.Units.Windows.WS_CHILD) != 0;
		}

		/// <summary>
		/// Whether the key is a shortcut of the menu: an IcxPopupMenu decides itself, a TPopupMenu
		/// looks in its items; anything else (or no menu) has no shortcuts.
		/// </summary>
		public static System.Boolean IsPopupMenuShortCut(System.ComponentModel.Component APopupMenu, ref TWMKey Message)
		{
			System.Object PopupMenuObject;
			// The interface check comes first, so a menu that supports IcxPopupMenu uses its own
			// IsShortCutKey even when it is also a TPopupMenu.
			if ((APopupMenu != null) && Borland.Vcl.Units.SysUtils.Supports(APopupMenu, typeof(IcxPopupMenu).TypeHandle, out PopupMenuObject))
			{
				return (PopupMenuObject as IcxPopupMenu).IsShortCutKey(ref Message);
			}
			else if (APopupMenu is TPopupMenu)
			{
				return (APopupMenu as TPopupMenu).IsShortCut(ref Message);
			}
			return false;
		}

		/// <summary>
		/// Called right after a left button went down on the window (which holds the capture):
		/// watches the mouse until it leaves the drag detect area (ddDrag), the button goes up
		/// (ddNone), or Esc, another button or the loss of the capture cancels (ddCancel). Button
		/// messages are left in the queue for the window; other messages are dispatched.
		/// </summary>
		public static TcxDragDetect DragDetect([Borland.Vcl.THandle] IntPtr AWnd)
		{
			// The start position is converted to AWnd's client coordinates, the same space as the
			// WM_MOUSEMOVE lParam compared below.
			TPoint StartPos = GetMouseCursorPos();
			MapWindowPoint(IntPtr.Zero, AWnd, ref StartPos);
			tagMSG Msg;
			// When the window loses the capture the loop ends and the result is ddCancel.
			while (Borland.Vcl.Units.Windows.GetCapture() == AWnd)
			{
				if (Borland.Vcl.Units.Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Borland.Vcl.Units.Windows.PM_NOREMOVE) == 0)
				{
					// Nothing queued even after waiting: no input can come, so the mouse stayed.
					Borland.Vcl.Units.Windows.WaitMessage();
					if (Borland.Vcl.Units.Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Borland.Vcl.Units.Windows.PM_NOREMOVE) == 0)
					{
						return TcxDragDetect.ddNone;
					}
				}
				// Button and cancel messages are only peeked here (PM_NOREMOVE), so returning
				// leaves them in the queue for the window to handle.
				switch ((System.Int32)Msg.message)
				{
					case Borland.Vcl.Units.Messages.WM_LBUTTONUP:
						return TcxDragDetect.ddNone;
					case Borland.Vcl.Units.Messages.WM_RBUTTONDOWN:
					case Borland.Vcl.Units.Messages.WM_MBUTTONDOWN:
					case Borland.Vcl.Units.Messages.WM_CANCELMODE:
						return TcxDragDetect.ddCancel;
				}
				// Only now is the peeked message taken off the queue.
				Borland.Vcl.Units.Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Borland.Vcl.Units.Windows.PM_REMOVE);
				if ((Msg.message == Borland.Vcl.Units.Messages.WM_MOUSEMOVE) && (Msg.hwnd == AWnd))
				{
					// The low and high words are cast to Int16 so that positions left of or above
					// the client area, possible while capturing, stay negative: 0xFFFB becomes -5,
					// not 65531.
					if (!IsPointInDragDetectArea(StartPos, (System.Int16)((System.Int64)Msg.lParam & 0xFFFF), (System.Int16)(((System.Int64)Msg.lParam >> 16) & 0xFFFF)))
					{
						return TcxDragDetect.ddDrag;
					}
				}
				else if ((Msg.message == Borland.Vcl.Units.Messages.WM_KEYDOWN) && ((System.Int64)Msg.wParam == Borland.Vcl.Units.Windows.VK_ESCAPE))
				{
					return TcxDragDetect.ddCancel;
				}
				else
				{
					// Everything else, mouse moves over other windows included, is translated and
					// dispatched so that painting and timers keep running during the wait.
					Borland.Vcl.Units.Windows.TranslateMessage(ref Msg);
					Borland.Vcl.Units.Windows.DispatchMessage(ref Msg);
				}
			}
			return TcxDragDetect.ddCancel;
		}

		/// <summary>
		/// IntPtr.Zero on either side means screen coordinates.
		/// </summary>
		public static void MapWindowPoint([Borland.Vcl.THandle] IntPtr AHandleFrom, [Borland.Vcl.THandle] IntPtr AHandleTo, ref TPoint P)
		{
			Borland.Vcl.Units.Windows.MapWindowPoints(AHandleFrom, AHandleTo, ref P, 1);
		}

		/// <summary>
		/// Maps the two corners one at a time with the same handles; a rectangle stays a rectangle
		/// with the same size.
		/// </summary>
		public static void MapWindowRect([Borland.Vcl.THandle] IntPtr AHandleFrom, [Borland.Vcl.THandle] IntPtr AHandleTo, ref TRect R)
		{
			TPoint P = R.TopLeft;
			cxControls.MapWindowPoint(AHandleFrom, AHandleTo, ref P);
			R.TopLeft = P;
			P = R.BottomRight;
			cxControls.MapWindowPoint(AHandleFrom, AHandleTo, ref P);
			R.BottomRight = P;
		}

		public static void SetDesignerModified(System.ComponentModel.Component AComponent)
		{
			// Proceeds only at design time: a TcxControl answers through IsDesigning, any other
			// component through csDesigning in its ComponentState.
			if (!(((AComponent is TcxControl) && !(AComponent as TcxControl).IsDesigning) || (!(AComponent is TcxControl) && ((Borland.Vcl.TComponentHelper.get_ComponentState(AComponent) & TComponentState.csDesigning) == 0))))
			{
				IDesignerNotify RootDesigner = null;
				RootDesigner = (Borland.Delphi.Units.System.__n9fc26ddb90bb0e00129ae1f8(AComponent, typeof(Borland.Vcl.TPersistentHelper)) as Borland.Vcl.IPersistent).GetRootDesigner();
				// Without a root designer nothing is notified.
				if (RootDesigner != null)
				{
					RootDesigner.Modified();
				}
			}
		}

		/// <summary>
		/// Returns the key unchanged.
		/// </summary>
		public static System.UInt16 TranslateKey(System.UInt16 Key)
		{
			System.UInt16 Result = Key;
			return Result;
		}

		/// <summary>
		/// Created on first use; Finalization frees it.
		/// </summary>
		internal static TcxSettingsController cxSettingsController()
		{
			if (FSettingsController == null)
			{
				FSettingsController = new TcxSettingsController();
			}
			return FSettingsController;
		}

		internal static TList MouseTrackingTimerList()
		{
			if (FMouseTrackingTimerList == null)
			{
				FMouseTrackingTimerList = new TList();
			}
			return FMouseTrackingTimerList;
		}

		/// <summary>
		/// Keeps at most one timer per caller: a second call for a caller that is already tracked
		/// changes nothing, not even the bounds. With a control, ABounds is read in its client
		/// coordinates and stored in screen coordinates, which reads Control.Handle. Without one,
		/// ABounds is stored as given.
		/// </summary>
		public static void BeginMouseTracking(TWinControl AControl, [System.Runtime.InteropServices.In] TRect ABounds, IcxMouseTrackingCaller ACaller)
		{
			if (!IsMouseTracking(ACaller))
			{
				TMouseTrackingTimer MouseTrackingTimer = new TMouseTrackingTimer(null);
				MouseTrackingTimer.Control = AControl;
				MouseTrackingTimer.Bounds = ABounds;
				if (MouseTrackingTimer.Control != null)
				{
					cxControls.MapWindowRect(MouseTrackingTimer.Control.Handle, IntPtr.Zero, ref MouseTrackingTimer.Bounds);
				}
				MouseTrackingTimer.Caller = ACaller;
				MouseTrackingTimerList().Add(MouseTrackingTimer);
			}
		}

		internal static TMouseTrackingTimer GetMouseTrackingTimer(IcxMouseTrackingCaller ACaller)
		{
			// Linear search by caller identity; the first match wins and null means not tracking.
			for (System.Int32 I = 0, LastIndex = cxControls.MouseTrackingTimerList().Count - 1; I <= LastIndex; I ++ )
			{
				TMouseTrackingTimer MouseTrackingTimer = cxControls.MouseTrackingTimerList().get_Items(I) as TMouseTrackingTimer;
				if (MouseTrackingTimer.Caller == ACaller)
				{
					return MouseTrackingTimer;
				}
			}
			return null;
		}

		/// <summary>
		/// Does nothing for a caller that is not tracked; otherwise the timer leaves the list
		/// before it is freed.
		/// </summary>
		public static void EndMouseTracking(IcxMouseTrackingCaller ACaller)
		{
			TMouseTrackingTimer MouseTrackingTimer = GetMouseTrackingTimer(ACaller);
			if (MouseTrackingTimer != null)
			{
				MouseTrackingTimerList().Remove(MouseTrackingTimer);
				MouseTrackingTimer.Free();
			}
		}

		public static System.Boolean IsMouseTracking(IcxMouseTrackingCaller ACaller)
		{
			return GetMouseTrackingTimer(ACaller) != null;
		}

		/// <summary>
		/// Every ShowHourglassCursor needs a matching call here. Example: Show, Show, Hide leaves
		/// the hourglass up, and the second Hide restores the saved cursor. A Hide at count 0 is
		/// ignored.
		/// </summary>
		public static void HideHourglassCursor()
		{
			if (cxControls.FHourglassCursorUseCount > 0)
			{
				cxControls.FHourglassCursorUseCount --;
				if (cxControls.FHourglassCursorUseCount == 0)
				{
					Borland.Vcl.Units.Forms.Screen.Cursor = FPrevScreenCursor;
				}
			}
		}

		public static void ShowHourglassCursor()
		{
			// Only the outermost call saves the current cursor, so nested calls never save the
			// hourglass itself as the one to restore.
			if (cxControls.FHourglassCursorUseCount == 0)
			{
				cxControls.FPrevScreenCursor = Borland.Vcl.Units.Forms.Screen.Cursor;
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
			}
			cxControls.FHourglassCursorUseCount ++;
		}

		/// <summary>
		/// An item is measured by its own MeasureItem when the menu is owner-drawn, the item has an
		/// image list, or it has a non-empty bitmap.
		/// </summary>
		internal static System.Boolean MenuItemNeedsCustomDraw([System.Runtime.InteropServices.In] ref PopupMenuHolder AHolder, TMenuItem AMenuItem)
		{
			System.Boolean Result = ((AHolder.APopupMenu.OwnerDraw || (AMenuItem.GetImageList() != null)) || (!AMenuItem.Bitmap.Empty));
			return Result;
		}

		/// <summary>
		/// Adds a height for each visible top-level item, and a constant 4 for the whole menu. A
		/// plain item is the screen menu font's height of "Qg" plus 4; a custom-drawn item may
		/// change h in MeasureItem. Example: a text height of 13 gives 17 per item, so three plain
		/// visible items give 51 + 4 = 55. The width w is shared by all MeasureItem calls and its
		/// result is not used.
		/// </summary>
		public static System.Int32 GetPopupMenuHeight(TPopupMenu APopupMenu)
		{
			PopupMenuHolder Holder = new PopupMenuHolder();
			Holder.APopupMenu = APopupMenu;
			System.Int32 Result = 0;
			cxGraphics.TcxScreenCanvas ScreenCanvas = new cxGraphics.TcxScreenCanvas();
			try
			{
				ScreenCanvas.Font.Assign(Borland.Vcl.Units.Forms.Screen.MenuFont);
				System.Int32 ITEM_HEIGHT = ScreenCanvas.TextHeight("Qg") + 4;
				Result = 0;
				System.Int32 w = 0;
				for (System.Int32 I = 0, LastIndex = Holder.APopupMenu.Items.Count - 1; I <= LastIndex; I ++ )
				{
					if (Holder.APopupMenu.Items.get_Items(I).Visible)
					{
						System.Int32 h = ITEM_HEIGHT;
						if (MenuItemNeedsCustomDraw(ref Holder, Holder.APopupMenu.Items.get_Items(I)))
						{
							((Borland.Vcl.IMenuItem)Holder.APopupMenu.Items.get_Items(I)).MeasureItem(ScreenCanvas.Canvas, ref w, ref h);
						}
						Result += h;
					}
				}
				Result = Result + 4;
			}
			finally
			{
				// The screen canvas is freed even if measuring throws.
				ScreenCanvas.Free();
			}
			return Result;
		}

		/// <summary>
		/// Returns true only when a menu was shown: null, a TPopupMenu with AutoPopup off, or any
		/// other component gives false. An IcxPopupMenu takes precedence over TPopupMenu, and only
		/// the TPopupMenu path records ACaller as PopupComponent.
		/// </summary>
		public static System.Boolean ShowPopupMenu(System.ComponentModel.Component ACaller, System.ComponentModel.Component AComponent, System.Int32 X, System.Int32 Y)
		{
			System.Boolean Result = false;
			if (AComponent != null)
			{
				Result = true;
				IcxPopupMenu IPopupMenu;
				TPopupMenu PopupMenu = null;
				System.Object PopupMenuObject;
				System.Boolean IsPopupMenuSupported = Borland.Vcl.Units.SysUtils.Supports(AComponent, typeof(IcxPopupMenu).TypeHandle, out PopupMenuObject);
				IPopupMenu = PopupMenuObject as IcxPopupMenu;
				if (IsPopupMenuSupported)
				{
					IPopupMenu.Popup(X, Y);
				}
				else if ((AComponent is TPopupMenu) && (AComponent as TPopupMenu).AutoPopup)
				{
					PopupMenu = (AComponent as TPopupMenu);
					PopupMenu.PopupComponent = ACaller;
					PopupMenu.Popup(X, Y);
				}
				else
				{
					Result = false;
				}
			}
			return Result;
		}

		public static System.Boolean ShowPopupMenuFromCursorPos(System.ComponentModel.Component ACaller, System.ComponentModel.Component AComponent)
		{
			System.Boolean Result;
			TPoint CursorPos;
			// X and Y are screen coordinates of the cursor at call time.
			Borland.Vcl.Units.Windows.GetCursorPos(out CursorPos);
			Result = ShowPopupMenu(ACaller, AComponent, CursorPos.X, CursorPos.Y);
			return Result;
		}

		public static TDragObject GetDragObject()
		{
			TDragObject Result = FDragObject;
			return Result;
		}

		public static void DialogApplyFont(TCustomForm ADialog, TFont AFont)
		{
			ADialog.Font = AFont;
		}

		public static System.Int32 GET_APPCOMMAND_LPARAM([Borland.Vcl.THandle] IntPtr lParam)
		{
			// Clears the top four bits of the high word with FAPPCOMMAND_MASK. Example: a high
			// word of 0x8001 gives 0x0001, which is APPCOMMAND_BROWSER_BACKWARD.
			System.Int32 Result = (System.Int16)(Borland.Vcl.Units.Windows.HiWord((System.UInt32)(System.Int64)lParam) & (~cxControls.FAPPCOMMAND_MASK));
			return Result;
		}

		public static void RecreateControlWnd(TWinControl AControl)
		{
			// A control without a handle is left alone, since its window is created later anyway.
			if (AControl.HandleAllocated())
			{
				AControl.Perform(Borland.Vcl.Units.Controls.CM_RECREATEWND, IntPtr.Zero, IntPtr.Zero);
			}
		}

		internal static TList ActiveTimerList()
		{
			if (FActiveTimerList == null)
			{
				FActiveTimerList = new TList();
			}
			return FActiveTimerList;
		}

		internal static TcxTimerWindow cxTimerWindow()
		{
			if (FcxTimerWindow == null)
			{
				FcxTimerWindow = new TcxTimerWindow();
			}
			return FcxTimerWindow;
		}

		internal static void InitPlatformInfo()
		{
			// Example: an NT platform with version 5.1 sets IsWinNT, IsWin2KOrXP and IsWinXP,
			// while 5.0 sets the first two but not IsWinXP; a 4.x NT sets only IsWinNT.
			cxControls.IsWin95X = ((Borland.Vcl.Units.SysUtils.Win32Platform == Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32_WINDOWS) || (Borland.Vcl.Units.SysUtils.Win32Platform == Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32s));
			cxControls.IsWin2KOrXP = ((Borland.Vcl.Units.SysUtils.Win32Platform == Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32_NT) && (Borland.Vcl.Units.SysUtils.Win32MajorVersion >= 5));
			cxControls.IsWinXP = ((Borland.Vcl.Units.SysUtils.Win32Platform == Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32_NT) && ((Borland.Vcl.Units.SysUtils.Win32MajorVersion >= 5) && (Borland.Vcl.Units.SysUtils.Win32MinorVersion > 0)));
			cxControls.IsWinNT = ((Borland.Vcl.Units.SysUtils.Win32Platform == Borland.Vcl.Units.Windows.VER_PLATFORM_WIN32_NT) && (Borland.Vcl.Units.SysUtils.Win32MajorVersion >= 4));
		}

		public static void RegisterCursors()
		{
			// Runs first so that the platform flags are set before anything else in this unit's
			// startup.
			cxControls.InitPlatformInfo();
			// The cursors are loaded by resource name from this module's instance handle.
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crDragCopy, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_DRAGCOPYCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2101, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_FULLSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2102, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_HORSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2103, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_VERSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2104, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_UPSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2105, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_RIGHTSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2106, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_DOWNSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(2107, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_LEFTSCROLLCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxRemove, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_REMOVECURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxVertSize, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_VERTSIZECURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxHorzSize, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_HORZSIZECURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxDragMulti, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_MULTIDRAGCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxNoDrop, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_NODROPCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxDrag, Borland.Vcl.Units.Windows.LoadCursor(Borland.Vcl.Units.WinUtils.HInstance(), "CX_DRAGCURSOR"));
			Borland.Vcl.Units.Forms.Screen.set_Cursors(crcxHandPoint, Borland.Vcl.Units.Windows.LoadCursor(IntPtr.Zero, 32649));
			// The handle is kept in FUser32DLL for FreeLibrary in Finalization.
			cxControls.FUser32DLL = Borland.Vcl.Units.Windows.LoadLibrary("USER32");
			Borland.Vcl.Units.Classes.GroupDescendentsWith(TcxControlChildComponent.TcxControlChildComponentClass.ChildComponentPrototype, Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c);
		}

		private sealed class TypeReferenceHolder
		{
			private TcxDragDetect TcxDragDetect;
			private TcxNumberType TcxNumberType;
			private IcxMouseCaptureObject IcxMouseCaptureObject;
			private IcxMouseTrackingCaller IcxMouseTrackingCaller;
			private IcxMouseTrackingCaller2 IcxMouseTrackingCaller2;
			private IcxCompoundControl IcxCompoundControl;
			private IcxPopupMenu IcxPopupMenu;
			private TcxScrollBarData TcxScrollBarData;
			private TcxControlScrollBar TcxControlScrollBar;
			private TcxSizeGrip TcxSizeGrip;
			private TcxDragAndDropObject TcxDragAndDropObject;
			private TcxDragControlObject TcxDragControlObject;
			private TcxDragImageList TcxDragImageList;
			private TcxControlBorderStyle TcxControlBorderStyle;
			private TcxDragAndDropState TcxDragAndDropState;
			private TcxKey TcxKey;
			private TcxKeys TcxKeys;
			private TcxMouseWheelScrollingKind TcxMouseWheelScrollingKind;
			private TcxControl TcxControl;
			private TcxMessageWindow TcxMessageWindow;
			private TcxPopupAlignHorz TcxPopupAlignHorz;
			private TcxPopupAlignVert TcxPopupAlignVert;
			private TcxPopupDirection TcxPopupDirection;
			private TcxControlAccess TcxControlAccess;
			private TcxGetParentFormForDockingFunc TcxGetParentFormForDockingFunc;
			private TcxGetParentWndForDockingFunc TcxGetParentWndForDockingFunc;
		}
	}
}
