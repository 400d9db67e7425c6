/*
 * Supplies the painting rules for the ultra-flat look-and-feel style through the nested
 * descriptor. These rules are fixed colors, border widths and offsets, plus routines that frame
 * and fill rectangles on a TcxCanvas for buttons, button groups, headers, footers, tabs, scroll
 * bars, expand buttons and scheduler parts. The static constructor builds the single Instance,
 * links it to the base descriptor's Instance and then forces the outer painter's class constructor
 * to run. Many drawing routines call the descriptor's own virtual queries, such as ButtonColor,
 * BorderHighlightColor, TabBorderSize and DefaultSchedulerBorderColor, so overriding one of these
 * also changes what those routines paint. CreateInstance returns a new
 * TcxUltraFlatLookAndFeelPainter.
 */
namespace cxLookAndFeelPainters {
    [Borland.Delphi.TUnitNameAttribute("cxLookAndFeelPainters")]
    public partial class TcxUltraFlatLookAndFeelPainter : TcxCustomLookAndFeelPainter {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class PainterDescriptor : TcxCustomLookAndFeelPainter.PainterClass {
            /// <summary>The metaclass singleton; every reader uses this one name.</summary>
            public static new PainterDescriptor Instance;
            /// <summary>
            /// Records the outer painter type's handle and makes the base descriptor's Instance the
            /// parent, so lookups that are not overridden here fall through to that descriptor.
            /// </summary>
            public PainterDescriptor() {
                FInstanceTypeHandle = typeof(TcxUltraFlatLookAndFeelPainter).TypeHandle;
                FClassParent = TcxCustomLookAndFeelPainter.PainterClass.Instance;
            }
            static PainterDescriptor() {
                // Instance is assigned before the outer class constructor is forced to run, so
                // code in that constructor that reads PainterDescriptor.Instance already finds it
                // set.
                Instance = new TcxUltraFlatLookAndFeelPainter.PainterDescriptor();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxUltraFlatLookAndFeelPainter).TypeHandle);
            }
            /// <summary>
            /// Only the normal state gets the shadow color; every other state, including hot,
            /// pressed and disabled, gets the highlight color. DrawFilterDropDownButton uses this
            /// for its frame.
            /// </summary>
            protected internal virtual Borland.Vcl.TColor FilterDropDownButtonBorderColor(TcxButtonState AState) {
                Borland.Vcl.TColor Result;
                if (AState == TcxButtonState.cxbsNormal) {
                    Result = Borland.Vcl.TColor.clBtnShadow;
                } else {
                    Result = Borland.Vcl.TColor.clHighlight;
                }

                return Result;
            }

            /// <summary>
            /// Used by DrawTabBorder for edges other than the dark one, and twice by DrawTabsRoot,
            /// which frames the tab area in this single color.
            /// </summary>
            protected internal virtual Borland.Vcl.TColor TabBorderHighlightColor() {
                Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
                return Result;
            }

            /// <summary>
            /// Used by DrawTabBorder for the bottom edge of vertical tabs and the right edge of
            /// horizontal tabs.
            /// </summary>
            protected internal virtual Borland.Vcl.TColor TabBorderDarkColor() {
                Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
                return Result;
            }

            public override TcxLookAndFeelStyle LookAndFeelStyle() {
                TcxLookAndFeelStyle Result = TcxLookAndFeelStyle.lfsUltraFlat;
                return Result;
            }

            public override Borland.Vcl.TColor DefaultSchedulerBorderColor() {
                Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
                return Result;
            }

            /// <summary>
            /// Colors the separator strips between active buttons in DrawButtonInGroup and the
            /// frame of a selected group in DrawButtonGroupBorder.
            /// </summary>
            public virtual Borland.Vcl.TColor BorderHighlightColor() {
                Borland.Vcl.TColor Result = Borland.Vcl.TColor.clHighlight;
                return Result;
            }

            public override int BorderSize() {
                int Result = 1;
                return Result;
            }

            /// <summary>
            /// Draws one 1-pixel frame on all four sides, which matches the width of 1 that
            /// BorderSize reports.
            /// </summary>
            public override void DrawBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R) {
                ACanvas.FrameRect(R, Borland.Vcl.TColor.clBtnShadow, 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
            }

            /// <summary>
            /// The default state reports 2 because DrawButtonBorder draws two nested 1-pixel frames
            /// for it; every other state gets a single frame.
            /// </summary>
            public override int ButtonBorderSize([System.Runtime.InteropServices.DefaultParameterValue(
                TcxButtonState.cxbsNormal)] TcxButtonState AState) {
                int Result;
                if (AState == TcxButtonState.cxbsDefault) {
                    Result = 2;
                } else {
                    Result = 1;
                }

                return Result;
            }

            /// <summary>
            /// Hot and pressed buttons get the light selection colors from cxGraphics, with pressed
            /// using the darker "downed" variant. All other states use the base painter's color, so
            /// normal and disabled buttons look the same as in the base style.
            /// </summary>
            public override Borland.Vcl.TColor ButtonColor(TcxButtonState AState) {
                Borland.Vcl.TColor Result;
                switch (AState) {
                case TcxButtonState.cxbsHot:
                    Result = cxGraphics.Units.cxGraphics.GetLightSelColor();
                    break;
                case TcxButtonState.cxbsPressed:
                    Result = cxGraphics.Units.cxGraphics.GetLightDownedSelColor();
                    break;
                default:
                    Result = base.ButtonColor(AState);
                    break;
                }

                return Result;
            }

            /// <summary>
            /// Insets R by 3 pixels on each side; for example (0,0,20,10) becomes (3,3,17,7). If
            /// the inset leaves nothing, as when a side is 6 pixels or less, for example (0,0,6,10)
            /// giving (3,3,3,7), the full R is returned instead.
            /// </summary>
            public override Borland.Vcl.TRect ButtonFocusRect(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect
                R) {
                Borland.Vcl.TRect Result = R;
                Borland.Vcl.Units.Windows.InflateRect(ref Result, -3, -3);
                if (Borland.Vcl.Units.Types.IsRectEmpty(Result)) {
                    Result = R;
                }

                return Result;
            }

            /// <summary>
            /// Starts from 1 pixel left and right and 2 top and bottom, then adds 1 on the outer
            /// edge of the first and last button. With three buttons, index 0 gives (2,2,1,2),
            /// index 1 gives (1,2,1,2) and index 2 gives (1,2,2,2). A lone button, with count 1 and
            /// index 0, matches both tests and gets (2,2,2,2).
            /// </summary>
            public override Borland.Vcl.TRect ButtonGroupBorderSizes(int AButtonCount, int AButtonIndex) {
                Borland.Vcl.TRect Result = Borland.Vcl.Units.Types.Rect(1, 2, 1, 2);
                if (AButtonIndex == 0) {
                    Result.Left = Result.Left + 1;
                }

                if (AButtonIndex == AButtonCount - 1) {
                    Result.Right = Result.Right + 1;
                }

                return Result;
            }

            /// <summary>
            /// A pressed button's symbol uses the highlight text color so it stays readable over
            /// the pressed fill; other states defer to the base painter.
            /// </summary>
            public override Borland.Vcl.TColor ButtonSymbolColor(TcxButtonState AState, [System.Runtime.InteropServices.DefaultParameterValue(
                Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor ADefaultColor) {
                Borland.Vcl.TColor Result;
                if (AState == TcxButtonState.cxbsPressed) {
                    Result = Borland.Vcl.TColor.clHighlightText;
                } else {
                    Result = base.ButtonSymbolColor(AState, ADefaultColor);
                }

                return Result;
            }

            /// <summary>
            /// Returns cxbsNormal for every input, so symbols are drawn the same way whatever the
            /// button's state.
            /// </summary>
            public override TcxButtonState ButtonSymbolState(TcxButtonState AState) {
                TcxButtonState Result = TcxButtonState.cxbsNormal;
                return Result;
            }

            public override int ButtonTextOffset() {
                int Result = 2;
                return Result;
            }

            public override int ButtonTextShift() {
                int Result = 0;
                return Result;
            }

            /// <summary>
            /// The default state draws two 1-pixel clWindowFrame frames, the second inset by 1,
            /// which gives the 2-pixel border that ButtonBorderSize reports. Every other state gets
            /// one frame whose color comes from GetButtonBorderColor.
            /// </summary>
            public override void DrawButtonBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState
                 AState) {
                // The state is wrapped in a holder because GetButtonBorderColor takes it by
                // reference.
                ButtonStateHolder LState = new ButtonStateHolder();
                LState.AState = AState;
                if (LState.AState == TcxButtonState.cxbsDefault) {
                    ACanvas.FrameRect(R, Borland.Vcl.TColor.clWindowFrame, 1, cxGraphics.TcxBorders.bLeft
                        | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                        false);
                    Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
                    ACanvas.FrameRect(R, Borland.Vcl.TColor.clWindowFrame, 1, cxGraphics.TcxBorders.bLeft
                        | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                        false);
                } else {
                    ACanvas.FrameRect(R, GetButtonBorderColor(ref LState), 1, cxGraphics.TcxBorders.bLeft
                        | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                        false);
                }
            }

            /// <summary>
            /// First trims 1 pixel from the top and bottom, and from the outer left of the first
            /// button and the outer right of the last, leaving room for the group's own border. For
            /// example, with R (0,0,30,20), count 3, index 1 and a hot state, R becomes
            /// (0,1,30,19). Separators are then filled at x 0–1 and 29–30, and (1,1,29,19) gets
            /// ButtonColor.
            /// </summary>
            public override void DrawButtonInGroup(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState
                 AState, int AButtonCount, int AButtonIndex, Borland.Vcl.TColor ABackgroundColor) {
                R.Top = R.Top + 1;
                R.Bottom = R.Bottom - 1;
                if (AButtonIndex == 0) {
                    R.Left = R.Left + 1;
                }

                if (AButtonIndex == AButtonCount - 1) {
                    R.Right = R.Right - 1;
                }

                // Normal and disabled buttons are framed in the background color, so their border
                // blends in, and the fill is then inset by that 1-pixel frame.
                if (AState == TcxButtonState.cxbsNormal || AState == TcxButtonState.cxbsDisabled) {
                    ACanvas.FrameRect(R, ABackgroundColor, 1, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop
                        | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom, false);
                    Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
                } else {
                    ACanvas.Brush.Color = BorderHighlightColor();
                    // Separator strips are drawn only on sides that face a neighbouring button,
                    // never on the group's outer edges. R is narrowed past each strip so the final
                    // fill does not cover it.
                    if (AButtonIndex > 0) {
                        ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Top, R.Left + 1, R.Bottom), null, false);
                        R.Left = R.Left + 1;
                    }

                    if (AButtonIndex < AButtonCount - 1) {
                        ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Right - 1, R.Top, R.Right
                            , R.Bottom), null, false);
                        R.Right = R.Right - 1;
                    }
                }

                // Runs for every state and paints whatever area is left after the frame or
                // separators.
                ACanvas.Brush.Color = ButtonColor(AState);
                ACanvas.FillRect(R, null, false);
            }

            public override void DrawButtonGroupBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, 
                bool AInplace, bool ASelected) {
                Borland.Vcl.TColor LColor;
                // The inplace flag takes precedence, so an inplace group uses the button text
                // color even when it is selected; otherwise selection picks BorderHighlightColor
                // over the shadow color.
                if (AInplace) {
                    LColor = Borland.Vcl.TColor.clBtnText;
                } else if (ASelected) {
                    LColor = BorderHighlightColor();
                } else {
                    LColor = Borland.Vcl.TColor.clBtnShadow;
                }

                ACanvas.FrameRect(R, LColor, 1, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop
                    | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom, false);
            }

            public override void DrawExpandButton(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R, bool AExpanded, [System.Runtime.InteropServices.DefaultParameterValue(
                Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor AColor) {
                // Frames the full R in the shadow color and fills the 1-pixel-inset interior.
                // clDefault picks clBtnFace as the fill, and the cross is drawn inside in the
                // button text color.
                Borland.Vcl.TRect LRect = R;
                ACanvas.FrameRect(R, Borland.Vcl.TColor.clBtnShadow, 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
                Borland.Vcl.Units.Windows.InflateRect(ref LRect, -1, -1);
                if (AColor == Borland.Vcl.TColor.clDefault) {
                    ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnFace;
                } else {
                    ACanvas.Brush.Color = AColor;
                }

                ACanvas.FillRect(LRect, null, false);
                DrawExpandButtonCross(this, ACanvas, LRect, AExpanded, Borland.Vcl.TColor.clBtnText);
                // Removes R from the clip region after painting, so later drawing on this canvas
                // cannot paint over the finished button.
                ACanvas.ExcludeClipRect(R);
            }

            public override void DrawHeaderControlSectionBorder(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, TcxButtonState AState) {
                // Only the disabled state uses the shadow color; every other state draws the
                // requested borders in black, 1 pixel wide.
                if (AState != TcxButtonState.cxbsDisabled) {
                    ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.clBlack, Borland.Vcl.TColor.clBlack, ABorders, 
                        1);
                } else {
                    ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.clBtnShadow, Borland.Vcl.TColor.clBtnShadow, ABorders, 1);
                }
            }

            public override void DrawHeaderControlSectionContent(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect ABounds, [System.Runtime.InteropServices.In] Borland.Vcl.TRect ATextAreaBounds
                , TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert 
                AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [System.Runtime.InteropServices.In] 
                string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor
                 ABkColor) {
                // Relies on the order of the state enumeration: states before cxbsHot use the
                // caller's background, while hot and later states use ButtonColor, which gives
                // light selection colors for hot and pressed.
                if (AState < TcxButtonState.cxbsHot) {
                    ACanvas.SetBrushColor(ABkColor);
                } else {
                    ACanvas.SetBrushColor(ButtonColor(AState));
                }

                ACanvas.FillRect(ABounds, null, false);
                // Sets the font color before the text is drawn, so the text uses ATextColor and
                // not whatever color the canvas held before.
                ACanvas.Font.Color = ATextColor;
                DrawHeaderControlSectionText(ACanvas, ATextAreaBounds, AState, AAlignmentHorz, AAlignmentVert, AMultiLine, 
                    AShowEndEllipsis, AText, AFont, ATextColor);
            }

            public override int ExpandButtonSize() {
                int Result = 11;
                return Result;
            }

            public override bool IsButtonHotTrack() {
                bool Result = true;
                return Result;
            }

            public override void DrawCheckBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState
                 AState) {
                ACanvas.FrameRect(R, Borland.Vcl.TColor.clBtnText, 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
                Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
                ACanvas.FrameRect(R, CheckButtonColor(AState), 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
            }

            /// <summary>
            /// The left and top lines are drawn only when requested in ABorders, but the right and
            /// bottom lines are always drawn. Because HeaderBorders clears left and top when a
            /// neighbour is there, two adjacent headers share a single 1-pixel line: the right or
            /// bottom line of the first one.
            /// </summary>
            public override void DrawHeaderBorder(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders) {
                ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnText;
                if ((ABorders & cxGraphics.TcxBorders.bLeft) != 0) {
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Top, R.Left + 1, 
                        R.Bottom), null, false);
                }

                if ((ABorders & cxGraphics.TcxBorders.bTop) != 0) {
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Top, R.Right, R.Top
                         + 1), null, false);
                }

                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Right - 1, R.Top, R.Right, R.Bottom
                    ), null, false);
                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Bottom - 1, R.Right, R.Bottom
                    ), null, false);
            }

            /// <summary>
            /// The content is painted first and the border second, so the border lies on top. The
            /// text area is inset by 1 pixel before use; the border runs along the header's bounds.
            /// </summary>
            public override void DrawHeaderEx(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect ABounds, [System.Runtime.InteropServices.In] Borland.Vcl.TRect ATextAreaBounds
                , TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders, TcxButtonState AState, Borland.Vcl.TAlignment
                 AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis
                , [System.Runtime.InteropServices.In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor
                 ATextColor, Borland.Vcl.TColor ABkColor, [System.Runtime.InteropServices.DefaultParameterValue(
                null)] TcxDrawBackgroundEvent AOnDrawBackground) {
                // The text rectangle is copied before the inset, so the caller's ATextAreaBounds
                // is left as it was.
                Borland.Vcl.TRect LTextRect = ATextAreaBounds;
                Borland.Vcl.Units.Windows.InflateRect(ref LTextRect, -1, -1);
                DrawContent(ACanvas, ABounds, LTextRect, (byte)AState, AAlignmentHorz, AAlignmentVert
                    , AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, 
                    AOnDrawBackground, false);
                DrawHeaderBorder(ACanvas, ABounds, ANeighbors, ABorders);
            }

            public override void DrawSortingMark(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R, bool AAscendingSorting) {
                // Both arrow colors are the shadow color, so the sorting mark is a flat
                // single-color arrow.
                DrawSortingArrow(this, ACanvas, R, Borland.Vcl.TColor.clBtnShadow, Borland.Vcl.TColor.clBtnShadow, AAscendingSorting);
            }

            /// <summary>
            /// Starts from the base painter's borders and removes the left border when there is a
            /// left neighbour and the top border when there is a top neighbour. A header with both
            /// neighbours keeps only what the base gives for right and bottom, and DrawHeaderBorder
            /// draws those sides in any case.
            /// </summary>
            public override cxGraphics.TcxBorders HeaderBorders(TcxNeighbors ANeighbors) {
                cxGraphics.TcxBorders Result = base.HeaderBorders(ANeighbors);
                if ((ANeighbors & TcxNeighbors.nLeft) != (TcxNeighbors)0) {
                    Result = Result & ~(cxGraphics.TcxBorders.bLeft);
                }

                if ((ANeighbors & TcxNeighbors.nTop) != (TcxNeighbors)0) {
                    Result = Result & ~(cxGraphics.TcxBorders.bTop);
                }

                return Result;
            }

            public override int HeaderBorderSize() {
                int Result = 1;
                return Result;
            }

            public override Borland.Vcl.TPoint SortingMarkSize() {
                // 7 pixels wide and 8 high.
                Borland.Vcl.TPoint Result = Borland.Vcl.Units.Types.Point(7, 8);
                return Result;
            }

            /// <summary>
            /// Draws only the right and bottom 1-pixel lines in FooterSeparatorColor, matching the
            /// right and bottom set that FooterBorders returns.
            /// </summary>
            public override void DrawFooterBorder(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R) {
                ACanvas.Brush.Color = FooterSeparatorColor();
                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Right - 1, R.Top, R.Right, R.Bottom
                    ), null, false);
                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Bottom - 1, R.Right, R.Bottom
                    ), null, false);
            }

            /// <summary>
            /// Frames every footer cell on all four sides at 1 pixel, matching
            /// FooterCellBorderSize.
            /// </summary>
            public override void DrawFooterCellBorder(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R) {
                ACanvas.FrameRect(R, FooterSeparatorColor(), 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
            }

            public override cxGraphics.TcxBorders FooterBorders() {
                cxGraphics.TcxBorders Result = cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom;
                return Result;
            }

            public override int FooterBorderSize() {
                int Result = 1;
                return Result;
            }

            public override int FooterCellBorderSize() {
                int Result = 1;
                return Result;
            }

            public override int FooterCellOffset() {
                int Result = 2;
                return Result;
            }

            public override void DrawFilterDropDownButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect
                 R, TcxButtonState AState, bool AIsFilterActive) {
                // The state and the filter-active flag are bundled so GetFilterButtonArrowColor
                // can receive both by reference; the border and fill read the state back from the
                // same bundle.
                FilterButtonState LState = new FilterButtonState();
                LState.AIsFilterActive = AIsFilterActive;
                LState.AState = AState;
                // Frame first, then the 1-pixel-inset interior is filled with ButtonColor, and the
                // arrow is drawn last on top of that fill.
                ACanvas.FrameRect(R, FilterDropDownButtonBorderColor(LState.AState), 1, cxGraphics.TcxBorders.bLeft
                    | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom,
                    false);
                Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
                ACanvas.Brush.Color = ButtonColor(LState.AState);
                ACanvas.FillRect(R, null, false);
                DrawButtonArrow(ACanvas, R, GetFilterButtonArrowColor(this, ref LState));
            }

            public override Borland.Vcl.TPoint FilterCloseButtonSize() {
                // One pixel taller than the base size, with the width unchanged.
                Borland.Vcl.TPoint Result = base.FilterCloseButtonSize();
                Result.Y = Result.Y + 1;
                return Result;
            }

            public override void DrawTabBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorder
                 ABorder, cxGraphics.TcxBorders ABorders, bool AVertical) {
                // The dark color goes on the bottom edge of vertical tabs and the right edge of
                // horizontal tabs; all other edges use the highlight color.
                if (AVertical && ABorder == cxGraphics.TcxBorder.bBottom || !AVertical && ABorder == cxGraphics.TcxBorder
                    .bRight) {
                    // For a horizontal right edge, the bottom is pulled in by the tab border size,
                    // 1 pixel, so the dark line stops short of the bottom. For example,
                    // (10,0,11,20) becomes (10,0,11,19).
                    if (!AVertical) {
                        R.Bottom = R.Bottom - TabBorderSize(AVertical);
                    }

                    ACanvas.Brush.Color = TabBorderDarkColor();
                } else {
                    ACanvas.Brush.Color = TabBorderHighlightColor();
                }

                ACanvas.FillRect(R, null, false);
            }

            public override void DrawTabsRoot(cxGraphics.TcxCanvas ACanvas, [System.Runtime.InteropServices.In] 
                Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, bool AVertical) {
                ACanvas.DrawComplexFrame(R, TabBorderHighlightColor(), TabBorderHighlightColor(), ABorders, TabBorderSize(AVertical
                    ));
            }

            public override int TabBorderSize(bool AVertical) {
                int Result = 1;
                return Result;
            }

            public override void DrawScrollBarPart(cxGraphics.TcxCanvas ACanvas, bool AHorizontal, Borland.Vcl.TRect
                 R, TcxScrollBarPart APart, TcxButtonState AState) {
                // Nothing is painted for an empty rectangle or for a disabled thumb.
                if (Borland.Vcl.Units.Types.IsRectEmpty(R) || APart == TcxScrollBarPart.sbpThumbnail && AState == TcxButtonState.cxbsDisabled) {
                    return;
                }

                // Both range tests depend on the order of the part enumeration. Parts from line-up
                // to thumb are drawn as bordered buttons, and only the line buttons get an arrow
                // on top.
                if (APart >= TcxScrollBarPart.sbpLineUp && APart <= TcxScrollBarPart
                    .sbpThumbnail) {
                    DrawButton(ACanvas, R, "", AState, true, Borland.Vcl.TColor.clDefault, Borland.Vcl.TColor.clDefault);
                    if (APart != TcxScrollBarPart.sbpThumbnail) {
                        DrawScrollBarArrow(ACanvas, R, AState, TcxCustomLookAndFeelPainter.GetArrowDirection(this, AHorizontal, APart
                            ));
                    }
                } else if (APart >= TcxScrollBarPart.sbpPageUp && APart <= TcxScrollBarPart.sbpPageDown) {
                    // Page areas are filled with the pressed pattern bitmap at index 1 or the
                    // normal one at index 0. The brush bitmap is cleared and the style is set back
                    // to solid afterwards, so later fills on this canvas are not patterned.
                    ACanvas.Brush.Bitmap = cxLookAndFeelPainters.Units.cxLookAndFeelPainters.StdScrollBitmaps
                        [AState == TcxButtonState.cxbsPressed ? 1 : 0];
                    ACanvas.FillRect(R, null, false);
                    ACanvas.Brush.Bitmap = null;
                    ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
                }
            }

            public override void DrawSchedulerNavigatorButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect
                 R, TcxButtonState AState) {
                int LDrawBorder;
                // A border is drawn only for states from cxbsHot up to, but not including,
                // cxbsDisabled in enumeration order; normal and disabled buttons are drawn without
                // one.
                if (AState >= TcxButtonState.cxbsHot && AState < TcxButtonState
                    .cxbsDisabled) {
                    LDrawBorder = 1;
                } else {
                    LDrawBorder = 0;
                }

                DrawButton(ACanvas, R, "", AState, LDrawBorder != 0, Borland.Vcl.TColor.clDefault, Borland.Vcl.TColor.clDefault);
            }

            public override void DrawSchedulerSplitterBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect
                 R, [System.Runtime.InteropServices.In] cxGraphics.TcxViewParams AViewParams, bool AIsHorizontal
                ) {
                // For a horizontal splitter, 1-pixel lines go along the top and bottom, and R then
                // shrinks by 1 vertically while growing by 1 on each side. For example,
                // (0,0,100,6) gets lines at y 0 and 5, and (-1,1,101,5) is filled with
                // AViewParams. A vertical splitter does the same with the left and right edges.
                ACanvas.SetBrushColor(DefaultSchedulerBorderColor());
                if (AIsHorizontal) {
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Top, R.Right, R.Top
                         + 1), null, false);
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Bottom - 1, R.Right
                        , R.Bottom), null, false);
                    Borland.Vcl.Units.Windows.InflateRect(ref R, 1, -1);
                } else {
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Left, R.Top, R.Left + 1, R.Bottom
                        ), null, false);
                    ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(R.Right - 1, R.Top, R.Right, 
                        R.Bottom), null, false);
                    Borland.Vcl.Units.Windows.InflateRect(ref R, -1, 1);
                }

                ACanvas.FillRect(R, AViewParams, cxGraphics.TcxBorders.bNone, Borland.Vcl.TColor.clDefault, 
                    1, false);
            }

            /// <summary>
            /// Returns a new, separate painter object on each call.
            /// </summary>
            public override object CreateInstance() {
                object Result = new TcxUltraFlatLookAndFeelPainter();
                return Result;
            }
        }
    }
}
