/*
 * Office 11-style look-and-feel painter built on the ultra-flat painter. Colours come from
 * dxOffice11 unit values, and many defaults are defined through other virtual colour methods, so
 * overriding one method shifts every method that calls it. Headers and footers are painted by
 * DrawContent: a solid top colour, a thin gradient strip at the bottom of headers, optional text,
 * then a selection strip when the state is 2. Buttons are framed in a state colour and filled.
 * Scroll bars go to the WinXP painter when themes are available and to the standard painter
 * otherwise. Scheduler navigator buttons always go to the WinXP painter.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using dxThemeManager;
namespace cxLookAndFeelPainters {
    using cxLookAndFeels;
    using cxGraphics;
    [Borland.Delphi.TUnitName("cxLookAndFeelPainters")]
    public partial class TcxOffice11LookAndFeelPainter : TcxUltraFlatLookAndFeelPainter {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class Office11PainterFactory : TcxUltraFlatLookAndFeelPainter.PainterDescriptor {
            /// <summary>The metaclass singleton; every reader uses this one name.</summary>
            public static new Office11PainterFactory Instance;
            /// <summary>
            /// Sets the ultra-flat painter's factory as the class parent, so the metaclass chain
            /// matches the painter inheritance.
            /// </summary>
            public Office11PainterFactory() : base() {
              FInstanceTypeHandle = typeof(TcxOffice11LookAndFeelPainter).TypeHandle;
              FClassParent = TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance;
            }
            static Office11PainterFactory() {
              Instance = new TcxOffice11LookAndFeelPainter.Office11PainterFactory();
              // Runs the painter class's static constructor once Instance is set, so its
              // initialisation is done before painters are created.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxOffice11LookAndFeelPainter).TypeHandle);
            }
            public override Object CreateInstance() {
               return new TcxOffice11LookAndFeelPainter();
            }

            /// <summary>
            /// A background callback that returns true replaces the fill, but text and the
            /// selection strip are still drawn.
            /// </summary>
            protected internal override void DrawContent(TcxCanvas ACanvas, [In] TRect ABounds, [In] TRect ATextAreaBounds, int AState, TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, TFont AFont, TColor ATextColor, TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground, [DefaultParameterValue(false)] bool AIsFooter ) {
                TColor ATopColor;
                TColor ABottomColor;
                if ((AOnDrawBackground == null) || ! AOnDrawBackground(ACanvas, ABounds)) {
                    // In state 2 both fill colours are the same toolbar colour, so the bottom
                    // gradient paints as a flat band.
                    if (AState == 2) {
                        ATopColor = dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor1;
                        ABottomColor = dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor1;
                    } else {
                        ATopColor = HeaderTopColor();
                        ABottomColor = HeaderBottomColor();
                    }
                    if (AIsFooter) {
                        dxOffice11.Units.dxOffice11.FillRectByColor(ACanvas.Handle, Types.Rect(ABounds.Left, ABounds.Top, ABounds.Right, ABounds.Bottom), ATopColor);
                    } else {
                        // Worked case: Top 0 and Bottom 20 give a solid fill over rows 0 to 17 and
                        // a gradient over rows 16 to 20. The gradient begins one row above where
                        // the solid fill ends, so the two overlap by one row.
                        dxOffice11.Units.dxOffice11.FillRectByColor(ACanvas.Handle, Types.Rect(ABounds.Left, ABounds.Top, ABounds.Right, ABounds.Bottom - 3), ATopColor);
                        dxOffice11.Units.dxOffice11.FillGradientRect(ACanvas.Handle, Types.Rect(ABounds.Left, ABounds.Bottom - 4, ABounds.Right, ABounds.Bottom), ATopColor, ABottomColor, false);
                    }
                }
                // Null and empty text both skip all text drawing.
                if (!string.IsNullOrEmpty(AText)) {
                    // A clear brush keeps DrawTexT from painting a background box behind the
                    // glyphs.
                    ACanvas.Brush.Style = TBrushStyle.bsClear;
                    // The Font setter copies AFont's attributes, so the colour change on the next
                    // line leaves the caller's font unchanged.
                    ACanvas.Font = AFont;
                    ACanvas.Font.Color = ATextColor;
                    // The draw flags are the OR of four table lookups: the horizontal and vertical
                    // alignment tables indexed by enum value, and the multi-line and end-ellipsis
                    // tables indexed by 0 or 1.
                    ACanvas.DrawTexT(AText, ATextAreaBounds, TextDrawFlags.AlignmentsHorz[(byte)AAlignmentHorz] | TextDrawFlags.AlignmentsVert[(byte)AAlignmentVert] | TextDrawFlags.MultiLines[AMultiLine ? 1 : 0] | TextDrawFlags.ShowEndEllipsises[AShowEndEllipsis ? 1 : 0], true);
                    // Resets the brush to solid, not to whatever style it had on entry.
                    ACanvas.Brush.Style = TBrushStyle.bsSolid;
                }
                if (AState == 2) {
                    // The strip extends one pixel left of the bounds and one pixel below them.
                    // With Bottom 20 it covers rows 18 to 21.
                    dxOffice11.Units.dxOffice11.FillGradientRect(ACanvas.Handle, Types.Rect(ABounds.Left - 1, ABounds.Bottom - 2, ABounds.Right, ABounds.Bottom + 1), dxOffice11.Units.dxOffice11.dxOffice11SelectedColor1, dxOffice11.Units.dxOffice11.dxOffice11SelectedColor2, false);
                }
            }

            protected internal virtual TColor HeaderBottomColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor2;
                return Result;
            }

            protected internal virtual TColor HeaderDarkEdgeColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11BarSeparatorColor1;
                return Result;
            }

            protected internal virtual TColor HeaderHighlightEdgeColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11BarSeparatorColor2;
                return Result;
            }

            protected internal virtual TColor HeaderTopColor() {
                TColor Result;
                // The header top colour is a blend of the two toolbar colours. DefaultHeaderColor
                // and the non-selected DrawContent fill both use it.
                Result = dxOffice11.Units.dxOffice11.GetMiddleRGB(dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor1, dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor2, 50);
                return Result;
            }

            /// <summary>
            /// Normal buttons get the header's dark edge colour; every other state gets the
            /// selected border colour.
            /// </summary>
            protected internal override TColor FilterDropDownButtonBorderColor(TcxButtonState AState) {
                TColor Result;
                if (AState == TcxButtonState.cxbsNormal) {
                    Result = HeaderDarkEdgeColor();
                } else {
                    Result = dxOffice11.Units.dxOffice11.dxOffice11SelectedBorderColor;
                }
                return Result;
            }

            protected internal override TColor TabBorderHighlightColor() {
                TColor Result;
                Result = HeaderDarkEdgeColor();
                return Result;
            }

            /// <summary>
            /// Keeps the inherited dark colour, while the highlight colour above is replaced by the
            /// header dark edge.
            /// </summary>
            protected internal override TColor TabBorderDarkColor() {
                TColor Result;
                Result = base.TabBorderDarkColor();
                return Result;
            }

            public override TcxLookAndFeelStyle LookAndFeelStyle() {
                TcxLookAndFeelStyle Result;
                Result = TcxLookAndFeelStyle.lfsOffice11;
                return Result;
            }

            public override TColor DefaultDateNavigatorHeaderColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11DockColor1;
                return Result;
            }

            public override TColor DefaultDateNavigatorSelectionColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11DayNavigatorSelectedColor;
                return Result;
            }

            public override TColor DefaultDateNavigatorSelectionTextColor() {
                TColor Result;
                Result = TColor.clWindowText;
                return Result;
            }

            public override TColor DefaultFilterBoxColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11BarFloatingBorderColor1;
                return Result;
            }

            public override TColor DefaultFilterBoxTextColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11BarFloatingCaptionTextColor1;
                return Result;
            }

            public override TColor DefaultFooterColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11DockColor1;
                return Result;
            }

            /// <summary>
            /// Defined through DefaultHeaderTextColor, so footer text follows any override of the
            /// header text colour.
            /// </summary>
            public override TColor DefaultFooterTextColor() {
                TColor Result;
                Result = DefaultHeaderTextColor();
                return Result;
            }

            public override TColor DefaultGroupColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11GroupColor;
                return Result;
            }

            public override TColor DefaultGroupByBoxColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11InPlaceSubItemColor;
                return Result;
            }

            public override TColor DefaultGroupByBoxTextColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11ToolbarsColor1;
                return Result;
            }

            public override TColor DefaultHeaderColor() {
                TColor Result;
                Result = HeaderTopColor();
                return Result;
            }

            /// <summary>
            /// Defined as the group-by box colour, so both change together.
            /// </summary>
            public override TColor DefaultHeaderBackgroundColor() {
                TColor Result;
                Result = DefaultGroupByBoxColor();
                return Result;
            }

            public override TColor DefaultSchedulerBorderColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11OutlookBorderColor;
                return Result;
            }

            public override TColor DefaultSchedulerControlColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11OutlookControlColor;
                return Result;
            }

            public override TColor DefaultTabColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11DockColor2;
                return Result;
            }

            public override TColor DefaultTabsBackgroundColor() {
                TColor Result;
                // Tab strip background and tab colour are the same value.
                Result = DefaultTabColor();
                return Result;
            }

            public override TColor DefaultTimeGridMinorScaleColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11DockColor1;
                return Result;
            }

            public override TColor DefaultTimeGridSelectionBarColor() {
                TColor Result;
                // The selection bar takes the scheduler control colour.
                Result = DefaultSchedulerControlColor();
                return Result;
            }

            public override TColor BorderHighlightColor() {
                TColor Result;
                Result = dxOffice11.Units.dxOffice11.dxOffice11SelectedBorderColor;
                return Result;
            }

            public override void DrawBorder(TcxCanvas ACanvas, TRect R) {
                ACanvas.FrameRect(R, dxOffice11.Units.dxOffice11.dxOffice11ControlBorderColor, 1, TcxBorders.bTop | TcxBorders.bLeft | TcxBorders.bBottom | TcxBorders.bRight, false);
            }

            /// <summary>
            /// Any state without its own case, including normal and default, falls to the dock
            /// colour.
            /// </summary>
            public override TColor ButtonColor(TcxButtonState AState) {
                TColor Result;
                switch (AState) {
                    case TcxButtonState.cxbsHot :
                        Result = dxOffice11.Units.dxOffice11.dxOffice11SelectedColor1;
                        break;
                    case TcxButtonState.cxbsPressed :
                        Result = dxOffice11.Units.dxOffice11.dxOffice11SelectedDownColor1;
                        break;
                    case TcxButtonState.cxbsDisabled :
                        Result = TColor.clBtnFace;
                        break;
                    default :
                        Result = dxOffice11.Units.dxOffice11.dxOffice11DockColor1;
                        break;
                }
                return Result;
            }

            public override TColor ButtonSymbolColor(TcxButtonState AState, [DefaultParameterValue(TColor.clDefault)] TColor ADefaultColor ) {
                TColor Result;
                // A pressed button uses highlight text only outside the standard XP colour scheme;
                // a pressed button under that scheme uses the enabled text colour.
                if ((AState == TcxButtonState.cxbsPressed) && ! dxOffice11.Units.dxOffice11.IsXPStandardScheme()) {
                    Result = TColor.clHighlightText;
                } else {
                    if (AState == TcxButtonState.cxbsDisabled) {
                        Result = dxOffice11.Units.dxOffice11.dxOffice11TextDisabledColor;
                    } else {
                        Result = dxOffice11.Units.dxOffice11.dxOffice11TextEnabledColor;
                    }
                }
                return Result;
            }

            public override void DrawButtonBorder(TcxCanvas ACanvas, TRect R, TcxButtonState AState) {
                ButtonStateArgs Args;
                Args.AState = AState;
                // Default-state buttons keep the inherited border; every other state gets a
                // one-pixel frame in the colour GetButtonBorderColor returns for the state carried
                // in Args.
                if (Args.AState == TcxButtonState.cxbsDefault) {
                    base.DrawButtonBorder(ACanvas, R, Args.AState);
                } else {
                    ACanvas.FrameRect(R, TcxOffice11LookAndFeelPainter.GetButtonBorderColor(ref Args), 1, TcxBorders.bTop | TcxBorders.bLeft | TcxBorders.bBottom | TcxBorders.bRight, false);
                }
            }

            public override void DrawExpandButton(TcxCanvas ACanvas, [In] TRect R, bool AExpanded, [DefaultParameterValue(TColor.clDefault)] TColor AColor ) {
                TBitmap B;
                TColor ABackgroundColor;
                if (AExpanded) {
                    B = dxOffice11.Units.dxOffice11.dxOffice11ExpandButtonBitmap1;
                } else {
                    B = dxOffice11.Units.dxOffice11.dxOffice11ExpandButtonBitmap2;
                }
                // Blends the first expand-button colour with the pixel already on the target
                // canvas at R's top-left. The result is written into the bitmap's (0, 0) pixel so
                // that corner blends with the background.
                ABackgroundColor = dxOffice11.Units.dxOffice11.GetMiddleRGB(dxOffice11.Units.dxOffice11.dxOffice11ExpandButtonColor1, ACanvas.Canvas.get_Pixels(R.Left, R.Top), 25);
                B.Canvas.set_Pixels(0, 0, ABackgroundColor);
                // The bottom-right canvas pixel is mixed with the second expand-button colour. The
                // result is written into the other three corners at (10, 10), (0, 10) and (10, 0),
                // the corners of the 11-pixel square that ExpandButtonSize reports.
                ABackgroundColor = dxOffice11.Units.dxOffice11.GetMiddleRGB(dxOffice11.Units.dxOffice11.dxOffice11ExpandButtonColor2, ACanvas.Canvas.get_Pixels(R.Right - 1, R.Bottom - 1), 25);
                B.Canvas.set_Pixels(10, 10, ABackgroundColor);
                B.Canvas.set_Pixels(0, 10, ABackgroundColor);
                B.Canvas.set_Pixels(10, 0, ABackgroundColor);
                // The bitmap is drawn at R's top-left without scaling, so only the bitmap's own
                // size is painted whatever R's size is.
                ACanvas.Draw(R.Left, R.Top, B);
            }

            public override bool DrawExpandButtonFirst() {
                bool Result = false;
                return Result;
            }

            public override void DrawSmallExpandButton(TcxCanvas ACanvas, TRect R, bool AExpanded, TColor ABorderColor, [DefaultParameterValue(TColor.clDefault)] TColor AColor ) {
                // ABorderColor is not used; small and large expand buttons are drawn the same way
                // and have the same size.
                DrawExpandButton(ACanvas, R, AExpanded, AColor);
            }

            public override int ExpandButtonSize() {
                int Result = 11;
                return Result;
            }

            public override int SmallExpandButtonSize() {
                int Result;
                Result = ExpandButtonSize();
                return Result;
            }

            public override TColor CheckButtonColor(TcxButtonState AState) {
                TColor Result;
                // States whose enum value lies from cxbsHot to cxbsDisabled inclusive take
                // ButtonColor; any other state uses the inherited colour.
                if ((AState >= TcxButtonState.cxbsHot) && (AState <= TcxButtonState.cxbsDisabled)) {
                    Result = ButtonColor(AState);
                } else {
                    Result = base.CheckButtonColor(AState);
                }
                return Result;
            }

            public override void DrawFilterDropDownButton(TcxCanvas ACanvas, TRect R, TcxButtonState AState, bool AIsFilterActive) {
                FilterActiveButtonState ButtonState;
                ButtonState.AIsFilterActive = AIsFilterActive;
                ButtonState.AState = AState;
                ACanvas.FrameRect(R, FilterDropDownButtonBorderColor(ButtonState.AState), 1, TcxBorders.bTop | TcxBorders.bLeft | TcxBorders.bBottom | TcxBorders.bRight, false);
                // The fill is inset one pixel inside the frame. Example: bounds 0 to 16 become 1
                // to 15, so the border stays visible.
                Windows.InflateRect(ref R, -1, -1);
                ACanvas.Brush.Color = ButtonColor(ButtonState.AState);
                ACanvas.FillRect(R, null, false);
                // The arrow colour depends on both the button state and whether the filter is
                // active, which travel together in ButtonState.
                DrawButtonArrow(ACanvas, R, TcxOffice11LookAndFeelPainter.GetFilterButtonArrowColor(this, ref ButtonState));
            }

            public override void DrawHeader(TcxCanvas ACanvas, [In] TRect ABounds, [In] TRect ATextAreaBounds, TcxNeighbors ANeighbors, TcxBorders ABorders, TcxButtonState AState, TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, TFont AFont, TColor ATextColor, TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground, [DefaultParameterValue(false)] bool AIsLast ) {
                // Passes null as the background callback, so any AOnDrawBackground given to this
                // method is not used.
                base.DrawHeader(ACanvas, ABounds, ATextAreaBounds, ANeighbors, ABorders, AState, AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, null, AIsLast);
            }

            public override void DrawHeaderControlSection(TcxCanvas ACanvas, [In] TRect ABounds, [In] TRect ATextAreaBounds, TcxNeighbors ANeighbors, TcxBorders ABorders, TcxButtonState AState, TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, TFont AFont, TColor ATextColor, TColor ABkColor ) {
                DrawHeader(ACanvas, ABounds, ATextAreaBounds, ANeighbors, ABorders, AState, AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, null, false);
                if (AState == TcxButtonState.cxbsPressed) {
                    // The pressed overlay is drawn after the full header, on top of it.
                    DrawHeaderPressed(ACanvas, ABounds);
                }
            }

            public override void DrawSortingMark(TcxCanvas ACanvas, [In] TRect R, bool AAscendingSorting) {
                TcxCustomLookAndFeelPainter.DrawSortingArrow(this, ACanvas, R, HeaderDarkEdgeColor(), HeaderHighlightEdgeColor(), AAscendingSorting);
            }

            public override TcxBorders HeaderBorders(TcxNeighbors ANeighbors) {
                // All four borders whatever the neighbours, so adjacent headers each draw their
                // own edges.
                TcxBorders Result = TcxBorders.bTop | TcxBorders.bLeft | TcxBorders.bBottom | TcxBorders.bRight;
                return Result;
            }

            public override int HeaderBorderSize() {
                int Result = 1;
                return Result;
            }

            public override bool IsHeaderHotTrack() {
                bool Result = true;
                return Result;
            }

            public override TColor FooterSeparatorColor() {
                TColor Result;
                Result = HeaderDarkEdgeColor();
                return Result;
            }

            public override void DrawScrollBarPart(TcxCanvas ACanvas, bool AHorizontal, TRect R, TcxScrollBarPart APart, TcxButtonState AState) {
                // Checked on every call, so switching visual styles takes effect on the next paint
                // without re-creating the painter.
                if (dxThemeManager.Units.dxThemeManager.AreVisualStylesAvailable(TdxThemedObjectTypes.totScrollBar)) {
                    TcxWinXPLookAndFeelPainter.WinXPPainterClassInfo.Instance.DrawScrollBarPart(ACanvas, AHorizontal, R, APart, AState);
                } else {
                    TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance.DrawScrollBarPart(ACanvas, AHorizontal, R, APart, AState);
                }
            }

            public override void DrawMonthHeader(TcxCanvas ACanvas, [In] TRect ABounds, [In] string AText, TcxNeighbors ANeighbors, [In] TcxViewParams AViewParams, TcxHeaderArrows AArrows, int ASideWidth, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground ) {
                TRect B;
                B = ABounds;
                // Background and text use bounds inset by one pixel; the arrows below still use
                // the full ABounds.
                Windows.InflateRect(ref B, -1, -1);
                if ((AOnDrawBackground == null) || ! AOnDrawBackground(ACanvas, B)) {
                    ACanvas.FillRect(B, AViewParams, TcxBorders.bNone, TColor.clDefault, 1, false);
                }
                if (!string.IsNullOrEmpty(AText)) {
                    ACanvas.Brush.Style = TBrushStyle.bsClear;
                    ACanvas.Font = AViewParams.Font;
                    ACanvas.Font.Color = AViewParams.TextColor;
                    // A fixed text-format flag set: centred, single line. This call ignores the
                    // alignment options used for headers.
                    ACanvas.DrawTexT(AText, B, cxGraphics.Units.cxGraphics.cxAlignCenter | cxGraphics.Units.cxGraphics.cxSingleLine, true);
                    ACanvas.Brush.Style = TBrushStyle.bsSolid;
                }
                // The arrows are always drawn in clWindowText, whatever the view params' text
                // colour.
                TcxCustomLookAndFeelPainter.DrawMonthHeaderArrows(this, ACanvas, ABounds, AArrows, ASideWidth, TColor.clWindowText);
            }

            public override void DrawSchedulerNavigatorButton(TcxCanvas ACanvas, TRect R, TcxButtonState AState) {
                // Always uses the WinXP painter, with no check for visual styles, unlike
                // DrawScrollBarPart.
                TcxWinXPLookAndFeelPainter.WinXPPainterClassInfo.Instance.DrawSchedulerNavigatorButton(ACanvas, R, AState);
            }

            public override void DrawSchedulerBorder(TcxCanvas ACanvas, TRect R) {
                // Uses DefaultSchedulerBorderColor, so an override of that colour also changes
                // this frame.
                ACanvas.FrameRect(R, DefaultSchedulerBorderColor(), 1, TcxBorders.bTop | TcxBorders.bLeft | TcxBorders.bBottom | TcxBorders.bRight, false);
            }
        }
        #endregion
    } // TcxOffice11LookAndFeelPainter
}
