using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using static cxGraphics.Units.cxGraphics;

namespace cxLookAndFeelPainters
{
	/// <summary>
	/// The shared drawing helpers and tables of the painters. Helpers that take a PainterClass
	/// get the calling painter's metaclass as Self and reach its virtual metrics and colours
	/// through it.
	/// </summary>
	public partial class TcxCustomLookAndFeelPainter
	{
		/// <summary>cx* text flags by the ordinals of TAlignment and TcxAlignmentVert and by 0/1 for the booleans.</summary>
		internal static class TextDrawFlags
		{
			internal static readonly int[] AlignmentsHorz = { cxAlignLeft, cxAlignRight, cxAlignHCenter };
			internal static readonly int[] AlignmentsVert = { cxAlignTop, cxAlignBottom, cxAlignVCenter };
			internal static readonly int[] MultiLines = { cxSingleLine, cxWordBreak };
			internal static readonly int[] ShowEndEllipsises = { 0, cxShowEndEllipsis };
		}

		/// <summary>The check box fill by TcxButtonState: pressed and disabled boxes are button face, the others window.</summary>
		internal static class ButtonColorTable
		{
			internal static readonly TColor[] Colors = { TColor.clWindow, TColor.clWindow, TColor.clWindow, TColor.clBtnFace, TColor.clBtnFace };
		}

		/// <summary>
		/// A triangle pointing in ADirection, centred in R: half its base is a quarter of R's
		/// smaller side when AProportional, else 3 pixels, and it is half as high plus one row.
		/// </summary>
		internal static void CalculateArrowPoints(PainterClass Self, TRect R, ref TPoint[] P, TcxArrowDirection ADirection, bool AProportional)
		{
			int H = AProportional ? System.Math.Min(R.Right - R.Left, R.Bottom - R.Top) / 4 : 3;
			int X = (R.Left + R.Right) / 2, Y = (R.Top + R.Bottom) / 2;
			int Near = (ADirection == TcxArrowDirection.adUp || ADirection == TcxArrowDirection.adDown ? Y : X) - (H + 1) / 2;
			int Far = Near + H;
			switch (ADirection)
			{
				case TcxArrowDirection.adUp:
					P[0] = Types.Point(X - H, Far); P[1] = Types.Point(X + H, Far); P[2] = Types.Point(X, Near);
					break;
				case TcxArrowDirection.adDown:
					P[0] = Types.Point(X - H, Near); P[1] = Types.Point(X + H, Near); P[2] = Types.Point(X, Far);
					break;
				case TcxArrowDirection.adLeft:
					P[0] = Types.Point(Far, Y - H); P[1] = Types.Point(Far, Y + H); P[2] = Types.Point(Near, Y);
					break;
				default:
					P[0] = Types.Point(Near, Y - H); P[1] = Types.Point(Near, Y + H); P[2] = Types.Point(Far, Y);
					break;
			}
		}

		/// <summary>The small drop-down arrow of a filter button: 7 pixels wide, 4 high, pointing down.</summary>
		internal static void CalculateButtonArrowPoints(ref PolygonRegion A)
		{
			CalculateArrowPoints(null, A.R, ref A.P, TcxArrowDirection.adDown, false);
		}

		internal static void OffsetArrowPoints(ref PointsHolder A, int D)
		{
			for (int I = 0; I < A.P.Length; I++)
				A.P[I] = Types.Point(A.P[I].X + D, A.P[I].Y + D);
		}

		internal static TcxArrowDirection GetArrowDirection(PainterClass Self, bool AHorizontal, TcxScrollBarPart APart)
		{
			if (APart == TcxScrollBarPart.sbpLineUp)
				return AHorizontal ? TcxArrowDirection.adLeft : TcxArrowDirection.adUp;
			return AHorizontal ? TcxArrowDirection.adRight : TcxArrowDirection.adDown;
		}

		/// <summary>
		/// A centred "-" (expanded) or "+" of 1-pixel lines, 2 pixels clear of R's sides.
		/// </summary>
		internal static void DrawExpandButtonCross(PainterClass Self, TcxCanvas ACanvas, TRect R, bool AExpanded, TColor AColor)
		{
			int X = (R.Left + R.Right - 1) / 2, Y = (R.Top + R.Bottom - 1) / 2;
			ACanvas.SetBrushColor(AColor);
			ACanvas.FillRect(Types.Rect(R.Left + 2, Y, R.Right - 2, Y + 1), null, false);
			if (!AExpanded)
				ACanvas.FillRect(Types.Rect(X, R.Top + 2, X + 1, R.Bottom - 2), null, false);
		}

		/// <summary>The "-" or "+" inside the button border, in the symbol colour of the state.</summary>
		internal static void DrawGroupExpandButtonMark(PainterClass Self, TcxCanvas ACanvas, TRect R, bool AExpanded, TcxButtonState AState)
		{
			Windows.InflateRect(ref R, -Self.ButtonBorderSize(AState), -Self.ButtonBorderSize(AState));
			DrawExpandButtonCross(Self, ACanvas, R, AExpanded, Self.ButtonSymbolColor(AState, TColor.clDefault));
		}

		/// <summary>A centred "x" of 2-pixel diagonals, moved by the text shift when pressed.</summary>
		internal static void DrawButtonCross(PainterClass Self, TcxCanvas ACanvas, TRect R, TColor AColor, TcxButtonState AState)
		{
			int ASize = System.Math.Min(R.Right - R.Left, R.Bottom - R.Top) - 6;
			if (ASize <= 0)
				return;
			int X = R.Left + (R.Right - R.Left - ASize - 1) / 2, Y = R.Top + (R.Bottom - R.Top - ASize) / 2;
			if (AState == TcxButtonState.cxbsPressed)
			{
				X += Self.ButtonTextShift();
				Y += Self.ButtonTextShift();
			}
			ACanvas.SetBrushColor(AColor);
			for (int I = 0; I < ASize; I++)
			{
				ACanvas.FillRect(Types.Rect(X + I, Y + I, X + I + 2, Y + I + 1), null, false);
				ACanvas.FillRect(Types.Rect(X + ASize - 1 - I, Y + I, X + ASize + 1 - I, Y + I + 1), null, false);
			}
		}

		/// <summary>The check mark fits R less one pixel on every side.</summary>
		internal static TPoint CheckButtonCheckSize(ref SizedDrawArea A)
		{
			return Types.Point(A.R.Right - A.R.Left - 2, A.R.Bottom - A.R.Top - 2);
		}

		/// <summary>
		/// Stroke I (0..2) of the 3-pixel-thick tick, in the current pen: down-right over a third of
		/// the width, then up-right to the far side, I rows below the first.
		/// </summary>
		internal static void DrawCheckLine(ref SizedDrawArea A, int I)
		{
			int X = A.R.Left + (A.R.Right - A.R.Left - A.ASize.X) / 2;
			int Y = A.R.Top + (A.R.Bottom - A.R.Top - A.ASize.Y) / 2;
			int ADown = (A.ASize.X - 1) / 3;
			int ABottom = Y + A.ASize.Y - 3 + I;
			TCanvas ACanvas = A.ACanvas.Canvas;
			ACanvas.MoveTo(X, ABottom - ADown);
			ACanvas.LineTo(X + ADown, ABottom);
			ACanvas.LineTo(X + A.ASize.X, ABottom - A.ASize.X + ADown);
		}

		internal static void DrawSectionText(ref TextDrawArgs A, TRect R, TColor AColor)
		{
			A.ACanvas.Font = A.AFont;
			A.ACanvas.Font.Color = AColor;
			A.ACanvas.DrawTexT(A.AText, R, TextDrawFlags.AlignmentsHorz[(int)A.AAlignmentHorz] | TextDrawFlags.AlignmentsVert[(int)A.AAlignmentVert] | TextDrawFlags.MultiLines[A.AMultiLine ? 1 : 0] | TextDrawFlags.ShowEndEllipsises[A.AShowEndEllipsis ? 1 : 0], true);
		}

		/// <summary>The indicator image of AKind centred in R; the images are loaded in the kinds' order from ikArrow.</summary>
		internal static void DrawIndicatorImage(PainterClass Self, TcxCanvas ACanvas, TRect R, TcxIndicatorKind AKind)
		{
			if (AKind == TcxIndicatorKind.ikNone)
				return;
			TImageList AImages = Units.cxLookAndFeelPainters.cxIndicatorImages();
			if (AImages == null)
				return;
			AImages.Draw(ACanvas.Canvas, R.Left + (R.Right - R.Left - AImages.Width) / 2, R.Top + (R.Bottom - R.Top - AImages.Height) / 2, (int)AKind - 1, true);
		}

		/// <summary>The left and right arrows in strips ASideWidth wide at the header's ends.</summary>
		internal static void DrawMonthHeaderArrows(PainterClass Self, TcxCanvas ACanvas, TRect ABounds, TcxHeaderArrows AArrows, int ASideWidth, TColor AColor)
		{
			if (AArrows == TcxHeaderArrows.haLeft || AArrows == TcxHeaderArrows.haBoth)
				Self.DrawArrow(ACanvas, Types.Rect(ABounds.Left, ABounds.Top, ABounds.Left + ASideWidth, ABounds.Bottom), TcxArrowDirection.adLeft, AColor);
			if (AArrows == TcxHeaderArrows.haRight || AArrows == TcxHeaderArrows.haBoth)
				Self.DrawArrow(ACanvas, Types.Rect(ABounds.Right - ASideWidth, ABounds.Top, ABounds.Right, ABounds.Bottom), TcxArrowDirection.adRight, AColor);
		}

		/// <summary>A 1-pixel line including both ends.</summary>
		internal static void DrawLine(TcxCanvas ACanvas, int X1, int Y1, int X2, int Y2, TColor AColor)
		{
			ACanvas.Pen.Color = AColor;
			ACanvas.Canvas.MoveTo(X1, Y1);
			ACanvas.Canvas.LineTo(X2, Y2);
			ACanvas.Canvas.set_Pixels(X2, Y2, AColor);
		}

		/// <summary>
		/// The outline of a triangle of Self's sorting mark size centred in R, pointing up when
		/// ascending: the left side (and the top of a down arrow) dark, the other sides light.
		/// </summary>
		internal static void DrawSortingArrow(PainterClass Self, TcxCanvas ACanvas, TRect R, TColor ADarkColor, TColor ALightColor, bool AAscending)
		{
			TPoint ASize = Self.SortingMarkSize();
			int X = R.Left + (R.Right - R.Left - ASize.X) / 2, Y = R.Top + (R.Bottom - R.Top - ASize.Y) / 2;
			int ARight = X + ASize.X - 1, ABottom = Y + ASize.Y - 1, AMiddle = X + ASize.X / 2;
			if (AAscending)
			{
				DrawLine(ACanvas, AMiddle, Y, ARight, ABottom, ALightColor);
				DrawLine(ACanvas, X, ABottom, ARight, ABottom, ALightColor);
				DrawLine(ACanvas, X, ABottom, AMiddle, Y, ADarkColor);
			}
			else
			{
				DrawLine(ACanvas, ARight, Y, AMiddle, ABottom, ALightColor);
				DrawLine(ACanvas, X, Y, ARight, Y, ADarkColor);
				DrawLine(ACanvas, X, Y, AMiddle, ABottom, ADarkColor);
			}
		}

		/// <summary>
		/// Sets the brush for one side of a tab: left and top light, right and bottom in ADarkColor.
		/// With tabs on the left the bottom line leaves the corner to the left line; with tabs on
		/// top the right line leaves it to the top line.
		/// </summary>
		internal static void SetTabBorderBrush(TcxCanvas ACanvas, TcxBorder ABorder, TcxBorders ABorders, ref TRect R, TColor ADarkColor, bool AVertical)
		{
			if (ABorder == TcxBorder.bLeft || ABorder == TcxBorder.bTop)
				ACanvas.SetBrushColor(TColor.clBtnHighlight);
			else
				ACanvas.SetBrushColor(ADarkColor);
			if (AVertical && ABorder == TcxBorder.bBottom && (ABorders & TcxBorders.bLeft) != 0)
				R.Left += 1;
			else if (!AVertical && ABorder == TcxBorder.bRight && (ABorders & TcxBorders.bTop) != 0)
				R.Top += 1;
		}
	}

	public partial class TcxStandardLookAndFeelPainter
	{
		/// <summary>
		/// Month-header outline sides by [has a left neighbour, has a right neighbour]: a header
		/// with a right neighbour leaves the shared line to that neighbour's left side.
		/// </summary>
		internal static class BorderTable
		{
			internal static readonly TcxBorders[,] Borders =
			{
				{ TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bBottom },
				{ TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom, TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bBottom }
			};
		}

		internal static TColor FilterArrowColor(ref FilterActiveFlag A)
		{
			return A.AIsFilterActive ? TColor.clBlue : TColor.clBtnText;
		}

		/// <summary>
		/// A raised two-pixel button frame, then the inside filled with AColor (button face when
		/// not given); ARect becomes the inside.
		/// </summary>
		internal static void DrawExpandButtonFrame(ref RectFillInfo A)
		{
			A.ACanvas.DrawEdge(A.ARect, false, true, cxBordersAll);
			Windows.InflateRect(ref A.ARect, -1, -1);
			A.ACanvas.DrawEdge(A.ARect, false, false, cxBordersAll);
			Windows.InflateRect(ref A.ARect, -1, -1);
			A.ACanvas.SetBrushColor(A.AColor == TColor.clDefault ? TColor.clBtnFace : A.AColor);
			A.ACanvas.FillRect(A.ARect, null, false);
		}

		/// <summary>The brush for one side of a tab with tabs on the left, right and bottom sides dark.</summary>
		internal static void DrawVerticalTabBorder(ref BorderFrameInfo A)
		{
			SetTabBorderBrush(A.ACanvas, A.ABorder, A.ABorders, ref A.R, TColor.cl3DDkShadow, true);
		}

		/// <summary>The same for a tab on top.</summary>
		internal static void DrawHorizontalTabBorder(ref BorderFrameInfo A)
		{
			SetTabBorderBrush(A.ACanvas, A.ABorder, A.ABorders, ref A.R, TColor.cl3DDkShadow, false);
		}

		/// <summary>
		/// The DrawFrameControl state of a scroll-bar arrow button: a pressed one is flat, its
		/// glyph already moved by the caller.
		/// </summary>
		internal static uint ScrollArrowFlags(ref ScrollBarPartDrawInfo A)
		{
			uint Result;
			if (A.APart == TcxScrollBarPart.sbpLineUp)
				Result = A.AHorizontal ? Windows.DFCS_SCROLLLEFT : Windows.DFCS_SCROLLUP;
			else
				Result = A.AHorizontal ? Windows.DFCS_SCROLLRIGHT : Windows.DFCS_SCROLLDOWN;
			if (A.AState == TcxButtonState.cxbsDisabled)
				Result |= Windows.DFCS_INACTIVE;
			else if (A.AState == TcxButtonState.cxbsPressed)
				Result |= Windows.DFCS_FLAT;
			return Result;
		}

		/// <summary>
		/// A pressed button is framed flat in the shadow colour; any other gets the raised
		/// two-pixel frame of a standard button.
		/// </summary>
		internal static void DrawScrollBarButtonBorder(ref ScrollBarPartDrawInfo A, TRect R)
		{
			if (A.AState == TcxButtonState.cxbsPressed)
				A.ACanvas.FrameRect(R, TColor.clBtnShadow, 1, cxBordersAll, false);
			else
			{
				A.ACanvas.DrawComplexFrame(R, TColor.cl3DLight, TColor.cl3DDkShadow, cxBordersAll, 1);
				Windows.InflateRect(ref R, -1, -1);
				A.ACanvas.DrawComplexFrame(R, TColor.clBtnHighlight, TColor.clBtnShadow, cxBordersAll, 1);
			}
		}

		/// <summary>A line in the first colour along R's top and one in the second along its bottom.</summary>
		internal static void DrawHorizontalSplitterLine(ref CanvasArgs A, TRect R, TColor ATopColor, TColor ABottomColor)
		{
			A.ACanvas.SetBrushColor(ATopColor);
			A.ACanvas.FillRect(Types.Rect(R.Left, R.Top, R.Right, R.Top + 1), null, false);
			A.ACanvas.SetBrushColor(ABottomColor);
			A.ACanvas.FillRect(Types.Rect(R.Left, R.Bottom - 1, R.Right, R.Bottom), null, false);
		}

		/// <summary>The same along R's left and right sides.</summary>
		internal static void DrawVerticalSplitterLine(ref CanvasArgs A, TRect R, TColor ALeftColor, TColor ARightColor)
		{
			A.ACanvas.SetBrushColor(ALeftColor);
			A.ACanvas.FillRect(Types.Rect(R.Left, R.Top, R.Left + 1, R.Bottom), null, false);
			A.ACanvas.SetBrushColor(ARightColor);
			A.ACanvas.FillRect(Types.Rect(R.Right - 1, R.Top, R.Right, R.Bottom), null, false);
		}
	}

	public partial class TcxFlatLookAndFeelPainter
	{
		internal static TColor GetFilterArrowColor(ref FilterActiveHolder A)
		{
			return A.AIsFilterActive ? TColor.clBlue : TColor.clBtnText;
		}

		/// <summary>The brush for one side of a tab with tabs on the left, right and bottom sides in the shadow colour.</summary>
		internal static void DrawVerticalTabBorder(ref SideBorderDrawInfo A)
		{
			SetTabBorderBrush(A.ACanvas, A.ABorder, A.ABorders, ref A.R, TColor.clBtnShadow, true);
		}

		/// <summary>The same for a tab on top.</summary>
		internal static void DrawHorizontalTabBorder(ref SideBorderDrawInfo A)
		{
			SetTabBorderBrush(A.ACanvas, A.ABorder, A.ABorders, ref A.R, TColor.clBtnShadow, false);
		}
	}

	public partial class TcxUltraFlatLookAndFeelPainter
	{
		/// <summary>Normal and disabled buttons are framed in the shadow colour, hot and pressed ones in the highlight.</summary>
		internal static TColor GetButtonBorderColor(ref ButtonStateHolder A)
		{
			if (A.AState == TcxButtonState.cxbsNormal || A.AState == TcxButtonState.cxbsDisabled)
				return TColor.clBtnShadow;
			return TColor.clHighlight;
		}

		/// <summary>An active filter's arrow is blue; otherwise the symbol colour of the state.</summary>
		internal static TColor GetFilterButtonArrowColor(TcxCustomLookAndFeelPainter.PainterClass Self, ref FilterButtonState A)
		{
			return A.AIsFilterActive ? TColor.clBlue : Self.ButtonSymbolColor(A.AState, TColor.clDefault);
		}

		internal static TColor GetFilterButtonArrowColor(TcxCustomLookAndFeelPainter.PainterClass Self, ref FilterActiveButtonState A)
		{
			return A.AIsFilterActive ? TColor.clBlue : Self.ButtonSymbolColor(A.AState, TColor.clDefault);
		}
	}

	public partial class TcxOffice11LookAndFeelPainter
	{
		/// <summary>Normal and disabled buttons are framed in the header edge colour, hot and pressed ones in the selection border colour.</summary>
		internal static TColor GetButtonBorderColor(ref ButtonStateArgs A)
		{
			if (A.AState == TcxButtonState.cxbsNormal || A.AState == TcxButtonState.cxbsDisabled)
				return dxOffice11.Units.dxOffice11.dxOffice11BarSeparatorColor1;
			return dxOffice11.Units.dxOffice11.dxOffice11SelectedBorderColor;
		}
	}

	public partial class TcxWinXPLookAndFeelPainter
	{
		/// <summary>DrawText flags for the theme text by the same indexes as the cx* text flag table.</summary>
		internal static class ThemeFlagTables
		{
			internal static readonly int[] AlignmentsHorz = { Windows.DT_LEFT, Windows.DT_RIGHT, Windows.DT_CENTER };
			internal static readonly int[] AlignmentsVert = { Windows.DT_TOP, Windows.DT_BOTTOM, Windows.DT_VCENTER };
			internal static readonly int[] ShowEndEllipsises = { 0, Windows.DT_END_ELLIPSIS };
			internal static readonly int[] ShowPrefixes = { Windows.DT_NOPREFIX, 0 };
			internal static readonly int[] MultiLines = { Windows.DT_SINGLELINE, Windows.DT_WORDBREAK };
		}

		/// <summary>The radio-button theme state: normal, hot, pressed, disabled (1-4) unchecked, 5-8 checked.</summary>
		internal static int RadioButtonStateId(ref CheckedButtonState A)
		{
			int Result;
			switch (A.AButtonState)
			{
				case TcxButtonState.cxbsHot: Result = 2; break;
				case TcxButtonState.cxbsPressed: Result = 3; break;
				case TcxButtonState.cxbsDisabled: Result = 4; break;
				default: Result = 1; break;
			}
			return A.AChecked ? Result + 4 : Result;
		}
	}
}
