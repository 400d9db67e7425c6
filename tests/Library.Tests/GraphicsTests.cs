/*
 * Tests the cx canvas wrapper and its colour and text-flag helpers. Each test paints into a small
 * in-memory bitmap and reads single pixels back as RGB numbers. A test builds a white bitmap with
 * NewBitmap and wraps its VCL canvas in a TcxCanvas. It then paints and samples chosen points
 * through Px. Literal expectations are COLORREF values, which keep red in the low byte: 0xFF is
 * red, 0xFF00 lime and 0xFF0000 blue. System colours go through Rgb, so the tests hold under any
 * colour scheme.
 */
using System;
using Xunit;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using static cxGraphics.Units.cxGraphics;

namespace Library.Tests
{
    public class GraphicsTests
    {
        /// <summary>
        /// Fills the whole bitmap so unpainted pixels have a known value. Rectangles follow GDI,
        /// with right and bottom exclusive, so Rect(0, 0, W, H) covers exactly W by H pixels.
        /// </summary>
        private static TBitmap NewBitmap(int W, int H, TColor Color)
        {
            TBitmap B = new TBitmap();
            B.Width = W;
            B.Height = H;
            B.Canvas.Brush.Color = Color;
            B.Canvas.FillRect(Types.Rect(0, 0, W, H));
            return B;
        }

        /// <summary>Reads a pixel as RGB after lifting the canvas' clipping.</summary>
        private static int Px(TBitmap B, int X, int Y)
        {
            // GetPixel returns CLR_INVALID for points outside the current clip region, so the
            // region left by ExcludeClipRect or IntersectClipRect is dropped first.
            Windows.SelectClipRgn(B.Canvas.Handle, IntPtr.Zero);
            return (int)B.Canvas.get_Pixels(X, Y);
        }

        /// <summary>
        /// System colour constants such as clBtnFace are not RGB values themselves; ColorToRGB
        /// resolves them against the current scheme.
        /// </summary>
        private static int Rgb(TColor C) { return Graphics.ColorToRGB(C); }

        [Fact]
        public void G1_CanvasPaintsCellWithEdgeTextAndExcludesIt()
        {
            TBitmap B = NewBitmap(60, 30, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            TcxViewParams P = new TcxViewParams();
            P.Color = TColor.clBtnFace;
            TRect R = Types.Rect(5, 5, 45, 25);
            C.FillRect(R, P);
            // With both flags false the edge is raised: the left column x=5 is expected in
            // highlight and the right column x=44 (R.Right - 1) in shadow.
            C.DrawEdge(R, false, false);
            TFont F = new TFont();
            // The assertion on F.Color expects F to stay clWindowText after the canvas font turns
            // red, so the canvas must not keep F itself.
            C.Font = F;
            C.Font.Color = TColor.clRed;
            // A clear brush keeps the text from filling its background, which is why (10,15)
            // beside the glyph is still button face.
            C.Brush.Style = TBrushStyle.bsClear;
            C.DrawTexT("W", R, cxAlignHCenter | cxAlignVCenter | cxSingleLine);
            // From here on R is left out of painting: the blue full-size fill reaches the margin
            // at (50,15) and (25,2) but not the cell.
            C.ExcludeClipRect(R);
            C.SetBrushColor(TColor.clBlue);
            C.FillRect(Types.Rect(0, 0, 60, 30));
            Assert.Equal(TColor.clWindowText, F.Color);
            Assert.Equal(Rgb(TColor.clBtnHighlight), Px(B, 5, 15));
            Assert.Equal(Rgb(TColor.clBtnShadow), Px(B, 44, 15));
            Assert.Equal(Rgb(TColor.clBtnFace), Px(B, 10, 15));
            Assert.Equal(Rgb(TColor.clRed), Px(B, 25, 15));
            Assert.Equal(Rgb(TColor.clBlue), Px(B, 50, 15));
            Assert.Equal(Rgb(TColor.clBlue), Px(B, 25, 2));
        }

        [Fact]
        public void FillRect_TilesPatternFromOriginAndTakesViewParamsBitmapOverColour()
        {
            // A 2x2 pattern, black on the diagonal and red elsewhere. A pixel is black exactly
            // when its x and y have the same parity under tiling from (0,0). For example, (2,1)
            // maps to pattern cell (0,1), which is red.
            TBitmap Pattern = NewBitmap(2, 2, TColor.clRed);
            Pattern.Canvas.set_Pixels(0, 0, TColor.clBlack);
            Pattern.Canvas.set_Pixels(1, 1, TColor.clBlack);
            TBitmap B = NewBitmap(12, 12, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            C.Brush.Bitmap = Pattern;
            C.FillRect(Types.Rect(1, 1, 4, 4));
            // Cleared so the view-params fills below are not also drawn with the brush bitmap.
            C.Brush.Bitmap = null;
            TcxViewParams P = new TcxViewParams();
            P.Color = TColor.clLime;
            P.Bitmap = Pattern;
            // Color and Bitmap are both set here; the expected black at (6,6) shows the bitmap
            // takes precedence over the lime colour.
            C.FillRect(Types.Rect(5, 5, 8, 8), P);
            P.Bitmap = null;
            // With no bitmap the fill falls back to P.Color, so (10,10) reads lime (0xFF00).
            C.FillRect(Types.Rect(9, 9, 12, 12), P);
            Assert.Equal(new[] { 0, 0xFF, 0, 0xFF, 0 }, new[] { Px(B, 1, 1), Px(B, 2, 1), Px(B, 6, 6), Px(B, 5, 6), Px(B, 7, 5) });
            Assert.Equal(0xFF00, Px(B, 10, 10));
            Assert.Equal(0xFFFFFF, Px(B, 0, 0));
        }

        [Fact]
        public void FrameRect_ChosenBordersInWidthAndCurrentBrushColourByDefault()
        {
            TBitmap B = NewBitmap(10, 10, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            C.SetBrushColor(TColor.clBlue);
            // clDefault takes the current brush colour (blue, 0xFF0000). Width 2 paints columns 0
            // and 1 of the left border and rows 8 and 9 of the bottom one. Column 2, row 7 and the
            // unchosen top border stay white.
            C.FrameRect(Types.Rect(0, 0, 10, 10), TColor.clDefault, 2, TcxBorders.bLeft | TcxBorders.bBottom);
            Assert.Equal(new[] { 0xFF0000, 0xFF0000, 0xFFFFFF, 0xFF0000, 0xFFFFFF, 0xFFFFFF },
                new[] { Px(B, 0, 4), Px(B, 1, 4), Px(B, 2, 4), Px(B, 5, 8), Px(B, 5, 7), Px(B, 5, 0) });
        }

        [Fact]
        public void DrawComplexFrameAndEdges_GiveRightBottomColourTheFarCorners()
        {
            TBitmap B = NewBitmap(10, 10, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            // Left and top borders are red, right and bottom lime. The far corners (9,0) and (0,9)
            // are expected lime while (0,0) stays red.
            C.DrawComplexFrame(Types.Rect(0, 0, 10, 10), TColor.clRed, TColor.clLime, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom);
            Assert.Equal(new[] { 0xFF, 0xFF00, 0xFF00, 0xFF, 0xFF00 }, new[] { Px(B, 0, 0), Px(B, 9, 0), Px(B, 0, 9), Px(B, 0, 5), Px(B, 9, 9) });
            // Sunken edge with the second flag set: the left side x=1 is expected in 3D dark
            // shadow and the right side x=8 in 3D light.
            C.DrawEdge(Types.Rect(1, 1, 9, 9), true, true);
            // Only top and right are drawn: top row y=2 in shadow, right column x=7 in highlight,
            // and the left column x=2 keeps its earlier white.
            C.DrawEdge(Types.Rect(2, 2, 8, 8), true, false, TcxBorders.bTop | TcxBorders.bRight);
            Assert.Equal(new[] { Rgb(TColor.cl3DDkShadow), Rgb(TColor.cl3DLight), Rgb(TColor.clBtnShadow), Rgb(TColor.clBtnHighlight), 0xFFFFFF },
                new[] { Px(B, 1, 5), Px(B, 8, 5), Px(B, 4, 2), Px(B, 7, 5), Px(B, 2, 5) });
        }

        [Fact]
        public void Polygon_FillsWithBrushAndOutlinesWithPen()
        {
            TBitmap B = NewBitmap(12, 12, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            C.SetBrushColor(TColor.clRed);
            C.Pen.Color = TColor.clBlue;
            // The pen outlines the triangle in blue, including the vertex at (0,10) on the bottom,
            // and the brush fills the inside red (2,2). (8,8) lies outside the hypotenuse and
            // stays white.
            C.Polygon(new[] { Types.Point(0, 0), Types.Point(10, 0), Types.Point(0, 10) });
            Assert.Equal(new[] { 0xFF0000, 0xFF0000, 0xFF0000, 0xFF, 0xFFFFFF },
                new[] { Px(B, 0, 0), Px(B, 5, 0), Px(B, 0, 10), Px(B, 2, 2), Px(B, 8, 8) });
        }

        [Fact]
        public void ClipExclusionAndIntersection_KeepLaterPaintingOutAndInvertHonoursThem()
        {
            TBitmap B = NewBitmap(10, 10, TColor.clWhite);
            TcxCanvas C = new TcxCanvas(B.Canvas);
            C.SetBrushColor(TColor.clBlack);
            // The third argument excludes the filled strip from later painting. Columns 0 to 2
            // therefore stay black through both the red fill and the inversion.
            C.FillRect(Types.Rect(0, 0, 3, 10), null, true);
            // Clipping is now limited to x < 8, so x=9 stays white in both halves.
            C.IntersectClipRect(Types.Rect(0, 0, 8, 10));
            C.SetBrushColor(TColor.clRed);
            C.FillRect(Types.Rect(0, 0, 10, 5));
            // Inverting turns white into black at (5,7), while the excluded and out-of-clip pixels
            // are not touched.
            C.InvertRect(Types.Rect(0, 5, 10, 10));
            Assert.Equal(new[] { 0, 0xFF, 0xFFFFFF, 0, 0, 0xFFFFFF }, new[] { Px(B, 1, 2), Px(B, 5, 2), Px(B, 9, 2), Px(B, 1, 7), Px(B, 5, 7), Px(B, 9, 7) });
        }

        [Fact]
        public void ColourHelpersAndTextFlags()
        {
            Assert.Equal((TColor)(int)Windows.RGB(183, 191, 212), GetLightSelColor());
            // Taking the maximum of every colour part gives plain white.
            Assert.Equal(TColor.clWhite, GetLightColor(TcxColorPart.MaxValue, TcxColorPart.l30, TcxColorPart.l72));
            Assert.Equal(TColor.clRed, GetRealColor(TColor.clRed));
            Assert.Equal(Windows.DT_CENTER | Windows.DT_VCENTER | Windows.DT_SINGLELINE, cxFlagsToDTFlags(612));
            Assert.Equal(Windows.DT_NOPREFIX | Windows.DT_WORDBREAK | Windows.DT_EDITCONTROL, cxFlagsToDTFlags(cxWordBreak));
            // Adding cxDontBreakChars to cxWordBreak drops DT_EDITCONTROL from the mapped flags
            // while the alignment bits pass through.
            Assert.Equal(Windows.DT_NOPREFIX | Windows.DT_WORDBREAK | Windows.DT_RIGHT | Windows.DT_BOTTOM, cxFlagsToDTFlags(cxWordBreak | cxDontBreakChars | cxAlignRight | cxAlignBottom));
        }
    }
}
