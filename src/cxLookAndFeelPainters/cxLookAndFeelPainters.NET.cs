/*
 * Two look-and-feel painters are defined here, each as a metaclass object whose overridden methods
 * return fixed metrics and draw borders, buttons, headers, footers, tabs, scroll bars and
 * scheduler parts on a TcxCanvas. The standard painter builds its 3D look from stacked one-pixel
 * frames, and each border-size method reports exactly how many pixels its matching draw method
 * uses, so callers can inset content consistently. The WinXP painter inherits from the standard
 * one and replaces parts of it with calls into the theme API, with some parts handed to the flat
 * or ultra-flat painters' singletons. Each metaclass keeps one static Instance, linked to its
 * parent metaclass, and CreateInstance builds the matching painter object.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace cxLookAndFeelPainters
{
  #region Delphi Class cxLookAndFeelPainters.TcxStandardLookAndFeelPainter
  [TUnitName("cxLookAndFeelPainters")]
  public partial class TcxStandardLookAndFeelPainter : TcxCustomLookAndFeelPainter 
  {
    #region Delphi class TcxStandardLookAndFeelPainterClass
    /// <summary>
    /// Metaclass for the standard painter; callers reach its metrics and drawing through the static
    /// Instance rather than through painter objects.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class StandardPainterClassInfo : TcxCustomLookAndFeelPainter.PainterClass 
    {
      /// <summary>The metaclass singleton; every reader uses this one name.</summary>
      public static new StandardPainterClassInfo Instance;
      
      public StandardPainterClassInfo()
      {
        // Ties this metaclass to the painter type it creates and to the base metaclass, so
        // class-parent lookups walk from standard up to the custom painter.
        FInstanceTypeHandle = typeof(TcxStandardLookAndFeelPainter).TypeHandle;
        FClassParent = TcxCustomLookAndFeelPainter.PainterClass.Instance;
      }
      
      static StandardPainterClassInfo()
      {
        // The singleton is assigned before the painter class's static constructor is forced to
        // run, so that constructor can already read Instance.
        Instance = new StandardPainterClassInfo();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxStandardLookAndFeelPainter).TypeHandle);
      }
      
      public override TcxLookAndFeelStyle LookAndFeelStyle()
      {
        TcxLookAndFeelStyle Result = new TcxLookAndFeelStyle();
        Result = TcxLookAndFeelStyle.lfsStandard;
        return Result;
      }
      
      public override int BorderSize()
      {
        int Result = 2;
        return Result;
      }
      
      public override void DrawBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R)
      {
        // Two nested one-pixel frames make the sunken two-pixel border that BorderSize reports:
        // outer shadow over highlight, then one pixel in, dark shadow over light.
        ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.clBtnShadow, Borland.Vcl.TColor.clBtnHighlight, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), 1);
        Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
        ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.cl3DDkShadow, Borland.Vcl.TColor.cl3DLight, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), 1);
      }
      
      public override int ButtonBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState)
      {
        int Result = new int();
        // Must match DrawButtonBorder: the default state adds a one-pixel black frame around the
        // two bevels (3), a pressed button draws black plus one shadow frame (2), and any other
        // state draws two bevels (2).
        if (AState == TcxButtonState.cxbsDefault)
          Result = 3;
        else
          Result = 2;
        return Result;
      }
      
      public override int ButtonTextOffset()
      {
        int Result = 1;
        return Result;
      }
      
      public override int ButtonTextShift()
      {
        int Result = 1;
        return Result;
      }
      
      public override void DrawButtonBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState)
      {
        // Pressed buttons get a black outline and a flat shadow frame, so they look pushed in
        // rather than raised.
        if (AState == TcxButtonState.cxbsPressed)
        {
          ACanvas.FrameRect(R, Borland.Vcl.TColor.clBlack, 1, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), false);
          Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
          ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.clBtnShadow, Borland.Vcl.TColor.clBtnShadow, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), 1);
        }
        else
        {
          if (AState == TcxButtonState.cxbsDefault)
          {
            // The default button is marked by an extra black outline, and R is moved in one pixel
            // so the raised bevels still fit inside it.
            ACanvas.FrameRect(R, Borland.Vcl.TColor.clBlack, 1, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), false);
            Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
          }
          // Raised look: highlight top-left over dark shadow bottom-right, then light over shadow
          // one pixel further in.
          ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.clBtnHighlight, Borland.Vcl.TColor.cl3DDkShadow, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), 1);
          Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
          ACanvas.DrawComplexFrame(R, Borland.Vcl.TColor.cl3DLight, Borland.Vcl.TColor.clBtnShadow, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), 1);
        }
      }
      
      public override void DrawGroupExpandButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AExpanded, TcxButtonState AState)
      {
        // The standard style has no group expand button of its own and draws the flat painter's
        // one.
        TcxFlatLookAndFeelPainter.FlatPainterClass.Instance.DrawGroupExpandButton(ACanvas, R, AExpanded, AState);
      }
      
      public override int ExpandButtonSize()
      {
        int Result = 12;
        return Result;
      }
      
      public override void DrawExpandButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AExpanded, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor AColor)
      {
        // Canvas, rectangle and color are packed into one struct and passed by reference, so the
        // cross below uses whatever rectangle DrawExpandButtonFrame leaves in LInfo.ARect.
        RectFillInfo LInfo = new RectFillInfo();
        LInfo.AColor = AColor;
        LInfo.ACanvas = ACanvas;
        LInfo.ARect = R;
        DrawExpandButtonFrame(ref LInfo);
        TcxCustomLookAndFeelPainter.DrawExpandButtonCross(this, LInfo.ACanvas, LInfo.ARect, AExpanded, Borland.Vcl.TColor.clBtnText);
        // The original R, not the one the frame helper may have changed, is excluded from
        // clipping, so later painting on this canvas cannot overwrite the button.
        LInfo.ACanvas.ExcludeClipRect(R);
      }
      
      public override bool IsButtonHotTrack()
      {
        bool Result = new bool();
        Result = false;
        return Result;
      }
      
      public override void DrawCheckBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState)
      {
        // Outer edge and then an inner edge one pixel in, which differ only in the third DrawEdge
        // argument, make a two-pixel check box border.
        ACanvas.DrawEdge(R, true, false, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
        Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
        ACanvas.DrawEdge(R, true, true, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
      }
      
      public override void DrawHeaderControlSectionBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, TcxButtonState AState)
      {
        Borland.Vcl.TRect LR = new Borland.Vcl.TRect();
        LR = R;
        // Must match HeaderControlSectionBorderSize: a normal section uses two bevel frames (2
        // pixels), a pressed one a single flat shadow frame (1 pixel); only the sides in ABorders
        // are drawn.
        if (AState != TcxButtonState.cxbsPressed)
        {
          ACanvas.DrawComplexFrame(LR, Borland.Vcl.TColor.clBtnHighlight, Borland.Vcl.TColor.cl3DDkShadow, ABorders, 1);
          Borland.Vcl.Units.Windows.InflateRect(ref LR, -1, -1);
          ACanvas.DrawComplexFrame(LR, Borland.Vcl.TColor.cl3DLight, Borland.Vcl.TColor.clBtnShadow, ABorders, 1);
        }
        else
          ACanvas.DrawComplexFrame(LR, Borland.Vcl.TColor.clBtnShadow, Borland.Vcl.TColor.clBtnShadow, ABorders, 1);
      }
      
      public override void DrawSortingMark(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AAscendingSorting)
      {
        // Shadow and highlight colors give the arrow the same engraved look as the other standard
        // borders.
        TcxCustomLookAndFeelPainter.DrawSortingArrow(this, ACanvas, R, Borland.Vcl.TColor.clBtnShadow, 
          Borland.Vcl.TColor.clBtnHighlight, AAscendingSorting);
      }
      
      public override int HeaderBorderSize()
      {
        int Result = 1;
        return Result;
      }
      
      /// <summary>
      /// A raised one-pixel edge on the given sides, the HeaderBorderSize that HeaderContentBounds
      /// keeps clear of the content.
      /// </summary>
      public override void DrawHeaderBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders)
      {
        // Only the sides in ABorders are drawn, so neighboring headers do not double up their
        // shared edge.
        ACanvas.DrawEdge(R, false, false, ABorders);
      }
      
      public override int HeaderControlSectionBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState)
      {
        int Result = new int();
        if (AState == TcxButtonState.cxbsPressed)
          Result = 1;
        else
          Result = 2;
        return Result;
      }
      
      public override Borland.Vcl.TPoint SortingMarkSize()
      {
        Borland.Vcl.TPoint Result = new Borland.Vcl.TPoint();
        // Fixed 8 by 7 pixel box for the sorting arrow that DrawSortingMark paints.
        Result = Borland.Vcl.Units.Types.Point(8, 7);
        return Result;
      }
      
      public override int FooterBorderSize()
      {
        int Result = 1;
        return Result;
      }
      
      public override int FooterCellBorderSize()
      {
        int Result = 1;
        return Result;
      }
      
      public override int FooterCellOffset()
      {
        int Result = 1;
        return Result;
      }
      
      public override void DrawFooterBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R)
      {
        ACanvas.DrawEdge(R, false, false, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
      }
      
      public override void DrawFooterCellBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R)
      {
        ACanvas.DrawEdge(R, true, true, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
      }
      
      public override void DrawFilterDropDownButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, bool AIsFilterActive)
      {
        // AIsFilterActive is wrapped so FilterArrowColor can pick the arrow color from it.
        FilterActiveFlag LFilter = new FilterActiveFlag();
        LFilter.AIsFilterActive = AIsFilterActive;
        // A pressed button gets an edge with the two extra flags set, any other state a plain
        // edge, each one pixel wide.
        if (AState == TcxButtonState.cxbsPressed)
          ACanvas.DrawEdge(R, true, true, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
        else
          ACanvas.DrawEdge(R, false, false, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))));
        // The face is filled one pixel in, so the edge just drawn is kept.
        Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
        ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnFace;
        ACanvas.FillRect(R, null, false);
        DrawButtonArrow(ACanvas, R, FilterArrowColor(ref LFilter));
      }
      
      public override void DrawTabBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorder ABorder, cxGraphics.TcxBorders ABorders, bool AVertical)
      {
        // The border helpers take LFrame by reference and may shrink LFrame.R, so the fill
        // afterwards covers only the inside of the drawn border, with the brush the canvas already
        // holds.
        BorderFrameInfo LFrame = new BorderFrameInfo();
        LFrame.ABorders = ABorders;
        LFrame.ABorder = ABorder;
        LFrame.R = R;
        LFrame.ACanvas = ACanvas;
        if (AVertical)
          DrawVerticalTabBorder(ref  LFrame);
        else
        {
          DrawHorizontalTabBorder(ref  LFrame);
        }
        LFrame.ACanvas.FillRect(LFrame.R, null, false);
      }
      
      public override void DrawTabsRoot(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, bool AVertical)
      {
        ACanvas.DrawEdge(R, false, false, ABorders);
      }
      
      public override int TabBorderSize(bool AVertical)
      {
        int Result = 1;
        return Result;
      }
      
      public override void DrawScrollBarPart(cxGraphics.TcxCanvas ACanvas, bool AHorizontal, Borland.Vcl.TRect R, TcxScrollBarPart APart, TcxButtonState AState)
      {
        ScrollBarPartDrawInfo LPart = new ScrollBarPartDrawInfo();
        LPart.AState = AState;
        LPart.APart = APart;
        LPart.AHorizontal = AHorizontal;
        LPart.ACanvas = ACanvas;
        // Nothing is drawn for an empty rectangle or for a disabled thumb, which leaves the track
        // under it showing.
        if (Borland.Vcl.Units.Types.IsRectEmpty(R) || LPart.APart == TcxScrollBarPart.sbpThumbnail && LPart.AState == TcxButtonState.cxbsDisabled)
          return;
        // This painter has no hot look (IsButtonHotTrack returns false), so hot parts are drawn as
        // normal ones.
        if (LPart.AState == TcxButtonState.cxbsHot)
          LPart.AState = TcxButtonState.cxbsNormal;
        switch (LPart.APart)
        {
          case TcxScrollBarPart.sbpLineUp:
            
          case TcxScrollBarPart.sbpLineDown:
            
          case TcxScrollBarPart.sbpThumbnail:
            // The line-up, line-down and thumb labels share this block; this test sends the two
            // arrow buttons one way and the thumb the other.
            if (LPart.APart != TcxScrollBarPart.sbpThumbnail)
            {
              // For a pressed arrow the system glyph is drawn one pixel right and down, then R is
              // moved back so the border below stays in its usual place.
              if (LPart.AState == TcxButtonState.cxbsPressed)
                Borland.Vcl.Units.Types.OffsetRect(ref  R, 1, 1);
              Borland.Vcl.Units.Windows.DrawFrameControl(LPart.ACanvas.Canvas.Handle, ref  R, Borland.Vcl.Units.Windows.DFC_SCROLL, 
                ScrollArrowFlags(ref  LPart));
              if (LPart.AState == TcxButtonState.cxbsPressed)
                Borland.Vcl.Units.Types.OffsetRect(ref  R, -1, -1);
              DrawScrollBarButtonBorder(ref  LPart, R);
            }
            else
            {
              DrawScrollBarButtonBorder(ref  LPart, R);
              // The thumb is inset by the normal button border size (2 in this painter) before its
              // face is filled, so the fill does not cover the border just drawn.
              Borland.Vcl.Units.Windows.InflateRect(ref  R, -ButtonBorderSize(TcxButtonState.cxbsNormal), -ButtonBorderSize(
                TcxButtonState.cxbsNormal));
              LPart.ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnFace;
              LPart.ACanvas.FillRect(R, null, false);
            }
            break;
          
          case TcxScrollBarPart.sbpPageUp:
            
          case TcxScrollBarPart.sbpPageDown:
            // The track is filled with a bitmap brush: index 1 when pressed, index 0 otherwise.
            LPart.ACanvas.Brush.Bitmap = cxLookAndFeelPainters.Units.cxLookAndFeelPainters.StdScrollBitmaps[LPart.AState == 
              TcxButtonState.cxbsPressed ? 1 : 0];
            LPart.ACanvas.FillRect(R, null, false);
            // The bitmap is cleared and the brush set back to solid so later fills on this shared
            // canvas are not patterned.
            LPart.ACanvas.Brush.Bitmap = null;
            LPart.ACanvas.Brush.Style = TBrushStyle.bsSolid;
            break;
        }
      }
      
      public override TColor DefaultSchedulerViewContentColor()
      {
        TColor Result = new TColor();
        Result = Borland.Vcl.TColor.clWindow;
        return Result;
      }
      
      public override void DrawMonthHeader(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect ABounds, string AText, TcxNeighbors ANeighbors, cxGraphics.TcxViewParams AViewParams, TcxHeaderArrows AArrows, int ASideWidth, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground)
      {
        // The border set is looked up in a table indexed by whether a left and whether a right
        // neighbor exists (0 or 1 each), so edges shared with a neighbor can be chosen per case.
        cxGraphics.TcxBorders LBorders = BorderTable.Borders[((ANeighbors & TcxNeighbors.nLeft) == TcxNeighbors.nLeft) ? 1 : 
          0, ((ANeighbors & TcxNeighbors.nRight) == TcxNeighbors.nRight) ? 1 : 0];
        // A black one-pixel frame on the chosen sides, then HeaderContentBounds moves the header
        // inside it so the frame stays visible.
        ACanvas.FrameRect(ABounds, Borland.Vcl.TColor.clBlack, 1, LBorders, false);
        Borland.Vcl.TRect LRect = HeaderContentBounds(ABounds, LBorders);
        DrawHeader(ACanvas, LRect, LRect, ANeighbors, cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | 
          (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom)), TcxButtonState.cxbsNormal, 
          Borland.Vcl.TAlignment.taCenter, cxClasses.TcxAlignmentVert.vaCenter, false, false, 
          AText, AViewParams.Font, AViewParams.TextColor, AViewParams.Color, AOnDrawBackground, 
          false);
        // Arrows are placed against the full ABounds, not the inner rectangle, so they sit at the
        // same spot with any border set.
        TcxCustomLookAndFeelPainter.DrawMonthHeaderArrows(this, ACanvas, ABounds, AArrows, ASideWidth, 
          Borland.Vcl.TColor.clWindowText);
      }
      
      public override void DrawSchedulerSplitterBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxViewParams AViewParams, bool AIsHorizontal)
      {
        CanvasArgs LArgs = new CanvasArgs();
        LArgs.ACanvas = ACanvas;
        if (AIsHorizontal)
        {
          // Two line pairs step inward: each InflateRect(1, -1) removes one pixel from top and
          // bottom. For a 6-pixel-high R, the lines take the outer two rows on each side and the
          // fill covers the middle 2 rows.
          DrawHorizontalSplitterLine(ref  LArgs, R, Borland.Vcl.TColor.clBtnFace, Borland.Vcl.TColor.cl3DDkShadow);
          Borland.Vcl.Units.Windows.InflateRect(ref  R, 1, -1);
          DrawHorizontalSplitterLine(ref  LArgs, R, Borland.Vcl.TColor.clBtnHighlight, Borland.Vcl.TColor.clBtnShadow);
          Borland.Vcl.Units.Windows.InflateRect(ref  R, 1, -1);
        }
        else
        {
          // Same layering turned sideways: each InflateRect(-1, 1) removes one column from left
          // and right.
          DrawVerticalSplitterLine(ref  LArgs, R, Borland.Vcl.TColor.clBtnFace, Borland.Vcl.TColor.cl3DDkShadow);
          Borland.Vcl.Units.Windows.InflateRect(ref  R, -1, 1);
          DrawVerticalSplitterLine(ref  LArgs, R, Borland.Vcl.TColor.clBtnHighlight, Borland.Vcl.TColor.clBtnShadow);
          Borland.Vcl.Units.Windows.InflateRect(ref  R, -1, 1);
        }
        // The inner area is filled from AViewParams, so the splitter's middle uses the view's own
        // color.
        LArgs.ACanvas.FillRect(R, AViewParams, new cxGraphics.TcxBorders(), Borland.Vcl.TColor.clDefault, 
          1, false);
      }
      
      /// <summary>
      /// Factory used through the metaclass: each call returns a new standard painter object.
      /// </summary>
      public override object CreateInstance()
      {
        object Result = null;
        Result = new TcxStandardLookAndFeelPainter();
        return Result;
      }
    }
    #endregion
  }
  #endregion
  #region Delphi Class cxLookAndFeelPainters.TcxWinXPLookAndFeelPainter
  [TUnitName("cxLookAndFeelPainters")]
  public partial class TcxWinXPLookAndFeelPainter : TcxStandardLookAndFeelPainter 
  {
    #region Delphi class TcxWinXPLookAndFeelPainterClass
    /// <summary>
    /// Metaclass for the themed painter; its parent is the standard metaclass, so anything not
    /// overridden here falls back to the standard look.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class WinXPPainterClassInfo : TcxStandardLookAndFeelPainter.StandardPainterClassInfo 
    {
      /// <summary>The metaclass singleton; every reader uses this one name.</summary>
      public static new WinXPPainterClassInfo Instance;
      
      public WinXPPainterClassInfo()
      {
        FInstanceTypeHandle = typeof(TcxWinXPLookAndFeelPainter).TypeHandle;
        FClassParent = TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance;
      }
      
      static WinXPPainterClassInfo()
      {
        // As in the standard metaclass, Instance is set before the painter's static constructor is
        // run.
        Instance = new WinXPPainterClassInfo();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxWinXPLookAndFeelPainter).TypeHandle);
      }
      
      protected internal virtual void DrawContent(cxGraphics.TcxCanvas ACanvas, IntPtr ATheme, int APartId, int AStateId, Borland.Vcl.TRect ABounds, Borland.Vcl.TRect ATextAreaBounds, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, bool AShowPrefix, string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor)
      {
        // Empty text draws nothing; else the font is assigned before its color is set, so
        // ATextColor wins over the font's own color.
        if (AText != "")
        {
          Borland.Vcl.TRect LTextRect = ATextAreaBounds;
          ACanvas.Font = AFont;
          ACanvas.Font.Color = ATextColor;
          // For multi-line text the rectangle is first moved vertically per AAlignmentVert, since
          // the theme call below only gets the flags built here.
          if (AMultiLine)
            ACanvas.AlignMultiLineTextRectVertically(ref  LTextRect, AText, AAlignmentVert, true, AShowPrefix, 
              true, false);
          // Flags are DT_EDITCONTROL ORed with table entries: the alignments index by enum
          // ordinal, each bool by 0 or 1. A length of -1 has DrawThemeText read the whole string.
          dxUxTheme.Units.dxUxTheme.DrawThemeText(ATheme, ACanvas.Handle, APartId, AStateId, 
            AText, -1, (uint)((Borland.Vcl.Units.Windows.DT_EDITCONTROL | (ThemeFlagTables.AlignmentsHorz[(int)AAlignmentHorz] | (ThemeFlagTables.AlignmentsVert
            [(int)AAlignmentVert] | (ThemeFlagTables.ShowEndEllipsises[AShowEndEllipsis ? 1 : 0] | (ThemeFlagTables.ShowPrefixes
            [AShowPrefix ? 1 : 0] | ThemeFlagTables.MultiLines[AMultiLine ? 1 : 0])))))), 0, LTextRect);
        }
      }
      
      public override TcxLookAndFeelStyle LookAndFeelStyle()
      {
        TcxLookAndFeelStyle Result = new TcxLookAndFeelStyle();
        Result = TcxLookAndFeelStyle.lfsNative;
        return Result;
      }
      
      public override TColor DefaultSchedulerBorderColor()
      {
        TColor Result = new TColor();
        uint LColorRef = new uint();
        // The color comes from the edit theme each call, read as a COLORREF and cast straight to
        // TColor.
        dxUxTheme.Units.dxUxTheme.GetThemeColor(dxThemeManager.Units.dxThemeManager.OpenTheme(dxThemeManager.TdxThemedObjectType.totEdit, 
          ""), 1, 1, 3801, out LColorRef);
        Result = (Borland.Vcl.TColor)(int)LColorRef;
        return Result;
      }
      
      public override void DrawArrow(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxArrowDirection AArrowDirection, Borland.Vcl.TColor AColor)
      {
        base.DrawArrow(ACanvas, R, AArrowDirection, AColor);
      }
      
      public override Borland.Vcl.TRect AdjustGroupButtonDisplayRect(Borland.Vcl.TRect R, int AButtonCount, int AButtonIndex)
      {
        Borland.Vcl.TRect Result = new Borland.Vcl.TRect();
        Result = base.AdjustGroupButtonDisplayRect(R, AButtonCount, AButtonIndex);
        // Theme backgrounds that are partly see-through are grown by one pixel on every side, a
        // change ButtonGroupBorderSizes adds to its sizes as well.
        if (dxUxTheme.Units.dxUxTheme.IsThemeBackgroundPartiallyTransparent(dxThemeManager.Units.dxThemeManager.OpenTheme(dxThemeManager.TdxThemedObjectType.totButton, 
          ""), 1, 1))
          Borland.Vcl.Units.Windows.InflateRect(ref  Result, 1, 1);
        return Result;
      }
      
      public override Borland.Vcl.TRect ButtonGroupBorderSizes(int AButtonCount, int AButtonIndex)
      {
        Borland.Vcl.TRect Result = new Borland.Vcl.TRect();
        // Border sizes are measured by asking the theme for the content rectangle of a 100 by 100
        // probe on the screen DC.
        IntPtr LTheme = dxThemeManager.Units.dxThemeManager.OpenTheme(dxThemeManager.TdxThemedObjectType.totButton, "");
        Borland.Vcl.TRect LContentRect = new Borland.Vcl.TRect();
        Borland.Vcl.TRect LBounds = Borland.Vcl.Units.Types.Rect(0, 0, 100, 100);
        IntPtr LWindowDC = Borland.Vcl.Units.Windows.GetDC(IntPtr.Zero);
        dxUxTheme.Units.dxUxTheme.GetThemeBackgroundContentRect(LTheme, LWindowDC, 1, 1, LBounds, out LContentRect);
        // The screen DC is released as soon as the measurement is done.
        Borland.Vcl.Units.Windows.ReleaseDC(IntPtr.Zero, LWindowDC);
        // Left and Top are the content's offsets; Right and Bottom are the gaps to the probe's far
        // edges. A content rect of (3, 3, 97, 97) gives (3, 3, 3, 3).
        Result = Borland.Vcl.Units.Types.Rect(LContentRect.Left, LContentRect.Top, LBounds.Right - LContentRect.Right, 
          LBounds.Bottom - LContentRect.Bottom);
        // Partly transparent backgrounds add one pixel to each side, turning (3, 3, 3, 3) into (4,
        // 4, 4, 4), matching the inflation in AdjustGroupButtonDisplayRect.
        if (dxUxTheme.Units.dxUxTheme.IsThemeBackgroundPartiallyTransparent(LTheme, 1, 1))
          Result = Borland.Vcl.Units.Types.Rect(Result.Left + 1, Result.Top + 1, Result.Right + 1, Result.Bottom + 1);
        return Result;
      }
      
      public override int ButtonTextOffset()
      {
        int Result = 2;
        return Result;
      }
      
      public override int ButtonTextShift()
      {
        int Result = 0;
        return Result;
      }
      
      public override bool DrawExpandButtonFirst()
      {
        bool Result = new bool();
        Result = false;
        return Result;
      }
      
      /// <summary>
      /// Themed parts have hot looks, unlike the standard painter, so hot state is kept for
      /// buttons.
      /// </summary>
      public override bool IsButtonHotTrack()
      {
        bool Result = new bool();
        Result = true;
        return Result;
      }
      
      public override void DrawRadioButton(cxGraphics.TcxCanvas ACanvas, int X, int Y, TcxButtonState AButtonState, bool AChecked, bool AFocused, Borland.Vcl.TColor ABrushColor, [DefaultParameterValue(false)] bool AIsDesigning)
      {
        CheckedButtonState LState = new CheckedButtonState();
        LState.AChecked = AChecked;
        LState.AButtonState = AButtonState;
        // The theme part is drawn in a box at (X, Y) with the size RadioButtonSize reports, and
        // the state id is taken from checked and button state together.
        Borland.Vcl.TSize LSize = RadioButtonSize();
        dxUxTheme.Units.dxUxTheme.DrawThemeBackground(dxThemeManager.Units.dxThemeManager.OpenTheme(dxThemeManager.TdxThemedObjectType.totButton, 
          ""), ACanvas.Handle, 2, RadioButtonStateId(ref  LState), Borland.Vcl.Units.Types.Rect(X, Y, (X
          + LSize.cx), (Y + LSize.cy)));
      }
      
      public override Borland.Vcl.TSize RadioButtonSize()
      {
        Borland.Vcl.TSize Result = new Borland.Vcl.TSize();
        // The size is asked of the theme with no DC, for the same part id 2 that DrawRadioButton
        // draws.
        dxUxTheme.Units.dxUxTheme.GetThemePartSize(dxThemeManager.Units.dxThemeManager.OpenTheme(dxThemeManager.TdxThemedObjectType.totButton, 
          ""), IntPtr.Zero, 2, 1, 1, out Result);
        return Result;
      }
      
      public override void DrawHeaderPressed(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect ABounds)
      {
      }
      
      public override void DrawHeaderControlSection(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect ABounds, Borland.Vcl.TRect ATextAreaBounds, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor)
      {
        // The section is filled with the button face color first, so the face shows through any
        // see-through parts of the themed header drawn on top.
        ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnFace;
        ACanvas.FillRect(ABounds, null, false);
        DrawHeader(ACanvas, ABounds, ATextAreaBounds, ANeighbors, ABorders, AState, AAlignmentHorz, AAlignmentVert, 
          AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, null, false);
      }
      
      public override void DrawSortingMark(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AAscendingSorting)
      {
        // Drawing and SortingMarkSize both use the ultra-flat painter, so the mark and the space
        // kept for it stay the same size.
        TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance.DrawSortingMark(ACanvas, R, AAscendingSorting);
      }
      
      public override int HeaderControlSectionBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState)
      {
        int Result = new int();
        // Unlike the standard painter, the size is the same for every state.
        Result = HeaderBorderSize();
        return Result;
      }
      
      public override bool HeaderDrawCellsFirst()
      {
        bool Result = new bool();
        Result = false;
        return Result;
      }
      
      public override bool IsHeaderHotTrack()
      {
        bool Result = new bool();
        Result = true;
        return Result;
      }
      
      public override Borland.Vcl.TPoint SortingMarkSize()
      {
        Borland.Vcl.TPoint Result = new Borland.Vcl.TPoint();
        Result = TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance.SortingMarkSize();
        return Result;
      }
      
      public override bool FooterDrawCellsFirst()
      {
        bool Result = new bool();
        Result = false;
        return Result;
      }
      
      public override void DrawIndicatorItem(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxIndicatorKind AKind, Borland.Vcl.TColor AColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground)
      {
        // Indicator items are drawn by the flat painter rather than through the theme.
        TcxFlatLookAndFeelPainter.FlatPainterClass.Instance.DrawIndicatorItem(ACanvas, R, AKind, AColor, AOnDrawBackground);
      }
      
      public override Borland.Vcl.TColor DefaultSchedulerViewContentColor()
      {
        Borland.Vcl.TColor Result = new Borland.Vcl.TColor();
        // A fixed color value instead of the system window color the standard painter uses.
        Result = (Borland.Vcl.TColor)(14024703);
        return Result;
      }
      
      public override void DrawMonthHeader(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect ABounds, string AText, TcxNeighbors ANeighbors, cxGraphics.TcxViewParams AViewParams, TcxHeaderArrows AArrows, int ASideWidth, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground)
      {
        // No black outline is drawn here; the themed header fills all of ABounds. The last
        // argument is true only when there is no right neighbor.
        DrawHeader(ACanvas, ABounds, ABounds, ANeighbors, (cxGraphics.TcxBorders.bLeft | (cxGraphics.TcxBorders.bTop | 
          (cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom))), TcxButtonState.cxbsNormal, Borland.Vcl.TAlignment.taCenter, 
          cxClasses.TcxAlignmentVert.vaCenter, false, false, AText, AViewParams.Font, AViewParams.TextColor, 
          AViewParams.Color, AOnDrawBackground, !((ANeighbors & TcxNeighbors.nRight) == TcxNeighbors.nRight));
        TcxCustomLookAndFeelPainter.DrawMonthHeaderArrows(this, ACanvas, ABounds, AArrows, ASideWidth, Borland.Vcl.TColor.clWindowText);
      }
      
      /// <summary>
      /// Factory used through the metaclass: each call returns a new themed painter object.
      /// </summary>
      public override object CreateInstance()
      {
        object Result = null;
        Result = new TcxWinXPLookAndFeelPainter();
        return Result;
      }
    }
    #endregion
  }
  #endregion
}
