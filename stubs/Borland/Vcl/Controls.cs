// Stand-in for Borland VCL for .NET's Controls unit: TControl, TWinControl and TCustomControl over
// the host's window table (stubs/Borland/Vcl/Windows.User.cs), with message dispatch, bounds,
// visibility, colour and font notifications, mouse and keyboard input, capture, focus, painting on
// WM_PAINT and the Controls unit's routines; written from what the library calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TAlign : byte { alNone = 0, alTop = 1, alBottom = 2, alLeft = 3, alRight = 4, alClient = 5, alCustom = 6 }

    [Flags]
    public enum TAnchors : byte { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }

    public enum TMouseButton : byte { mbLeft = 0, mbRight = 1, mbMiddle = 2 }

    [Flags]
    public enum TShiftState : ushort { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }

    public enum TScrollBarKind : byte { sbHorizontal = 0, sbVertical = 1 }

    /// <summary>The range 1..32767 of a scroll bar step.</summary>
    public enum TScrollBarInc : short { }

    public enum TScrollCode : byte { scLineUp = 0, scLineDown = 1, scPageUp = 2, scPageDown = 3, scPosition = 4, scTrack = 5, scTop = 6, scBottom = 7, scEndScroll = 8 }

    public enum TScrollStyle : byte { ssNone = 0, ssHorizontal = 1, ssVertical = 2, ssBoth = 3 }

    /// <summary>A cursor id: the crXxx constants of the Controls unit, or a registered one.</summary>
    public enum TCursor : short
    {
        crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crSizeNESW = -6, crSizeNS = -7,
        crSizeNWSE = -8, crSizeWE = -9, crUpArrow = -10, crHourGlass = -11, crDrag = -12, crNoDrop = -13,
        crHSplit = -14, crVSplit = -15, crMultiDrag = -16, crSQLWait = -17, crNo = -18, crAppStart = -19,
        crHelp = -20, crHandPoint = -21, crSizeAll = -22
    }

    public enum TDragMode : byte { dmManual = 0, dmAutomatic = 1 }

    public enum TDragKind : byte { dkDrag = 0, dkDock = 1 }

    public enum TDragState : byte { dsDragEnter = 0, dsDragLeave = 1, dsDragMove = 2 }

    public enum TDragMessage : byte { dmDragEnter = 0, dmDragLeave = 1, dmDragMove = 2, dmDragDrop = 3, dmDragCancel = 4, dmFindTarget = 5 }

    [Flags]
    public enum TControlStyle : int
    {
        csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16,
        csSetCaption = 32, csOpaque = 64, csDoubleClicks = 128, csFixedWidth = 256, csFixedHeight = 512,
        csNoDesignVisible = 1024, csReplicatable = 2048, csNoStdEvents = 4096, csDisplayDragImage = 8192,
        csReflector = 16384, csActionClient = 32768, csMenuEvents = 65536, csNeedsBorderPaint = 131072,
        csParentBackground = 262144
    }

    [Flags]
    public enum TControlState : int
    {
        csLButtonDown = 1, csClicked = 2, csPalette = 4, csReadingState = 8, csAlignmentNeeded = 16, csFocusing = 32,
        csCreating = 64, csPaintCopy = 128, csCustomPaint = 256, csDestroyingHandle = 512, csDocking = 1024,
        csDesignerHide = 2048
    }

    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    public delegate void TScrollEvent(object Sender, TScrollCode ScrollCode, ref int ScrollPos);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

    /// <summary>The window parameters a control asks for when its handle is made.</summary>
    public struct TCreateParams
    {
        public string Caption;
        public int Style;
        public int ExStyle;
        public int X, Y, Width, Height;
        public IntPtr WndParent;
        public string WinClassName;
    }

    /// <summary>Size limits of a control; no limit is read or set here, so it holds none.</summary>
    public class TSizeConstraints : TPersistentBase
    {
        public TSizeConstraints() { }
        public TSizeConstraints(TControl Control) { }
    }

    /// <summary>A visual component: bounds, visibility, colour, font and input, all through messages.</summary>
    public partial class TControl : Component, IComponentLifecycle, IPersistent
    {
        public partial class __n4ca8c4fc9c8d6b046098b255 : ClassReference
        {
            public static __n4ca8c4fc9c8d6b046098b255 __nb235c1e93c71e7796b98d39c = new();
            public __n4ca8c4fc9c8d6b046098b255() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
        }

        protected internal bool Disposed_;
        internal bool FDestroying;
        internal TWinControl FParent;
        internal int FLeft, FTop, FWidth, FHeight;
        internal bool FVisible = true;
        internal bool FEnabled = true;
        internal TColor FColor = TColor.clWindow;
        internal TFont FFont;
        internal bool FParentColor = true;
        internal bool FParentFont = true;
        internal bool FParentShowHint = true;
        internal bool FShowHint;
        internal bool FCtl3D = true;
        internal bool FParentCtl3D = true;
        internal TControlStyle FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
        internal TControlState FControlState;
        internal TCursor FCursor = TCursor.crDefault;
        internal TCursor FDragCursor = TCursor.crDrag;
        internal TDragMode FDragMode = TDragMode.dmManual;
        internal TDragKind FDragKind = TDragKind.dkDrag;
        internal TAlign FAlign = TAlign.alNone;
        internal TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        internal TSizeConstraints FConstraints;
        internal string FText = "";
        internal string FHint = "";
        internal TPopupMenu FPopupMenu;

        public TControl(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FFont = new TFont();
            FFont.OnChange = FontChanged;
            FConstraints = new TSizeConstraints(this);
        }

        // ---- component life ------------------------------------------------------------------

        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
        public Component Owner => TComponentHelper.get_Owner(this);
        public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.set_Name(this, value); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!FDestroying) Destroy();
            }
            else base.Dispose(disposing);
        }

        /// <summary>TObject.Free: destroys the control.</summary>
        public void Free() { Dispose(); }

        /// <summary>The destructor: leaves the parent, then frees the owned components (Disposed event).</summary>
        public virtual void Destroy()
        {
            if (FDestroying && Disposed_) return;
            FDestroying = true;
            TComponentHelper.Destroying(this);
            if (Units.Controls.FCaptureControl == this) Units.Controls.SetCaptureControl(null);
            Units.Forms.Application.ControlDestroyed(this);
            if (Units.Controls.FDragControl == this) Units.Controls.CancelDrag();
            if (FParent != null) Parent = null;
            FFont?.Dispose();
            base.Dispose(true);
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == TOperation.opRemove && ReferenceEquals(AComponent, FPopupMenu)) FPopupMenu = null;
        }

        protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
        protected internal virtual void SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
        protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        /// <summary>
        /// Windowed controls inherit this empty body, so streaming is never handed a container's
        /// child controls here, unlike VCL, whose TWinControl.GetChildren passes Proc each child
        /// whose Owner is Root.
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { }
        protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
        protected internal virtual void AssignTo(MarshalByRefObject Dest) { throw new EConvertError("Borland.Vcl.Consts:SAssignError"); }
        protected internal virtual void DefineProperties(TFiler Filer) { }

        void IComponentLifecycle.SetName(string NewName) { SetName(NewName); }
        void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root) { GetChildren(Proc, Root); }
        Component IComponentLifecycle.GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        Component IComponentLifecycle.GetChildParent() { return TComponentHelper.GetChildParent(this); }
        void IComponentLifecycle.Loaded() { Loaded(); }
        void IComponentLifecycle.Notification(Component AComponent, TOperation Operation) { Notification(AComponent, Operation); }
        void IComponentLifecycle.PaletteCreated() { }
        void IComponentLifecycle.ReadState(TReader Reader) { ReadState(Reader); }
        void IComponentLifecycle.SetChildOrder(Component Child, int Order) { }
        void IComponentLifecycle.Updating() { TComponentHelper.Updating(this); }
        void IComponentLifecycle.Updated() { TComponentHelper.Updated(this); }
        void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName) { ValidateRename(AComponent, CurName, NewName); }
        void IComponentLifecycle.ValidateContainer(Component AComponent) { }
        void IComponentLifecycle.ValidateInsert(Component AComponent) { }
        /// <summary>
        /// Nothing is written here, unlike VCL, where TComponent.WriteState has the writer write
        /// the component's properties.
        /// </summary>
        void IComponentLifecycle.WriteState(TWriter Writer) { }
        MarshalByRefObject IPersistent.GetOwner() { return GetOwner(); }
        void IPersistent.AssignTo(MarshalByRefObject Dest) { AssignTo(Dest); }
        void IPersistent.DefineProperties(TFiler Filer) { DefineProperties(Filer); }

        // ---- messages ------------------------------------------------------------------------

        /// <summary>Sends a message straight to the control's window procedure.</summary>
        public IntPtr Perform(int Msg, IntPtr WParam, IntPtr LParam)
        {
            TMessage M = TMessage.Create(Msg, WParam, LParam);
            WndProc(ref M);
            return M.Result;
        }


        /// <summary>Hands a message record to the most derived [MessageMethod] handler, else DefaultHandler.</summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>What a message no handler takes gets: nothing for a control without a window.</summary>
        public virtual void DefaultHandler(ref object Message) { }

        protected internal virtual void WndProc(ref TMessage Message)
        {
            int Msg = Message.Msg;
            if (Msg >= Units.Messages.WM_MOUSEFIRST && Msg <= Units.Messages.WM_MOUSELAST)
            {
                if ((FControlStyle & TControlStyle.csDoubleClicks) == 0)
                {
                    switch (Msg)
                    {
                        case Units.Messages.WM_LBUTTONDBLCLK: case Units.Messages.WM_RBUTTONDBLCLK: case Units.Messages.WM_MBUTTONDBLCLK:
                            Message.Msg = Msg - (Units.Messages.WM_LBUTTONDBLCLK - Units.Messages.WM_LBUTTONDOWN);
                            Msg = Message.Msg;
                            break;
                    }
                }
                if (Units.Controls.DragMouseMessage(this, ref Message)) return;
                switch (Msg)
                {
                    case Units.Messages.WM_MOUSEMOVE:
                        Units.Forms.Application.MouseMoved(this);
                        break;
                    case Units.Messages.WM_LBUTTONDOWN: case Units.Messages.WM_LBUTTONDBLCLK:
                        if (FDragMode == TDragMode.dmAutomatic && (ComponentState & TComponentState.csDesigning) == 0)
                        {
                            BeginAutoDrag();
                            return;
                        }
                        FControlState |= TControlState.csLButtonDown;
                        break;
                    case Units.Messages.WM_LBUTTONUP:
                        FControlState &= ~TControlState.csLButtonDown;
                        break;
                }
            }
            else if (Msg >= Units.Messages.WM_KEYFIRST && Msg <= Units.Messages.WM_KEYLAST)
            {
                if (Units.Controls.FDragControl != null && Msg == Units.Messages.WM_KEYDOWN && (int)(long)Message.WParam == 27)
                {
                    Units.Controls.CancelDrag();
                    return;
                }
            }
            object O = Message;
            Dispatch(ref O);
            if (O is TMessage R && !ReferenceEquals(R, Message)) Message.Result = R.Result;
        }

        // ---- bounds --------------------------------------------------------------------------

        public int Left { get => FLeft; set => SetBounds(value, FTop, FWidth, FHeight); }
        public int Top { get => FTop; set => SetBounds(FLeft, value, FWidth, FHeight); }
        public int Width { get => FWidth; set => SetBounds(FLeft, FTop, value, FHeight); }
        public int Height { get => FHeight; set => SetBounds(FLeft, FTop, FWidth, value); }

        public TRect BoundsRect
        {
            get => Units.Types.Rect(FLeft, FTop, FLeft + FWidth, FTop + FHeight);
            set => SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top);
        }

        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // Constraints and anchors play no part in the new bounds here, unlike VCL, where
            // SetBounds first fits the size to Constraints and then updates the anchor rules.
            if (ALeft == FLeft && ATop == FTop && AWidth == FWidth && AHeight == FHeight) return;
            bool Sized = AWidth != FWidth || AHeight != FHeight;
            if (FParent != null && FVisible) InvalidateControl();
            FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
            BoundsChanged(Sized);
            if (FParent != null && FVisible) InvalidateControl();
            RequestAlign();
        }

        /// <summary>An aligned control that moved, was sized, shown or hidden has its parent arrange its children again.</summary>
        internal void RequestAlign()
        {
            if (FAlign != TAlign.alNone) FParent?.Realign();
        }

        internal virtual void BoundsChanged(bool Sized)
        {
            if (Sized) Resize();
        }

        /// <summary>Repaints the area of a non-windowed control on its parent.</summary>
        internal void InvalidateControl()
        {
            if (this is TWinControl || FParent == null || !FParent.HandleAllocated()) return;
            TRect R = BoundsRect;
            // The background is always erased here and Visible is not checked, unlike VCL, whose
            // InvalidateControl skips a hidden control outside design time and erases only when
            // neither the control nor its parent is csOpaque.
            Units.Windows.InvalidateRect(FParent.Handle, ref R, (LongBool)1);
        }

        protected internal virtual void Resize() { }

        public int ClientWidth { get => ClientRect.Right; set => SetClientSize(value, ClientHeight); }
        public int ClientHeight { get => ClientRect.Bottom; set => SetClientSize(ClientWidth, value); }

        internal void SetClientSize(int W, int H)
        {
            TRect C = ClientRect;
            SetBounds(FLeft, FTop, FWidth - C.Right + W, FHeight - C.Bottom + H);
        }

        public virtual TRect ClientRect => Units.Types.Rect(0, 0, FWidth, FHeight);

        /// <summary>The screen position of the client area's top left corner.</summary>
        public virtual TPoint ClientOrigin
        {
            get
            {
                // A control without a parent gives its own Left and Top here, unlike VCL, which
                // raises EInvalidOperation (SParentRequired).
                if (FParent == null) return Units.Types.Point(FLeft, FTop);
                TPoint P = FParent.ClientOrigin;
                return Units.Types.Point(P.X + FLeft, P.Y + FTop);
            }
        }

        public TPoint ClientToScreen(TPoint Point)
        {
            TPoint O = ClientOrigin;
            return Units.Types.Point(Point.X + O.X, Point.Y + O.Y);
        }

        public TPoint ScreenToClient(TPoint Point)
        {
            TPoint O = ClientOrigin;
            return Units.Types.Point(Point.X - O.X, Point.Y - O.Y);
        }

        public TAlign Align
        {
            get => FAlign;
            set
            {
                if (FAlign == value) return;
                FAlign = value;
                FParent?.Realign();
            }
        }
        public TAnchors Anchors { get => FAnchors; set => FAnchors = value; }
        public bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop); }
        /// <summary>
        /// The assigned value is dropped here, unlike VCL, which copies it into the control's
        /// constraints with Assign.
        /// </summary>
        public TSizeConstraints Constraints { get => FConstraints; set { } }

        // ---- parent and z-order --------------------------------------------------------------

        public TWinControl Parent
        {
            get => FParent;
            set => SetParent(value);
        }

        protected internal virtual void SetParent(TWinControl AParent)
        {
            if (FParent == AParent) return;
            if (AParent == this) throw new EInvalidOperation("Borland.Vcl.Consts:SControlParentSetToSelf");
            if (FParent != null) FParent.RemoveControl(this);
            if (AParent != null) AParent.InsertControl(this);
        }

        public void BringToFront() { SetZOrder(true); }

        protected internal virtual void SetZOrder(bool TopMost)
        {
            if (FParent == null) return;
            List<TControl> L = FParent.FControls;
            if (L.Remove(this))
            {
                if (TopMost) L.Add(this); else L.Insert(0, this);
            }
            FParent.ZOrderChanged(this, TopMost);
            InvalidateControl();
        }

        // ---- visibility, enabled, colour, font -----------------------------------------------

        public bool Visible { get => FVisible; set => SetVisible(value); }
        public bool stored_Visible() { return true; }

        internal void SetVisible(bool Value)
        {
            if (FVisible == Value) return;
            FVisible = Value;
            Perform(Units.Messages.CM_VISIBLECHANGED, (IntPtr)(Value ? 1 : 0), IntPtr.Zero);
            RequestAlign();
        }


        public void Show()
        {
            if (FParent != null) FParent.ShowControl(this);
            Visible = true;
        }

        public void Hide() { Visible = false; }

        public virtual bool Enabled { get => FEnabled; set => SetEnabled(value); }
        public bool stored_Enabled() { return true; }

        protected internal virtual void SetEnabled(bool Value)
        {
            if (FEnabled == Value) return;
            FEnabled = Value;
            Perform(Units.Messages.CM_ENABLEDCHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        public TColor Color { get => FColor; set => SetColor(value); }

        internal void SetColor(TColor Value)
        {
            if (FColor == Value) return;
            FColor = Value;
            FParentColor = false;
            Perform(Units.Messages.CM_COLORCHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        public bool ParentColor
        {
            get => FParentColor;
            set
            {
                if (FParentColor == value) return;
                FParentColor = value;
                if (FParent != null && value) Perform(Units.Messages.CM_PARENTCOLORCHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public TFont Font { get => FFont; set => FFont.Assign(value); }

        protected internal virtual void FontChanged(object Sender)
        {
            FParentFont = false;
            Perform(Units.Messages.CM_FONTCHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        public bool ParentFont
        {
            get => FParentFont;
            set
            {
                if (FParentFont == value) return;
                FParentFont = value;
                if (FParent != null && value) Perform(Units.Messages.CM_PARENTFONTCHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public bool ShowHint { get => FShowHint; set { FShowHint = value; FParentShowHint = false; } }
        public bool stored_ShowHint() { return !FParentShowHint; }
        /// <summary>
        /// Setting ParentShowHint to true only stores the flag here, unlike VCL, which takes the
        /// parent's ShowHint through CM_PARENTSHOWHINTCHANGED; ShowHint also sends no
        /// CM_SHOWHINTCHANGED.
        /// </summary>
        public bool ParentShowHint { get => FParentShowHint; set => FParentShowHint = value; }
        public string Hint { get => FHint; set => FHint = value ?? ""; }
        public bool Ctl3D { get => FCtl3D; set { FCtl3D = value; FParentCtl3D = false; } }
        public bool stored_Ctl3D() { return !FParentCtl3D; }
        /// <summary>
        /// In the same way, no CM_CTL3DCHANGED or CM_PARENTCTL3DCHANGED is sent, so ParentCtl3D
        /// never copies the parent's Ctl3D here, unlike VCL.
        /// </summary>
        public bool ParentCtl3D { get => FParentCtl3D; set => FParentCtl3D = value; }

        public string Text { get => GetText(); set => SetText(value); }
        public string Caption { get => GetText(); set => SetText(value); }

        /// <summary>
        /// The field is read directly here, unlike VCL, which reads the text through WM_GETTEXT, so
        /// a descendant that handles that message does not change what Text gives.
        /// </summary>
        protected internal virtual string GetText() { return FText; }

        protected internal virtual void SetText(string Value)
        {
            Value ??= "";
            if (FText == Value) return;
            // Only CM_TEXTCHANGED is sent here, unlike VCL, which sends WM_SETTEXT first; so a
            // windowed control that already has a window keeps the caption it was created with.
            FText = Value;
            Perform(Units.Messages.CM_TEXTCHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        public TControlStyle ControlStyle { get => FControlStyle; set => FControlStyle = value; }
        public TControlState ControlState { get => FControlState; set => FControlState = value; }

        public TCursor Cursor
        {
            get => FCursor;
            set
            {
                if (FCursor == value) return;
                FCursor = value;
                Perform(Units.Messages.CM_CURSORCHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public TCursor DragCursor { get => FDragCursor; set => FDragCursor = value; }
        public TDragKind DragKind { get => FDragKind; set => FDragKind = value; }
        public TDragMode DragMode { get => FDragMode; set => FDragMode = value; }

        public TPopupMenu PopupMenu
        {
            get => FPopupMenu;
            set
            {
                if (FPopupMenu != null) TComponentHelper.RemoveFreeNotification(FPopupMenu, this);
                FPopupMenu = value;
                if (value != null) TComponentHelper.FreeNotification(value, this);
            }
        }

        protected internal virtual TPopupMenu GetPopupMenu() { return FPopupMenu; }

        /// <summary>True while the control and its parents are visible up to a shown form or window.</summary>
        public virtual bool Showing => FVisible && FParent != null && FParent.Showing;

        // ---- painting ------------------------------------------------------------------------

        public virtual void Invalidate() { InvalidateControl(); }

        public virtual void Update() { FParent?.Update(); }

        public virtual void Repaint()
        {
            Invalidate();
            Update();
        }

        /// <summary>DrawText flags for the control's reading order (left to right here).</summary>
        public int DrawTextBiDiModeFlags(int Flags) { return Flags; }

        /// <summary>
        /// LParam is zero here, unlike VCL, which passes the control itself in LParam of
        /// CM_CHANGED.
        /// </summary>
        public void Changed() { Perform(Units.Messages.CM_CHANGED, IntPtr.Zero, IntPtr.Zero); }

        /// <summary>A control without a window paints itself on its parent's DC, at its place.</summary>
        internal virtual void PaintControl(IntPtr DC) { }

        /// <summary>Draws the caption in the control's font within R, one line centred vertically; clGrayText when disabled.</summary>
        internal void DrawCaption(IntPtr DC, TRect R, int Format)
        {
            Units.Windows.SelectObject(DC, FFont.Handle);
            Units.Windows.SetTextColor(DC, (uint)Units.Graphics.ColorToRGB(FEnabled ? FFont.Color : TColor.clGrayText));
            Units.Windows.SetBkMode(DC, Units.Windows.TRANSPARENT);
            Units.Windows.DrawText(DC, FText, -1, ref R, (uint)(Format | Units.Windows.DT_SINGLELINE | Units.Windows.DT_VCENTER));
        }

        // ---- message handlers ----------------------------------------------------------------

        [MessageMethod(Units.Messages.CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Message) { InvalidateControl(); }

        [MessageMethod(Units.Messages.CM_ENABLEDCHANGED)]
        public virtual void CMEnabledChanged(ref TMessage Message) { Invalidate(); }

        [MessageMethod(Units.Messages.CM_COLORCHANGED)]
        public virtual void CMColorChanged(ref TMessage Message) { Invalidate(); }

        [MessageMethod(Units.Messages.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message) { Invalidate(); }

        [MessageMethod(Units.Messages.CM_PARENTCOLORCHANGED)]
        public virtual void CMParentColorChanged(ref TMessage Message)
        {
            if (FParentColor && FParent != null)
            {
                SetColor(FParent.Color);
                FParentColor = true;
            }
        }

        [MessageMethod(Units.Messages.CM_PARENTFONTCHANGED)]
        public virtual void CMParentFontChanged(ref TMessage Message)
        {
            if (FParentFont && FParent != null)
            {
                FFont.Assign(FParent.Font);
                FParentFont = true;
            }
        }

        [MessageMethod(Units.Messages.CM_CURSORCHANGED)]
        public virtual void CMCursorChanged(ref TMessage Message) { }

        [MessageMethod(Units.Messages.CM_TEXTCHANGED)]
        public virtual void CMTextChanged(ref TMessage Message) { }

        [MessageMethod(Units.Messages.CM_SYSCOLORCHANGE)]
        public virtual void CMSysColorChange(ref TMessage Message) { }

        [MessageMethod(Units.Messages.CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage Message) { }

        [MessageMethod(Units.Messages.CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage Message) { }

        [MessageMethod(Units.Messages.CM_DRAG)]
        public virtual void CMDrag(ref TMessage Message)
        {
            Units.Controls.TDragRec D = Units.Controls.FDragRec;
            if (D == null || D.Target != this) return;
            object S = D.Source;
            if (Units.Controls.FDragInternalObject && S is TDragControlObject C) S = C.Control;
            TPoint P = ScreenToClient(D.Pos);
            // dmFindTarget gets no answer here, unlike VCL, where a windowed control answers it
            // with its child under the point; FindDragTarget looks that child up directly instead.
            switch ((TDragMessage)(int)(long)Message.WParam)
            {
                case TDragMessage.dmDragEnter: case TDragMessage.dmDragLeave: case TDragMessage.dmDragMove:
                    bool Accepts = true;
                    DragOver(S, P.X, P.Y, (TDragState)(int)(long)Message.WParam, ref Accepts);
                    Message.Result = (IntPtr)(Accepts ? 1 : 0);
                    break;
                case TDragMessage.dmDragDrop:
                    DragDrop(S, P.X, P.Y);
                    break;
            }
        }

        [MessageMethod(Units.Messages.WM_CANCELMODE)]
        public virtual void WMCancelMode(ref TWMNoParams Message)
        {
            Inherited(Message);
            if (MouseCapture)
            {
                MouseCapture = false;
                if ((FControlState & TControlState.csLButtonDown) != 0) Perform(Units.Messages.WM_LBUTTONUP, IntPtr.Zero, (IntPtr)(-1));
            }
            else FControlState &= ~TControlState.csLButtonDown;
        }

        [MessageMethod(Units.Messages.WM_LBUTTONDOWN)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            Inherited(Message);
            if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = true;
            if ((FControlStyle & TControlStyle.csClickEvents) != 0) FControlState |= TControlState.csClicked;
            DoMouseDown(Message, TMouseButton.mbLeft, 0);
        }

        [MessageMethod(Units.Messages.WM_LBUTTONDBLCLK)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            Inherited(Message);
            if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = true;
            // There is no DblClick or OnDblClick here, unlike VCL, whose WMLButtonDblClk calls
            // DblClick for a csClickEvents control before DoMouseDown.
            DoMouseDown(Message, TMouseButton.mbLeft, TShiftState.ssDouble);
        }

        [MessageMethod(Units.Messages.WM_LBUTTONUP)]
        public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            Inherited(Message);
            if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) MouseCapture = false;
            if ((FControlState & TControlState.csClicked) != 0)
            {
                FControlState &= ~TControlState.csClicked;
                if (Units.Types.PtInRect(ClientRect, Units.Types.Point(Message.XPos, Message.YPos))) MouseClick();
            }
            DoMouseUp(Message, TMouseButton.mbLeft);
        }

        [MessageMethod(Units.Messages.WM_RBUTTONDOWN)]
        public virtual void WMRButtonDown(ref TWMMouse Message) { Inherited(Message); DoMouseDown(Message, TMouseButton.mbRight, 0); }

        [MessageMethod(Units.Messages.WM_RBUTTONDBLCLK)]
        public virtual void WMRButtonDblClk(ref TWMMouse Message) { Inherited(Message); DoMouseDown(Message, TMouseButton.mbRight, TShiftState.ssDouble); }

        [MessageMethod(Units.Messages.WM_RBUTTONUP)]
        public virtual void WMRButtonUp(ref TWMMouse Message) { Inherited(Message); DoMouseUp(Message, TMouseButton.mbRight); }

        [MessageMethod(Units.Messages.WM_MBUTTONDOWN)]
        public virtual void WMMButtonDown(ref TWMMouse Message) { Inherited(Message); DoMouseDown(Message, TMouseButton.mbMiddle, 0); }

        [MessageMethod(Units.Messages.WM_MBUTTONDBLCLK)]
        public virtual void WMMButtonDblClk(ref TWMMouse Message) { Inherited(Message); DoMouseDown(Message, TMouseButton.mbMiddle, TShiftState.ssDouble); }

        [MessageMethod(Units.Messages.WM_MBUTTONUP)]
        public virtual void WMMButtonUp(ref TWMMouse Message) { Inherited(Message); DoMouseUp(Message, TMouseButton.mbMiddle); }

        [MessageMethod(Units.Messages.WM_MOUSEMOVE)]
        public virtual void WMMouseMove(ref TWMMouse Message)
        {
            Inherited(Message);
            if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
                MouseMove(Units.Controls.KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
        }

        [MessageMethod(Units.Messages.WM_MOUSEWHEEL)]
        public virtual void WMMouseWheel(ref TWMMouseWheel Message)
        {
            TShiftState Shift = Units.Controls.KeysToShiftState(Message.Keys);
            // DoMouseWheel is called directly here, unlike VCL, which first offers the wheel to
            // the parent form (MouseWheelHandler, CM_MOUSEWHEEL) and handles it only if the form
            // does not.
            Message.Result = (IntPtr)(DoMouseWheel(Shift, Message.WheelDelta, Units.Types.Point(Message.XPos, Message.YPos)) ? 1 : 0);
            if (Message.Result == IntPtr.Zero) Inherited(Message);
        }

        [MessageMethod(Units.Messages.WM_CONTEXTMENU)]
        public virtual void WMContextMenu(ref TWMContextMenu Message)
        {
            if (Message.Result != IntPtr.Zero || (ComponentState & TComponentState.csDesigning) != 0) return;
            TPoint Pt = Units.Types.Point(Message.XPos, Message.YPos);
            bool Invalid = Pt.X == -1 && Pt.Y == -1;
            TPoint MousePos = Pt;
            if (!Invalid)
            {
                MousePos = ScreenToClient(Pt);
                if (!Units.Types.PtInRect(ClientRect, MousePos)) { Inherited(Message); return; }
            }
            bool Handled = false;
            DoContextPopup(MousePos, ref Handled);
            Message.Result = (IntPtr)(Handled ? 1 : 0);
            if (Handled) return;
            TPopupMenu Menu = GetPopupMenu();
            if (Menu != null && Menu.AutoPopup)
            {
                Menu.PopupComponent = this;
                if (Invalid) Pt = ClientToScreen(Units.Types.Point(0, 0));
                Menu.Popup(Pt.X, Pt.Y);
                Message.Result = (IntPtr)1;
            }
            if (Message.Result == IntPtr.Zero) Inherited(Message);
        }

        /// <summary>A message handler's "inherited" where no ancestor handles the message.</summary>
        internal void Inherited(TMessage Message)
        {
            object O = Message;
            DefaultHandler(ref O);
        }

        internal void DoMouseDown(TWMMouse Message, TMouseButton Button, TShiftState Shift)
        {
            if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
                MouseDown(Button, Units.Controls.KeysToShiftState(Message.Keys) | Shift, Message.XPos, Message.YPos);
        }

        internal void DoMouseUp(TWMMouse Message, TMouseButton Button)
        {
            if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
                MouseUp(Button, Units.Controls.KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
        }

        // ---- input and events ----------------------------------------------------------------

        public bool MouseCapture
        {
            get => Units.Controls.GetCaptureControl() == this;
            set
            {
                if (MouseCapture == value) return;
                Units.Controls.SetCaptureControl(value ? this : null);
            }
        }

        protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FOnMouseDown != null) FOnMouseDown(this, Button, Shift, X, Y);
        }

        /// <summary>
        /// MouseMove and MouseUp are empty here, with no OnMouseMove or OnMouseUp to fire, unlike
        /// VCL, where they fire those events.
        /// </summary>
        protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) { }

        protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) { }

        public virtual void Click()
        {
            if (FOnClick != null) FOnClick(this);
        }

        /// <summary>What a left click released over the control does: Click (a check box toggles instead).</summary>
        internal virtual void MouseClick() { Click(); }

        protected internal virtual bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos)
        {
            // Always false here, unlike VCL, whose DoMouseWheel fires OnMouseWheel and then
            // OnMouseWheelDown or OnMouseWheelUp according to the sign of the delta.
            return false;
        }

        protected internal virtual void DoContextPopup(TPoint MousePos, ref bool Handled)
        {
            if (FOnContextPopup != null) FOnContextPopup(this, MousePos, ref Handled);
        }

        internal TNotifyEvent FOnClick;
        internal TMouseEvent FOnMouseDown;
        internal TContextPopupEvent FOnContextPopup;
        internal TDragDropEvent FOnDragDrop;
        internal TDragOverEvent FOnDragOver;
        internal TEndDragEvent FOnEndDrag, FOnEndDock;
        internal TStartDragEvent FOnStartDrag;
        internal TStartDockEvent FOnStartDock;

        public TNotifyEvent OnClick { get => FOnClick; set => FOnClick = value; }
        public TMouseEvent OnMouseDown { get => FOnMouseDown; set => FOnMouseDown = value; }
        public TContextPopupEvent OnContextPopup { get => FOnContextPopup; set => FOnContextPopup = value; }
        public TDragDropEvent OnDragDrop { get => FOnDragDrop; set => FOnDragDrop = value; }
        public TDragOverEvent OnDragOver { get => FOnDragOver; set => FOnDragOver = value; }
        public TEndDragEvent OnEndDrag { get => FOnEndDrag; set => FOnEndDrag = value; }
        public TEndDragEvent OnEndDock { get => FOnEndDock; set => FOnEndDock = value; }
        public TStartDragEvent OnStartDrag { get => FOnStartDrag; set => FOnStartDrag = value; }
        public TStartDockEvent OnStartDock { get => FOnStartDock; set => FOnStartDock = value; }

        // ---- drag and drop -------------------------------------------------------------------

        public bool Dragging() { return Units.Controls.FDragControl == this; }

        public void BeginDrag(bool Immediate, int Threshold = -1)
        {
            if ((ComponentState & TComponentState.csDesigning) != 0 || Units.Controls.FDragControl != null) return;
            if (Threshold < 0) Threshold = Units.Controls.Mouse.DragThreshold;
            // DragKind is not read here, so a dkDock control starts a plain drag; VCL starts a
            // dock drag for dkDock (OnStartDock, TDragDockObject) and raises when a form is
            // dragged any other way.
            Units.Controls.DragInitControl(this, Immediate, Threshold);
        }

        internal void BeginAutoDrag() { BeginDrag(Units.Controls.Mouse.DragImmediate, Units.Controls.Mouse.DragThreshold); }

        public void EndDrag(bool Drop)
        {
            if (Dragging()) Units.Controls.DragDone(Drop);
        }

        protected internal virtual void DoStartDrag(ref TDragObject DragObject)
        {
            if (FOnStartDrag != null) FOnStartDrag(this, ref DragObject);
        }

        protected internal virtual void DoEndDrag(object Target, int X, int Y)
        {
            if (FOnEndDrag != null) FOnEndDrag(this, Target, X, Y);
        }

        protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            Accept = false;
            if (FOnDragOver != null)
            {
                Accept = true;
                FOnDragOver(this, Source, X, Y, State, ref Accept);
            }
        }

        public virtual void DragDrop(object Source, int X, int Y)
        {
            if (FOnDragDrop != null) FOnDragDrop(this, Source, X, Y);
        }

        public virtual TDragImageList GetDragImages() { return null; }
    }

    /// <summary>A control with a window of its own in the host's window table, and child controls.</summary>
    public partial class TWinControl : TControl
    {
        internal IntPtr FHandle;
        internal readonly List<TControl> FControls = new();
        internal bool FTabStop;
        internal bool FCreatingHandle;
        internal TBrush FBrush;
        internal TNotifyEvent FOnEnter, FOnExit;
        internal TKeyEvent FOnKeyDown, FOnKeyUp;
        internal TKeyPressEvent FOnKeyPress;

        /// <summary>The default window procedure the messages no handler takes go to.</summary>
        public IntPtr DefWndProc = IntPtr.Zero;

        public TWinControl(Component AOwner) : base(AOwner)
        {
            FBrush = new TBrush();
            FBrush.Color = FColor;
        }

        public override void Destroy()
        {
            if (FDestroying && Disposed_) return;
            FDestroying = true;
            TComponentHelper.Destroying(this);
            if (FParent != null) Parent = null;
            for (int I = FControls.Count - 1; I >= 0; I--)
            {
                if (I >= FControls.Count) continue;
                TControl C = FControls[I];
                RemoveControl(C);
                TObjectHelper.Free(C);
            }
            DestroyHandle();
            FBrush?.Dispose();
            base.Destroy();
        }

        public TBrush Brush => FBrush;

        // ---- children ------------------------------------------------------------------------

        public int ControlCount => FControls.Count;
        public TControl get_Controls(int Index) { return FControls[Index]; }

        internal bool FAligning;

        /// <summary>Arranges the visible aligned children within the client area, in VCL's order: alTop, alBottom,
        /// alLeft, alRight, then alClient; each kind in the order of their places, the outermost first.</summary>
        public void Realign()
        {
            if (FAligning || !FControls.Exists(C => C.FVisible && C.FAlign != TAlign.alNone && C.FAlign != TAlign.alCustom)) return;
            FAligning = true;
            try
            {
                TRect R = ClientRect;
                AdjustClientRect(ref R);
                // alCustom children are never placed and no child is moved by its anchors here,
                // unlike VCL, which hands alCustom to CustomAlignPosition and moves akRight or
                // akBottom anchored children when the client area changes.
                for (TAlign A = TAlign.alTop; A <= TAlign.alClient; A++)
                {
                    List<TControl> L = FControls.FindAll(C => C.FVisible && C.FAlign == A);
                    foreach (TControl C in L.OrderBy(C => A == TAlign.alTop ? C.FTop : A == TAlign.alBottom ? -(C.FTop + C.FHeight)
                        : A == TAlign.alLeft ? C.FLeft : A == TAlign.alRight ? -(C.FLeft + C.FWidth) : 0))
                    {
                        int W = Math.Max(0, R.Right - R.Left), H = Math.Max(0, R.Bottom - R.Top);
                        switch (A)
                        {
                            case TAlign.alTop: C.SetBounds(R.Left, R.Top, W, C.FHeight); R.Top += C.FHeight; break;
                            case TAlign.alBottom: C.SetBounds(R.Left, R.Bottom - C.FHeight, W, C.FHeight); R.Bottom -= C.FHeight; break;
                            case TAlign.alLeft: C.SetBounds(R.Left, R.Top, C.FWidth, H); R.Left += C.FWidth; break;
                            case TAlign.alRight: C.SetBounds(R.Right - C.FWidth, R.Top, C.FWidth, H); R.Right -= C.FWidth; break;
                            default: C.SetBounds(R.Left, R.Top, W, H); break;
                        }
                    }
                }
            }
            finally { FAligning = false; }
        }

        /// <summary>The windowed children and their children, in tab order (the order they were inserted).</summary>
        public void GetTabOrderList(List<TWinControl> List)
        {
            // This stub has no TabOrder property, unlike VCL, which walks the tab list sorted by
            // TabOrder.
            foreach (TControl C in FControls)
                if (C is TWinControl W)
                {
                    List.Add(W);
                    W.GetTabOrderList(List);
                }
        }

        /// <summary>The next (or previous) focusable control after CurControl in tab order.</summary>
        public TWinControl FindNextControl(TWinControl CurControl, bool GoForward, bool CheckTabStop, bool CheckParent)
        {
            List<TWinControl> List = new List<TWinControl>();
            GetTabOrderList(List);
            if (List.Count == 0) return null;
            int StartIndex = List.IndexOf(CurControl);
            if (StartIndex == -1) StartIndex = GoForward ? List.Count - 1 : 0;
            int I = StartIndex;
            do
            {
                if (GoForward) { I++; if (I == List.Count) I = 0; }
                else { if (I == 0) I = List.Count; I--; }
                TWinControl C = List[I];
                if (C.CanFocus() && (!CheckTabStop || C.TabStop) && (!CheckParent || C.Parent == this)) return C;
            } while (I != StartIndex);
            return null;
        }

        public bool ContainsControl(TControl Control)
        {
            while (Control != null && Control != this) Control = Control.Parent;
            return Control == this;
        }

        public void InsertControl(TControl AControl)
        {
            FControls.Add(AControl);
            AControl.FParent = this;
            if ((AControl.ComponentState & TComponentState.csReading) == 0)
            {
                AControl.Perform(Units.Messages.CM_PARENTCOLORCHANGED, IntPtr.Zero, IntPtr.Zero);
                AControl.Perform(Units.Messages.CM_PARENTFONTCHANGED, IntPtr.Zero, IntPtr.Zero);
                // Unlike VCL, no CM_CONTROLCHANGE or CM_CONTROLLISTCHANGE is sent, ParentShowHint
                // and ParentCtl3D are not passed down, and the parent does not align the new
                // child; an aligned child is placed only at the next Realign.
                if (AControl is TWinControl W) W.UpdateShowing();
                else if (HandleAllocated()) AControl.Invalidate();
            }
        }

        public void RemoveControl(TControl AControl)
        {
            if (AControl is TWinControl W) W.RemoveFocus(true);
            if (HandleAllocated()) AControl.InvalidateControl();
            if (AControl is TWinControl WC && WC.HandleAllocated()) WC.DestroyHandle();
            // The parent does not Realign after the removal here, unlike VCL, which realigns and
            // sends CM_CONTROLCHANGE and CM_CONTROLLISTCHANGE.
            FControls.Remove(AControl);
            AControl.FParent = null;
        }

        internal void RemoveFocus(bool Removing)
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form != null && Form != this) Form.DefocusControl(this, Removing);
        }

        internal void ZOrderChanged(TControl AControl, bool TopMost)
        {
            if (AControl is TWinControl W && W.HandleAllocated())
                Units.Windows.SetWindowPos(W.FHandle, TopMost ? IntPtr.Zero : (IntPtr)1, 0, 0, 0, 0,
                    Units.Windows.SWP_NOMOVE | Units.Windows.SWP_NOSIZE | Units.Windows.SWP_NOACTIVATE);
        }

        public void ShowControl(TControl AControl)
        {
            FParent?.ShowControl(this);
        }

        /// <summary>The child control at a client point (non-windowed ones only unless AllowWinControls).</summary>
        public TControl ControlAtPos(TPoint Pos, bool AllowDisabled, bool AllowWinControls = false)
        {
            for (int I = FControls.Count - 1; I >= 0; I--)
            {
                TControl C = FControls[I];
                if (!AllowWinControls && C is TWinControl) continue;
                if (!C.FVisible || !(C.FEnabled || AllowDisabled)) continue;
                if (Units.Types.PtInRect(C.BoundsRect, Pos)) return C;
            }
            return null;
        }

        // ---- handle --------------------------------------------------------------------------

        public IntPtr Handle
        {
            get
            {
                HandleNeeded();
                return FHandle;
            }
        }

        public bool HandleAllocated() { return FHandle != IntPtr.Zero; }

        public void HandleNeeded()
        {
            if (FHandle != IntPtr.Zero) return;
            if (FParent != null) FParent.HandleNeeded();
            CreateHandle();
        }

        protected internal virtual void CreateHandle()
        {
            if (FHandle != IntPtr.Zero) return;
            CreateWnd();
            // The new window goes to the top of its siblings here, unlike VCL, which places it
            // after the preceding windowed sibling so that window order follows control order.
            if (FParent != null && FParent.HandleAllocated())
                Units.Windows.SetWindowPos(FHandle, IntPtr.Zero, 0, 0, 0, 0,
                    Units.Windows.SWP_NOMOVE | Units.Windows.SWP_NOSIZE | Units.Windows.SWP_NOACTIVATE);
            Realign();   // the client area is now the window's
        }

        protected internal virtual void CreateParams(ref TCreateParams Params)
        {
            Params.Caption = FText;
            Params.Style = Units.Windows.WS_CHILD | Units.Windows.WS_CLIPSIBLINGS;
            if ((FControlStyle & TControlStyle.csAcceptsControls) != 0) Params.Style |= Units.Windows.WS_CLIPCHILDREN;
            if (!FEnabled) Params.Style |= Units.Windows.WS_DISABLED;
            if (FTabStop) Params.Style |= Units.Windows.WS_TABSTOP;
            Params.X = FLeft; Params.Y = FTop; Params.Width = FWidth; Params.Height = FHeight;
            Params.WndParent = FParent != null ? FParent.Handle : IntPtr.Zero;
            Params.WinClassName = GetType().Name;
        }

        protected internal virtual void CreateWnd()
        {
            TCreateParams Params = new TCreateParams();
            CreateParams(ref Params);
            // A child style with no parent window is turned into a top-level window here, unlike
            // VCL, whose CreateWnd raises EInvalidOperation (SParentRequired) unless a reading
            // owner can give the parent.
            if (Params.WndParent == IntPtr.Zero) Params.Style &= ~Units.Windows.WS_CHILD;
            FCreatingHandle = true;
            try
            {
                CreateWindowHandle(Params);
            }
            finally
            {
                FCreatingHandle = false;
            }
        }

        protected internal virtual void CreateWindowHandle(TCreateParams Params)
        {
            FHandle = Units.Windows.CreateHostWindow(MainWndProc, Params.WndParent, Params.Style, Params.ExStyle,
                Params.X, Params.Y, Params.Width, Params.Height, Params.WinClassName);
            Units.Controls.FHandles[FHandle] = this;
        }

        /// <summary>The window procedure given to the host: the control's WndProc.</summary>
        public void MainWndProc(ref TMessage Message)
        {
            WndProc(ref Message);
        }

        protected internal virtual void DestroyHandle()
        {
            if (FHandle == IntPtr.Zero) return;
            foreach (TControl C in FControls.ToArray())
                if (C is TWinControl W) W.DestroyHandle();
            DestroyWnd();
        }

        protected internal virtual void DestroyWnd()
        {
            DestroyWindowHandle();
        }

        protected internal virtual void DestroyWindowHandle()
        {
            IntPtr H = FHandle;
            FControlState |= TControlState.csDestroyingHandle;
            try
            {
                Units.Windows.DestroyWindow(H);
            }
            finally
            {
                FControlState &= ~TControlState.csDestroyingHandle;
            }
            Units.Controls.FHandles.Remove(H);
            if (FHandle == H) FHandle = IntPtr.Zero;
        }

        /// <summary>The window is gone (also when the host destroyed it with its parent or owner).</summary>
        [MessageMethod(Units.Messages.WM_NCDESTROY)]
        public virtual void WMNCDestroy(ref TMessage Message)
        {
            object O = Message;
            DefaultHandler(ref O);
            Units.Controls.FHandles.Remove(FHandle);
            FHandle = IntPtr.Zero;
        }

        public void RecreateWnd()
        {
            if (HandleAllocated()) Perform(Units.Messages.CM_RECREATEWND, IntPtr.Zero, IntPtr.Zero);
        }

        [MessageMethod(Units.Messages.CM_RECREATEWND)]
        public virtual void CMRecreateWnd(ref TMessage Message)
        {
            bool WasFocused = Focused();
            DestroyHandle();
            UpdateShowing();
            if (WasFocused && HandleAllocated()) Units.Windows.SetFocus(FHandle);
        }

        /// <summary>Creates the handle (and the children's) once the control shows, and shows or hides the window.</summary>
        internal void UpdateShowing()
        {
            bool ShowIt = FVisible && (FParent == null ? this is TCustomForm : FParent.HandleAllocated() && FParent.Showing || FParent.FCreatingHandle);
            if (ShowIt)
            {
                if (FHandle == IntPtr.Zero) CreateHandle();
                foreach (TControl C in FControls.ToArray())
                    if (C is TWinControl W) W.UpdateShowing();
            }
            if (FHandle != IntPtr.Zero) UpdateWindowVisibility();
        }

        internal bool WindowVisible => FHandle != IntPtr.Zero && (Units.Windows.GetWindowLong(FHandle, Units.Windows.GWL_STYLE) & Units.Windows.WS_VISIBLE) != 0;

        internal virtual void UpdateWindowVisibility()
        {
            if (WindowVisible == FVisible) return;
            Units.Windows.ShowWindow(FHandle, FVisible ? ShowCommand() : Units.Windows.SW_HIDE);
        }

        internal virtual int ShowCommand() { return Units.Windows.SW_SHOWNOACTIVATE; }

        public override bool Showing => FHandle != IntPtr.Zero && FVisible && (FParent == null ? true : FParent.Showing);

        internal override void BoundsChanged(bool Sized)
        {
            if (FHandle != IntPtr.Zero)
                Units.Windows.SetWindowPos(FHandle, IntPtr.Zero, FLeft, FTop, FWidth, FHeight,
                    Units.Windows.SWP_NOZORDER | Units.Windows.SWP_NOACTIVATE);
            else if (Sized) Realign();   // a window realigns on its WM_SIZE
            base.BoundsChanged(Sized);
        }

        /// <summary>The client area: the window's where there is one, else the bounds' size.</summary>
        public override TRect ClientRect
        {
            get
            {
                TRect R;
                // Without a window the size comes from the bounds here, unlike VCL, where
                // ClientRect reads Handle and so creates the window.
                if (FHandle == IntPtr.Zero || !Units.Windows.GetClientRect(FHandle, out R)) R = Units.Types.Rect(0, 0, FWidth, FHeight);
                return R;
            }
        }

        public override TPoint ClientOrigin
        {
            get
            {
                // Without a window the parent chain is used here, unlike VCL, which reads Handle
                // and so creates the window.
                if (FHandle == IntPtr.Zero) return base.ClientOrigin;
                TPoint P = Units.Types.Point(0, 0);
                Units.Windows.ClientToScreen(FHandle, ref P);
                return P;
            }
        }

        protected internal virtual void AdjustClientRect(ref TRect Rect)
        {
            Rect = ClientRect;
        }

        [MessageMethod(Units.Messages.CM_VISIBLECHANGED)]
        public override void CMVisibleChanged(ref TMessage Message)
        {
            if (!FVisible && FParent != null) RemoveFocus(false);
            UpdateShowing();
        }

        [MessageMethod(Units.Messages.CM_ENABLEDCHANGED)]
        public override void CMEnabledChanged(ref TMessage Message)
        {
            if (!FEnabled && FParent != null) RemoveFocus(false);
            if (HandleAllocated()) Units.Windows.EnableWindow(FHandle, FEnabled);
            Invalidate();
        }

        [MessageMethod(Units.Messages.CM_COLORCHANGED)]
        public override void CMColorChanged(ref TMessage Message)
        {
            FBrush.Color = FColor;
            NotifyControls(Units.Messages.CM_PARENTCOLORCHANGED);
            Invalidate();
        }

        [MessageMethod(Units.Messages.CM_FONTCHANGED)]
        public override void CMFontChanged(ref TMessage Message)
        {
            NotifyControls(Units.Messages.CM_PARENTFONTCHANGED);
            Invalidate();
        }

        internal void NotifyControls(int Msg)
        {
            foreach (TControl C in FControls.ToArray()) C.Perform(Msg, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>A top-level window told of new system colours tells its controls, as the VCL does.</summary>
        [MessageMethod(Units.Messages.WM_SYSCOLORCHANGE)]
        public virtual void WMSysColorChange(ref TMessage Message)
        {
            Perform(Units.Messages.CM_SYSCOLORCHANGE, IntPtr.Zero, IntPtr.Zero);
        }

        [MessageMethod(Units.Messages.CM_SYSCOLORCHANGE)]
        public override void CMSysColorChange(ref TMessage Message)
        {
            NotifyControls(Units.Messages.CM_SYSCOLORCHANGE);
        }

        // ---- painting ------------------------------------------------------------------------

        public override void Invalidate()
        {
            if (FHandle == IntPtr.Zero) return;
            TRect R = Units.Types.Rect(0, 0, FWidth, FHeight);
            Units.Windows.InvalidateRect(FHandle, ref R, (LongBool)((FControlStyle & TControlStyle.csOpaque) == 0 ? 1 : 0));
        }

        public override void Update()
        {
            if (FHandle != IntPtr.Zero) Units.Windows.UpdateWindow(FHandle);
        }

        public override void Repaint()
        {
            Invalidate();
            Update();
        }

        [MessageMethod(Units.Messages.WM_PAINT)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            PaintHandler(ref Message);
        }

        public void PaintHandler(ref TWMPaint Message)
        {
            IntPtr DC = Message.DC;
            TPaintStruct PS = new TPaintStruct();
            if (DC == IntPtr.Zero) DC = Units.Windows.BeginPaint(FHandle, ref PS);
            try
            {
                PaintWindow(DC);
                // The DC is handed over unchanged, so PaintControl draws in the parent's
                // coordinates here, unlike VCL, which clips opaque children out before PaintWindow
                // and, for each child, moves the DC origin to its Left and Top, clips to its
                // bounds and sends it WM_PAINT.
                foreach (TControl C in FControls.ToArray())
                    if (!(C is TWinControl) && C.FVisible) C.PaintControl(DC);
            }
            finally
            {
                if (Message.DC == IntPtr.Zero) Units.Windows.EndPaint(FHandle, ref PS);
            }
        }

        protected internal virtual void PaintWindow(IntPtr DC)
        {
            TMessage M = TMessage.Create(Units.Messages.WM_PAINT, DC, IntPtr.Zero);
            object O = M;
            DefaultHandler(ref O);
        }

        [MessageMethod(Units.Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (Message.DC != IntPtr.Zero)
            {
                TRect R = ClientRect;
                Units.Windows.FillRect(Message.DC, ref R, FBrush.Handle);
            }
            Message.Result = (IntPtr)1;
        }

        [MessageMethod(Units.Messages.WM_NCCALCSIZE)]
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
            object O = Message;
            DefaultHandler(ref O);
        }

        [MessageMethod(Units.Messages.WM_SETCURSOR)]
        public virtual void WMSetCursor(ref TWMSetCursor Message)
        {
            TCursor Cur = TCursor.crDefault;
            if (Message.CursorWnd == FHandle && Message.HitTest == 1)
            {
                Cur = Units.Forms.Screen.Cursor;
                if (Cur == TCursor.crDefault)
                {
                    TPoint P = ScreenToClient(Units.Controls.Mouse.CursorPos);
                    TControl Control = ControlAtPos(P, false) ?? this;
                    Cur = Control.FCursor;
                }
            }
            if (Cur != TCursor.crDefault)
            {
                Units.Windows.SetCursor(Units.Forms.Screen.Cursors[(int)Cur]);
                Message.Result = (IntPtr)1;
            }
            else
            {
                object O = Message;
                DefaultHandler(ref O);
            }
        }

        // ---- window procedure ----------------------------------------------------------------

        protected internal override void WndProc(ref TMessage Message)
        {
            int Msg = Message.Msg;
            switch (Msg)
            {
                case Units.Messages.WM_SETFOCUS:
                    {
                        TCustomForm Form = Units.Forms.GetParentForm(this, true);
                        if (Form != null && !Form.SetFocusedControl(this)) return;
                    }
                    break;
                case Units.Messages.WM_KILLFOCUS:
                    if ((FControlState & TControlState.csFocusing) != 0) return;
                    break;
                case Units.Messages.WM_CANCELMODE:
                    if (Units.Windows.GetCapture() == FHandle && Units.Controls.FCaptureControl != null && Units.Controls.FCaptureControl.Parent == this)
                        Units.Controls.FCaptureControl.Perform(Units.Messages.WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero);
                    break;
                default:
                    if (Msg >= Units.Messages.WM_MOUSEFIRST && Msg <= Units.Messages.WM_MOUSELAST && Msg != Units.Messages.WM_MOUSEWHEEL)
                    {
                        if (Units.Controls.FDragControl == null)
                        {
                            TWMMouse MM = Message as TWMMouse ?? new TWMMouse(Message);
                            if (IsControlMouseMsg(ref MM))
                            {
                                // The message then stops here, unlike VCL, which calls
                                // DefWindowProc for it when the child's result is zero.
                                Message.Result = MM.Result;
                                return;
                            }
                        }
                    }
                    else if (Msg >= Units.Messages.WM_KEYFIRST && Msg <= Units.Messages.WM_KEYLAST)
                    {
                        if (Dragging() && !(Msg == Units.Messages.WM_KEYDOWN && (int)(long)Message.WParam == 27)) return;
                    }
                    break;
            }
            base.WndProc(ref Message);
        }

        /// <summary>Passes a mouse message on to the non-windowed child under the point (or holding the capture).</summary>
        public bool IsControlMouseMsg(ref TWMMouse Message)
        {
            TControl Control;
            if (FHandle != IntPtr.Zero && Units.Windows.GetCapture() == FHandle)
                Control = Units.Controls.FCaptureControl != null && Units.Controls.FCaptureControl.Parent == this ? Units.Controls.FCaptureControl : null;
            else
                Control = ControlAtPos(Units.Types.Point(Message.XPos, Message.YPos), false);
            if (Control == null) return false;
            int X = Message.XPos - Control.Left, Y = Message.YPos - Control.Top;
            Message.Result = Control.Perform(Message.Msg, Message.WParam, Units.Windows.MakeLParam(X, Y));
            return true;
        }

        public override void DefaultHandler(ref object Message)
        {
            if (FHandle != IntPtr.Zero && Message is TMessage M)
            {
                // CN_CTLCOLOR messages also go straight to the default procedure here, unlike VCL,
                // whose DefaultHandler answers them itself with the font colour, the brush colour
                // and the brush handle.
                M.Result = Units.Windows.CallWindowProc(DefWndProc, FHandle, (uint)M.Msg, M.WParam, M.LParam);
                if (M.Msg == Units.Messages.WM_RBUTTONUP)
                {
                    TWMMouse MM = M as TWMMouse ?? new TWMMouse(M);
                    TPoint P = ClientToScreen(Units.Types.Point(MM.XPos, MM.YPos));
                    Perform(Units.Messages.WM_CONTEXTMENU, FHandle, Units.Windows.MakeLParam(P.X, P.Y));
                }
            }
            else base.DefaultHandler(ref Message);
        }

        /// <summary>A scroll notification from a child window is reflected to that child as CN_HSCROLL / CN_VSCROLL.</summary>
        [MessageMethod(Units.Messages.WM_HSCROLL)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            if (!DoControlMsg(Message.ScrollBar, Message)) Inherited(Message);
        }

        [MessageMethod(Units.Messages.WM_VSCROLL)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            if (!DoControlMsg(Message.ScrollBar, Message)) Inherited(Message);
        }

        internal static bool DoControlMsg(IntPtr ControlHandle, TMessage Message)
        {
            TWinControl Control = Units.Controls.FindControl(ControlHandle);
            if (Control == null) return false;
            Message.Result = Control.Perform(Message.Msg + Units.Messages.CN_BASE, Message.WParam, Message.LParam);
            return true;
        }

        /// <summary>The window moved or was sized by the host: the control takes its bounds.</summary>
        [MessageMethod(Units.Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            UpdateBounds();
            Realign();
            object O = Message;
            DefaultHandler(ref O);
        }

        [MessageMethod(Units.Messages.WM_MOVE)]
        public virtual void WMMove(ref TWMMove Message)
        {
            UpdateBounds();
            object O = Message;
            DefaultHandler(ref O);
        }

        internal void UpdateBounds()
        {
            TRect R;
            if (FHandle == IntPtr.Zero || !Units.Windows.GetWindowRect(FHandle, out R)) return;
            IntPtr P = Units.Windows.GetParent(FHandle);
            if (P != IntPtr.Zero && (Units.Windows.GetWindowLong(FHandle, Units.Windows.GWL_STYLE) & Units.Windows.WS_CHILD) != 0)
                Units.Windows.MapWindowPoints(IntPtr.Zero, P, ref R, 2);
            if (R.Left == FLeft && R.Top == FTop && R.Right - R.Left == FWidth && R.Bottom - R.Top == FHeight) return;
            bool Sized = R.Right - R.Left != FWidth || R.Bottom - R.Top != FHeight;
            FLeft = R.Left; FTop = R.Top; FWidth = R.Right - R.Left; FHeight = R.Bottom - R.Top;
            if (Sized) Resize();
        }

        // ---- keyboard ------------------------------------------------------------------------

        [MessageMethod(Units.Messages.WM_KEYDOWN)]
        public virtual void WMKeyDown(ref TWMKey Message)
        {
            if (!DoKeyDownOrUp(ref Message, false)) { object O = Message; DefaultHandler(ref O); }
        }

        [MessageMethod(Units.Messages.WM_SYSKEYDOWN)]
        public virtual void WMSysKeyDown(ref TWMKey Message)
        {
            if (!DoKeyDownOrUp(ref Message, false)) { object O = Message; DefaultHandler(ref O); }
        }

        [MessageMethod(Units.Messages.WM_KEYUP)]
        public virtual void WMKeyUp(ref TWMKey Message)
        {
            if (!DoKeyDownOrUp(ref Message, true)) { object O = Message; DefaultHandler(ref O); }
        }

        [MessageMethod(Units.Messages.WM_SYSKEYUP)]
        public virtual void WMSysKeyUp(ref TWMKey Message)
        {
            if (!DoKeyDownOrUp(ref Message, true)) { object O = Message; DefaultHandler(ref O); }
        }

        [MessageMethod(Units.Messages.WM_CHAR)]
        public virtual void WMChar(ref TWMKey Message)
        {
            if (!DoKeyPress(ref Message)) { object O = Message; DefaultHandler(ref O); }
        }

        /// <summary>A key going down (or up): the previewing form first, then KeyDown (KeyUp); true when the key was eaten.</summary>
        internal bool DoKeyDownOrUp(ref TWMKey Message, bool Up)
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form != null && Form != this && Form.KeyPreview && Form.DoKeyDownOrUp(ref Message, Up)) return true;
            TShiftState Shift = Units.Forms.KeyDataToShiftState(Message.KeyData);
            if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
            {
                ushort Key = Message.CharCode;
                if (Up) KeyUp(ref Key, Shift); else KeyDown(ref Key, Shift);
                Message.CharCode = Key;
                if (Key == 0) return true;
            }
            return false;
        }

        internal bool DoKeyPress(ref TWMKey Message)
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form != null && Form != this && Form.KeyPreview && Form.DoKeyPress(ref Message)) return true;
            if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
            {
                char Ch = (char)Message.CharCode;
                KeyPress(ref Ch);
                Message.CharCode = Ch;
                if (Ch == '\0') return true;
            }
            return false;
        }

        protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (FOnKeyDown != null) FOnKeyDown(this, ref Key, Shift);
        }

        protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift)
        {
            if (FOnKeyUp != null) FOnKeyUp(this, ref Key, Shift);
        }

        protected internal virtual void KeyPress(ref char Key)
        {
            if (FOnKeyPress != null) FOnKeyPress(this, ref Key);
        }

        [MessageMethod(Units.Messages.CN_KEYDOWN)]
        public virtual void CNKeyDown(ref TWMKey Message)
        {
            Message.Result = (IntPtr)1;
            if ((ComponentState & TComponentState.csDesigning) == 0)
            {
                // Unlike VCL, menu shortcuts (IsMenuKey) and CM_CHILDKEY to the parents are not
                // tried first, and VK_EXECUTE does not count as a dialog key.
                int Mask = 0;
                switch (Message.CharCode)
                {
                    case 9: Mask = Units.Windows.DLGC_WANTTAB; break;
                    case 37: case 38: case 39: case 40: Mask = Units.Windows.DLGC_WANTARROWS; break;
                    case 13: case 27: case 3: Mask = Units.Windows.DLGC_WANTALLKEYS; break;
                }
                if (Mask != 0 && Perform(Units.Messages.CM_WANTSPECIALKEY, (IntPtr)Message.CharCode, IntPtr.Zero) == IntPtr.Zero
                    && ((int)(long)Perform(Units.Messages.WM_GETDLGCODE, IntPtr.Zero, IntPtr.Zero) & Mask) == 0)
                {
                    TCustomForm Form = Units.Forms.GetParentForm(this, true);
                    if (Form != null && Form.Perform(Units.Messages.CM_DIALOGKEY, (IntPtr)Message.CharCode, Message.LParam) != IntPtr.Zero) return;
                }
            }
            Message.Result = IntPtr.Zero;
        }

        [MessageMethod(Units.Messages.CN_SYSKEYDOWN)]
        public virtual void CNSysKeyDown(ref TWMKey Message)
        {
            // Always zero here, unlike VCL, which first tries menu shortcuts, CM_CHILDKEY and
            // CM_DIALOGKEY to the form, so Alt combinations never reach the form as dialog keys.
            Message.Result = IntPtr.Zero;
        }

        [MessageMethod(Units.Messages.CN_CHAR)]
        public virtual void CNChar(ref TWMKey Message)
        {
            // Always zero here, unlike VCL, which offers the character to the form as
            // CM_DIALOGCHAR unless WM_GETDLGCODE asks for DLGC_WANTCHARS; so accelerator
            // characters of captions are not handled.
            Message.Result = IntPtr.Zero;
        }

        public TKeyEvent OnKeyDown { get => FOnKeyDown; set => FOnKeyDown = value; }
        public TKeyEvent OnKeyUp { get => FOnKeyUp; set => FOnKeyUp = value; }
        public TKeyPressEvent OnKeyPress { get => FOnKeyPress; set => FOnKeyPress = value; }
        public TNotifyEvent OnEnter { get => FOnEnter; set => FOnEnter = value; }
        public TNotifyEvent OnExit { get => FOnExit; set => FOnExit = value; }

        // ---- focus ---------------------------------------------------------------------------

        public bool TabStop
        {
            get => FTabStop;
            set
            {
                if (FTabStop == value) return;
                // An existing window keeps its WS_TABSTOP style here, unlike VCL, which updates
                // the window style before sending CM_TABSTOPCHANGED.
                FTabStop = value;
                Perform(Units.Messages.CM_TABSTOPCHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public bool ParentBackground
        {
            get => (FControlStyle & TControlStyle.csParentBackground) != 0;
            set
            {
                if (ParentBackground == value) return;
                if (value) FControlStyle |= TControlStyle.csParentBackground; else FControlStyle &= ~TControlStyle.csParentBackground;
                Invalidate();
            }
        }

        public virtual bool CanFocus()
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form == null) return false;
            TWinControl Control = this;
            while (Control != Form && Control != null)
            {
                if (!(Control.FVisible && Control.Enabled)) return false;
                Control = Control.FParent;
            }
            return true;
        }

        public virtual bool Focused()
        {
            return FHandle != IntPtr.Zero && Units.Windows.GetFocus() == FHandle;
        }

        public virtual void SetFocus()
        {
            TCustomForm Form = Units.Forms.GetParentForm(this, true);
            if (Form != null) Form.FocusControl(this);
            else if (FParent == null) Units.Windows.SetFocus(Handle);
            else throw new EInvalidOperation(string.Format("Borland.Vcl.Consts:SParentRequired", Name));
        }

        [MessageMethod(Units.Messages.CM_ENTER)]
        public virtual void CMEnter(ref TMessage Message) { DoEnter(); }

        [MessageMethod(Units.Messages.CM_EXIT)]
        public virtual void CMExit(ref TMessage Message) { DoExit(); }

        protected internal virtual void DoEnter()
        {
            if (FOnEnter != null) FOnEnter(this);
        }

        protected internal virtual void DoExit()
        {
            if (FOnExit != null) FOnExit(this);
        }

        [MessageMethod(Units.Messages.WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message) { object O = Message; DefaultHandler(ref O); }

        [MessageMethod(Units.Messages.WM_KILLFOCUS)]
        public virtual void WMKillFocus(ref TWMKillFocus Message) { object O = Message; DefaultHandler(ref O); }
    }

    /// <summary>A windowed control that paints itself: Canvas is the window's DC inside Paint.</summary>
    public partial class TCustomControl : TWinControl
    {
        internal TCanvas FCanvas;

        public TCustomControl(Component AOwner) : base(AOwner)
        {
            FCanvas = new TControlCanvas(this);
        }

        public override void Destroy()
        {
            if (FDestroying && Disposed_) return;
            base.Destroy();
            FCanvas?.Dispose();
        }

        public TCanvas Canvas => FCanvas;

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

        protected internal virtual void Paint() { }
    }

    /// <summary>The canvas of a control; outside painting it draws on a DC of the control's window.</summary>
    public partial class TControlCanvas : TCanvas
    {
        internal readonly TControl FControl;
        internal IntPtr FOwnDC, FOwnDCWnd;

        public TControlCanvas(TControl AControl) { FControl = AControl; }

        public TControl Control => FControl;

        protected override void CreateHandle()
        {
            TWinControl W = FControl as TWinControl ?? FControl?.Parent;
            if (W == null) return;
            IntPtr Wnd = W.Handle;
            if (FOwnDC == IntPtr.Zero || FOwnDCWnd != Wnd)
            {
                if (FOwnDC != IntPtr.Zero) Units.Windows.ReleaseDC(FOwnDCWnd, FOwnDC);
                // The DC of a non-windowed control is the parent's DC as it is, without the origin
                // moved to the control's Left and Top or clipped to its bounds, unlike VCL's
                // GetDeviceContext; a control without a parent gets no handle instead of an
                // exception.
                FOwnDC = Units.Windows.GetDC(Wnd);
                FOwnDCWnd = Wnd;
            }
            Handle = FOwnDC;
        }

        public override void Dispose()
        {
            if (FOwnDC != IntPtr.Zero)
            {
                Units.Windows.ReleaseDC(FOwnDCWnd, FOwnDC);
                FOwnDC = IntPtr.Zero;
            }
            base.Dispose();
        }
    }

    public class EInvalidOperation : Exception
    {
        public EInvalidOperation(string Msg) : base(Msg) { }
    }

    /// <summary>The mouse: its position (the host's cursor), drag threshold and wheel lines.</summary>
    public partial class TMouse
    {
        public int DragThreshold { get; set; } = 5;
        public bool DragImmediate { get; set; } = true;
        /// <summary>
        /// A fixed 3 here, unlike VCL, which reads the system's wheel scroll lines setting.
        /// </summary>
        public int WheelScrollLines { get; set; } = 3;

        public TPoint CursorPos
        {
            get
            {
                TPoint P;
                Units.Windows.GetCursorPos(out P);
                return P;
            }
            set => Units.Windows.SetCursorPos(value.X, value.Y);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Controls unit's constants and routines.</summary>
    public sealed partial class Controls
    {
        public const int CM_VISIBLECHANGED = Messages.CM_VISIBLECHANGED;
        public const int CM_ENABLEDCHANGED = Messages.CM_ENABLEDCHANGED;
        public const int CM_MOUSEENTER = Messages.CM_MOUSEENTER;
        public const int CM_MOUSELEAVE = Messages.CM_MOUSELEAVE;
        public const int CM_SYSCOLORCHANGE = Messages.CM_SYSCOLORCHANGE;
        public const int CM_RECREATEWND = Messages.CM_RECREATEWND;
        public const int CN_HSCROLL = Messages.CN_HSCROLL;
        public const int CN_VSCROLL = Messages.CN_VSCROLL;
        public const int CN_KEYDOWN = Messages.CN_KEYDOWN;
        public const int CN_CTLCOLORSCROLLBAR = Messages.CN_CTLCOLORSCROLLBAR;

        public const TCursor crHourGlass = TCursor.crHourGlass;

        public const int mrNone = 0, mrOk = 1, mrCancel = 2;

        public static readonly TMouse Mouse = new TMouse();

        internal static readonly Dictionary<IntPtr, TWinControl> FHandles = new();
        internal static TControl FCaptureControl;

        /// <summary>The windowed control whose window the handle is.</summary>
        public static TWinControl FindControl(IntPtr Handle)
        {
            return Handle != IntPtr.Zero && FHandles.TryGetValue(Handle, out TWinControl C) ? C : null;
        }

        public static TControl GetCaptureControl()
        {
            TControl Result = FindControl(Windows.GetCapture());
            if (Result != null && FCaptureControl != null && FCaptureControl.Parent == Result) Result = FCaptureControl;
            return Result;
        }

        public static void SetCaptureControl(TControl Control)
        {
            Windows.ReleaseCapture();
            FCaptureControl = null;
            if (Control == null) return;
            if (!(Control is TWinControl))
            {
                if (Control.Parent == null) return;
                FCaptureControl = Control;
                Control = Control.Parent;
            }
            Windows.SetCapture(((TWinControl)Control).Handle);
        }

        /// <summary>The windowed control under a screen point.</summary>
        public static TWinControl FindVCLWindow(TPoint Pos)
        {
            IntPtr Handle = Windows.WindowFromPoint(Pos);
            TWinControl Result = null;
            while (Handle != IntPtr.Zero)
            {
                Result = FindControl(Handle);
                if (Result != null) break;
                Handle = Windows.GetParent(Handle);
            }
            return Result;
        }

        /// <summary>The control under a screen point, a non-windowed child where there is one.</summary>
        public static TControl FindDragTarget(TPoint Pos, bool AllowDisabled)
        {
            TWinControl W = FindVCLWindow(Pos);
            if (W == null) return null;
            return W.ControlAtPos(W.ScreenToClient(Pos), AllowDisabled) ?? (TControl)W;
        }

        public static TShiftState KeysToShiftState(int Keys)
        {
            TShiftState S = 0;
            if ((Keys & Windows.MK_SHIFT) != 0) S |= TShiftState.ssShift;
            if ((Keys & Windows.MK_CONTROL) != 0) S |= TShiftState.ssCtrl;
            if ((Keys & Windows.MK_LBUTTON) != 0) S |= TShiftState.ssLeft;
            if ((Keys & Windows.MK_RBUTTON) != 0) S |= TShiftState.ssRight;
            if ((Keys & Windows.MK_MBUTTON) != 0) S |= TShiftState.ssMiddle;
            if (Windows.GetKeyState(Windows.VK_MENU) < 0) S |= TShiftState.ssAlt;
            return S;
        }
    }
}

namespace Borland.Vcl
{
    [System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class TCaptionAttribute : System.Attribute { }
}
