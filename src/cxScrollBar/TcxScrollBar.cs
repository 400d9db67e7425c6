/*
 * Implements a self-drawn scroll bar control that keeps a value between Min and Max and paints its
 * arrows, thumb and page areas through a look-and-feel painter into an off-screen bitmap.
 * CalculateRects lays out the two arrow rectangles, and CalculateThumbnailRect places the thumb
 * from Min, Max, PageSize and Position. AdjustPagesRects then derives the two page areas from
 * whatever lies between the arrows and the thumb. Mouse handlers record the pressed and hot parts
 * in FState. They drive InternalScroll, which raises OnScroll and then commits the position either
 * directly or through SetScrollParams, the single place where range checks, clamping and OnChange
 * happen. A timer repeats line and page scrolling while a button is held, and CancelScroll ends
 * every kind of press, including thumb drags.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using cxScrollBar.Units;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using cxLookAndFeelPainters;
using dxThemeManager;
using cxClasses;
using cxGraphics;
using cxControls;
using cxLookAndFeels;

namespace cxScrollBar
{
    [TUnitName("cxScrollBar")]
    public partial class TcxScrollBar : TCustomControl
    {
        /// <summary>
        /// Off-screen buffer of the same size as the control. Paint draws every part into it
        /// through FCanvas and then copies it to the screen in one step. SetBounds resizes it.
        /// </summary>
        internal TBitmap FBitmap;
        /// <summary>
        /// Holds the part under the left button (PressedPart) and the part under the cursor
        /// (HotPart). GetPartState reads both to choose how each part is drawn.
        /// </summary>
        internal TcxScrollBarState FState;
        /// <summary>
        /// Auto-repeat timer for held arrow and page presses. It is stored as a Component and cast
        /// to TcxTimer at each use.
        /// </summary>
        internal Component FTimer;
        internal TcxCanvas FCanvas;
        internal TdxThemeChangedNotificator FThemeChangedNotificator;
        /// <summary>
        /// Minimum thumb length in pixels, filled by CalcMinThumnailSize. The constructor and
        /// LookAndFeelChanged set it before CalculateRects, because the proportional thumb branch
        /// compares against it.
        /// </summary>
        internal int FThumbnailSize;
        /// <summary>
        /// Client-space rectangles for the two arrows, the thumb and the two page areas. They are
        /// recalculated on every size, kind, range, theme or enabled change. An empty FThumbnail
        /// means no thumb is shown and both page rectangles are empty too.
        /// </summary>
        internal TRect FTopLeftArrow;
        internal TRect FBottomRightArrow;
        internal TRect FThumbnail;
        internal TRect FPageUp;
        internal TRect FPageDown;
        internal TScrollBarKind FKind;
        /// <summary>
        /// Current value, kept inside Min..Max by ClampPosition and SetScrollParams.
        /// </summary>
        internal int FPosition;
        /// <summary>
        /// Snapshot taken at thumb press in MouseDown. It holds the position, the thumb's top-left
        /// corner and the mouse point. MouseMove measures drags from these values, and it restores
        /// the saved position when the cursor strays too far.
        /// </summary>
        internal int FSavePosition;
        internal TPoint FSaveThumbnailPos;
        internal TPoint FDownMousePos;
        internal int FMin;
        internal int FMax;
        /// <summary>
        /// Zero means the thumb has a fixed system length and travels over the full Max-Min range.
        /// A positive value makes the thumb proportional and shortens the travel range to
        /// Max-Min-(PageSize-1).
        /// </summary>
        internal int FPageSize;
        internal TScrollBarInc FSmallChange;
        internal TScrollBarInc FLargeChange;
        /// <summary>
        /// When true, MouseMove keeps tracking the thumb no matter how far the cursor leaves the
        /// control.
        /// </summary>
        internal bool FUnlimitedTracking;
        internal TNotifyEvent FOnChange;
        internal TScrollEvent FOnScroll;
        internal TcxLookAndFeel FLookAndFeel;

        /// <summary>
        /// The shortest thumb, which is also the shortest track that still shows one: the
        /// system's thumb length.
        /// </summary>
        internal void CalcMinThumnailSize()
        {
            FThumbnailSize = Windows.GetSystemMetrics(Windows.SM_CXHTHUMB);
        }

        /// <summary>
        /// Page-up runs from the end of the top-left arrow to the thumb's leading edge, and
        /// page-down runs from the thumb's trailing edge to the start of the bottom-right arrow.
        /// Both span the full cross size of the control.
        /// </summary>
        internal void AdjustPagesRects()
        {
            // Without a thumb there is nothing to split the track, so both page areas are cleared.
            // GetScrollBarPart and Paint then skip them.
            if (!Types.IsRectEmpty(FThumbnail))
            {
                if (FKind == TScrollBarKind.sbHorizontal)
                {
                    FPageUp = Types.Rect(FTopLeftArrow.Right, 0, FThumbnail.Left, Height);
                    FPageDown = Types.Rect(FThumbnail.Right, 0, FBottomRightArrow.Left, Height);
                }
                else
                {
                    FPageUp = Types.Rect(0, FTopLeftArrow.Bottom, Width, FThumbnail.Top);
                    FPageDown = Types.Rect(0, FThumbnail.Bottom, Width, FBottomRightArrow.Top);
                }
            }
            else
            {
                FPageUp = Units.cxScrollBar.EmptyRect;
                FPageDown = Units.cxScrollBar.EmptyRect;
            }
        }

        /// <summary>
        /// Each arrow takes the system scroll-bar size along the scroll axis, but never more than
        /// half the control's length, so the two arrows cannot overlap. The horizontal case reads
        /// the cy of GetScrollBarSize and the vertical case reads cx.
        /// </summary>
        internal void CalculateRects()
        {
            int SystemArrowSize, ArrowWidth, ArrowHeight;
            if (FKind == TScrollBarKind.sbHorizontal)
            {
                SystemArrowSize = Units.cxScrollBar.GetScrollBarSize().cy;
                // For example, a horizontal bar 20 pixels wide with a system size of 17 gets two
                // 10-pixel arrows and a zero-length track. CalculateThumbnailRect then leaves the
                // thumb empty.
                if (Width / 2 < SystemArrowSize)
                    ArrowWidth = Width / 2;
                else
                    ArrowWidth = SystemArrowSize;
                FTopLeftArrow = Types.Bounds(0, 0, ArrowWidth, Height);
                FBottomRightArrow = Types.Bounds(Width - ArrowWidth, 0, ArrowWidth, Height);
            }
            else
            {
                SystemArrowSize = Units.cxScrollBar.GetScrollBarSize().cx;
                if (Height / 2 < SystemArrowSize)
                    ArrowHeight = Height / 2;
                else
                    ArrowHeight = SystemArrowSize;
                FTopLeftArrow = Types.Bounds(0, 0, Width, ArrowHeight);
                FBottomRightArrow = Types.Bounds(0, Height - ArrowHeight, Width, ArrowHeight);
            }
            // The thumb and page rectangles depend on the arrow edges just computed, so they must
            // be rebuilt after the arrows.
            CalculateThumbnailRect();
        }

        internal void CalculateThumbnailRect()
        {
            int Temp1, Temp2;
            // The thumb is cleared, and the pages are cleared through AdjustPagesRects. This way a
            // disabled bar, or a track too short for a thumb, ends with all three empty rather
            // than keeping stale rectangles.
            FThumbnail = Units.cxScrollBar.EmptyRect;
            AdjustPagesRects();
            if (Enabled)
            {
                if (FKind == TScrollBarKind.sbHorizontal)
                {
                    Temp2 = FBottomRightArrow.Left - FTopLeftArrow.Right;
                    // Fixed-size thumb: its length is the system thumb metric. It is placed by
                    // MulDiv(track-thumb, Position-Min, Max-Min). If the thumb does not fit
                    // between the arrows, FThumbnail stays empty.
                    if (FPageSize == 0)
                    {
                        Temp1 = Windows.GetSystemMetrics(Windows.SM_CXHTHUMB);
                        if (Temp1 <= Temp2)
                        {
                            Temp2 = Temp2 - Temp1;
                            // With no spare room or a zero range, the thumb sits at the start of
                            // the track, which also avoids dividing by Max-Min = 0.
                            if ((Temp2 <= 0) || (FMax == FMin))
                                FThumbnail = Types.Bounds(FTopLeftArrow.Right, 0, Temp1, Height);
                            else
                                FThumbnail = Types.Bounds(FTopLeftArrow.Right + Windows.MulDiv(Temp2, FPosition - FMin,
                                  FMax - FMin), 0, Temp1, Height);
                        }
                    }
                    else
                    {
                        // The proportional length is PageSize/(Max-Min+1) of the track, capped at
                        // the whole track. For example, with a track of 87, PageSize 10, Min 0 and
                        // Max 100, MulDiv(10, 87, 101) gives 9, which is raised to FThumbnailSize
                        // if that is larger.
                        Temp1 = Units.cxScrollBar.MinInt(Temp2, Windows.MulDiv(FPageSize, Temp2, FMax - FMin + 1));
                        // No thumb is shown when the track is shorter than the minimum thumb or
                        // when the range is zero.
                        if ((Temp2 >= FThumbnailSize) && (FMax != FMin))
                        {
                            if (Temp1 < FThumbnailSize)
                                Temp1 = FThumbnailSize;
                            Temp2 = Temp2 - Temp1;
                            FThumbnail = Types.Bounds(FTopLeftArrow.Right, 0, Temp1, Height);
                            // The travel range excludes the last page, so the thumb reaches the
                            // far arrow when Position equals Max-(PageSize-1).
                            Temp1 = FMax - FMin - (FPageSize - 1);
                            // Continuing the example with a 17-pixel thumb, the free track is 70
                            // and the travel range is 91. Position 50 offsets the thumb by
                            // MulDiv(70, 50, 91) = 38 pixels. Positions beyond 91 are capped at
                            // 91, so the thumb never passes the far arrow.
                            Types.OffsetRect(ref FThumbnail, Windows.MulDiv(Temp2, Units.cxScrollBar.MinInt(FPosition - FMin, Temp1), Temp1), 0);
                        }
                    }
                }
                else
                {
                    Temp2 = FBottomRightArrow.Top - FTopLeftArrow.Bottom;
                    if (FPageSize == 0)
                    {
                        Temp1 = Windows.GetSystemMetrics(Windows.SM_CYVTHUMB);
                        if (Temp1 <= Temp2)
                        {
                            Temp2 = Temp2 - Temp1;
                            if ((Temp2 <= 0) || (FMax == FMin))
                                FThumbnail = Types.Bounds(0, FTopLeftArrow.Bottom, Width, Temp1);
                            else
                                FThumbnail = Types.Bounds(0, FTopLeftArrow.Bottom + Windows.MulDiv(Temp2, FPosition - FMin, FMax - FMin),
                                  Width, Temp1);
                        }
                    }
                    else
                    {
                        Temp1 = Units.cxScrollBar.MinInt(Temp2, Windows.MulDiv(FPageSize, Temp2, FMax - FMin + 1));
                        if ((Temp2 >= FThumbnailSize) && (FMax != FMin))
                        {
                            if (Temp1 < FThumbnailSize)
                                Temp1 = FThumbnailSize;
                            Temp2 = Temp2 - Temp1;
                            FThumbnail = Types.Bounds(0, FTopLeftArrow.Bottom, Width, Temp1);
                            Temp1 = FMax - FMin - (FPageSize - 1);
                            Types.OffsetRect(ref FThumbnail, 0, Windows.MulDiv(Temp2, Units.cxScrollBar.MinInt(FPosition - FMin, Temp1), Temp1));
                        }
                    }
                }
                // Page areas are recomputed now that the final thumb is known.
                AdjustPagesRects();
            }
        }

        /// <summary>
        /// Ends any press. A thumb drag first commits the position read back from the thumb's pixel
        /// location and reports it as scPosition. Then every press stops the timer, clears the
        /// pressed and hot parts, sends scEndScroll, and rebuilds the thumb from the committed
        /// position. Nothing happens when no part is pressed.
        /// </summary>
        internal void CancelScroll()
        {
            if (FState.PressedPart != TcxScrollBarPart.sbpNone)
            {
                if (FState.PressedPart == TcxScrollBarPart.sbpThumbnail)
                {
                    FPosition = GetPositionFromThumbnail();
                    InternalScroll(TScrollCode.scPosition);
                }
                (FTimer as TcxTimer).Enabled = false;
                FState.PressedPart = TcxScrollBarPart.sbpNone;
                FState.HotPart = TcxScrollBarPart.sbpNone;
                InternalScroll(TScrollCode.scEndScroll);
                // During a drag the thumb followed the mouse pixel by pixel. Recalculating here
                // snaps it to the spot its final position maps to.
                CalculateThumbnailRect();
                Invalidate();
            }
        }

        /// <summary>
        /// Translates a pressed part into the matching scroll code. The thumb maps to scTrack,
        /// which keeps the current Position but still lets OnScroll see and adjust it.
        /// </summary>
        internal void DoScroll(TcxScrollBarPart APart)
        {
            switch (APart)
            {
                case TcxScrollBarPart.sbpLineUp:
                    InternalScroll(TScrollCode.scLineUp);
                    break;
                case TcxScrollBarPart.sbpLineDown:
                    InternalScroll(TScrollCode.scLineDown);
                    break;
                case TcxScrollBarPart.sbpPageUp:
                    InternalScroll(TScrollCode.scPageUp);
                    break;
                case TcxScrollBarPart.sbpPageDown:
                    InternalScroll(TScrollCode.scPageDown);
                    break;
                case TcxScrollBarPart.sbpThumbnail:
                    InternalScroll(TScrollCode.scTrack);
                    break;
                case TcxScrollBarPart.sbpNone:
                    break;
            }
        }

        /// <summary>
        /// Inverse of CalculateThumbnailRect. It scales the thumb's offset from the top-left arrow
        /// over the free track length back into the position range.
        /// </summary>
        internal int GetPositionFromThumbnail()
        {
            int ranges;
            int size;
            int space;
            int result;
            ranges = FMax - FMin;
            // With a proportional thumb the last page is excluded, matching the travel range used
            // when the thumb was placed.
            if (FPageSize > 0)
                ranges = ranges - (FPageSize - 1);
            if (FKind == TScrollBarKind.sbHorizontal)
            {
                size = FThumbnail.Right - FThumbnail.Left;
                space = FBottomRightArrow.Left - FTopLeftArrow.Right - size;
                // Continuing the earlier example, a 17-pixel thumb on an 87-pixel track has 70
                // pixels of free space. Its far-end offset of 70 gives Min + MulDiv(91, 70, 70) =
                // 91, which equals Max-(PageSize-1).
                result = FMin + Windows.MulDiv(ranges, FThumbnail.Left - FTopLeftArrow.Right, space);
            }
            else
            {
                size = FThumbnail.Bottom - FThumbnail.Top;
                space = FBottomRightArrow.Top - FTopLeftArrow.Bottom - size;
                result = FMin + Windows.MulDiv(ranges, FThumbnail.Top - FTopLeftArrow.Bottom, space);
            }
            return result;
        }

        internal TcxScrollBarPart GetScrollBarPart(TPoint P)
        {
            TcxScrollBarPart result = new TcxScrollBarPart();
            result = TcxScrollBarPart.sbpNone;
            if (Types.PtInRect(ClientRect, P))
            {
                // Hit tests run in a fixed order: arrows first, then the thumb, then the page
                // areas. A point outside the client area, or in the track of a bar with no thumb,
                // returns sbpNone.
                if (Types.PtInRect(FTopLeftArrow, P))
                    result = TcxScrollBarPart.sbpLineUp;
                else if (Types.PtInRect(FBottomRightArrow, P))
                    result = TcxScrollBarPart.sbpLineDown;
                else if (!Types.IsRectEmpty(FThumbnail))
                {
                    if (Types.PtInRect(FThumbnail, P))
                        result = TcxScrollBarPart.sbpThumbnail;
                    else if (Types.PtInRect(FPageUp, P))
                        result = TcxScrollBarPart.sbpPageUp;
                    else if (Types.PtInRect(FPageDown, P))
                        result = TcxScrollBarPart.sbpPageDown;
                }
            }
            return result;
        }

        /// <summary>
        /// Computes a candidate position for the scroll code, clamps it, and passes it to OnScroll,
        /// which may rewrite it. The result is clamped again and committed only if it differs from
        /// the current position.
        /// </summary>
        internal void InternalScroll(TScrollCode AScrollCode)
        {
            int NewPosition;
            int ScrollPos;
            NewPosition = Position;
            // Codes not listed here, such as scTrack, scPosition and scEndScroll, start from the
            // current Position unchanged.
            switch (AScrollCode)
            {
                case TScrollCode.scLineUp:
                    NewPosition -= (int)SmallChange;
                    break;
                case TScrollCode.scLineDown:
                    NewPosition += (int)SmallChange;
                    break;
                case TScrollCode.scPageUp:
                    NewPosition -= (int)LargeChange;
                    break;
                case TScrollCode.scPageDown:
                    NewPosition += (int)LargeChange;
                    break;
                case TScrollCode.scTop:
                    NewPosition = FMin;
                    break;
                case TScrollCode.scBottom:
                    NewPosition = FMax;
                    break;
            }
            // For example, with Max 100, Position 95 and LargeChange 10, a page-down gives 105,
            // which is clamped to 100. The clamp uses Max itself, not Max-(PageSize-1).
            ClampPosition(this, ref NewPosition);
            ScrollPos = NewPosition;
            Scroll(AScrollCode, ref ScrollPos);
            ClampPosition(this, ref ScrollPos);
            // Tracking writes FPosition directly and only repaints. The dragged thumb is therefore
            // not recalculated, and neither Change nor OnChange runs for track updates. Every
            // other code goes through SetPosition.
            if (ScrollPos != FPosition)
                if (AScrollCode != TScrollCode.scTrack)
                    SetPosition(ScrollPos);
                else
                {
                    FPosition = ScrollPos;
                    Repaint();
                }
        }

        /// <summary>
        /// Auto-repeat tick. It keeps scrolling only while this control holds mouse capture and an
        /// arrow or page part is pressed. Otherwise it ends the press through CancelScroll.
        /// </summary>
        internal void OnTimer(object Sender)
        {
            if (object.Equals(Borland.Vcl.Units.Controls.GetCaptureControl(), this) &&
                (FState.PressedPart == TcxScrollBarPart.sbpLineUp ||
                FState.PressedPart == TcxScrollBarPart.sbpLineDown ||
                FState.PressedPart == TcxScrollBarPart.sbpPageUp ||
                FState.PressedPart == TcxScrollBarPart.sbpPageDown))
            {
                // The first tick comes after the initial 400 ms delay that MouseDown sets. Later
                // ticks repeat every 60 ms.
                if (((FTimer as TcxTimer).Interval == 400))
                    (FTimer as TcxTimer).Interval = 60;
                // After each step the timer stays on only while the cursor is still over the
                // pressed part. Leaving the part pauses repetition, and MouseMove turns it back on
                // when the cursor returns.
                DoScroll(FState.PressedPart);
                (FTimer as TcxTimer).Enabled = PtInPressedPart(this);
            }
            else
                CancelScroll();
        }

        /// <summary>
        /// Switching orientation while not loading swaps Width and Height through SetBounds, which
        /// also rebuilds the rectangles when the size changes. While loading, the stored bounds are
        /// kept and only the layout is recalculated.
        /// </summary>
        internal void SetKind(TScrollBarKind Value)
        {
            if (FKind != Value)
            {
                FKind = Value;
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    SetBounds(Left, Top, Height, Width);
                else
                    CalculateRects();
                Invalidate();
            }
        }

        /// <summary>
        /// The given look-and-feel's settings are copied into the owned FLookAndFeel instance; the
        /// reference itself is not stored.
        /// </summary>
        internal void SetLookAndFeel(TcxLookAndFeel Value)
        {
            FLookAndFeel.Assign(Value);
        }

        /// <summary>
        /// Min, Max, PageSize and Position setters all go through SetScrollParams with the other
        /// three current values. They share its range check, exception and clamping.
        /// </summary>
        internal void SetMax(int Value)
        {
            SetScrollParams(FMin, Value, FPosition, FPageSize, true);
        }

        internal void SetMin(int Value)
        {
            SetScrollParams(Value, FMax, FPosition, FPageSize, true);
        }

        internal void SetPageSize(int Value)
        {
            SetScrollParams(FMin, FMax, FPosition, Value, true);
        }

        internal void SetPosition(int Value)
        {
            SetScrollParams(FMin, FMax, Value, FPageSize, true);
        }

        /// <summary>
        /// A theme switch can change the system thumb metric and the painter's scroll-bar bitmaps.
        /// So the minimum thumb size, the layout and the shared bitmaps are refreshed, and the
        /// parent is asked to realign its children.
        /// </summary>
        internal void ThemeChanged()
        {
            CalcMinThumnailSize();
            CalculateRects();
            cxLookAndFeelPainters.Units.cxLookAndFeelPainters.UpdateScrollBarBitmaps();
            Invalidate();
            if (Parent != null)
                Parent.Realign();
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_ENABLEDCHANGED)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            // A disabled bar gets an empty thumb from CalculateThumbnailRect, and any press still
            // in progress is cancelled.
            base.CMEnabledChanged(ref Message);
            CalculateRects();
            if (!Enabled)
                CancelScroll();
            Invalidate();
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_SYSCOLORCHANGE)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            // The shared scroll-bar bitmaps are rebuilt before the base handler runs so that they
            // match the new system colours.
            cxLookAndFeelPainters.Units.cxLookAndFeelPainters.UpdateScrollBarBitmaps();
            base.CMSysColorChange(ref Message);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
            // A press in progress is ended before the control is hidden, so the timer and pressed
            // state do not outlive visibility.
            if (!Visible)
                CancelScroll();
            base.CMVisibleChanged(ref Message);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CN_HSCROLL)]
        public virtual void CNHScroll(ref TWMScroll Message)
        {
            // Scroll notifications for this control are fed to InternalScroll with the message's
            // scroll code, the same path the mouse uses.
            InternalScroll((TScrollCode)Message.ScrollCode);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CN_VSCROLL)]
        public virtual void CNVScroll(ref TWMScroll Message)
        {
            InternalScroll((TScrollCode)Message.ScrollCode);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CN_CTLCOLORSCROLLBAR)]
        public virtual void CNCtlColorScrollBar(ref TMessage Message)
        {
            // The scroll-bar bitmaps are refreshed, and the message is then passed to the default
            // window procedure with its original parameters.
            cxLookAndFeelPainters.Units.cxLookAndFeelPainters.UpdateScrollBarBitmaps();
            Windows.CallWindowProc(DefWndProc, Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_CANCELMODE)]
        public virtual void WMCancelMode(ref TWMNoParams Message)
        {
            // A cancel-mode message ends any press before the base handling runs.
            CancelScroll();
            base.WMCancelMode(ref Message);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            // Returning 1 marks the background as erased. Paint covers the whole client area from
            // the bitmap, so no separate erase is needed.
            Message.Result = new IntPtr(1);
        }

        protected internal virtual void Change()
        {
            // Runs the inherited Changed notification first and then the OnChange handler, if one
            // is set.
            Changed();
            if (FOnChange != null)
                FOnChange(this);
        }

        protected internal TcxCustomLookAndFeelPainter.PainterClass GetPainter()
        {
            // The painter is looked up from LookAndFeel on every call, so a look-and-feel change
            // takes effect at the next paint or hit decision without caching.
            TcxCustomLookAndFeelPainter.PainterClass result = LookAndFeel.GetAvailablePainter(TdxThemedObjectType.totScrollBar);
            return result;
        }

        protected internal void LookAndFeelChanged(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues)
        {
            // A new look-and-feel may change thumb and arrow sizes, so the minimum thumb size and
            // all rectangles are recomputed before repainting.
            CalcMinThumnailSize();
            CalculateRects();
            Invalidate();
        }

        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TcxScrollBarPart part;
            base.MouseDown(Button, Shift, X, Y);
            // Only the left button starts a press. Presses outside any part are ignored.
            if (Button == TMouseButton.mbLeft)
            {
                part = GetScrollBarPart(Types.Point(X, Y));
                if (part != TcxScrollBarPart.sbpNone)
                {
                    if (part == TcxScrollBarPart.sbpThumbnail)
                    {
                        // The drag snapshot is taken before scTrack so that MouseMove and
                        // CancelScroll can measure from the press point and restore the starting
                        // position.
                        FDownMousePos = Types.Point(X, Y);
                        FSavePosition = FPosition;
                        FSaveThumbnailPos = FThumbnail.TopLeft;
                        InternalScroll(TScrollCode.scTrack);
                    }
                    // Pressed and hot parts are both set to the part under the mouse, which
                    // GetPartState needs in order to draw it as pressed.
                    FState.PressedPart = part;
                    FState.HotPart = part;
                    if ((part == TcxScrollBarPart.sbpLineUp) || (part == TcxScrollBarPart.sbpLineDown) ||
                      (part == TcxScrollBarPart.sbpPageUp) || (part == TcxScrollBarPart.sbpPageDown))
                    {
                        // One step is taken immediately. The timer then waits 400 ms before
                        // OnTimer starts fast repetition.
                        DoScroll(part);
                        (FTimer as TcxTimer).Interval = 400;
                        (FTimer as TcxTimer).Enabled = true;
                    }
                    Repaint();
                }
            }
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage Message)
        {
            base.CMMouseEnter(ref Message);
            // Both enter and leave go through the virtual MouseEnter and MouseLeave methods with a
            // null control.
            MouseEnter(null);
        }

        [MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
            base.CMMouseLeave(ref Message);
            MouseLeave(null);
        }

        protected internal virtual void MouseEnter(TControl AControl)
        {
            // Repainting is needed only when the painter draws hot states or when an arrow or page
            // part is held, because its pressed look depends on the cursor being over it.
            if (Painter.IsButtonHotTrack() ||
                  FState.PressedPart == TcxScrollBarPart.sbpLineUp || FState.PressedPart == TcxScrollBarPart.sbpLineDown ||
                  FState.PressedPart == TcxScrollBarPart.sbpPageUp || FState.PressedPart == TcxScrollBarPart.sbpPageDown)
                Repaint();
        }

        protected internal virtual void MouseLeave(TControl AControl)
        {
            // Hot state is cleared on leave except during a thumb drag. The thumb is drawn pressed
            // only while HotPart equals PressedPart, so it keeps that look outside the control.
            if (FState.PressedPart != TcxScrollBarPart.sbpThumbnail)
                FState.HotPart = TcxScrollBarPart.sbpNone;
            if (Painter.IsButtonHotTrack() ||
                  FState.PressedPart == TcxScrollBarPart.sbpLineUp || FState.PressedPart == TcxScrollBarPart.sbpLineDown ||
                  FState.PressedPart == TcxScrollBarPart.sbpPageUp || FState.PressedPart == TcxScrollBarPart.sbpPageDown)
                Invalidate();
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            int ADelta;
            SizeHolder size = new SizeHolder();
            TcxScrollBarPart part;
            TRect r;
            int P;
            base.MouseMove(Shift, X, Y);
            // The part under the cursor is hit-tested on every move. It drives hot tracking and
            // the timer when the thumb is not being dragged.
            part = GetScrollBarPart(Types.Point(X, Y));
            // Thumb drag: the thumb follows the horizontal or vertical mouse offset from the press
            // point, limited to the track, and the position is derived from the thumb's new pixel
            // place.
            if (FState.PressedPart == TcxScrollBarPart.sbpThumbnail)
            {
                if (FKind == TScrollBarKind.sbHorizontal)
                {
                    size.ASize = FThumbnail.Right - FThumbnail.Left;
                    // Tracking area: the client rectangle grown by cxScrollMinDistance along the
                    // scroll axis and by cxScrollMaxDistance across it. The vertical case swaps
                    // the two margins.
                    r = Types.Rect(-Units.cxScrollBar.cxScrollMinDistance, -Units.cxScrollBar.cxScrollMaxDistance,
                      Width + Units.cxScrollBar.cxScrollMinDistance, Height + Units.cxScrollBar.cxScrollMaxDistance);
                }
                else
                {
                    size.ASize = FThumbnail.Bottom - FThumbnail.Top;
                    r = Types.Rect(-Units.cxScrollBar.cxScrollMaxDistance, -Units.cxScrollBar.cxScrollMinDistance, Width + Units.cxScrollBar.cxScrollMaxDistance
                      , Height + Units.cxScrollBar.cxScrollMinDistance);
                }
                // Outside that area, unless UnlimitedTracking is set, the bar returns to the
                // position saved at press time. Going through the Position setter recalculates the
                // thumb and raises OnChange, and scTrack is then reported.
                if (!FUnlimitedTracking && !Types.PtInRect(r, Types.Point(X, Y)))
                {
                    if (Position != FSavePosition)
                    {
                        Position = FSavePosition;
                        DoScroll(TcxScrollBarPart.sbpThumbnail);
                    }
                }
                else
                {
                    if (FKind == TScrollBarKind.sbHorizontal)
                    {
                        ADelta = X - FDownMousePos.X;
                        // If the thumb already stands at this offset, neither the thumb nor the
                        // position changes.
                        if (FSaveThumbnailPos.X + ADelta == FThumbnail.Left)
                            return;
                        // The delta is clamped so the thumb stays between the arrows. For example,
                        // with the saved left at 55 and the arrow ending at 17, a delta of -50
                        // becomes -38, putting the thumb at 17.
                        if ((ADelta < 0) && (FSaveThumbnailPos.X + ADelta < FTopLeftArrow.Right))
                            ADelta = FTopLeftArrow.Right - FSaveThumbnailPos.X;
                        else if ((ADelta > 0) && (FSaveThumbnailPos.X + size.ASize + ADelta > FBottomRightArrow.Left))
                            ADelta = FBottomRightArrow.Left - (FSaveThumbnailPos.X + size.ASize);
                        MoveThumbnail(ref size, this, ADelta, 0);
                    }
                    else
                    {
                        ADelta = Y - FDownMousePos.Y;
                        if (FSaveThumbnailPos.Y + ADelta == FThumbnail.Top)
                            return;
                        if ((ADelta < 0) && (FSaveThumbnailPos.Y + ADelta < FTopLeftArrow.Bottom))
                            ADelta = FTopLeftArrow.Bottom - FSaveThumbnailPos.Y;
                        else if ((ADelta > 0) && (FSaveThumbnailPos.Y + size.ASize + ADelta > FBottomRightArrow.Top))
                            ADelta = FBottomRightArrow.Top - (FSaveThumbnailPos.Y + size.ASize);
                        MoveThumbnail(ref size, this, 0, ADelta);
                    }
                    // Position comes only from the thumb's pixel location, and scTrack is raised
                    // only when that maps to a new value.
                    P = GetPositionFromThumbnail();
                    if (P != FPosition)
                    {
                        FPosition = P;
                        DoScroll(TcxScrollBarPart.sbpThumbnail);
                    }
                }
            }
            else
            {
                // While an arrow or page is held, the timer runs only when the cursor is over that
                // same part, so moving off pauses the repeat.
                if (FState.PressedPart != TcxScrollBarPart.sbpNone)
                    (FTimer as TcxTimer).Enabled = FState.PressedPart == part;
                // A repaint happens only when the hot part changes and the painter draws hot
                // states or a part is pressed. Otherwise the state is just recorded.
                if ((FState.HotPart != part) && (Painter.IsButtonHotTrack() || FState.PressedPart != TcxScrollBarPart.sbpNone))
                {
                    FState.HotPart = part;
                    Repaint();
                }
                else
                    FState.HotPart = part;
            }
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            // Releasing any button ends the press. The hot part is then recorded for the release
            // point without a separate repaint, because CancelScroll already invalidated the
            // control, though only when a part was pressed.
            CancelScroll();
            FState.HotPart = GetScrollBarPart(Types.Point(X, Y));
        }

        protected internal override void Paint()
        {
            bool IsHorizontal;
            TcxCustomLookAndFeelPainter.PainterClass LFPainter;
            IsHorizontal = FKind == TScrollBarKind.sbHorizontal;
            LFPainter = Painter;
            // Without a thumb, the whole client area is drawn as one normal page background before
            // the arrows are drawn over it.
            if (!Types.IsRectEmpty(FThumbnail))
                LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, FThumbnail, TcxScrollBarPart.sbpThumbnail, GetPartState(this, TcxScrollBarPart.sbpThumbnail));
            else
                LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, Types.Bounds(0, 0, Width, Height), TcxScrollBarPart.sbpPageUp, TcxButtonState.cxbsNormal);
            // Arrows are drawn after the background and thumb, and page areas only when they
            // exist. Every part goes into FCanvas, the bitmap's canvas.
            LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, FTopLeftArrow, TcxScrollBarPart.sbpLineUp, GetPartState(this, TcxScrollBarPart.sbpLineUp));
            LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, FBottomRightArrow, TcxScrollBarPart.sbpLineDown, GetPartState(this, TcxScrollBarPart.sbpLineDown));
            if (!Types.IsRectEmpty(FPageUp))
                LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, FPageUp, TcxScrollBarPart.sbpPageUp, GetPartState(this, TcxScrollBarPart.sbpPageUp));
            if (!Types.IsRectEmpty(FPageDown))
                LFPainter.DrawScrollBarPart(FCanvas, IsHorizontal, FPageDown, TcxScrollBarPart.sbpPageDown, GetPartState(this, TcxScrollBarPart.sbpPageDown));
            // The finished bitmap is copied to the screen canvas in one operation.
            Windows.BitBlt(Canvas.Handle, 0, 0, FBitmap.Width, FBitmap.Height, FCanvas.Handle, 0, 0, Windows.SRCCOPY);
        }

        /// <summary>
        /// Gives OnScroll the chance to change the proposed position through ScrollPos.
        /// InternalScroll clamps whatever the handler leaves.
        /// </summary>
        protected internal virtual void Scroll(TScrollCode ScrollCode, ref int ScrollPos)
        {
            if (FOnScroll != null)
                FOnScroll(this, ScrollCode, ref ScrollPos);
        }

        /// <summary>
        /// A fresh painter is resolved on every read through GetPainter.
        /// </summary>
        protected internal TcxCustomLookAndFeelPainter.PainterClass Painter
        {
            get
            {
                TcxCustomLookAndFeelPainter.PainterClass result = GetPainter();
                return result;
            }
        }

        static TcxScrollBar()
        {
            // Forces the unit class's static constructor to run so that its shared values, such as
            // EmptyRect and the tracking distances, are ready before any instance uses them.
            RuntimeHelpers.RunClassConstructor(typeof(Units.cxScrollBar).TypeHandle);
        }

        /// <summary>
        /// Reads the cursor from the screen rather than from a message, because the timer tick
        /// carries no mouse coordinates. It converts the point to client space before hit-testing
        /// against the pressed part.
        /// </summary>
        static bool PtInPressedPart([In] TcxScrollBar Self)
        {
            bool result;
            TPoint P;
            Windows.GetCursorPos(out P);
            result = Self.GetScrollBarPart(Self.ScreenToClient(P)) == Self.FState.PressedPart;
            return result;
        }

        static void MoveThumbnail([In] ref SizeHolder ASize, [In] TcxScrollBar Self, int ADeltaX, int ADeltaY)
        {
            // The thumb is rebuilt from its saved press-time corner plus the whole delta, not
            // moved from its current place, so repeated moves do not accumulate error. Page areas
            // follow, and the control repaints.
            if (Self.FKind == TScrollBarKind.sbHorizontal)
                Self.FThumbnail = Types.Bounds(Self.FSaveThumbnailPos.X, 0, ASize.ASize, Self.Height);
            else
                Self.FThumbnail = Types.Bounds(0, Self.FSaveThumbnailPos.Y, Self.Width, ASize.ASize);
            Types.OffsetRect(ref Self.FThumbnail, ADeltaX, ADeltaY);
            Self.AdjustPagesRects();
            Self.Repaint();
        }

        static TcxButtonState GetPartState([In] TcxScrollBar Self, TcxScrollBarPart APart)
        {
            TcxButtonState result;
            // A disabled bar draws every part as disabled. The thumb gets hot or pressed looks
            // only when the painter hot-tracks buttons; otherwise it is always normal.
            if (!Self.Enabled)
                result = TcxButtonState.cxbsDisabled;
            else if ((APart != TcxScrollBarPart.sbpThumbnail) || ((APart == TcxScrollBarPart.sbpThumbnail) && Self.Painter.IsButtonHotTrack()))
            {
                // While something is pressed, only the pressed part still under the cursor draws
                // as pressed, and every other part is normal. With nothing pressed, the part under
                // the cursor draws hot, except at design time.
                if (Self.FState.PressedPart != TcxScrollBarPart.sbpNone)
                {
                    if (APart == Self.FState.PressedPart && APart == Self.FState.HotPart)
                        result = TcxButtonState.cxbsPressed;
                    else
                        result = TcxButtonState.cxbsNormal;
                }
                else if (APart == Self.FState.HotPart && (TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) == 0)
                    result = TcxButtonState.cxbsHot;
                else
                    result = TcxButtonState.cxbsNormal;
            }
            else
                result = TcxButtonState.cxbsNormal;
            return result;
        }

        /// <summary>
        /// Limits APos to Min..Max, read through the properties.
        /// </summary>
        static void ClampPosition([In] TcxScrollBar Self, ref int APos)
        {
            if (APos < Self.Min)
                APos = Self.Min;
            if (APos > Self.Max)
                APos = Self.Max;
        }

        /// <summary>
        /// Defaults: horizontal, 121 pixels wide, system scroll-bar height, range 0..100, position
        /// 0, both change steps 1, PageSize 0 (fixed thumb), and the timer off at 400 ms.
        /// </summary>
        public TcxScrollBar(Component AOwner) : base(AOwner)
        {
            // The bitmap and its canvas are created before Width and Height are assigned, because
            // SetBounds resizes the bitmap.
            FBitmap = new TBitmap();
            FBitmap.PixelFormat = TPixelFormat.pfDevice;
            FCanvas = new TcxCanvas(FBitmap.Canvas);
            FLookAndFeel = new TcxLookAndFeel(this);
            FLookAndFeel.set_OnChanged(LookAndFeelChanged);
            Width = 121;
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csOpaque;

            FKind = TScrollBarKind.sbHorizontal;
            Height = Units.cxScrollBar.GetScrollBarSize().cy;
            FThemeChangedNotificator = new TdxThemeChangedNotificator();
            FThemeChangedNotificator.OnThemeChanged = ThemeChanged;
            FPosition = 0;
            FMin = 0;
            FMax = 100;
            FSmallChange = (TScrollBarInc)1;
            FLargeChange = (TScrollBarInc)1;
            // The timer is created without an owner, so Destroy frees it explicitly.
            FTimer = new TcxTimer(null);
            (FTimer as TcxTimer).Enabled = false;
            (FTimer as TcxTimer).Interval = 400;
            (FTimer as TcxTimer).set_OnTimer(OnTimer);
            // The minimum thumb size must be known before the first full layout, since the
            // proportional thumb branch compares against it.
            CalcMinThumnailSize();
            CalculateRects();
        }

        public override void Destroy()
        {
            // The Disposed_ flag makes repeated calls do nothing. Owned helpers are freed and
            // their fields set to null before the base teardown.
            if (!Disposed_)
            {
                Object TempObj = FTimer;
                SysUtils.FreeAndNil(ref TempObj);
                FTimer = TempObj as Component;
                Object TempObj1 = FThemeChangedNotificator;
                SysUtils.FreeAndNil(ref TempObj1);
                FThemeChangedNotificator = TempObj1 as TdxThemeChangedNotificator;
                Object TempObj2 = FLookAndFeel;
                SysUtils.FreeAndNil(ref TempObj2);
                FLookAndFeel = TempObj2 as TcxLookAndFeel;
                Object TempObj3 = FCanvas;
                SysUtils.FreeAndNil(ref TempObj3);
                FCanvas = TempObj3 as TcxCanvas;
                Object TempObj4 = FBitmap;
                SysUtils.FreeAndNil(ref TempObj4);
                FBitmap = TempObj4 as TBitmap;
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            int Temp;
            // The bitmap and layout are refreshed whenever any bound changes, including a pure
            // move, but only for a positive width and height. A zero-size bar keeps its old bitmap
            // and rectangles.
            if ((ALeft == Left) && (ATop == Top) && (AWidth == Width) && (AHeight == Height))
                Temp = 0;
            else
                Temp = 1;
            bool SizeChanged = Temp != 0;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (SizeChanged && (AWidth > 0) && (AHeight > 0))
            {
                FBitmap.Width = AWidth;
                FBitmap.Height = AHeight;
                CalculateRects();
            }
        }

        /// <summary>
        /// Central setter for range, page and position. Every property path, SetParams and drag
        /// restores end here. It validates, clamps, stores, recalculates the thumb, optionally
        /// repaints and raises Change when the position moves.
        /// </summary>
        public void SetScrollParams(int AMin, int AMax, int APosition, int APageSize, [Optional, DefaultParameterValue(true)] bool ARedraw)
        {
            bool PositionChanged;
            // Rejects Max < Min, and also Max < PageSize. For example, Min 0, Max 5 and PageSize
            // 10 throws before anything is stored.
            if ((AMax < AMin) || (AMax < APageSize))
                throw new EInvalidOperation(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SScrollBarRange"));
            int Temp;
            // Redrawing is requested only when asked for and when a window handle already exists.
            if (!ARedraw || !HandleAllocated())
                Temp = 0;
            else
                Temp = 1;
            ARedraw = Temp != 0;
            // Out-of-range positions are clamped. For example, SetScrollParams(0, 50, 80, 10)
            // stores position 50.
            if (APosition < AMin)
                APosition = AMin;
            if (APosition > AMax)
                APosition = AMax;
            // When every value already matches, no field changes and the repaint is skipped, but
            // the thumb is still recalculated below.
            if ((Min != AMin) || (Max != AMax) || (FPageSize != APageSize) || (Position != APosition))
            {
                FMin = AMin;
                FMax = AMax;
                FPageSize = APageSize;
            }
            else
                ARedraw = false;
            // Compared before FPosition is written, so PositionChanged reflects the old value.
            PositionChanged = Position != APosition;
            if (PositionChanged)
            {
                // A new position also turns Enabled on. CMEnabledChanged then relays out the bar.
                Enabled = true;
                FPosition = APosition;
                CalculateThumbnailRect();
                if (ARedraw)
                    Repaint();
                Change();
            }
            else
            {
                CalculateThumbnailRect();
                if (ARedraw)
                    Repaint();
            }
        }

        /// <summary>
        /// Same as SetScrollParams with the current PageSize and redraw on. The argument order here
        /// puts position first.
        /// </summary>
        public void SetParams(int APosition, int AMin, int AMax)
        {
            SetScrollParams(AMin, AMax, APosition, FPageSize, true);
        }

        /// <summary>
        /// Align, Anchors, Constraints, Ctl3D, drag settings, hints, PopupMenu, Visible and Enabled
        /// are only re-exposed from the base control without extra logic.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TAlign Align
        {
            get
            {
                TAlign result = new TAlign();
                result = base.Align;
                return result;
            }

            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// Anchors, Ctl3D, Enabled, ShowHint and Visible are exposed as paired get_, set_ and
        /// stored_ methods that forward to the base members.
        /// </summary>
        public TAnchors get_Anchors()
        {
            TAnchors result = new TAnchors();
            result = base.Anchors;
            return result;
        }

        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            bool result = new bool();
            result = base.stored_Anchors();
            return result;
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = new TSizeConstraints();
                result = base.Constraints;
                return result;
            }

            set
            {
                base.Constraints = value;
            }
        }

        public bool get_Ctl3D()
        {
            bool result = new bool();
            result = base.Ctl3D;
            return result;
        }

        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            bool result = new bool();
            result = base.stored_Ctl3D();
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short)(-12))]
        public TCursor DragCursor
        {
            get
            {
                TCursor result = new TCursor();
                result = base.DragCursor;
                return result;
            }

            set
            {
                base.DragCursor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind result = new TDragKind();
                result = base.DragKind;
                return result;
            }

            set
            {
                base.DragKind = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode result = new TDragMode();
                result = base.DragMode;
                return result;
            }

            set
            {
                base.DragMode = value;
            }
        }

        public bool get_Enabled()
        {
            bool result = new bool();
            result = base.Enabled;
            return result;
        }

        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            bool result = new bool();
            result = base.stored_Enabled();
            return result;
        }

        /// <summary>
        /// Setting Kind goes through SetKind, which swaps the dimensions outside loading.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TScrollBarKind Kind
        {
            get
            {
                TScrollBarKind result = FKind;
                return result;
            }

            set
            {
                SetKind(value);
            }
        }

        /// <summary>
        /// LargeChange and SmallChange only store the step. They take effect at the next page or
        /// line scroll in InternalScroll.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)1)]
        public TScrollBarInc LargeChange
        {
            get
            {
                TScrollBarInc result = new TScrollBarInc();
                result = FLargeChange;
                return result;
            }

            set
            {
                FLargeChange = value;
            }
        }

        /// <summary>
        /// The setter copies settings into the owned instance through SetLookAndFeel; it never
        /// replaces the instance.
        /// </summary>
        [Browsable(true)]
        public TcxLookAndFeel LookAndFeel
        {
            get
            {
                TcxLookAndFeel result = FLookAndFeel;
                return result;
            }

            set
            {
                SetLookAndFeel(value);
            }
        }

        /// <summary>
        /// Max, Min, PageSize and Position setters all go through SetScrollParams and can throw
        /// when the resulting range is invalid, so changing Min and Max one at a time must keep Max
        /// ≥ Min at each step.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((100))]
        public int Max
        {
            get
            {
                int result = new int();
                result = FMax;
                return result;
            }

            set
            {
                SetMax(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((0))]
        public int Min
        {
            get
            {
                int result = new int();
                result = FMin;
                return result;
            }

            set
            {
                SetMin(value);
            }
        }

        [Browsable(true)]
        public int PageSize
        {
            get
            {
                int result = new int();
                result = FPageSize;
                return result;
            }

            set
            {
                SetPageSize(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool ParentCtl3D
        {
            get
            {
                bool result = new bool();
                result = base.ParentCtl3D;
                return result;
            }

            set
            {
                base.ParentCtl3D = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool ParentShowHint
        {
            get
            {
                bool result = new bool();
                result = base.ParentShowHint;
                return result;
            }

            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = base.PopupMenu;
                return result;
            }

            set
            {
                base.PopupMenu = value;
            }
        }

        /// <summary>
        /// Writes are clamped into Min..Max and raise OnChange when the stored value changes.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((0))]
        public int Position
        {
            get
            {
                int result = new int();
                result = FPosition;
                return result;
            }

            set
            {
                SetPosition(value);
            }
        }

        public bool get_ShowHint()
        {
            bool result = new bool();
            result = base.ShowHint;
            return result;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            bool result = new bool();
            result = base.stored_ShowHint();
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short)1)]
        public TScrollBarInc SmallChange
        {
            get
            {
                TScrollBarInc result = new TScrollBarInc();
                result = FSmallChange;
                return result;
            }

            set
            {
                FSmallChange = value;
            }
        }

        /// <summary>
        /// Read only by MouseMove during thumb drags.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool UnlimitedTracking
        {
            get
            {
                bool result = new bool();
                result = FUnlimitedTracking;
                return result;
            }

            set
            {
                FUnlimitedTracking = value;
            }
        }

        public bool get_Visible()
        {
            bool result = new bool();
            result = base.Visible;
            return result;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            bool result = new bool();
            result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Event accessors lock on the instance and forward to base events or to the stored handler
        /// fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.OnContextPopup;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            TNotifyEvent result = FOnChange;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// Holds a single handler: add replaces any previous one, and remove clears it whatever
        /// handler is passed.
        /// </summary>
        public event TNotifyEvent OnChange { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnChange(value); } remove { set_OnChange(null); } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.OnDragDrop;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.OnDragOver;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = base.OnEndDock;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.OnEndDrag;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.OnEnter;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.OnExit;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            TKeyEvent result = base.OnKeyDown;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent result = base.OnKeyPress;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            TKeyEvent result = base.OnKeyUp;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TScrollEvent get_OnScroll()
        {
            TScrollEvent result = FOnScroll;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnScroll(TScrollEvent Value)
        {
            FOnScroll = Value;
        }

        /// <summary>
        /// Like OnChange, it keeps one handler. It is called from Scroll with a position the
        /// handler may modify.
        /// </summary>
        public event TScrollEvent OnScroll { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnScroll(value); } remove { set_OnScroll(null); } }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = base.OnStartDock;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = base.OnStartDrag;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }
    }
}
