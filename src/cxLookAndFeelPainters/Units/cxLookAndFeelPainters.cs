/*
 * Computes and caches drawing resources shared by the look-and-feel painters: the check box cell
 * size, a per-pixel radio button pattern, two 8x8 checkerboard scroll bar bitmaps and a masked
 * image list of indicator glyphs. The static constructor forces the class constructors of the
 * units this code depends on, registers Finalization, and then builds the scroll bitmaps, the
 * palette notifier and the check button size. The radio button data is built in stages that share
 * static fields. CalculateRadioButtonSize measures the glyph and its check dot from system-drawn
 * bitmaps, and must run before PrepareRadioButtonPattern turns those measurements into
 * FRadioButtonPattern. The radio button image list and the indicator images are created on first
 * request, and Finalization frees the cached objects.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace cxLookAndFeelPainters.Units
{
    public sealed class cxLookAndFeelPainters
    {
        /// <summary>
        /// Inset in pixels applied on every side by cxTextRect.
        /// </summary>
        public const byte cxTextOffset = 2;
        public const byte cxHeaderTextOffset = 2;

        /// <summary>
        /// Created by the first successful LoadIndicatorBitmap call and sized to that bitmap; null
        /// until then and again after DestroyIndicatorImages.
        /// </summary>
        internal static Borland.Vcl.TImageList __cxIndicatorImages;
        /// <summary>
        /// Size of one cell of the system check box bitmap, set once by CalculateCheckButtonSize
        /// during static initialization.
        /// </summary>
        internal static Borland.Vcl.TSize FCheckButtonSize;

        internal static TcxRadioButtonImageList FRadioButtonImageList;
        internal static int[] FRadioButtonImageListIndexes;

        internal static TSystemPaletteChangedNotifier FSystemPaletteChangedNotifier;
        internal static Borland.Vcl.TBitmap[] __AutoHideBitmaps = new Borland.Vcl.TBitmap[2];
        internal static Borland.Vcl.TBitmap[] StdScrollBitmaps = new Borland.Vcl.TBitmap[2];

        /// <summary>
        /// Size of one cell of the system check box bitmap, which CalculateRadioButtonSize reads as
        /// a grid of 4 columns by 3 rows.
        /// </summary>
        internal static Borland.Vcl.TSize FRadioButtonMaskSize;
        /// <summary>
        /// Number of columns and rows inside the mask cell that hold at least one black mask pixel;
        /// this is also the size of FRadioButtonPattern.
        /// </summary>
        internal static Borland.Vcl.TSize FRadioButtonSize;

        /// <summary>
        /// Bounds of the radio button's black mask pixels, in mask-cell coordinates; Right and
        /// Bottom are exclusive.
        /// </summary>
        internal static Borland.Vcl.TRect FRadioButtonRect;
        /// <summary>
        /// Bounds of the check dot in mask-cell coordinates (exclusive Right and Bottom);
        /// MarkRadioButtonCheckPattern shifts it by FRadioButtonRect's Left and Top to get pattern
        /// coordinates.
        /// </summary>
        internal static Borland.Vcl.TRect FRadioButtonCheckRect;
        internal static Borland.Vcl.TSize FRadioButtonCheckSize;
        /// <summary>
        /// Indexed [row][column]. Codes: 0 outside the circle, 1 and 2 the outline on the
        /// upper-left and lower-right side of the anti-diagonal, 3 and 4 the inner border cells
        /// split the same way, 5 the interior, 6 the check dot.
        /// </summary>
        internal static int[][] FRadioButtonPattern;

        /// <summary>
        /// Indexed by the TcxButtonState ordinal: ordinal 0 maps to 5, and ordinals 1 to 4 map to
        /// themselves.
        /// </summary>
        internal static int[] XpButtonStates = { 5, 1, 2, 3, 4 };
        /// <summary>
        /// Two resource names, matching the two slots of __AutoHideBitmaps in count.
        /// </summary>
        internal static string[] AutoHideResourceNames = { "CX_AUTOHIDEON", "CX_AUTOHIDEOFF" };

        static cxLookAndFeelPainters()
        {
            // Running each dependency's class constructor first means that unit has finished its
            // own initialization before anything below uses it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxUxTheme.Units.dxUxTheme).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeManager.Units.dxThemeManager).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeConsts.Units.dxThemeConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxOffice11.Units.dxOffice11).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
            // Passes Finalization, wrapped in a finalize handler, to a System unit routine so the
            // cached objects are freed at shutdown; this is registered before
            // InitializeRenderingState allocates anything.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            InitializeRenderingState();
        }
        /// <summary>
        /// Any style not listed, such as a themed one, falls back to lfStandard.
        /// </summary>
        internal static cxLookAndFeels.TcxLookAndFeelKind LookAndFeelStyleToLookAndFeelKind(TcxLookAndFeelStyle ALookAndFeelStyle)
        {
            switch (ALookAndFeelStyle)
            {
                case TcxLookAndFeelStyle.lfsFlat:
                    return cxLookAndFeels.TcxLookAndFeelKind.lfFlat;
                case TcxLookAndFeelStyle.lfsStandard:
                    return cxLookAndFeels.TcxLookAndFeelKind.lfStandard;
                case TcxLookAndFeelStyle.lfsUltraFlat:
                    return cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat;
                case TcxLookAndFeelStyle.lfsOffice11:
                    return cxLookAndFeels.TcxLookAndFeelKind.lfOffice11;
                default:
                    return cxLookAndFeels.TcxLookAndFeelKind.lfStandard;
            }
        }

        /// <summary>
        /// Windows MulDiv keeps the product in 64 bits and rounds the quotient, so MulDiv(10, 3, 4)
        /// gives 8 (7.5 rounded) where integer arithmetic would give 7.
        /// </summary>
        internal static int MulDiv(int nNumber, int nNumerator, int nDenominator)
        {
            int result = Borland.Vcl.Units.Windows.MulDiv(nNumber, nNumerator, nDenominator);
            return result;
        }

        /// <summary>
        /// Measures the radio button glyph and its check dot by drawing them with DrawFrameControl
        /// and scanning the pixels. The results are left in FRadioButtonMaskSize, FRadioButtonSize,
        /// FRadioButtonRect and FRadioButtonCheckRect/Size, and the pattern builders below read
        /// them.
        /// </summary>
        internal static unsafe void CalculateRadioButtonSize()
        {
            int I, J;
            Borland.Vcl.TBitmap Bitmap;
            Borland.Vcl.tagBITMAP bmi;

            nint localBitmap = Borland.Vcl.Units.Windows.LoadBitmap(System.IntPtr.Zero, Borland.Vcl.Units.Windows.OBM_CHECKBOXES);
            try
            {
                // Only the header is read, to get the bitmap's dimensions; the handle is deleted
                // in the finally block even if this call throws.
                Borland.Vcl.Units.Windows.GetObject(localBitmap, sizeof(Borland.Vcl.tagBITMAP), out bmi);
            }
            finally
            {
                Borland.Vcl.Units.Windows.DeleteObject(localBitmap);
            }
            // For example, a 52x39 bitmap gives a 13x13 cell.
            FRadioButtonMaskSize.cx = bmi.bmWidth / 4;
            FRadioButtonMaskSize.cy = bmi.bmHeight / 3;
            Bitmap = new Borland.Vcl.TBitmap();
            try
            {
                Bitmap.Width = FRadioButtonMaskSize.cx;
                Bitmap.Height = FRadioButtonMaskSize.cy;

                // The black fill matters: the scans below treat a pixel value of 0 as part of the
                // radio mask, so the mask draw must leave the glyph area black.
                Bitmap.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clBlack;
                Bitmap.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonMaskSize.cx, FRadioButtonMaskSize.cy));
                nint MaskDC = Bitmap.Canvas.Handle;
                Borland.Vcl.TRect MaskRect = Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonMaskSize.cx, FRadioButtonMaskSize.cy);
                Borland.Vcl.Units.Windows.DrawFrameControl(MaskDC, ref MaskRect, Borland.Vcl.Units.Windows.DFC_BUTTON, Borland.Vcl.Units.Windows.DFCS_BUTTONRADIOMASK | Borland.Vcl.Units.Windows.DFCS_FLAT);
                // The -1 values mark "no black pixel seen yet" so that the first hit sets Left and
                // Top.
                FRadioButtonSize.cx = 0;
                FRadioButtonSize.cy = 0;
                FRadioButtonRect.Left = -1;
                FRadioButtonRect.Top = -1;

                // Counts the columns that contain any black pixel, with the first such column
                // becoming Left. If black pixels fill columns 1 to 12 of a 13-wide cell, Left is 1
                // and cx is 12, so Right becomes 13.
                for (I = 0; I < FRadioButtonMaskSize.cx; I++)
                {
                    for (J = 0; J < FRadioButtonMaskSize.cy; J++)
                    {
                        if ((int)Bitmap.Canvas.get_Pixels(I, J) == 0)
                        {
                            if (FRadioButtonRect.Left == -1)
                            {
                                FRadioButtonRect.Left = I;
                            }
                            FRadioButtonSize.cx = FRadioButtonSize.cx + 1;
                            // One hit is enough to count the column, so the inner scan stops
                            // there.
                            break;
                        }
                    }
                }

                // Same scan done by rows: it sets Top and counts the rows that contain a black
                // pixel.
                for (J = 0; J < FRadioButtonMaskSize.cy; J++)
                {
                    for (I = 0; I < FRadioButtonMaskSize.cx; I++)
                    {
                        if ((int)Bitmap.Canvas.get_Pixels(I, J) == 0)
                        {
                            if (FRadioButtonRect.Top == -1)
                            {
                                FRadioButtonRect.Top = J;
                            }
                            FRadioButtonSize.cy = FRadioButtonSize.cy + 1;
                            break;
                        }
                    }
                }
                FRadioButtonRect.Right = FRadioButtonRect.Left + FRadioButtonSize.cx;
                FRadioButtonRect.Bottom = FRadioButtonRect.Top + FRadioButtonSize.cy;

                // The bitmap is cleared again and the checked radio image is drawn, so the dot can
                // be located by its clWindowText color.
                Bitmap.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clBlack;
                Bitmap.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonMaskSize.cx, FRadioButtonMaskSize.cy));
                nint ImageDC = Bitmap.Canvas.Handle;
                Borland.Vcl.TRect ImageRect = Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonMaskSize.cx, FRadioButtonMaskSize.cy);
                Borland.Vcl.Units.Windows.DrawFrameControl(ImageDC, ref ImageRect, Borland.Vcl.Units.Windows.DFC_BUTTON, Borland.Vcl.Units.Windows.DFCS_BUTTONRADIOIMAGE | Borland.Vcl.Units.Windows.DFCS_CHECKED | Borland.Vcl.Units.Windows.DFCS_FLAT);
                // Starts just above the glyph center and walks up while pixels match the dot
                // color; J++ then steps back onto the topmost dot row. With Top 0 and cy 12, J
                // starts at 4. If the dot covers rows 4 to 7, the walk stops at 3, Top becomes 4,
                // and the downward walk stops at 8, giving a height of 4.
                J = FRadioButtonRect.Top + FRadioButtonSize.cy / 2 - 2;
                I = FRadioButtonRect.Left + FRadioButtonSize.cx / 2 - 1;
                for (; (int)Bitmap.Canvas.get_Pixels(I, J) == Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clWindowText);
                    J--) { }
                J++;
                FRadioButtonCheckRect.Top = J;
                // Walks down to the first row past the dot, so Bottom is exclusive.
                do
                {
                    J++;
                } while ((int)Bitmap.Canvas.get_Pixels(I, J) == Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clWindowText));
                FRadioButtonCheckRect.Bottom = J;
                FRadioButtonCheckSize.cy = FRadioButtonCheckRect.Bottom - FRadioButtonCheckRect.Top;

                // Same approach horizontally: start left of center, walk left to find the first
                // dot column, then right to the first column past it.
                J = FRadioButtonRect.Top + FRadioButtonSize.cy / 2 - 1;
                I = FRadioButtonRect.Left + FRadioButtonSize.cx / 2 - 2;
                for (; (int)Bitmap.Canvas.get_Pixels(I, J) == Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clWindowText);
                    I--) { }
                I++;
                FRadioButtonCheckRect.Left = I;
                do
                {
                    I++;
                } while ((int)Bitmap.Canvas.get_Pixels(I, J) == Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clWindowText));
                FRadioButtonCheckRect.Right = I;
                FRadioButtonCheckSize.cx = FRadioButtonCheckRect.Right - FRadioButtonCheckRect.Left;
            }
            finally
            {
                Bitmap.Free();
            }
        }

        /// <summary>
        /// Corner ellipse size is width-1 by height-1, so on a square rectangle the shape is as
        /// round as the rectangle allows. For a 12x12 rect the ellipse is 11x11.
        /// </summary>
        internal static void InternalRoundRect(Borland.Vcl.TCanvas ACanvas,
            Borland.Vcl.TRect R)
        {
            ACanvas.RoundRect(R.Left, R.Top, R.Right, R.Bottom, R.Right - R.Left - 1,
                R.Bottom - R.Top - 1);
        }

        /// <summary>
        /// Draws the rounded outline in black on white at FRadioButtonSize and classifies each
        /// pixel into FRadioButtonPattern as 0 (not outline), 1 or 2. FRadioButtonSize must already
        /// be set by CalculateRadioButtonSize.
        /// </summary>
        internal static void BuildRadioButtonPattern()
        {
            int I, J;
            Borland.Vcl.TBitmap Bitmap = new Borland.Vcl.TBitmap();
            try
            {
                Bitmap.Width = FRadioButtonSize.cx;
                Bitmap.Height = FRadioButtonSize.cy;
                // A 32-bit format gives the pixel reads below full RGB values; the & 0x00FFFFFF
                // mask later drops the top byte before comparing to black.
                Bitmap.PixelFormat = Borland.Vcl.TPixelFormat.pf32bit;
                Borland.Vcl.TCanvas ACanvas = Bitmap.Canvas;
                // The brush stays white, so RoundRect leaves the interior white and only the
                // outline pixels are black.
                ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonSize.cx, FRadioButtonSize.cy));
                ACanvas.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
                InternalRoundRect(Bitmap.Canvas, Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonSize.cx, FRadioButtonSize.cy));

                // Resizes the jagged array to RowCount by ColumnCount and keeps any old values
                // that still fit. Negative sizes are clamped to 0. Every cell is then assigned by
                // the classification loop below.
                int[][] OldPattern = FRadioButtonPattern;
                int RowCount = FRadioButtonSize.cy < 0 ? 0 : FRadioButtonSize.cy;
                int ColumnCount = FRadioButtonSize.cx < 0 ? 0 : FRadioButtonSize.cx;
                int[][] NewPattern = new int[RowCount][];
                for (J = 0; J < RowCount; J++)
                {
                    int[] PatternRow = new int[ColumnCount];
                    if (OldPattern != null && J < OldPattern.Length && OldPattern[J] != null)
                    {
                        int CopyCount = OldPattern[J].Length < ColumnCount ? OldPattern[J].Length : ColumnCount;
                        if (CopyCount > 0) Array.Copy(OldPattern[J], PatternRow, CopyCount);
                    }
                    NewPattern[J] = PatternRow;
                }
                FRadioButtonPattern = NewPattern;

                for (J = 0; J < FRadioButtonSize.cy; J++)
                {
                    for (I = 0; I < FRadioButtonSize.cx; I++)
                    {
                        if (((int)Bitmap.Canvas.get_Pixels(I, J) & 0x00FFFFFF) != 0)
                        {
                            FRadioButtonPattern[J][I] = 0;
                        }
                        else if ((FRadioButtonSize.cy - 1) * (FRadioButtonSize.cx - 1 - I) < J * (FRadioButtonSize.cx - 1))
                        {
                            FRadioButtonPattern[J][I] = 02;
                        }
                        else
                        {
                            FRadioButtonPattern[J][I] = 01;
                        }
                    }
                }
            }
            finally
            {
                Bitmap.Free();
            }
        }

        /// <summary>
        /// Sets an inner border cell to 3 or 4 using the same anti-diagonal split as the outline.
        /// Side is positive on the upper-left side and negative on the lower-right. On the line
        /// itself the column decides. Example with cx = cy = 12: Side = 11*(11-col-row), so row 3,
        /// col 8 gives 0, and col 8 &gt; 5 makes it 4.
        /// </summary>
        internal static void SetRadioButtonPatternCell(ref IndexPair ACell)
        {
            int Side = (FRadioButtonSize.cy - 1) * (FRadioButtonSize.cx - 1 - ACell.Column) -
                ACell.Row * (FRadioButtonSize.cx - 1);
            if (Side == 0)
            {
                if (ACell.Column <= FRadioButtonSize.cx / 2 - 1)
                {
                    FRadioButtonPattern[ACell.Row][ACell.Column] = 03;
                }
                else
                {
                    FRadioButtonPattern[ACell.Row][ACell.Column] = 04;
                }
            }
            else if (Side < 0)
            {
                FRadioButtonPattern[ACell.Row][ACell.Column] = 04;
            }
            else
            {
                FRadioButtonPattern[ACell.Row][ACell.Column] = 03;
            }
        }

        /// <summary>
        /// Needs a pattern holding only codes 0, 1 and 2 from BuildRadioButtonPattern. Every walk
        /// stops only at an outline cell (1 or 2), so each scanned row and column must have outline
        /// on both sides of its starting point.
        /// </summary>
        internal static void FillRadioButtonPatternBorders()
        {
            int L, R;
            int Top = 1;
            int Bottom = FRadioButtonSize.cy - 2;
            // Middle and Middle+1 are the two center columns; each row is walked outward from both
            // of them.
            int Middle = FRadioButtonSize.cx / 2 - 1;
            IndexPair Cell = default(IndexPair);

            // First pass: fills the cells between the outline and the center columns with 5
            // (interior). Rows 0 and cy-1 are skipped.
            for (Cell.Row = Top; Cell.Row <= Bottom; Cell.Row++)
            {
                Cell.Column = Middle;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] == 0)
                {
                    FRadioButtonPattern[Cell.Row][Cell.Column] = 05;
                    Cell.Column = Cell.Column - 1;
                }
                Cell.Column = Middle + 1;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] == 0)
                {
                    FRadioButtonPattern[Cell.Row][Cell.Column] = 05;
                    Cell.Column = Cell.Column + 1;
                }
            }

            // Second pass: in each row, finds the interior cell next to the outline on each side
            // and gives it 3 or 4. On the first and last inner rows (Top and Bottom), every
            // interior cell crossed is also set, so those whole rows become border.
            for (Cell.Row = Top; Cell.Row <= Bottom; Cell.Row++)
            {
                Cell.Column = Middle;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] < 01 || FRadioButtonPattern[Cell.Row][Cell.Column] >= 03)
                {
                    if (Cell.Row == Top || Cell.Row == Bottom)
                    {
                        SetRadioButtonPatternCell(ref Cell);
                    }
                    Cell.Column = Cell.Column - 1;
                }
                // The walk ended on an outline cell, so stepping back by one lands on the last
                // interior cell.
                Cell.Column = Cell.Column + 1;
                SetRadioButtonPatternCell(ref Cell);
                Cell.Column = Middle + 1;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] < 01 || FRadioButtonPattern[Cell.Row][Cell.Column] >= 03)
                {
                    if (Cell.Row == Top || Cell.Row == Bottom)
                    {
                        SetRadioButtonPatternCell(ref Cell);
                    }
                    Cell.Column = Cell.Column + 1;
                }
                Cell.Column = Cell.Column - 1;
                SetRadioButtonPatternCell(ref Cell);
            }

            // Third pass: the same treatment by columns, walking up and down from the two center
            // rows. This marks the border cells above and below the interior that the row pass
            // cannot reach, and turns the first and last inner columns fully into border.
            L = 1;
            R = FRadioButtonSize.cx - 2;
            int Center = FRadioButtonSize.cy / 2 - 1;
            for (Cell.Column = L; Cell.Column <= R; Cell.Column++)
            {
                Cell.Row = Center;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] < 01 || FRadioButtonPattern[Cell.Row][Cell.Column] >= 03)
                {
                    if (Cell.Column == L || Cell.Column == R)
                    {
                        SetRadioButtonPatternCell(ref Cell);
                    }
                    Cell.Row = Cell.Row - 1;
                }
                Cell.Row = Cell.Row + 1;
                SetRadioButtonPatternCell(ref Cell);
                Cell.Row = Center + 1;
                while (FRadioButtonPattern[Cell.Row][Cell.Column] < 01 || FRadioButtonPattern[Cell.Row][Cell.Column] >= 03)
                {
                    if (Cell.Column == L || Cell.Column == R)
                    {
                        SetRadioButtonPatternCell(ref Cell);
                    }
                    Cell.Row = Cell.Row + 1;
                }
                Cell.Row = Cell.Row - 1;
                SetRadioButtonPatternCell(ref Cell);
            }
        }

        /// <summary>
        /// Draws the check dot as a filled black round rect in pattern coordinates and stamps code
        /// 6 over every black pixel, overriding whatever the earlier passes set there.
        /// </summary>
        internal static void MarkRadioButtonCheckPattern()
        {
            int J, K;
            Borland.Vcl.TBitmap Bitmap = new Borland.Vcl.TBitmap();
            try
            {
                Bitmap.Width = FRadioButtonSize.cx;
                Bitmap.Height = FRadioButtonSize.cy;
                Bitmap.PixelFormat = Borland.Vcl.TPixelFormat.pf32bit;
                Borland.Vcl.TRect localR;
                Borland.Vcl.TCanvas ACanvas = Bitmap.Canvas;
                ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
                ACanvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, FRadioButtonSize.cx, FRadioButtonSize.cy));
                ACanvas.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
                ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clBlack;
                localR = FRadioButtonCheckRect;
                // FRadioButtonCheckRect is in mask-cell coordinates, while the pattern starts at
                // FRadioButtonRect's corner. For example, check rect (4,4,8,8) with radio rect
                // Left 1 and Top 1 becomes (3,3,7,7).
                Borland.Vcl.Units.Types.OffsetRect(ref localR, -FRadioButtonRect.Left, -FRadioButtonRect.Top);
                InternalRoundRect(Bitmap.Canvas, localR);
                for (K = 0; K < FRadioButtonSize.cy; K++)
                {
                    for (J = 0; J < FRadioButtonSize.cx; J++)
                    {
                        if (((int)Bitmap.Canvas.get_Pixels(J, K) & 0x00FFFFFF) == 0)
                        {
                            FRadioButtonPattern[K][J] = 06;
                        }
                    }
                }
            }
            finally
            {
                Bitmap.Free();
            }
        }

        /// <summary>
        /// The order is required. Build creates and sizes the array with codes 0, 1 and 2; the
        /// border fill depends on those outline codes to stop its walks; the check marking comes
        /// last so its code 6 wins.
        /// </summary>
        internal static void PrepareRadioButtonPattern()
        {
            BuildRadioButtonPattern();
            FillRadioButtonPatternBorders();
            MarkRadioButtonCheckPattern();
        }

        /// <summary>
        /// Creates and prepares the image list on first call only; later calls return the same
        /// instance until Finalization frees it.
        /// </summary>
        internal static TcxRadioButtonImageList RadioButtonImageList()
        {
            if (FRadioButtonImageList == null)
            {
                FRadioButtonImageList = new TcxRadioButtonImageList();
                FRadioButtonImageList.Prepare();
            }

            TcxRadioButtonImageList result = FRadioButtonImageList;
            return result;
        }

        public static int BtnStateToXPBtnState(TcxButtonState AState)
        {
            // An ordinal above 4 throws IndexOutOfRangeException, because the table has five
            // entries.
            int result = XpButtonStates[(int)AState];
            return result;
        }

        public static TcxCustomLookAndFeelPainter.PainterClass GetCurrentPainterClass()
        {
            // Returns the ultra-flat painter's descriptor regardless of system or theme state.
            TcxCustomLookAndFeelPainter.PainterClass result = TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance;
            return result;
        }

        /// <summary>
        /// Forces the image list to be created now rather than on its first request; the return
        /// value is discarded.
        /// </summary>
        public static void PrepareRadioButtonImageList()
        {
            RadioButtonImageList();
        }

        internal static unsafe void CalculateCheckButtonSize()
        {
            nint localBitmap = Borland.Vcl.Units.Windows.LoadBitmap(System.IntPtr.Zero, Borland.Vcl.Units.Windows.OBM_CHECKBOXES);
            try
            {
                Borland.Vcl.tagBITMAP bmi;

                Borland.Vcl.Units.Windows.GetObject(localBitmap, sizeof(Borland.Vcl.tagBITMAP), out bmi);
                // Same 4-by-3 grid division of OBM_CHECKBOXES as CalculateRadioButtonSize.
                FCheckButtonSize = cxClasses.Units.cxClasses.Size(bmi.bmWidth / 4, bmi.bmHeight / 3);
            }
            finally
            {
                Borland.Vcl.Units.Windows.DeleteObject(localBitmap);
            }
        }

        /// <summary>
        /// Loads one resource into the shared holder bitmap and appends it to the indicator image
        /// list, with white treated as transparent. The image list takes its dimensions from the
        /// first bitmap that loads, so later resources are expected to have the same size.
        /// </summary>
        internal static void LoadIndicatorBitmap(ref BitmapHolder AHolder, string AResourceName)
        {
            try
            {
                AHolder.Bitmap.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), AResourceName);
                if (__cxIndicatorImages == null)
                {
                    __cxIndicatorImages = new Borland.Vcl.TImageList(AHolder.Bitmap.Width, AHolder.Bitmap.Height,
                        default(Borland.Vcl.TCustomImageList.__nd949bbf04837c28ed2eea5b7));
                }
                __cxIndicatorImages.AddMasked(AHolder.Bitmap, Borland.Vcl.Units.Graphics.clWhite);
            }
            catch (System.Exception E)
            {
                // Keeps the exception in a System unit field while the message is shown and clears
                // it afterwards. The exception is not rethrown, so CreateIndicatorImages continues
                // with the next resource.
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                string Format = "HInstance=%d. Exception class %s. Message: %s";
                object[] Args = new object[3];
                Args[0] = Borland.Vcl.Units.WinUtils.HInstance();
                Args[1] = TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(E));
                Args[2] = E.Message;
                Borland.Vcl.Units.Dialogs.ShowMessageFmt(Format, Args);
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// One bitmap is reused for all loads; each load replaces its contents after the previous
        /// one has been added. The call order sets the image indexes, from 0 for the arrow to 5 for
        /// the filter.
        /// </summary>
        internal static void CreateIndicatorImages()
        {
            BitmapHolder Holder;

            Holder.Bitmap = new Borland.Vcl.TBitmap();
            try
            {
                LoadIndicatorBitmap(ref Holder, "CX_ARROWBITMAP");
                LoadIndicatorBitmap(ref Holder, "CX_EDITBITMAP");
                LoadIndicatorBitmap(ref Holder, "CX_INSERTBITMAP");
                LoadIndicatorBitmap(ref Holder, "CX_MULTIDOTBITMAP");
                LoadIndicatorBitmap(ref Holder, "CX_MULTIARROWBITMAP");
                LoadIndicatorBitmap(ref Holder, "CX_FILTERBITMAP");
            }
            finally
            {
                Holder.Bitmap.Free();
            }
        }

        public static Borland.Vcl.TImageList cxIndicatorImages()
        {
            // If every load failed, the list is still null, so the next call tries again.
            if (__cxIndicatorImages == null)
            {
                CreateIndicatorImages();
            }
            Borland.Vcl.TImageList result = __cxIndicatorImages;
            return result;
        }

        internal static void DestroyIndicatorImages()
        {
            // FreeAndNil takes an untyped object reference, so the field goes through a local and
            // is written back, which leaves it null.
            object Images = __cxIndicatorImages;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Images);
            __cxIndicatorImages = Images as Borland.Vcl.TImageList;
        }

        /// <summary>
        /// Both bitmaps are allocated at 8x8 before UpdateScrollBarBitmaps paints them. Slot 0 is
        /// filled first, so UpdateScrollBarBitmaps' null check does not call back into this method.
        /// </summary>
        internal static void CreateStdScrollBarBitmaps()
        {
            StdScrollBitmaps[0] = new Borland.Vcl.TBitmap();
            Borland.Vcl.TBitmap FirstBitmap = StdScrollBitmaps[0];
            FirstBitmap.Width = 8;
            FirstBitmap.Height = 8;
            StdScrollBitmaps[1] = new Borland.Vcl.TBitmap();
            Borland.Vcl.TBitmap SecondBitmap = StdScrollBitmaps[1];
            SecondBitmap.Width = 8;
            SecondBitmap.Height = 8;
            UpdateScrollBarBitmaps();
        }

        /// <summary>
        /// Repaints both bitmaps as checkerboards from the current values of the system colors,
        /// creating them first if they do not exist yet. Cells whose row and column have equal
        /// parity, such as (0,0) or (1,1), get clBtnFace in bitmap 0 and black in bitmap 1; the
        /// others, such as (1,0), get clBtnHighlight and cl3DDkShadow.
        /// </summary>
        public static void UpdateScrollBarBitmaps()
        {
            if (StdScrollBitmaps[0] == null)
            {
                CreateStdScrollBarBitmaps();
            }

            int J;
            int I = 0;
            do
            {
                J = 0;
                do
                {
                    if (J % 2 == I % 2)
                    {
                        StdScrollBitmaps[0].Canvas.set_Pixels(I, J, Borland.Vcl.Units.Graphics.clBtnFace);
                        StdScrollBitmaps[1].Canvas.set_Pixels(I, J, Borland.Vcl.Units.Graphics.clBlack);
                    }
                    else
                    {
                        StdScrollBitmaps[0].Canvas.set_Pixels(I, J, Borland.Vcl.Units.Graphics.clBtnHighlight);
                        StdScrollBitmaps[1].Canvas.set_Pixels(I, J, Borland.Vcl.Units.Graphics.cl3DDkShadow);
                    }
                    J++;
                } while (J != 8);
                I++;
            } while (I != 8);
        }

        /// <summary>
        /// Shrinks the rectangle by cxTextOffset on every side: (0,0,100,20) becomes (2,2,98,18).
        /// </summary>
        public static Borland.Vcl.TRect cxTextRect(Borland.Vcl.TRect R)
        {
            Borland.Vcl.TRect result = R;
            Borland.Vcl.Units.Windows.InflateRect(ref result, -cxTextOffset, -cxTextOffset);
            return result;
        }

        /// <summary>
        /// Frees each bitmap through an object local, as FreeAndNil needs, and writes the result
        /// back, so both slots end up null.
        /// </summary>
        internal static void DestroyStdScrollBarBitmaps()
        {
            object FirstBitmap = StdScrollBitmaps[0];
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref FirstBitmap);
            StdScrollBitmaps[0] = FirstBitmap as Borland.Vcl.TBitmap;
            object SecondBitmap = StdScrollBitmaps[1];
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref SecondBitmap);
            StdScrollBitmaps[1] = SecondBitmap as Borland.Vcl.TBitmap;
        }

        internal static void DestroyAutoHideBitmaps()
        {
            object FirstBitmap = __AutoHideBitmaps[0];
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref FirstBitmap);
            __AutoHideBitmaps[0] = FirstBitmap as Borland.Vcl.TBitmap;
            object SecondBitmap = __AutoHideBitmaps[1];
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref SecondBitmap);
            __AutoHideBitmaps[1] = SecondBitmap as Borland.Vcl.TBitmap;
        }

        /// <summary>
        /// Frees the palette notifier, the auto-hide and scroll bitmaps, the indicator images and
        /// the radio button image list in that order, leaving each field null. The System unit
        /// routine in the static constructor receives this method as its finalize handler.
        /// </summary>
        public static void Finalization()
        {
            object Notifier = FSystemPaletteChangedNotifier;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Notifier);
            FSystemPaletteChangedNotifier = Notifier as TSystemPaletteChangedNotifier;
            DestroyAutoHideBitmaps();
            DestroyStdScrollBarBitmaps();
            DestroyIndicatorImages();
            object ImageList = FRadioButtonImageList;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref ImageList);
            FRadioButtonImageList = ImageList as TcxRadioButtonImageList;
        }

        /// <summary>
        /// Called from the static constructor after Finalization is registered. The true argument
        /// passed to the notifier's constructor is kept as written.
        /// </summary>
        public static void InitializeRenderingState()
        {
            CreateStdScrollBarBitmaps();
            FSystemPaletteChangedNotifier = new TSystemPaletteChangedNotifier(true);
            CalculateCheckButtonSize();
        }

        /// <summary>
        /// Each field only names one of the painter-related types; the class has no methods.
        /// </summary>
        private sealed class TypeReferences
        {
            private TcxLookAndFeelStyle TcxLookAndFeelStyle;
            private TcxArrowDirection TcxArrowDirection;
            private Borland.Vcl.TPoint[] TcxArrowPoints;
            private TcxButtonState TcxButtonState;
            private TcxHeaderArrows TcxHeaderArrows;
            private TcxIndicatorKind TcxIndicatorKind;
            private TcxNeighbor TcxNeighbor;
            private TcxNeighbors TcxNeighbors;
            private TcxScrollBarPart TcxScrollBarPart;
            private TcxPopupBorderStyle TcxPopupBorderStyle;
            private TcxDrawBackgroundEvent TcxDrawBackgroundEvent;
            private TcxCustomLookAndFeelPainter TcxCustomLookAndFeelPainter;
            private TcxStandardLookAndFeelPainter TcxStandardLookAndFeelPainter;
            private TcxFlatLookAndFeelPainter TcxFlatLookAndFeelPainter;
            private TcxUltraFlatLookAndFeelPainter TcxUltraFlatLookAndFeelPainter;
            private TcxOffice11LookAndFeelPainter TcxOffice11LookAndFeelPainter;
            private TcxWinXPLookAndFeelPainter TcxWinXPLookAndFeelPainter;
        }
    }
}
