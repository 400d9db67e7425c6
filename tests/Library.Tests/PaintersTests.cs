/*
 * Checks the four look-and-feel painters (standard, flat, ultra-flat and Office 11) by drawing
 * elements onto fresh white bitmaps and sampling single pixels. The main test walks the painters
 * in a fixed order with parallel arrays of expected colours indexed the same way. It covers
 * borders, buttons in three states, check and radio buttons, headers, scroll bar parts and expand
 * buttons. Further tests cover size metrics, button group insets, and the radio image index table
 * and theme window. The table and window are reached by reflection on private static fields. A
 * last test samples smaller glyphs.
 */
using System;
using Xunit;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using cxLookAndFeelPainters;
using static cxGraphics.Units.cxGraphics;
using Painter = cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass;
using O11 = dxOffice11.Units.dxOffice11;

namespace Library.Tests
{
    public class PaintersTests
    {
        /// <summary>
        /// Shared painter instances; G2 asserts that a look-and-feel of each kind returns exactly
        /// these objects.
        /// </summary>
        private static readonly Painter Standard = TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance;
        private static readonly Painter Flat = TcxFlatLookAndFeelPainter.FlatPainterClass.Instance;
        private static readonly Painter UltraFlat = TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance;
        private static readonly Painter Office11 = TcxOffice11LookAndFeelPainter.Office11PainterFactory.Instance;

        /// <summary>A white bitmap of the size and a cx canvas over it.</summary>
        private static TcxCanvas PaintersCanvas(int W, int H)
        {
            TBitmap B = new TBitmap();
            B.Width = W;
            B.Height = H;
            B.Canvas.Brush.Color = TColor.clWhite;
            B.Canvas.FillRect(Types.Rect(0, 0, W, H));
            return new TcxCanvas(B.Canvas);
        }

        /// <summary>A pixel as RGB after lifting the clipping the painters leave behind.</summary>
        private static int Px(TcxCanvas C, int X, int Y)
        {
            // Painters can leave a clip region on the device context, and GetPixel reports
            // CLR_INVALID outside it, so it is dropped first.
            Windows.SelectClipRgn(C.Handle, IntPtr.Zero);
            return (int)C.Canvas.get_Pixels(X, Y);
        }

        private static int Rgb(TColor C) { return Graphics.ColorToRGB(C); }

        [Fact]
        public void G2_PaintersDrawBordersButtonsChecksHeadersScrollBarsAndExpandButtons()
        {
            Painter[] Painters = { Standard, Flat, UltraFlat, Office11 };
            cxLookAndFeels.TcxLookAndFeelKind[] Kinds = { cxLookAndFeels.TcxLookAndFeelKind.lfStandard, cxLookAndFeels.TcxLookAndFeelKind.lfFlat,
                cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat, cxLookAndFeels.TcxLookAndFeelKind.lfOffice11 };
            cxLookAndFeels.TcxLookAndFeel LookAndFeel = new cxLookAndFeels.TcxLookAndFeel(null);
            // Set once before the loop; each pass only changes Kind.
            LookAndFeel.NativeStyle = true;
            // Expected colour of the outer column x=0 of each painter's border.
            TColor[] BorderColors = { TColor.clBtnShadow, TColor.cl3DDkShadow, TColor.clBtnShadow, O11.dxOffice11ControlBorderColor };
            // These three arrays give the outer pixel of a button for the normal, hot and pressed
            // states.
            TColor[] NormalButtonRings = { TColor.clBtnHighlight, TColor.clBtnHighlight, TColor.clBtnShadow, O11.dxOffice11BarSeparatorColor1 };
            TColor[] HotButtonRings = { TColor.clBtnHighlight, TColor.clBtnHighlight, TColor.clHighlight, O11.dxOffice11SelectedBorderColor };
            TColor[] PressedButtonRings = { TColor.clBlack, TColor.clBtnShadow, TColor.clHighlight, O11.dxOffice11SelectedBorderColor };
            TColor[] ScrollArrowRings = { TColor.cl3DLight, TColor.clBtnHighlight, TColor.clBtnShadow, TColor.cl3DLight };
            TColor[] HeaderRings = { TColor.clBtnHighlight, TColor.clBtnHighlight, TColor.clBtnText, TColor.clBtnText };
            // Office 11 fills headers halfway (50) between its two toolbar colours; the others use
            // the red background passed to DrawHeader.
            TColor O11HeaderTop = O11.GetMiddleRGB(O11.dxOffice11ToolbarsColor1, O11.dxOffice11ToolbarsColor2, 50);
            TColor[] HeaderFills = { TColor.clRed, TColor.clRed, TColor.clRed, O11HeaderTop };
            TFont Font = new TFont();
            for (int I = 0; I < Painters.Length; I++)
            {
                // Without visual styles the native look and feel paints with its kind's painter.
                LookAndFeel.Kind = Kinds[I];
                Painter P = LookAndFeel.Painter;
                Assert.Same(Painters[I], P);
                TcxCanvas C = PaintersCanvas(20, 20);
                P.DrawBorder(C, Types.Rect(0, 0, 20, 20));
                Assert.Equal(Rgb(BorderColors[I]), Px(C, 0, 10));
                // The border is exactly BorderSize columns wide. For the standard painter's size
                // of 2, column 1 is painted and column 2 is still white.
                Assert.NotEqual(0xFFFFFF, Px(C, P.BorderSize() - 1, 10));
                Assert.Equal(0xFFFFFF, Px(C, P.BorderSize(), 10));

                TcxButtonState[] States = { TcxButtonState.cxbsNormal, TcxButtonState.cxbsHot, TcxButtonState.cxbsPressed };
                TColor[] Rings = { NormalButtonRings[I], HotButtonRings[I], PressedButtonRings[I] };
                for (int S = 0; S < States.Length; S++)
                {
                    C = PaintersCanvas(20, 20);
                    P.DrawButton(C, Types.Rect(0, 0, 20, 20), "", States[S], true, TColor.clDefault, TColor.clDefault);
                    Assert.Equal(Rgb(Rings[S]), Px(C, 0, 10));
                    // The button's centre is filled with the painter's own ButtonColor for that
                    // state.
                    Assert.Equal(Rgb(P.ButtonColor(States[S])), Px(C, 10, 10));
                }

                C = PaintersCanvas(26, 13);
                P.DrawCheckButton(C, Types.Rect(0, 0, 13, 13), TcxButtonState.cxbsNormal, true);
                P.DrawCheckButton(C, Types.Rect(13, 0, 26, 13), TcxButtonState.cxbsDisabled, false);
                // The checked box shows its mark in clBtnText at (5,8). The unchecked disabled box
                // at x offset 13 shows only the disabled fill there.
                Assert.Equal(Rgb(TColor.clBtnText), Px(C, 5, 8));
                Assert.Equal(Rgb(P.CheckButtonColor(TcxButtonState.cxbsDisabled)), Px(C, 13 + 5, 8));

                TSize RS = P.RadioButtonSize();
                C = PaintersCanvas(2 * RS.cx, RS.cy);
                P.DrawRadioButton(C, 0, 0, TcxButtonState.cxbsNormal, true, false, TColor.clWhite, false);
                P.DrawRadioButton(C, RS.cx, 0, TcxButtonState.cxbsPressed, false, false, TColor.clWhite, false);
                // The checked radio button has a window-text dot in its centre; the unchecked
                // pressed one shows the pressed button colour.
                Assert.Equal(Rgb(TColor.clWindowText), Px(C, RS.cx / 2, RS.cy / 2));
                Assert.Equal(Rgb(P.ButtonColor(TcxButtonState.cxbsPressed)), Px(C, RS.cx + RS.cx / 2, RS.cy / 2));

                C = PaintersCanvas(40, 20);
                P.DrawHeader(C, Types.Rect(0, 0, 40, 20), Types.Rect(2, 2, 38, 18), 0, P.HeaderBorders(0), TcxButtonState.cxbsNormal,
                    TAlignment.taLeftJustify, cxClasses.TcxAlignmentVert.vaCenter, false, false, "Ab", Font, TColor.clBlue, TColor.clRed, null, false);
                Assert.Equal(Rgb(HeaderRings[I]), Px(C, 0, 10));
                Assert.Equal(Rgb(HeaderFills[I]), Px(C, 30, 10));
                // (3,10) lies on the left-justified text inside the 2-pixel inset text rectangle
                // and is expected in the blue text colour.
                Assert.Equal(Rgb(TColor.clBlue), Px(C, 3, 10));
                C = PaintersCanvas(40, 20);
                P.DrawHeaderEx(C, Types.Rect(0, 0, 40, 20), Types.Rect(2, 2, 38, 18), 0, P.HeaderBorders(0), TcxButtonState.cxbsNormal,
                    TAlignment.taLeftJustify, cxClasses.TcxAlignmentVert.vaCenter, false, false, "Ab", Font, TColor.clBlue, TColor.clRed, null);
                Assert.Equal(Rgb(HeaderRings[I]), Px(C, 0, 10));

                C = PaintersCanvas(32, 16);
                P.DrawScrollBarPart(C, false, Types.Rect(0, 0, 16, 16), TcxScrollBarPart.sbpPageUp, TcxButtonState.cxbsNormal);
                P.DrawScrollBarPart(C, false, Types.Rect(16, 0, 32, 16), TcxScrollBarPart.sbpLineUp, TcxButtonState.cxbsNormal);
                // In the normal state the page part alternates button face and highlight between
                // neighbouring pixels 4 and 5. The pressed redraw below alternates black and 3D
                // dark shadow instead.
                Assert.Equal(new[] { Rgb(TColor.clBtnFace), Rgb(TColor.clBtnHighlight) }, new[] { Px(C, 4, 8), Px(C, 5, 8) });
                Assert.Equal(Rgb(ScrollArrowRings[I]), Px(C, 16, 8));
                // The line-up part has the painter's ring at its left column and its arrow in
                // clBtnText through the centre.
                Assert.Equal(Rgb(TColor.clBtnText), Px(C, 16 + 8, 8));
                P.DrawScrollBarPart(C, false, Types.Rect(0, 0, 16, 16), TcxScrollBarPart.sbpPageUp, TcxButtonState.cxbsPressed);
                Assert.Equal(new[] { Rgb(TColor.clBlack), Rgb(TColor.cl3DDkShadow) }, new[] { Px(C, 4, 8), Px(C, 5, 8) });

                int E = P.ExpandButtonSize();
                C = PaintersCanvas(2 * E, E);
                P.DrawExpandButton(C, Types.Rect(0, 0, E, E), false, TColor.clDefault);
                P.DrawExpandButton(C, Types.Rect(E, 0, 2 * E, E), true, TColor.clDefault);
                // With false the sign has a vertical stroke through (5,4) besides the horizontal
                // one at row 5; with true only the horizontal stroke is left.
                Assert.Equal(new[] { Rgb(TColor.clBtnText), Rgb(TColor.clBtnText), Rgb(TColor.clBtnText) }, new[] { Px(C, 5, 5), Px(C, 5, 4), Px(C, E + 5, 5) });
                Assert.NotEqual(Rgb(TColor.clBtnText), Px(C, E + 5, 4));
            }
        }

        [Fact]
        public void Metrics_BorderHeaderCheckSizesAndButtonGroupInsets()
        {
            Painter[] Painters = { Standard, Flat, UltraFlat, Office11 };
            Assert.Equal(new[] { 2, 1, 1, 1 }, Array.ConvertAll(Painters, P => P.BorderSize()));
            Assert.Equal(new[] { 19, 19, 19, 19 }, Array.ConvertAll(Painters, P => P.HeaderHeight(13)));
            Assert.Equal(new[] { 13, 13 }, new[] { Office11.CheckButtonSize().cx, Office11.CheckButtonSize().cy });
            TFont Font = new TFont();
            TcxCanvas C = PaintersCanvas(10, 10);
            // Drawing all borders widens a standard header by 2 pixels over no borders.
            Assert.Equal(Standard.HeaderWidth(C, TcxBorders.bNone, "Ab", Font) + 2, Standard.HeaderWidth(C, cxBordersAll, "Ab", Font));
            // A lone button in a group loses the outer pixel on both sides, as DrawButtonInGroup trims it.
            Assert.Equal(Types.Rect(2, 2, 2, 2), UltraFlat.ButtonGroupBorderSizes(1, 0));
            // In a three-button group the outer ends keep 2 pixels while the sides facing a
            // neighbour get 1.
            Assert.Equal(new[] { Types.Rect(2, 2, 1, 2), Types.Rect(1, 2, 1, 2), Types.Rect(1, 2, 2, 2) },
                new[] { UltraFlat.ButtonGroupBorderSizes(3, 0), UltraFlat.ButtonGroupBorderSizes(3, 1), UltraFlat.ButtonGroupBorderSizes(3, 2) });
            // The standard painter keeps 2 on every side regardless of position in the group.
            Assert.Equal(Types.Rect(2, 2, 2, 2), Standard.ButtonGroupBorderSizes(3, 1));
            // One image for each of 2 focus x 2 design x 4 kinds x 2 checked x 4 states, each its own.
            cxLookAndFeelPainters.Units.cxLookAndFeelPainters.PrepareRadioButtonImageList();
            // The index table is private and static, so it is read by reflection after being
            // prepared. 2 x 2 x 4 x 2 x 4 = 128 entries, and the set check proves no two share an
            // index.
            int[] Indexes = (int[])typeof(cxLookAndFeelPainters.Units.cxLookAndFeelPainters).GetField("FRadioButtonImageListIndexes",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Equal(128, Indexes.Length);
            Assert.Equal(128, new System.Collections.Generic.HashSet<int>(Indexes).Count);
        }

        [Fact]
        public void ThemeChangedNotificator_CalledOnThemeChangeUntilFreed()
        {
            int Calls = 0;
            dxThemeManager.TdxThemeChangedNotificator N = new dxThemeManager.TdxThemeChangedNotificator();
            N.OnThemeChanged = () => Calls++;
            // The manager's private window handle is read so the theme message can be sent to it
            // directly.
            IntPtr Wnd = (IntPtr)typeof(dxThemeManager.Units.dxThemeManager).GetField("FWindowHandle",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Windows.SendMessage(Wnd, Messages.WM_THEMECHANGED, IntPtr.Zero, IntPtr.Zero);
            N.Dispose();
            // After Dispose the second message reaches no handler, so only one call is counted.
            Windows.SendMessage(Wnd, Messages.WM_THEMECHANGED, IntPtr.Zero, IntPtr.Zero);
            Assert.Equal(1, Calls);
        }

        [Fact]
        public void Glyphs_SortingMarksFilterArrowsMonthHeadersSplittersTabsAndIndicators()
        {
            TcxCanvas C = PaintersCanvas(32, 16);
            Standard.DrawSortingMark(C, Types.Rect(0, 0, 16, 16), true);
            Standard.DrawSortingMark(C, Types.Rect(16, 0, 32, 16), false);
            // Up: light base, dark left side up to the apex; down: dark top edge, point at the bottom.
            Assert.Equal(new[] { Rgb(TColor.clBtnHighlight), Rgb(TColor.clBtnShadow), 0xFFFFFF, Rgb(TColor.clBtnShadow), 0xFFFFFF },
                new[] { Px(C, 7, 10), Px(C, 8, 4), Px(C, 8, 7), Px(C, 16 + 7, 4), Px(C, 16 + 7, 10) });

            C = PaintersCanvas(30, 15);
            UltraFlat.DrawFilterDropDownButton(C, Types.Rect(0, 0, 15, 15), TcxButtonState.cxbsNormal, true);
            UltraFlat.DrawFilterDropDownButton(C, Types.Rect(15, 0, 30, 15), TcxButtonState.cxbsNormal, false);
            // The outer column is shadow. The active button's arrow is blue and the inactive one's
            // is clBtnText, and below the arrow (7,11) the face shows.
            Assert.Equal(new[] { Rgb(TColor.clBtnShadow), Rgb(TColor.clBlue), Rgb(TColor.clBtnText), Rgb(TColor.clBtnFace) },
                new[] { Px(C, 0, 7), Px(C, 7, 6), Px(C, 15 + 7, 6), Px(C, 7, 11) });

            // Two month headers side by side share one outline between them.
            C = PaintersCanvas(60, 20);
            TcxViewParams Params = new TcxViewParams();
            Params.Color = TColor.clYellow;
            Params.Font = new TFont();
            Standard.DrawMonthHeader(C, Types.Rect(0, 0, 30, 20), "", TcxNeighbors.nRight, Params, TcxHeaderArrows.haLeft, 15, null);
            Standard.DrawMonthHeader(C, Types.Rect(30, 0, 60, 20), "", TcxNeighbors.nLeft, Params, TcxHeaderArrows.haRight, 15, null);
            // The outline is black at x=0, the shared x=30, x=59 and along the top; the first
            // header leaves its own right column x=29 unpainted.
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Px(C, 0, 10), Px(C, 30, 10), Px(C, 59, 10), Px(C, 15, 0) });
            Assert.NotEqual(0, Px(C, 29, 10));
            // The left and right arrows are in window text, and the space between them shows the
            // yellow from Params.
            Assert.Equal(new[] { Rgb(TColor.clWindowText), Rgb(TColor.clWindowText), Rgb(TColor.clYellow) },
                new[] { Px(C, 7, 10), Px(C, 52, 10), Px(C, 22, 10) });

            // A splitter: two lines on each side around the fill; tab sides: the bottom line leaves the corner to the left one.
            C = PaintersCanvas(10, 6);
            Standard.DrawSchedulerSplitterBorder(C, Types.Rect(0, 0, 10, 6), Params, true);
            // From top to bottom the rows are face, highlight, the yellow fill, shadow and 3D dark
            // shadow.
            Assert.Equal(new[] { Rgb(TColor.clBtnFace), Rgb(TColor.clBtnHighlight), Rgb(TColor.clYellow), Rgb(TColor.clBtnShadow), Rgb(TColor.cl3DDkShadow) },
                new[] { Px(C, 5, 0), Px(C, 5, 1), Px(C, 5, 3), Px(C, 5, 4), Px(C, 5, 5) });
            foreach ((Painter P, TColor Dark) in new[] { (Standard, TColor.cl3DDkShadow), (Flat, TColor.clBtnShadow) })
            {
                C = PaintersCanvas(10, 10);
                P.DrawTabBorder(C, Types.Rect(0, 0, 1, 10), TcxBorder.bLeft, TcxBorders.bLeft | TcxBorders.bBottom, true);
                P.DrawTabBorder(C, Types.Rect(0, 9, 10, 10), TcxBorder.bBottom, TcxBorders.bLeft | TcxBorders.bBottom, true);
                // The left side is highlight down to and including the corner (0,9); the bottom
                // line starts at x=1 in the painter's dark colour.
                Assert.Equal(new[] { Rgb(TColor.clBtnHighlight), Rgb(TColor.clBtnHighlight), Rgb(Dark) }, new[] { Px(C, 0, 5), Px(C, 0, 9), Px(C, 1, 9) });
            }

            // The indicator images are blank placeholders here: the cell shows its colour.
            C = PaintersCanvas(20, 20);
            Flat.DrawIndicatorItem(C, Types.Rect(0, 0, 20, 20), TcxIndicatorKind.ikArrow, TColor.clRed, null);
            // Six indicator images are expected; with them blank, (10,10) shows the red cell
            // colour inside the highlight edge.
            Assert.Equal(6, cxLookAndFeelPainters.Units.cxLookAndFeelPainters.cxIndicatorImages().Count);
            Assert.Equal(new[] { Rgb(TColor.clBtnHighlight), Rgb(TColor.clRed) }, new[] { Px(C, 0, 10), Px(C, 10, 10) });
        }
    }
}
