/*
 * A frameless, stay-on-top form that pops up beside an owner rectangle and closes when it loses
 * activation. Popup runs InitPopup, which takes the font from OwnerParent, then CalculateSize,
 * then CalculatePosition, and then shows the form. When Adjustable is set, CalculateSize shifts
 * the child controls inside the frame and sizes the form to their extent. FControlsOffset records
 * that shift so RestoreControlsBounds can undo it, and the BorderSpace and BorderStyle setters
 * undo it before the inset changes. CalculatePosition maps OwnerBounds to the screen through
 * OwnerParent and places the form on the side given by Direction and the alignments. It flips to
 * the opposite side if the form overflows and that side has more room, then clamps the form to the
 * monitor's work area.
 */
using Borland.Delphi;
using Borland.Vcl;
using cxGraphics;
using cxLookAndFeelPainters;
using System;
using System.ComponentModel;
using System.Drawing;

namespace cxControls {
    public partial class TcxPopupWindow : TForm {
        /// <summary>
        /// The recorded offset was computed from the old border width, so children go back first;
        /// the next CalculateSize applies the new width.
        /// </summary>
        internal void SetBorderSpace(int Value)
        {
            RestoreControlsBounds();
            FBorderSpace = Value;
        }

        /// <summary>
        /// The frame width depends on the style, so the old inset is undone before the style
        /// changes.
        /// </summary>
        internal void SetBorderStyle(TcxPopupBorderStyle Value)
        {
            RestoreControlsBounds();
            FBorderStyle = Value;
        }

        /// <summary>
        /// When the popup is activated, WM_NCACTIVATE with a true wParam goes to the window that
        /// lost activation, so its non-client area stays painted as active while the popup has
        /// focus.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.WM_ACTIVATE)]
        public virtual void WMActivate(ref TWMActivate Message)
        {
            base.WMActivate(ref Message);
            if (Message.Active != 0)
            {
                FPrevActiveWindow = Message.ActiveWindow;
                Borland.Vcl.Units.Windows.SendMessage(FPrevActiveWindow, Borland.Vcl.Units.Messages.WM_NCACTIVATE, (IntPtr)(-1), IntPtr.Zero);
            }
        }

        /// <summary>
        /// When the whole application loses activation, the earlier window's non-client area is
        /// repainted as inactive and the popup closes.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.WM_ACTIVATEAPP)]
        public virtual void WMActivateApp(ref TWMActivateApp Message)
        {
            object Message_ref = Message;
            DefaultHandler(ref Message_ref);
            // DefaultHandler takes the message as a boxed object; the result is read back so the
            // Active check sees the handled message.
            Message = Message_ref as TWMActivateApp;
            if (Message.Active == false)
            {
                Borland.Vcl.Units.Windows.SendMessage(FPrevActiveWindow, Borland.Vcl.Units.Messages.WM_NCACTIVATE, IntPtr.Zero, IntPtr.Zero);
                CloseUp();
            }
        }

        [MessageMethod(Borland.Vcl.Units.Controls.CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            VisibleChanged();
        }

        /// <summary>
        /// Losing activation within the application also closes the popup, not only switching
        /// applications.
        /// </summary>
        protected internal override void Deactivate()
        {
            base.Deactivate();
            CloseUp();
        }

        /// <summary>
        /// The frame is drawn after the base painting so it lies on top of the background.
        /// </summary>
        protected internal override void Paint()
        {
            base.Paint();
            DrawFrame();
        }

        protected internal virtual void VisibleChanged()
        {
        }

        /// <summary>
        /// Returns the screen top-left for the form, using the current Width and Height. AOrigin is
        /// a point on the owner edge the popup attaches to; it selects the monitor whose work area
        /// bounds the result. For example, with Direction vertical and pavBottom, owner
        /// (100,200)-(180,220), a form 190 high and a work area bottom of 400: 220+190 is 410,
        /// which is over 400. The room above (200) beats the room below (180), so Y becomes
        /// 200-190=10.
        /// </summary>
        protected internal virtual TPoint CalculatePosition()
        {
            TPoint result = new TPoint();
            TcxPopupAlignHorz AAlignHorz;
            TcxPopupAlignVert AAlignVert;
            TRect AOwnerScreenBounds;
            TPoint AOrigin = new TPoint();
            AAlignHorz = FAlignHorz;
            AAlignVert = FAlignVert;
            AOwnerScreenBounds = OwnerScreenBounds;
            { TcxPopupWindow Self = this;
              // Centred alignments are set first; the switches below have no centre cases, so
              // these values survive.
              if (AAlignHorz == TcxPopupAlignHorz.pahCenter)
              {
                  result.X = (AOwnerScreenBounds.Left + AOwnerScreenBounds.Right - Self.Width) / 2;
                  AOrigin.X = result.X;
              }
              if (AAlignVert == TcxPopupAlignVert.pavCenter)
              {
                  result.Y = (AOwnerScreenBounds.Top + AOwnerScreenBounds.Bottom - Self.Height) / 2;
                  AOrigin.Y = result.Y;
              }
            }

            // Horizontal direction: pahLeft puts the form's right edge on the owner's left edge
            // and pahRight puts its left edge on the owner's right edge; pavTop and pavBottom line
            // up the top or bottom edges.
            if (FDirection == TcxPopupDirection.pdHorizontal)
            {
                { TcxPopupWindow Self = this;
                  switch (AAlignHorz)
                  {
                      case TcxPopupAlignHorz.pahLeft:
                          result.X = AOwnerScreenBounds.Left - Self.Width;
                          AOrigin.X = AOwnerScreenBounds.Left;
                          break;
                      case TcxPopupAlignHorz.pahRight:
                          result.X = AOwnerScreenBounds.Right;
                          AOrigin.X = AOwnerScreenBounds.Right;
                          break;
                  }

                  switch (AAlignVert)
                  {
                      case TcxPopupAlignVert.pavTop:
                          result.Y = AOwnerScreenBounds.Top;
                          AOrigin.Y = AOwnerScreenBounds.Top;
                          break;
                      case TcxPopupAlignVert.pavBottom:
                          result.Y = AOwnerScreenBounds.Bottom - Self.Height;
                          AOrigin.Y = AOwnerScreenBounds.Bottom;
                          break;
                  }

                }
            }
            else
            {
                { TcxPopupWindow Self = this;
                  // Vertical direction: pahLeft and pahRight line up the left or right edges with
                  // the owner, and pavTop and pavBottom put the form above or below it.
                  switch (AAlignHorz)
                  {
                      case TcxPopupAlignHorz.pahLeft:
                          result.X = AOwnerScreenBounds.Left;
                          AOrigin.X = AOwnerScreenBounds.Left;
                          break;
                      case TcxPopupAlignHorz.pahRight:
                          result.X = AOwnerScreenBounds.Right - Self.Width;
                          AOrigin.X = AOwnerScreenBounds.Right;
                          break;
                  }

                  switch (AAlignVert)
                  {
                      case TcxPopupAlignVert.pavTop:
                          result.Y = AOwnerScreenBounds.Top - Self.Height;
                          AOrigin.Y = AOwnerScreenBounds.Top;
                          break;
                      case TcxPopupAlignVert.pavBottom:
                          result.Y = AOwnerScreenBounds.Bottom;
                          AOrigin.Y = AOwnerScreenBounds.Bottom;
                          break;
                  }

                }
            }
            { TRect ADesktopWorkArea;
              // The work area comes from the monitor holding the attachment point, so the form
              // stays on the same monitor as the owner edge.
              ADesktopWorkArea = cxControls.Units.cxControls.GetDesktopWorkArea(AOrigin);
              if (FDirection == TcxPopupDirection.pdHorizontal)
              {
                  { TcxPopupWindow Self = this;
                    switch (AAlignHorz)
                    {
                        case TcxPopupAlignHorz.pahLeft:
                            // Flips to the right only when the form sticks out past the left of
                            // the work area and the room left of the owner is not larger than the
                            // room right of it; equal room favours the right.
                            if (result.X < ADesktopWorkArea.Left && !(AOwnerScreenBounds.Left - ADesktopWorkArea.Left > ADesktopWorkArea.Right - AOwnerScreenBounds.Right))
                            {
                                AAlignHorz = TcxPopupAlignHorz.pahRight;
                            }

                            break;
                        case TcxPopupAlignHorz.pahRight:
                            // Flips to the left only when the form overflows the right edge and
                            // the room on the left is strictly larger; otherwise it stays and may
                            // overflow.
                            if (result.X + Self.Width > ADesktopWorkArea.Right && AOwnerScreenBounds.Left - ADesktopWorkArea.Left > ADesktopWorkArea.Right - AOwnerScreenBounds.Right)
                            {
                                AAlignHorz = TcxPopupAlignHorz.pahLeft;
                            }

                            break;
                    }

                    // Recomputes with the possibly flipped alignment, using the same formulas as
                    // the first pass.
                    switch (AAlignHorz)
                    {
                        case TcxPopupAlignHorz.pahLeft:
                            result.X = AOwnerScreenBounds.Left - Self.Width;
                            AOrigin.X = AOwnerScreenBounds.Left;
                            break;
                        case TcxPopupAlignHorz.pahRight:
                            result.X = AOwnerScreenBounds.Right;
                            AOrigin.X = AOwnerScreenBounds.Right;
                            break;
                    }

                  }
              }
              else
              {
                  { TcxPopupWindow Self = this;
                    switch (AAlignVert)
                    {
                        case TcxPopupAlignVert.pavTop:
                            // Same rule vertically: with equal room above and below, the form goes
                            // below.
                            if (result.Y < ADesktopWorkArea.Top && !(AOwnerScreenBounds.Top - ADesktopWorkArea.Top > ADesktopWorkArea.Bottom - AOwnerScreenBounds.Bottom))
                            {
                                AAlignVert = TcxPopupAlignVert.pavBottom;
                            }

                            break;
                        case TcxPopupAlignVert.pavBottom:
                            // Flips upward only when there is strictly more room above the owner
                            // than below it.
                            if (result.Y + Self.Height > ADesktopWorkArea.Bottom && AOwnerScreenBounds.Top - ADesktopWorkArea.Top > ADesktopWorkArea.Bottom - AOwnerScreenBounds.Bottom)
                            {
                                AAlignVert = TcxPopupAlignVert.pavTop;
                            }

                            break;
                    }

                    switch (AAlignVert)
                    {
                        case TcxPopupAlignVert.pavTop:
                            result.Y = AOwnerScreenBounds.Top - Self.Height;
                            AOrigin.Y = AOwnerScreenBounds.Top;
                            break;
                        case TcxPopupAlignVert.pavBottom:
                            result.Y = AOwnerScreenBounds.Bottom;
                            AOrigin.Y = AOwnerScreenBounds.Bottom;
                            break;
                    }

                  }
              }
              // The axis that was not flipped (or a centred one) is clamped to the work area. The
              // right edge is checked before the left, so a form wider than the work area ends at
              // its left edge. Example: area 0..1024, X 950, Width 150 gives X 874.
              if (FDirection == TcxPopupDirection.pdVertical || AAlignHorz == TcxPopupAlignHorz.pahCenter)
              {
                  if (result.X + Width > ADesktopWorkArea.Right)
                  {
                      result.X = ADesktopWorkArea.Right - Width;
                  }

                  if (result.X < ADesktopWorkArea.Left)
                  {
                      result.X = ADesktopWorkArea.Left;
                  }
              }

              // Same clamping vertically; a form taller than the work area ends at its top.
              if (FDirection == TcxPopupDirection.pdHorizontal || AAlignVert == TcxPopupAlignVert.pavCenter)
              {
                  if (result.Y + Height > ADesktopWorkArea.Bottom)
                  {
                      result.Y = ADesktopWorkArea.Bottom - Height;
                  }

                  if (result.Y < ADesktopWorkArea.Top)
                  {
                      result.Y = ADesktopWorkArea.Top;
                  }
              }
            }
            return result;
        }

        /// <summary>
        /// Inset on one side is BorderSpace plus the frame; for example pbs3D with BorderSpace 2
        /// gives 4 pixels per side.
        /// </summary>
        protected internal virtual int GetBorderWidth(TcxBorder ABorder)
        {
            int result;
            result = FBorderSpace + get_FrameWidths(ABorder);
            return result;
        }

        /// <summary>
        /// Every side gets the same width, since ABorder is not consulted; these widths match the
        /// pixels DrawFrame paints.
        /// </summary>
        protected internal virtual int GetFrameWidth(TcxBorder ABorder)
        {
            int result;
            switch (FBorderStyle)
            {
                case TcxPopupBorderStyle.pbsUltraFlat:
                    result = 1;
                    break;
                case TcxPopupBorderStyle.pbsFlat:
                    result = 1;
                    break;
                case TcxPopupBorderStyle.pbs3D:
                    result = 2;
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// OwnerBounds is taken in OwnerParent's client coordinates, so both corners go through its
        /// ClientToScreen; OwnerParent must be set when this is read.
        /// </summary>
        protected internal virtual TRect GetOwnerScreenBounds()
        {
            TRect result;
            result = OwnerBounds;
            result.TopLeft = OwnerParent.ClientToScreen(result.TopLeft);
            result.BottomRight = OwnerParent.ClientToScreen(result.BottomRight);
            return result;
        }

        /// <summary>
        /// Without an OwnerParent the form keeps its current font.
        /// </summary>
        protected internal virtual void InitPopup()
        {
            if (FOwnerParent != null)
            {
                Font = FOwnerParent.Font;
            }
        }

        /// <summary>
        /// Paints the frame in the outermost pixels of the form, which CalculateSize keeps clear
        /// through the border widths.
        /// </summary>
        protected internal virtual void DrawFrame()
        {
            TRect R;
            R = Borland.Vcl.Units.Types.Bounds(0, 0, Width, Height);
            { TcxPopupWindow Self = this;
              switch (FBorderStyle)
              {
                  case TcxPopupBorderStyle.pbsUltraFlat:
                      Self.Canvas.FrameRect(R, Self.FrameColor, 1, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom, false);
                      break;
                  case TcxPopupBorderStyle.pbsFlat:
                      Self.Canvas.DrawEdge(R, false, false, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom);
                      break;
                  case TcxPopupBorderStyle.pbs3D:
                      // The 3D style draws two edges, the second inset by one pixel, filling the
                      // 2-pixel frame width.
                      Self.Canvas.DrawEdge(R, false, true, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom);
                      Borland.Vcl.Units.Windows.InflateRect(ref R, -(1), -(1));
                      Self.Canvas.DrawEdge(R, false, false, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom);
                      break;
              }

            }
        }

        /// <summary>
        /// Exposed as BorderWidths; CalculateSize and the NC sizes read each side through it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("BorderWidths")]
        protected internal int this[TcxBorder ABorder]
        {
            get
            {
                int result;
                result = GetBorderWidth(ABorder);
                return result;
            }
        }

        protected internal TcxCanvas Canvas
        {
            get
            {
                TcxCanvas result;
                result = FCanvas;
                return result;
            }
        }

        /// <summary>
        /// Routes through the virtual GetFrameWidth so descendants can change the frame size.
        /// </summary>
        protected internal int get_FrameWidths(TcxBorder ABorder)
        {
            int result;
            result = GetFrameWidth(ABorder);
            return result;
        }

        protected internal int NCHeight
        {
            get
            {
                int result;
                result = GetNCHeight();
                return result;
            }
        }

        protected internal int NCWidth
        {
            get
            {
                int result;
                result = GetNCWidth();
                return result;
            }
        }

        /// <summary>
        /// Creates a popup with no owner component.
        /// </summary>
        public TcxPopupWindow()
            : this(null)
        {
        }

        public TcxPopupWindow(Component AOwner, int Dummy = 0, TCustomForm.__n0be0df517a220723ab663310 AMarker = default(TCustomForm.__n0be0df517a220723ab663310))
            : base(AOwner, Dummy, AMarker)
        {
            // A frameless, topmost form; by default it drops down below the owner with left edges
            // aligned. Set here, so that both constructors give the canvas that Destroy frees.
            base.BorderStyle = TFormBorderStyle.bsNone;
            base.DefaultMonitor = TDefaultMonitor.dmDesktop;
            base.FormStyle = TFormStyle.fsStayOnTop;
            FAdjustable = true;
            FAlignVert = TcxPopupAlignVert.pavBottom;
            FCanvas = new TcxCanvas(base.Canvas);
            FDirection = TcxPopupDirection.pdVertical;
            FFrameColor = Borland.Vcl.Units.Graphics.clWindowText;
        }

        /// <summary>
        /// Disposed_ makes repeated calls do nothing; the canvas wrapper is freed before the form
        /// it wraps.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FCanvas.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Only hides the form, so the same instance can be shown again by Popup.
        /// </summary>
        public virtual void CloseUp()
        {
            Hide();
        }

        /// <summary>
        /// The size must be settled before the position, because CalculatePosition reads Width and
        /// Height for the alignment and work-area checks.
        /// </summary>
        public virtual void Popup()
        {
            InitPopup();
            CalculateSize();
            Left = CalculatePosition().X;
            Top = CalculatePosition().Y;
            Show();
        }

        /// <summary>
        /// When false, CalculateSize leaves children and form size as they are.
        /// </summary>
        [Browsable(false)]
        public bool Adjustable
        {
            get
            {
                bool result;
                result = FAdjustable;
                return result;
            }

            set
            {
                FAdjustable = value;
            }
        }

        /// <summary>
        /// Read by CalculatePosition on each Popup; setting it does not move a form that is already
        /// showing.
        /// </summary>
        [Browsable(false)]
        public TcxPopupAlignHorz AlignHorz
        {
            get
            {
                TcxPopupAlignHorz result;
                result = FAlignHorz;
                return result;
            }

            set
            {
                FAlignHorz = value;
            }
        }

        [Browsable(false)]
        public TcxPopupAlignVert AlignVert
        {
            get
            {
                TcxPopupAlignVert result;
                result = FAlignVert;
                return result;
            }

            set
            {
                FAlignVert = value;
            }
        }

        /// <summary>
        /// The setter undoes the current child offset before storing the value.
        /// </summary>
        [Browsable(false)]
        public int BorderSpace
        {
            get
            {
                int result;
                result = FBorderSpace;
                return result;
            }

            set
            {
                SetBorderSpace(value);
            }
        }

        [Browsable(false)]
        public TcxPopupBorderStyle BorderStyle
        {
            get
            {
                TcxPopupBorderStyle result;
                result = FBorderStyle;
                return result;
            }

            set
            {
                SetBorderStyle(value);
            }
        }

        /// <summary>
        /// Vertical places the form above or below the owner, horizontal places it to the left or
        /// right.
        /// </summary>
        [Browsable(false)]
        public TcxPopupDirection Direction
        {
            get
            {
                TcxPopupDirection result;
                result = FDirection;
                return result;
            }

            set
            {
                FDirection = value;
            }
        }

        /// <summary>
        /// Used only by the pbsUltraFlat frame; setting it does not repaint.
        /// </summary>
        [Browsable(false)]
        public TColor FrameColor
        {
            get
            {
                TColor result;
                result = FFrameColor;
                return result;
            }

            set
            {
                FFrameColor = value;
            }
        }

        /// <summary>
        /// Given in OwnerParent's client coordinates, not screen coordinates.
        /// </summary>
        [Browsable(false)]
        public TRect OwnerBounds
        {
            get
            {
                TRect result;
                result = FOwnerBounds;
                return result;
            }

            set
            {
                FOwnerBounds = value;
            }
        }

        /// <summary>
        /// Serves both as the coordinate space of OwnerBounds and as the font source in InitPopup.
        /// </summary>
        [Browsable(false)]
        public TControl OwnerParent
        {
            get
            {
                TControl result;
                result = FOwnerParent;
                return result;
            }

            set
            {
                FOwnerParent = value;
            }
        }

        private int FBorderSpace;
        private TcxPopupBorderStyle FBorderStyle;
        /// <summary>
        /// The window that lost activation to this popup; it receives the inactive repaint when the
        /// application deactivates.
        /// </summary>
        private IntPtr FPrevActiveWindow;
        private TcxPopupAlignHorz FAlignHorz;
        private TcxPopupAlignVert FAlignVert;
        private TcxPopupDirection FDirection;
        private TcxCanvas FCanvas;
        private bool FAdjustable;
        private TColor FFrameColor;
        private TRect FOwnerBounds;
        private TControl FOwnerParent;
        // How far CalculateSize moved the child controls for the frame inset.
        private TPoint FControlsOffset;

        /// <summary>Moves the child controls back from the frame inset CalculateSize gave them.</summary>
        protected internal void RestoreControlsBounds()
        {
            // A zero offset means no shift is applied, including right after an earlier restore.
            if ((FControlsOffset.X == 0) && (FControlsOffset.Y == 0))
                return;
            for (int I = 0; I < ControlCount; I++)
            {
                TControl AControl = get_Controls(I);
                AControl.SetBounds(AControl.Left - FControlsOffset.X, AControl.Top - FControlsOffset.Y, AControl.Width, AControl.Height);
            }
            // Cleared so a second call cannot shift the children again.
            FControlsOffset = new TPoint();
        }

        /// <summary>
        /// An adjustable popup fits its visible child controls: they move inside the frame inset
        /// and the window takes their extent plus the frame.
        /// </summary>
        protected internal virtual void CalculateSize()
        {
            if (!FAdjustable)
                return;
            // Children go back first, so the extent is measured from their own positions;
            // otherwise each Popup would push them further in by the inset.
            RestoreControlsBounds();
            BoundsSizeState AState = new BoundsSizeState();
            for (int I = 0; I < ControlCount; I++)
            {
                TControl AControl = get_Controls(I);
                // Hidden children do not count toward the extent, but the loop below still shifts
                // them, just as RestoreControlsBounds shifts every child back.
                if (!AControl.Visible)
                    continue;
                AState.ABounds = Borland.Vcl.Units.Types.Bounds(AControl.Left, AControl.Top, AControl.Width, AControl.Height);
                // The extent is the largest right and bottom edge, so any space left of or above
                // the first child is kept. For example, children at (4,4,100,20) and (4,30,100,20)
                // give 104 by 50.
                AState.AClientWidth = Math.Max(AState.AClientWidth, AState.ABounds.Right);
                AState.AClientHeight = Math.Max(AState.AClientHeight, AState.ABounds.Bottom);
            }
            // The shift equals the left and top border widths; with pbs3D and BorderSpace 2 that
            // is (4,4), making the example form 112 by 58.
            FControlsOffset = Borland.Vcl.Units.Types.Point(this[TcxBorder.bLeft], this[TcxBorder.bTop]);
            for (int I = 0; I < ControlCount; I++)
            {
                TControl AControl = get_Controls(I);
                AControl.SetBounds(AControl.Left + FControlsOffset.X, AControl.Top + FControlsOffset.Y, AControl.Width, AControl.Height);
            }
            // Position is left alone here; CalculatePosition places the form afterwards.
            SetBounds(Left, Top, AState.AClientWidth + NCWidth, AState.AClientHeight + NCHeight);
        }

        protected internal virtual int GetNCHeight()
        {
            // Vertical space taken by the frame and border space together.
            return this[TcxBorder.bTop] + this[TcxBorder.bBottom];
        }

        protected internal virtual int GetNCWidth()
        {
            // Horizontal counterpart: left plus right border width.
            return this[TcxBorder.bLeft] + this[TcxBorder.bRight];
        }

        /// <summary>The metaclass of TcxPopupWindow.</summary>
        [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public partial class PopupWindowFactory : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Single shared factory, created by the static constructor.
            /// </summary>
            public static PopupWindowFactory Instance;

            public PopupWindowFactory()
            {
                FInstanceTypeHandle = typeof(TcxPopupWindow).TypeHandle;
            }

            static PopupWindowFactory()
            {
                Instance = new PopupWindowFactory();
            }

            /// <summary>
            /// AOwnerControl is not used; the popup is created with no owner.
            /// </summary>
            public virtual object CreateInstance(TWinControl AOwnerControl)
            {
                return new TcxPopupWindow();
            }

            public virtual object CreateInstanceWithOwner(Component AOwner, int Dummy = 0, TCustomForm.__n0be0df517a220723ab663310 AKind = default(TCustomForm.__n0be0df517a220723ab663310))
            {
                return new TcxPopupWindow(AOwner, Dummy, AKind);
            }
        }

        /// <summary>
        /// Recomputed from OwnerBounds and OwnerParent on each read, so it follows the owner's
        /// current screen position.
        /// </summary>
        [Browsable(false)]
        public TRect OwnerScreenBounds
        {
            get
            {
                TRect result;
                result = GetOwnerScreenBounds();
                return result;
            }
        }
    }
}
