// Stand-in for Borland VCL for .NET's Forms unit: TCustomForm/TForm (top-level windows of the host,
// activation and focus, Close, and ShowModal run headless with a settable "user"), TScreen,
// TApplication (the message loop over the host's queue) and the unit's routines; written from
// what the library calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TFormBorderStyle : byte { bsNone = 0, bsSingle = 1, bsSizeable = 2, bsDialog = 3, bsToolWindow = 4, bsSizeToolWin = 5 }

    public enum TDefaultMonitor : byte { dmDesktop = 0, dmPrimary = 1, dmMainForm = 2, dmActiveForm = 3 }

    public enum TFormStyle : byte { fsNormal = 0, fsMDIChild = 1, fsMDIForm = 2, fsStayOnTop = 3 }

    public enum TCreateMode : byte { cmNormal = 0, cmDesign = 1 }

    public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);

    /// <summary>A form: a top-level window with an active control; ShowModal waits for a ModalResult.</summary>
    public partial class TCustomForm : TWinControl
    {
        /// <summary>The marker that selects the CreateNew constructor (a form without its layout).</summary>
        public enum __n0be0df517a220723ab663310 { }

        internal TFormBorderStyle FBorderStyle = TFormBorderStyle.bsSizeable;
        internal TFormStyle FFormStyle = TFormStyle.fsNormal;
        internal TDefaultMonitor FDefaultMonitor = TDefaultMonitor.dmActiveForm;
        internal int FModalResult;
        internal bool FModal;
        internal bool FActive;
        internal TWinControl FActiveControl;
        internal TWinControl FFocusedControl;
        internal TCanvas FCanvas;
        internal bool FKeyPreview;
        internal TCloseQueryEvent FOnCloseQuery;

        /// <summary>The form with its designed layout, read by class name.</summary>
        public TCustomForm(Component AOwner) : this(AOwner, 0, default(__n0be0df517a220723ab663310))
        {
            ReadLayout();
        }

        /// <summary>CreateNew: the form without its layout.</summary>
        public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 AMarker) : base(AOwner)
        {
            FVisible = false;
            FParentColor = false;
            FParentFont = false;
            FColor = TColor.clBtnFace;
            FBrush.Color = FColor;
            FControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
            FLeft = 0; FTop = 0; FWidth = 320; FHeight = 240;
            FCanvas = new TControlCanvas(this);
        }

        partial void ReadLayout();

        public override void Destroy()
        {
            if (FDestroying && Disposed_) return;
            Units.Forms.Screen.RemoveForm(this);
            base.Destroy();
            FCanvas?.Dispose();
        }

        // ---- appearance ----------------------------------------------------------------------

        public TCanvas Canvas => FCanvas;

        /// <summary>The form designer (none outside the design environment).</summary>
        public IDesignerNotify Designer { get; set; }

        /// <summary>
        /// These setters only store the value, whereas VCL recreates an existing window when the
        /// border style or form style changes; CreateParams reads the field, so here a change takes
        /// effect only when the window handle is next created.
        /// </summary>
        public TFormBorderStyle BorderStyle { get => FBorderStyle; set => FBorderStyle = value; }
        public TFormStyle FormStyle { get => FFormStyle; set => FFormStyle = value; }
        public TDefaultMonitor DefaultMonitor { get => FDefaultMonitor; set => FDefaultMonitor = value; }
        /// <summary>The form sees its controls' keys first.</summary>
        public bool KeyPreview { get => FKeyPreview; set => FKeyPreview = value; }
        public bool Active => FActive;
        public int ModalResult { get => FModalResult; set => FModalResult = value; }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.Style = Units.Windows.WS_POPUP | Units.Windows.WS_CLIPCHILDREN;
            switch (FBorderStyle)
            {
                case TFormBorderStyle.bsSingle: case TFormBorderStyle.bsToolWindow: Params.Style |= Units.Windows.WS_CAPTION | Units.Windows.WS_BORDER; break;
                case TFormBorderStyle.bsSizeable: case TFormBorderStyle.bsSizeToolWin: Params.Style |= Units.Windows.WS_CAPTION | Units.Windows.WS_THICKFRAME; break;
                case TFormBorderStyle.bsDialog: Params.Style |= Units.Windows.WS_CAPTION | Units.Windows.WS_DLGFRAME; break;
            }
            Params.ExStyle = FFormStyle == TFormStyle.fsStayOnTop ? Units.Windows.WS_EX_TOPMOST : 0;
            Params.WndParent = IntPtr.Zero;
        }

        protected internal override void PaintWindow(IntPtr DC)
        {
            FCanvas.Handle = DC;
            try
            {
                Paint();
            }
            finally
            {
                FCanvas.Handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Empty here, whereas VCL's Paint fires the form's OnPaint event, which this stub does not
        /// have.
        /// </summary>
        protected internal virtual void Paint() { }

        public override bool Showing => FHandle != IntPtr.Zero && FVisible;

        /// <summary>A form shown is activated, as ShowWindow(SW_SHOWNORMAL) does.</summary>
        internal override int ShowCommand() { return Units.Windows.SW_SHOWNORMAL; }

        // ---- show, hide, close -------------------------------------------------------------

        public new void Show()
        {
            Visible = true;
            BringToFront();
        }

        public new void Hide() { Visible = false; }

        protected internal override void SetZOrder(bool TopMost)
        {
            if (FParent != null) { base.SetZOrder(TopMost); return; }
            if (HandleAllocated())
                Units.Windows.SetWindowPos(FHandle, TopMost ? IntPtr.Zero : (IntPtr)1, 0, 0, 0, 0,
                    Units.Windows.SWP_NOMOVE | Units.Windows.SWP_NOSIZE);
        }

        [MessageMethod(Units.Messages.CM_VISIBLECHANGED)]
        public override void CMVisibleChanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            if (!FVisible && FActive) SetActive(false);
        }

        public void Close()
        {
            if (FModal) { FModalResult = Units.Controls.mrCancel; return; }
            if (!CloseQuery()) return;
            // VCL then runs DoClose, whose OnClose event can hide, free or minimize the form or
            // refuse to close it; this stub has no OnClose and only hides the form.
            Hide();
        }

        public virtual bool CloseQuery()
        {
            bool Result = true;
            if (FOnCloseQuery != null) FOnCloseQuery(this, ref Result);
            return Result;
        }

        internal void CloseModal()
        {
            if (!CloseQuery()) FModalResult = 0;
        }

        /// <summary>Shows the form and waits, headless: the user callback (Forms.User) acts on it,
        /// then the queue is pumped until ModalResult is set; a form left waiting is cancelled.</summary>
        public virtual int ShowModal()
        {
            if (FVisible || !Enabled || FModal) throw new EInvalidOperation("Borland.Vcl.Consts:SCannotShowModal");
            IntPtr Capture = Units.Windows.GetCapture();
            if (Capture != IntPtr.Zero) Units.Windows.SendMessage(Capture, Units.Messages.WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero);
            Units.Windows.ReleaseCapture();
            FModal = true;
            IntPtr ActiveWindow = Units.Windows.GetActiveWindow();
            TCursor SaveCursor = Units.Forms.Screen.Cursor;
            Units.Forms.Screen.Cursor = TCursor.crDefault;
            try
            {
                Show();
                try
                {
                    FModalResult = 0;
                    Units.Forms.Application.ProcessMessages();
                    Action<Component> User = Units.Forms.User;
                    // Unlike VCL, which loops on Application.HandleMessage until ModalResult is
                    // nonzero, this stub only drains the queue, hands the form once to Forms.User
                    // and drains the queue again, so the form gets no further chance to be
                    // answered.
                    if (User != null && FModalResult == 0 && !Units.Forms.Application.Terminated) User(this);
                    Units.Forms.Application.ProcessMessages();
                    // A form the user left waiting is closed as with its close button: cancelled.
                    if (FModalResult == 0) FModalResult = Units.Controls.mrCancel;
                    CloseModal();
                    // Headless, nobody is left to close a form whose closing was refused.
                    if (FModalResult == 0) FModalResult = Units.Controls.mrCancel;
                    return FModalResult;
                }
                finally
                {
                    Hide();
                }
            }
            finally
            {
                Units.Forms.Screen.Cursor = SaveCursor;
                FModal = false;
                if (ActiveWindow != IntPtr.Zero && Units.Windows.IsWindow(ActiveWindow)) Units.Windows.SetActiveWindow(ActiveWindow);
            }
        }

        // ---- activation and focus ------------------------------------------------------------

        [MessageMethod(Units.Messages.WM_ACTIVATE)]
        public virtual void WMActivate(ref TWMActivate Message)
        {
            if ((ComponentState & TComponentState.csDesigning) == 0)
                SetActive(Message.Active != Units.Windows.WA_INACTIVE);
        }

        internal void SetActive(bool Value)
        {
            FActive = Value;
            if (Value)
            {
                if (FActiveControl == null && (ComponentState & TComponentState.csDesigning) == 0) FActiveControl = FindNextControl(null, true, true, false);
                SetWindowFocus();
            }
        }

        internal void SetWindowFocus()
        {
            IntPtr FocusHandle = FActiveControl != null ? FActiveControl.Handle : Handle;
            if (FocusHandle != IntPtr.Zero) Units.Windows.SetFocus(FocusHandle);
        }

        [MessageMethod(Units.Messages.CM_DEACTIVATE)]
        public virtual void CMDeactivate(ref TMessage Message) { Deactivate(); }

        /// <summary>
        /// Empty here, whereas VCL's Deactivate fires the form's OnDeactivate event, which this
        /// stub does not have.
        /// </summary>
        protected internal virtual void Deactivate() { }

        public TWinControl ActiveControl
        {
            get => FActiveControl;
            set => SetActiveControl(value);
        }

        internal void SetActiveControl(TWinControl Control)
        {
            if (FActiveControl == Control) return;
            if (!(Control == null || Control != this && Units.Forms.GetParentForm(Control, true) == this
                && ((ComponentState & TComponentState.csLoading) != 0 || Control.CanFocus())))
                throw new EInvalidOperation("Borland.Vcl.Consts:SCannotFocus");
            FActiveControl = Control;
            if ((ComponentState & TComponentState.csLoading) == 0 && FActive) SetWindowFocus();
        }

        /// <summary>Makes a control the active one and gives its window the focus.</summary>
        public void FocusControl(TWinControl Control)
        {
            bool WasActive = FActive;
            ActiveControl = Control;
            if (!WasActive) SetWindowFocus();
        }

        public override void SetFocus()
        {
            // VCL raises EInvalidOperation at this point for an inactive form that is hidden or
            // disabled; this stub has no such check and goes straight to SetWindowFocus.
            if (!FActive) SetWindowFocus();
            else Units.Windows.SetFocus(Handle);
        }

        public override bool CanFocus()
        {
            return FVisible && Enabled;
        }

        internal void DefocusControl(TWinControl Control, bool Removing)
        {
            if (Removing && FFocusedControl != null && Control.ContainsControl(FFocusedControl)) FFocusedControl = Control.Parent;
            if (FActiveControl != null && Control.ContainsControl(FActiveControl)) FActiveControl = null;
        }

        private static int FFocusCount;

        private static bool SendFocusMessage(TWinControl Control, int Msg)
        {
            int Count = FFocusCount;
            Control.Perform(Msg, IntPtr.Zero, IntPtr.Zero);
            return FFocusCount == Count;
        }

        /// <summary>The focus reached Control: the focused form changes (CM_DEACTIVATE / CM_ACTIVATE) and the
        /// controls left and entered get CM_EXIT / CM_ENTER.</summary>
        public bool SetFocusedControl(TWinControl Control)
        {
            FFocusCount++;
            FActiveControl = Control != this ? Control : null;
            TScreen Screen = Units.Forms.Screen;
            Screen.FActiveControl = Control;
            Screen.FActiveCustomForm = this;
            if ((Control.FControlState & TControlState.csFocusing) != 0) return false;
            Control.FControlState |= TControlState.csFocusing;
            try
            {
                if (Screen.FFocusedForm != this)
                {
                    if (Screen.FFocusedForm != null)
                    {
                        TCustomForm Old = Screen.FFocusedForm;
                        Screen.FFocusedForm = null;
                        if (!SendFocusMessage(Old, Units.Messages.CM_DEACTIVATE)) return false;
                    }
                    Screen.FFocusedForm = this;
                    if (!SendFocusMessage(this, Units.Messages.CM_ACTIVATE)) return false;
                }
                if (FFocusedControl == null) FFocusedControl = this;
                if (FFocusedControl != Control)
                {
                    while (FFocusedControl != null && !FFocusedControl.ContainsControl(Control))
                    {
                        TWinControl Exited = FFocusedControl;
                        FFocusedControl = FFocusedControl.Parent;
                        if (!SendFocusMessage(Exited, Units.Messages.CM_EXIT)) return false;
                    }
                    while (FFocusedControl != Control)
                    {
                        TWinControl Entered = Control;
                        while (Entered.Parent != FFocusedControl) Entered = Entered.Parent;
                        FFocusedControl = Entered;
                        if (!SendFocusMessage(Entered, Units.Messages.CM_ENTER)) return false;
                    }
                }
            }
            finally
            {
                Control.FControlState &= ~TControlState.csFocusing;
            }
            return true;
        }

        // ---- events --------------------------------------------------------------------------

        public TCloseQueryEvent OnCloseQuery { get => FOnCloseQuery; set => FOnCloseQuery = value; }
        public bool stored_OnCloseQuery() { return FOnCloseQuery != null; }
    }

    public partial class TForm : TCustomForm
    {
        public partial class __n5b1e0a34e8ae09a62a0eb5a3 : ClassReference
        {
            public static __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new();
            public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
        }

        public TForm(Component AOwner) : base(AOwner) { }

        public TForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 AMarker) : base(AOwner, Dummy, AMarker) { }

        /// <summary>CreateNew with a creation mode: the form without its layout.</summary>
        public TForm(Component AOwner, int Dummy, TCreateMode CreateMode) : base(AOwner, Dummy, default(__n0be0df517a220723ab663310)) { }
    }

    /// <summary>A frame: a windowed container of controls designed like a form.</summary>
    public partial class TFrame : TWinControl
    {
        public TFrame(Component AOwner) : base(AOwner)
        {
            FControlStyle |= TControlStyle.csAcceptsControls;
        }
    }

    /// <summary>The Cursors[] view of the screen's cursors.</summary>
    public readonly struct TCursorList
    {
        private readonly TScreen FScreen;
        public TCursorList(TScreen AScreen) { FScreen = AScreen; }
        public IntPtr this[int Index]
        {
            get => FScreen.get_Cursors(Index);
            set => FScreen.set_Cursors(Index, value);
        }
    }

    /// <summary>The screen: size and work area, cursors, forms, the active form and control.</summary>
    public partial class TScreen
    {
        internal TCursor FCursor = TCursor.crDefault;
        internal readonly Dictionary<int, IntPtr> FCursors = new();
        internal TCustomForm FFocusedForm;
        internal TCustomForm FActiveCustomForm;
        internal TWinControl FActiveControl;
        internal TFont FMenuFont;

        public TScreen()
        {
            FMenuFont = new TFont();
        }

        public int Width => Units.Windows.GetSystemMetrics(Units.Windows.SM_CXSCREEN);
        public int Height => Units.Windows.GetSystemMetrics(Units.Windows.SM_CYSCREEN);

        public TRect WorkAreaRect
        {
            get
            {
                TRect R = new TRect();
                Units.Windows.SystemParametersInfo(Units.Windows.SPI_GETWORKAREA, 0, ref R, 0);
                return R;
            }
        }

        public TFont MenuFont => FMenuFont;

        public TCursor Cursor
        {
            get => FCursor;
            set
            {
                if (FCursor == value) return;
                FCursor = value;
                Units.Windows.SetCursor(get_Cursors((int)value));
            }
        }

        public TCursorList Cursors => new TCursorList(this);

        /// <summary>A registered cursor, else the system cursor of a standard id, else the default arrow.</summary>
        public IntPtr get_Cursors(int Index)
        {
            if (Index == (int)TCursor.crNone) return IntPtr.Zero;
            if (FCursors.TryGetValue(Index, out IntPtr H)) return H;
            int Idc = StandardCursor(Index);
            H = Units.Windows.LoadCursor(IntPtr.Zero, Idc != 0 ? Idc : 32512);
            FCursors[Index] = H;
            return H;
        }

        public void set_Cursors(int Index, IntPtr Handle)
        {
            if (Handle == IntPtr.Zero) FCursors.Remove(Index);
            else FCursors[Index] = Handle;
        }

        private static int StandardCursor(int Index)
        {
            switch ((TCursor)Index)
            {
                case TCursor.crArrow: return 32512;
                case TCursor.crCross: return 32515;
                case TCursor.crIBeam: return 32513;
                case TCursor.crSizeNESW: return 32643;
                case TCursor.crSizeNS: return 32645;
                case TCursor.crSizeNWSE: return 32642;
                case TCursor.crSizeWE: return 32644;
                case TCursor.crUpArrow: return 32516;
                case TCursor.crHourGlass: return 32514;
                case TCursor.crNo: return 32648;
                case TCursor.crAppStart: return 32650;
                case TCursor.crHelp: return 32651;
                case TCursor.crHandPoint: return 32649;
                case TCursor.crSizeAll: return 32646;
            }
            return 0;
        }

        /// <summary>
        /// VCL's TScreen also keeps lists of forms, which lose the form here; this stub keeps no
        /// list and only clears its focused-form and active-form references.
        /// </summary>
        internal void RemoveForm(TCustomForm Form)
        {
            if (FFocusedForm == Form) FFocusedForm = null;
            if (FActiveCustomForm == Form) { FActiveCustomForm = null; FActiveControl = null; }
        }

        public TWinControl ActiveControl => FActiveControl;
    }

    /// <summary>The application: its message loop over the host's queue and mouse-enter/leave tracking.</summary>
    public partial class TApplication
    {
        internal bool FTerminated;
        internal bool FActive = true;
        internal IntPtr FHandle;
        internal TControl FMouseControl;

        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero)
                    FHandle = Units.Windows.CreateHostWindow(WndProc, IntPtr.Zero, Units.Windows.WS_POPUP, 0, 0, 0, 0, 0, "TApplication");
                return FHandle;
            }
        }

        private void WndProc(ref TMessage Message)
        {
            if (Message.Msg == Units.Messages.WM_ACTIVATEAPP) FActive = Message.WParam != IntPtr.Zero;
            Message.Result = Units.Windows.DefWindowProc(FHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        public bool Active => FActive;
        public bool Terminated => FTerminated;

        /// <summary>Takes one message off the queue and hands it to its window; false when there is none.</summary>
        public bool ProcessMessage()
        {
            tagMSG Msg;
            if (Units.Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Units.Windows.PM_REMOVE) == 0) return false;
            FWaitingForm = null;
            // VCL also offers each message to Application.OnMessage and to hint, MDI and
            // dialog-key handling before dispatching it; this stub only tries IsKeyMsg.
            if (Msg.message == Units.Messages.WM_QUIT) FTerminated = true;
            else if (!IsKeyMsg(ref Msg))
            {
                Units.Windows.TranslateMessage(ref Msg);
                Units.Windows.DispatchMessage(ref Msg);
            }
            return true;
        }

        /// <summary>A key message goes first to its control as CN_KEYDOWN etc.; nonzero means handled.</summary>
        private bool IsKeyMsg(ref tagMSG Msg)
        {
            if (Msg.message < Units.Messages.WM_KEYFIRST || Msg.message > Units.Messages.WM_KEYLAST) return false;
            IntPtr Wnd = Units.Windows.GetCapture();
            if (Wnd == IntPtr.Zero) Wnd = Msg.hwnd;
            TWinControl Control = Units.Controls.FindControl(Wnd);
            if (Control == null) return false;
            return Control.Perform((int)(Units.Messages.CN_BASE + Msg.message), Msg.wParam, Msg.lParam) != IntPtr.Zero;
        }

        public void ProcessMessages()
        {
            while (ProcessMessage()) { }
        }

        /// <summary>One message, or the idle work when the queue is empty.</summary>
        public void HandleMessage()
        {
            if (!ProcessMessage()) Idle();
        }

        private TCustomForm FWaitingForm;

        /// <summary>The idle work, then waiting for a message. Headless, when nothing can arrive any more
        /// the active form waits for input: the user (Forms.User) is called with it; if it is still left
        /// waiting at the next idle, it is closed as with its close button.</summary>
        internal void Idle()
        {
            // VCL's Idle also fires Application.OnIdle and handles hints, and it waits only when
            // OnIdle reports it is done; this stub has no OnIdle and always calls WaitMessage.
            DoMouseIdle();
            Units.Windows.WaitMessage();
            tagMSG Msg;
            if (Units.Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Units.Windows.PM_NOREMOVE) != 0) return;
            TCustomForm Form = Units.Controls.FindControl(Units.Windows.GetActiveWindow()) as TCustomForm ?? Units.Forms.Screen.FFocusedForm;
            if (Form == null || !Form.Visible) return;
            if (FWaitingForm != Form)
            {
                FWaitingForm = Form;
                Units.Forms.User?.Invoke(Form);
                return;
            }
            FWaitingForm = null;
            Form.Close();
        }

        /// <summary>Sends CM_MOUSELEAVE / CM_MOUSEENTER when the control under the cursor changed.</summary>
        public TControl DoMouseIdle()
        {
            TPoint P;
            Units.Windows.GetCursorPos(out P);
            TControl Result = Units.Controls.FindDragTarget(P, true);
            if (Result != null && (Result.ComponentState & TComponentState.csDesigning) != 0) Result = null;
            SetMouseControl(Result);
            return Result;
        }

        internal void MouseMoved(TControl Control) { SetMouseControl(Control); }

        private void SetMouseControl(TControl Control)
        {
            if (FMouseControl == Control) return;
            TControl Capture = Units.Controls.GetCaptureControl();
            TControl Old = FMouseControl;
            if (Old != null && (Capture == null || Capture == Old))
                Old.Perform(Units.Messages.CM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
            FMouseControl = Control;
            if (Control != null && (Capture == null || Capture == Control))
                Control.Perform(Units.Messages.CM_MOUSEENTER, IntPtr.Zero, IntPtr.Zero);
        }

        internal void ControlDestroyed(TControl Control)
        {
            if (FMouseControl == Control) FMouseControl = null;
            if (FWaitingForm == Control) FWaitingForm = null;
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Forms unit's globals and routines.</summary>
    public sealed partial class Forms
    {
        public static readonly TScreen Screen = new TScreen();
        public static readonly TApplication Application = new TApplication();

        /// <summary>The headless "user": called with a modal form (or dialog) once it is shown and waits.
        /// It acts on it as a person would; a form it leaves waiting is cancelled.</summary>
        public static Action<Component> User;

        /// <summary>The form a control sits on (the topmost one when TopForm).</summary>
        public static TCustomForm GetParentForm(TControl Control, bool TopForm = true)
        {
            if (Control == null) return null;
            while ((TopForm || !(Control is TCustomForm)) && Control.Parent != null) Control = Control.Parent;
            return Control as TCustomForm;
        }

        public static TShiftState KeyDataToShiftState(int KeyData)
        {
            TShiftState S = 0;
            if (Windows.GetKeyState(Windows.VK_SHIFT) < 0) S |= TShiftState.ssShift;
            if (Windows.GetKeyState(Windows.VK_CONTROL) < 0) S |= TShiftState.ssCtrl;
            if ((KeyData & 0x20000000) != 0) S |= TShiftState.ssAlt;
            return S;
        }

        public static TShiftState KeyboardStateToShiftState(byte[] KeyboardState)
        {
            TShiftState S = 0;
            if ((KeyboardState[Windows.VK_SHIFT] & 0x80) != 0) S |= TShiftState.ssShift;
            if ((KeyboardState[Windows.VK_CONTROL] & 0x80) != 0) S |= TShiftState.ssCtrl;
            if ((KeyboardState[Windows.VK_MENU] & 0x80) != 0) S |= TShiftState.ssAlt;
            if ((KeyboardState[Windows.VK_LBUTTON] & 0x80) != 0) S |= TShiftState.ssLeft;
            if ((KeyboardState[Windows.VK_RBUTTON] & 0x80) != 0) S |= TShiftState.ssRight;
            if ((KeyboardState[Windows.VK_MBUTTON] & 0x80) != 0) S |= TShiftState.ssMiddle;
            return S;
        }
    }
}
