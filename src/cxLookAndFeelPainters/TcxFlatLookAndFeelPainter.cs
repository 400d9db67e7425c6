/*
 * The metaclass for the flat look-and-feel painter reports fixed border metrics and draws borders,
 * buttons, check boxes, headers, footers, tabs, scroll bars and splitters as thin frames in system
 * button colors. Pressed states usually swap the highlight and shadow colors, or switch the edge
 * flags, so a raised frame turns sunken. Several draw methods shrink the rectangle by the border
 * size before drawing content, so the sizes returned here must stay in step with the drawing. The
 * static constructor creates the single Instance and then runs the painter type's class
 * constructor, and CreateInstance builds a painter object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using System.Runtime.InteropServices;
namespace cxLookAndFeelPainters
{
	[TUnitNameAttribute("cxLookAndFeelPainters")]
	public partial class TcxFlatLookAndFeelPainter : TcxCustomLookAndFeelPainter
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class FlatPainterClass : TcxCustomLookAndFeelPainter.PainterClass
		{
			/// <summary>The metaclass singleton; every reader uses this one name.</summary>
			public static new FlatPainterClass Instance;
			/// <summary>
			/// Binds this metaclass to the flat painter's type handle and takes the base painter
			/// metaclass singleton as its parent.
			/// </summary>
			public FlatPainterClass()
			{
				this.FInstanceTypeHandle = typeof(TcxFlatLookAndFeelPainter).TypeHandle;
				// Reading the base Instance field makes sure the base type initializer has run, so
				// the parent is already assigned here.
				this.FClassParent = TcxCustomLookAndFeelPainter.PainterClass.Instance;
			}
			static FlatPainterClass()
			{
				Instance = new FlatPainterClass();
				// Runs after Instance is assigned, so any read of Instance during the painter
				// type's static initialization finds it set.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxFlatLookAndFeelPainter).TypeHandle);
			}
			public override TcxLookAndFeelStyle LookAndFeelStyle()
			{
				TcxLookAndFeelStyle result = TcxLookAndFeelStyle.lfsFlat;
				return result;
			}
			public override int BorderSize()
			{
				int result = 1;
				return result;
			}
			public override void DrawBorder(cxGraphics.TcxCanvas ACanvas, TRect R)
			{
				ACanvas.DrawEdge(R, true, true, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
			}
			/// <summary>
			/// A default button reports 2 because DrawButtonBorder draws a black outline plus the
			/// one-pixel frame inside it. For example, cxbsDefault gives 2 and cxbsNormal or
			/// cxbsPressed gives 1.
			/// </summary>
			public override int ButtonBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState)
			{
				int result;
				if (AState == TcxButtonState.cxbsDefault)
				{
					result = 2;
				}
				else
				{
					result = 1;
				}
				return result;
			}
			public override int ButtonTextOffset()
			{
				int result = 1;
				return result;
			}
			public override int ButtonTextShift()
			{
				int result = 1;
				return result;
			}
			public override void DrawButtonBorder(cxGraphics.TcxCanvas ACanvas, TRect R, TcxButtonState AState)
			{
				// Buttons that are not pressed use highlight then shadow, and the pressed branch
				// swaps the two colors for a sunken look.
				if (AState != TcxButtonState.cxbsPressed)
				{
					if (AState == TcxButtonState.cxbsDefault)
					{
						ACanvas.FrameRect(R, TColor.clBlack, 1, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom, false);
						// Moves the frame one pixel in, inside the black outline, giving the two
						// pixels that ButtonBorderSize reports for cxbsDefault.
						Windows.InflateRect(ref R, -1, -1);
					}
					ACanvas.DrawComplexFrame(R, TColor.clBtnHighlight, TColor.clBtnShadow, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom, 1);
				}
				else
				{
					ACanvas.DrawComplexFrame(R, TColor.clBtnShadow, TColor.clBtnHighlight, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom, 1);
				}
			}
			public override void DrawExpandButton(cxGraphics.TcxCanvas ACanvas, [In] TRect R, bool AExpanded, [DefaultParameterValue(TColor.clDefault)] TColor AColor)
			{
				// R is an input-only parameter, so the shrinking is done on a copy, and the
				// untouched R is later excluded from clipping.
				TRect rectButton = R;
				DrawButton(ACanvas, rectButton, "", TcxButtonState.cxbsNormal, true, AColor, TColor.clDefault);
				// The cross goes one pixel inside the button's one-pixel border.
				Windows.InflateRect(ref rectButton, -1, -1);
				TcxCustomLookAndFeelPainter.DrawExpandButtonCross(this, ACanvas, rectButton, AExpanded, TColor.clBtnText);
				// Clips out the whole button area so that later painting on this canvas leaves the
				// button alone.
				ACanvas.ExcludeClipRect(R);
			}
			public override int ExpandButtonSize()
			{
				int result = 11;
				return result;
			}
			/// <summary>
			/// No hot tracking in this style, which matches DrawScrollBarPart drawing a hot part as
			/// normal.
			/// </summary>
			public override bool IsButtonHotTrack()
			{
				bool result = false;
				return result;
			}
			public override void DrawCheckBorder(cxGraphics.TcxCanvas ACanvas, TRect R, TcxButtonState AState)
			{
				// An edge comes first, then a one-pixel frame just inside it in the state's check
				// color.
				ACanvas.DrawEdge(R, true, true, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
				Windows.InflateRect(ref R, -1, -1);
				ACanvas.FrameRect(R, CheckButtonColor(AState), 1, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom, false);
			}
			public override void DrawHeaderControlSectionBorder(cxGraphics.TcxCanvas ACanvas, [In] TRect R, cxGraphics.TcxBorders ABorders, TcxButtonState AState)
			{
				if (AState != TcxButtonState.cxbsPressed)
				{
					ACanvas.DrawComplexFrame(R, TColor.clBtnHighlight, TColor.clBtnShadow, ABorders, 1);
				}
				else
				{
					ACanvas.DrawComplexFrame(R, TColor.clBtnShadow, TColor.clBtnHighlight, ABorders, 1);
				}
			}
			/// <summary>
			/// The arrow uses shadow and highlight as its two colors.
			/// </summary>
			public override void DrawSortingMark(cxGraphics.TcxCanvas ACanvas, [In] TRect R, bool AAscendingSorting)
			{
				TcxCustomLookAndFeelPainter.DrawSortingArrow(this, ACanvas, R, TColor.clBtnShadow, TColor.clBtnHighlight, AAscendingSorting);
			}
			public override int HeaderBorderSize()
			{
				int result = 1;
				return result;
			}
			/// <summary>
			/// A raised one-pixel edge on the given sides, the HeaderBorderSize that
			/// HeaderContentBounds keeps clear of the content.
			/// </summary>
			public override void DrawHeaderBorder(cxGraphics.TcxCanvas ACanvas, [In] TRect R, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders)
			{
				// The edge flags here are false and false, where DrawBorder and
				// DrawFooterCellBorder pass true and true.
				ACanvas.DrawEdge(R, false, false, ABorders);
			}
			public override TPoint SortingMarkSize()
			{
				TPoint result = Types.Point(8, 7);
				return result;
			}
			/// <summary>
			/// The footer border, the cell border and the cell offset are each one pixel in this
			/// style.
			/// </summary>
			public override int FooterBorderSize()
			{
				int result = 1;
				return result;
			}
			public override int FooterCellBorderSize()
			{
				int result = 1;
				return result;
			}
			public override int FooterCellOffset()
			{
				int result = 1;
				return result;
			}
			public override void DrawFooterBorder(cxGraphics.TcxCanvas ACanvas, [In] TRect R)
			{
				ACanvas.DrawEdge(R, false, false, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
			}
			public override void DrawFooterCellBorder(cxGraphics.TcxCanvas ACanvas, [In] TRect R)
			{
				ACanvas.DrawEdge(R, true, true, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
			}
			public override void DrawFilterDropDownButton(cxGraphics.TcxCanvas ACanvas, TRect R, TcxButtonState AState, bool AIsFilterActive)
			{
				// The flag is wrapped in a holder because GetFilterArrowColor takes it by
				// reference.
				FilterActiveHolder filterInfo = new FilterActiveHolder();
				filterInfo.AIsFilterActive = AIsFilterActive;
				// Only the edge flags change with the pressed state. The fill and arrow steps
				// below are the same for every state.
				if (AState != TcxButtonState.cxbsPressed)
				{
					ACanvas.DrawEdge(R, false, false, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
				}
				else
				{
					ACanvas.DrawEdge(R, true, true, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bBottom);
				}
				// The fill and arrow go inside the one-pixel edge, so the edge is not painted
				// over.
				Windows.InflateRect(ref R, -1, -1);
				ACanvas.Brush.Color = TColor.clBtnFace;
				ACanvas.FillRect(R, null, false);
				DrawButtonArrow(ACanvas, R, GetFilterArrowColor(ref filterInfo));
			}
			public override void DrawTabBorder(cxGraphics.TcxCanvas ACanvas, TRect R, cxGraphics.TcxBorder ABorder, cxGraphics.TcxBorders ABorders, bool AVertical)
			{
				// The arguments are packed into one struct that the side-specific helper takes by
				// reference.
				SideBorderDrawInfo borderInfo = new SideBorderDrawInfo();
				borderInfo.ABorders = ABorders;
				borderInfo.ABorder = ABorder;
				borderInfo.R = R;
				borderInfo.ACanvas = ACanvas;
				if (AVertical)
				{
					DrawVerticalTabBorder(ref borderInfo);
				}
				else
				{
					DrawHorizontalTabBorder(ref borderInfo);
				}
				// Fills borderInfo.R as the helper leaves it, so any change the helper makes to R
				// decides the area that gets filled.
				borderInfo.ACanvas.FillRect(borderInfo.R, null, false);
			}
			public override void DrawTabsRoot(cxGraphics.TcxCanvas ACanvas, [In] TRect R, cxGraphics.TcxBorders ABorders, bool AVertical)
			{
				ACanvas.DrawEdge(R, false, false, ABorders);
			}
			public override int TabBorderSize(bool AVertical)
			{
				int result = 1;
				return result;
			}
			public override void DrawScrollBarPart(cxGraphics.TcxCanvas ACanvas, bool AHorizontal, TRect R, TcxScrollBarPart APart, TcxButtonState AState)
			{
				// Skips empty rectangles and disabled thumbnails, and draws nothing for them.
				if (!Types.IsRectEmpty(R) && (APart != TcxScrollBarPart.sbpThumbnail || AState != TcxButtonState.cxbsDisabled))
				{
					// Hot is drawn as normal because this style has no hot tracking.
					if (AState == TcxButtonState.cxbsHot)
					{
						AState = TcxButtonState.cxbsNormal;
					}
					switch (APart)
					{
						case TcxScrollBarPart.sbpLineUp:
						case TcxScrollBarPart.sbpLineDown:
						case TcxScrollBarPart.sbpThumbnail:
							DrawButton(ACanvas, R, "", AState, true, TColor.clDefault, TColor.clDefault);
							// Shrinks the rectangle by the normal border size (1), so the arrow
							// sits inside the button frame.
							Windows.InflateRect(ref R, -ButtonBorderSize(TcxButtonState.cxbsNormal), -ButtonBorderSize(TcxButtonState.cxbsNormal));
							if (APart != TcxScrollBarPart.sbpThumbnail)
							{
								DrawScrollBarArrow(ACanvas, R, AState, TcxCustomLookAndFeelPainter.GetArrowDirection(this, AHorizontal, APart));
							}
							break;
						case TcxScrollBarPart.sbpPageUp:
						case TcxScrollBarPart.sbpPageDown:
							// Page areas are tiled with a pattern bitmap, using index 1 when
							// pressed and index 0 otherwise.
							ACanvas.Brush.Bitmap = cxLookAndFeelPainters.Units.cxLookAndFeelPainters.StdScrollBitmaps[(AState == TcxButtonState.cxbsPressed) ? 1 : 0];
							ACanvas.FillRect(R, null, false);
							// Clears the bitmap and restores a solid brush so later fills on this
							// canvas are not patterned.
							ACanvas.Brush.Bitmap = null;
							ACanvas.Brush.Style = TBrushStyle.bsSolid;
							break;
					}
				}
			}
			public override void DrawSchedulerSplitterBorder(cxGraphics.TcxCanvas ACanvas, TRect R, [In] cxGraphics.TcxViewParams AViewParams, bool AIsHorizontal)
			{
				// A horizontal splitter gets a one-pixel highlight line at the top and a shadow
				// line at the bottom. InflateRect(1, -1) then widens the rectangle and trims it
				// vertically. For example, R (0,0,100,6) becomes (-1,1,101,5).
				if (AIsHorizontal)
				{
					ACanvas.SetBrushColor(TColor.clBtnHighlight);
					ACanvas.FillRect(Types.Rect(R.Left, R.Top, R.Right, R.Top + 1), null, false);
					ACanvas.SetBrushColor(TColor.clBtnShadow);
					ACanvas.FillRect(Types.Rect(R.Left, R.Bottom - 1, R.Right, R.Bottom), null, false);
					Windows.InflateRect(ref R, 1, -1);
				}
				else
				{
					ACanvas.SetBrushColor(TColor.clBtnHighlight);
					ACanvas.FillRect(Types.Rect(R.Left, R.Top, R.Left + 1, R.Bottom), null, false);
					ACanvas.SetBrushColor(TColor.clBtnShadow);
					ACanvas.FillRect(Types.Rect(R.Right - 1, R.Top, R.Right, R.Bottom), null, false);
					// The vertical case mirrors this, with highlight on the left, shadow on the
					// right, and InflateRect(-1, 1).
					Windows.InflateRect(ref R, -1, 1);
				}
				// Fills what lies between the two lines with the view parameters and no border.
				ACanvas.FillRect(R, AViewParams, cxGraphics.TcxBorders.bNone, TColor.clDefault, 1, false);
			}
			public override object CreateInstance()
			{
				object result = new TcxFlatLookAndFeelPainter();
				return result;
			}
		}
	}
}
