/*
 * Supplies the standard look-and-feel as virtual members of a class reference for
 * TcxCustomLookAndFeelPainter: fixed default colours and metrics, plus routines that paint arrows,
 * buttons, check boxes, headers, footer cells, indicators and month headers onto a TcxCanvas.
 * Composite drawing methods are assembled from overridable pieces: a border step, a bounds
 * calculation that removes that border's width, then a fill and a text step. An override can
 * change one piece and the rest follow it. Here many border pieces are empty and many sizes are
 * zero, so the standard style paints flat content with no border. The drawing methods change the
 * canvas brush, pen and font as they go, so callers should set what they need before their own
 * drawing.
 */
namespace cxLookAndFeelPainters
{
  using System;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  [TUnitNameAttribute("cxLookAndFeelPainters")]
  public  partial class TcxCustomLookAndFeelPainter {
    /// <summary>Класс-ссылка на TcxCustomLookAndFeelPainter</summary>
    [TUnitNameAttribute("cxLookAndFeelPainters")]
    [ComVisible(false), CLSCompliant(false)]
    public class PainterClass : Borland.Delphi.ClassReference {
      /// <summary>The metaclass singleton; every reader uses this one name.</summary>
      public static PainterClass Instance;
      /// <summary>Конструктор</summary>
      public PainterClass() {
        // Binds this reference to the painter class; CreateInstance below builds objects of that
        // same type.
        FInstanceTypeHandle = typeof(TcxCustomLookAndFeelPainter).TypeHandle;
      }
      /// <summary>
      /// The static constructor creates the shared Instance and forces the painter type's class
      /// constructor to run, so its static state exists before any use through this reference.
      /// </summary>
      static PainterClass() {
        Instance = new PainterClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxCustomLookAndFeelPainter).TypeHandle);
      }
        /// <summary>
        /// Fills a three-point polygon computed from R by CalculateButtonArrowPoints. Brush and pen
        /// both take AColor so the outline matches the fill. The brush style is not set here, so
        /// the canvas's current style applies.
        /// </summary>
        protected internal virtual void DrawButtonArrow(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, Borland.Vcl.TColor AColor) {
          PolygonRegion LArrow = new PolygonRegion();
          LArrow.R = R;
          LArrow.P = new Borland.Vcl.TPoint[3];

          TcxCustomLookAndFeelPainter.CalculateButtonArrowPoints(ref LArrow);
          ACanvas.Brush.Color = AColor;
          ACanvas.Pen.Color = AColor;
          ACanvas.Polygon(LArrow.P);
        }
      
        /// <summary>
        /// The background is filled with ABkColor only when no callback is given or the callback
        /// returns false. A true result means the callback painted ABounds itself. Text is drawn
        /// only for a non-empty string, and into ATextAreaBounds rather than ABounds, so callers
        /// can pad the text inside the filled area.
        /// </summary>
        protected internal virtual void DrawContent(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] Borland.Vcl.TRect ATextAreaBounds, int AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground, [DefaultParameterValue(false)] bool AIsFooter) {
          if ((AOnDrawBackground == null) || !AOnDrawBackground(ACanvas, ABounds)) {
            ACanvas.SetBrushColor(ABkColor);
            ACanvas.FillRect(ABounds, null, false);
          };
          if (!System.String.IsNullOrEmpty(AText)) {
            // A clear brush keeps the text from painting a box over the background just drawn. The
            // style goes back to bsSolid after the text.
            ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
            ACanvas.Font = AFont;
            ACanvas.Font.Color = ATextColor;
            // Each flag table is indexed by an enum ordinal or by a boolean turned into 0 or 1,
            // and the four results are OR'd into one format value. For example, AMultiLine = true
            // selects MultiLines[1], and AShowEndEllipsis = false selects ShowEndEllipsises[0].
            ACanvas.DrawTexT(AText, ATextAreaBounds, TextDrawFlags.AlignmentsHorz[((int)(AAlignmentHorz))] | TextDrawFlags.AlignmentsVert[((int)(AAlignmentVert))] | TextDrawFlags.MultiLines[AMultiLine ? 1 : 0] | TextDrawFlags.ShowEndEllipsises[AShowEndEllipsis ? 1 : 0], true);
            ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
          };
        }
      
      
        /// <summary>
        /// Shrinks the cell by FooterCellBorderSize on every side. That size is 0 here, so ABounds
        /// comes back unchanged. With a size of 1, (0,0,100,20) would become (1,1,99,19).
        /// </summary>
        protected internal virtual Borland.Vcl.TRect FooterCellContentBounds([In] Borland.Vcl.TRect ABounds) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);

          Result = ABounds;
          Borland.Vcl.Units.Windows.InflateRect(ref Result, -(FooterCellBorderSize()), -(FooterCellBorderSize()));
          return Result;
        }
      
        /// <summary>
        /// Text sits a further 2 pixels inside the content bounds. In this class (0,0,100,20) gives
        /// a text area of (2,2,98,18).
        /// </summary>
        protected internal virtual Borland.Vcl.TRect FooterCellTextAreaBounds([In] Borland.Vcl.TRect ABounds) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);

          Result = FooterCellContentBounds(ABounds);
          Borland.Vcl.Units.Windows.InflateRect(ref Result, -(2), -(2));
          return Result;
        }
      
        /// <summary>
        /// Returns a new painter of the type this reference describes, typed as object.
        /// </summary>
        public virtual object CreateInstance() {
          object Result = new TcxCustomLookAndFeelPainter();
          return Result;
        }
      
        /// <summary>
        /// DrawRadioButton maps this style to a kind when choosing images, so overriding it changes
        /// the radio button look too.
        /// </summary>
        public virtual TcxLookAndFeelStyle LookAndFeelStyle() {
          TcxLookAndFeelStyle Result = TcxLookAndFeelStyle.lfsStandard;
          return Result;
        }
      
        /// <summary>
        /// The Default* colour methods return fixed values. Most are VCL system colours such as
        /// clBtnFace and clWindow, which follow the Windows colour scheme. A few are fixed colours
        /// or literal values that stay the same under any scheme.
        /// </summary>
        public virtual Borland.Vcl.TColor DefaultContentColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWindow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultContentTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWindowText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultFilterBoxColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultFilterBoxTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnHighlight;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultFixedSeparatorColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultFooterColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultFooterTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultGridLineColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultGroupColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultGroupTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultGroupByBoxColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultGroupByBoxTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultHeaderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultHeaderTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultHeaderBackgroundColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultHeaderBackgroundTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultHyperlinkTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlue;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultInactiveColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultInactiveTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultPreviewTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlue;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultRecordSeparatorColor() {
          // Delegates to DefaultGridLineColor, so an override of the grid line colour also changes
          // the record separator unless this method is overridden as well.
          Borland.Vcl.TColor Result = DefaultGridLineColor();
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultDateNavigatorHeaderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultDateNavigatorSelectionColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clHighlight;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultDateNavigatorSelectionTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clHighlightText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerBackgroundColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWindow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWindowText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerBorderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clRed;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerControlColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerViewContentColor() {
          // A literal colour value, not a system colour, so it does not change with the user's
          // colour scheme.
          Borland.Vcl.TColor Result = (Borland.Vcl.TColor)0x00D5FFFF;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSchedulerViewTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWindowText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSelectionColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clHighlight;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSelectionTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clHighlightText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultSeparatorColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTabColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTabTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTabsBackgroundColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTimeGridMajorScaleColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWhite;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTimeGridMajorScaleTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlack;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTimeGridMinorScaleColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTimeGridMinorScaleTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnText;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultTimeGridSelectionBarColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWhite;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartDiagramValueBorderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlack;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartDiagramValueCaptionTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlack;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartHistogramAxisColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBlack;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartHistogramGridLineColor() {
          Borland.Vcl.TColor Result = (Borland.Vcl.TColor)cxGraphics.Units.cxGraphics.clcxLightGray;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartHistogramPlotColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clWhite;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartPieDiagramSeriesSiteBorderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartPieDiagramSeriesSiteCaptionColor() {
          // Also a literal colour value that stays the same under any system colour scheme.
          Borland.Vcl.TColor Result = (Borland.Vcl.TColor)0x00F0CAA6;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartPieDiagramSeriesSiteCaptionTextColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clNavy;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartToolBoxDataLevelInfoBorderColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual Borland.Vcl.TColor DefaultChartToolBoxItemSeparatorColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        /// <summary>
        /// Paints only the arrow triangle, in AColor for both brush and pen. No background is
        /// filled, so whatever is already in R shows around the arrow.
        /// </summary>
        public virtual void DrawArrow(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxArrowDirection AArrowDirection, Borland.Vcl.TColor AColor) {
          Borland.Vcl.TPoint[] p = new Borland.Vcl.TPoint[3];

          TcxCustomLookAndFeelPainter.CalculateArrowPoints(this, R, ref p, AArrowDirection, true);
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
          ACanvas.SetBrushColor(AColor);
          ACanvas.Pen.Color = AColor;
          ACanvas.Polygon(p);
        }
      
        /// <summary>
        /// The background is painted before the arrow: with ADrawBorder, DrawArrowBorder fills R
        /// and draws the button border; without it, R is only filled with ButtonColor(AState). The
        /// triangle then takes ButtonSymbolColor for the state, so a disabled arrow comes out in
        /// clBtnShadow.
        /// </summary>
        public virtual void DrawArrow(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxButtonState AState, TcxArrowDirection AArrowDirection, [DefaultParameterValue(true)] bool ADrawBorder) {
          Borland.Vcl.TPoint[] p = new Borland.Vcl.TPoint[3];

          TcxCustomLookAndFeelPainter.CalculateArrowPoints(this, R, ref p, AArrowDirection, false);
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
          if (ADrawBorder) 
            DrawArrowBorder(ACanvas, R, AState);
          else {
            ACanvas.SetBrushColor(ButtonColor(AState));
            ACanvas.FillRect(R, null, false);
          };
          ACanvas.SetBrushColor(ButtonSymbolColor(AState, Borland.Vcl.TColor.clDefault));
          // The pen copies the brush colour so the polygon outline does not differ from its fill.
          ACanvas.Pen.Color = ACanvas.Brush.Color;
          ACanvas.Polygon(p);
        }
      
        /// <summary>
        /// The fill comes first so the border drawn afterwards is not covered. DrawButtonBorder
        /// draws nothing in this class, so only the fill is visible.
        /// </summary>
        public virtual void DrawArrowBorder(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxButtonState AState) {
          ACanvas.Brush.Color = ButtonColor(AState);
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
          ACanvas.FillRect(R, null, false);

          DrawButtonBorder(ACanvas, R, AState);
        }
      
        /// <summary>
        /// R arrives by value, so the pressed offset below moves only this local rectangle. A
        /// disabled arrow is drawn twice. The points are offset by 1 and drawn in clBtnHighlight,
        /// then offset by -1 back to their place, and the final polygon uses clBtnShadow on top of
        /// the highlight copy.
        /// </summary>
        public virtual void DrawScrollBarArrow(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, TcxArrowDirection AArrowDirection) {
          PointsHolder p = new PointsHolder();
          p.P = new Borland.Vcl.TPoint[3];

          // A pressed arrow moves by ButtonTextShift in both directions, the same shift DrawButton
          // applies to captions. It is 0 in this class, so nothing moves unless an override
          // returns more.
          if (AState == TcxButtonState.cxbsPressed) 
            Borland.Vcl.Units.Types.OffsetRect(ref R, ButtonTextShift(), ButtonTextShift());
          TcxCustomLookAndFeelPainter.CalculateArrowPoints(this, R, ref p.P, AArrowDirection, true);
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
          if (AState != TcxButtonState.cxbsDisabled) 
            ACanvas.Brush.Color = ButtonSymbolColor(AState, Borland.Vcl.TColor.clDefault);
          else {
            TcxCustomLookAndFeelPainter.OffsetArrowPoints(ref p, 1);
            ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnHighlight;
            ACanvas.Pen.Color = ACanvas.Brush.Color;
            ACanvas.Polygon(p.P);
            TcxCustomLookAndFeelPainter.OffsetArrowPoints(ref p, -1);
            ACanvas.Brush.Color = Borland.Vcl.TColor.clBtnShadow;
          };
          // Shared by both branches: the final polygon is drawn with a pen matching whichever
          // brush colour was chosen.
          ACanvas.Pen.Color = ACanvas.Brush.Color;
          ACanvas.Polygon(p.P);
        }
      
        /// <summary>
        /// Zero border size together with the empty DrawBorder means this style has no outer
        /// border.
        /// </summary>
        public virtual int BorderSize() {
          int Result = 0;
          return Result;
        }
      
        public virtual void DrawBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R) {
        }
      
        /// <summary>
        /// Returns R unchanged for any button count and index.
        /// </summary>
        public virtual Borland.Vcl.TRect AdjustGroupButtonDisplayRect([In] Borland.Vcl.TRect R, int AButtonCount, int AButtonIndex) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);
          Result = R;
          return Result;
        }
      
        /// <summary>
        /// Zero for every state. DrawButton and DrawFilterCloseButton deflate by this value, so
        /// here the fill covers the whole rectangle.
        /// </summary>
        public virtual int ButtonBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState) {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// The same face colour for every state; CheckButtonColor uses a per-state table instead.
        /// </summary>
        public virtual Borland.Vcl.TColor ButtonColor(TcxButtonState AState) {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnFace;
          return Result;
        }
      
        /// <summary>
        /// Insets R by 4 pixels on each side. If that leaves an empty rectangle, R itself is
        /// returned. For example, (0,0,30,20) gives (4,4,26,16), but (0,0,20,6) gives a height of
        /// -2, which is empty, so (0,0,20,6) is returned.
        /// </summary>
        public virtual Borland.Vcl.TRect ButtonFocusRect(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);

          Result = R;
          Borland.Vcl.Units.Windows.InflateRect(ref Result, -(4), -(4));
          if (Borland.Vcl.Units.Types.IsRectEmpty(Result)) 
            Result = R;
          return Result;
        }
      
        /// <summary>
        /// The returned TRect holds per-side widths, not coordinates. Every side gets the
        /// normal-state ButtonBorderSize, which yields Rect(0,0,0,0) in this class.
        /// </summary>
        public virtual Borland.Vcl.TRect ButtonGroupBorderSizes(int AButtonCount, int AButtonIndex) {
          int b = 0;
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);

          b = ButtonBorderSize(TcxButtonState.cxbsNormal);
          Result = Borland.Vcl.Units.Types.Rect(b, b, b, b);
          return Result;
        }
      
        public virtual int ButtonTextOffset() {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// Pixel shift for pressed content, read by DrawButton and DrawScrollBarArrow. Zero gives
        /// no push-down effect.
        /// </summary>
        public virtual int ButtonTextShift() {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// The disabled state takes priority over any requested colour. For other states, clDefault
        /// means "none given" and selects clBtnText. For example, (cxbsNormal, clRed) gives clRed,
        /// (cxbsNormal, clDefault) gives clBtnText, and (cxbsDisabled, clRed) gives clBtnShadow.
        /// </summary>
        public virtual Borland.Vcl.TColor ButtonSymbolColor(TcxButtonState AState, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor ADefaultColor) {
          Borland.Vcl.TColor Result = (Borland.Vcl.TColor)0;
          if (AState == TcxButtonState.cxbsDisabled) 
            Result = Borland.Vcl.TColor.clBtnShadow;
          else if (ADefaultColor == Borland.Vcl.TColor.clDefault) 
            Result = Borland.Vcl.TColor.clBtnText;
          else Result = ADefaultColor;
          return Result;
        }
      
        /// <summary>
        /// Returns the state unchanged; DrawFilterCloseButton passes its result to the cross
        /// drawing.
        /// </summary>
        public virtual TcxButtonState ButtonSymbolState(TcxButtonState AState) {
          TcxButtonState Result = default(TcxButtonState);

          Result = AState;
          return Result;
        }
      
        /// <summary>
        /// The steps run in this order: border, deflate by the state's border size, fill, then
        /// caption. R is a value parameter, so each adjustment stays local. The font colour set
        /// here is left on the canvas afterwards.
        /// </summary>
        public virtual void DrawButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, [In] string ACaption, TcxButtonState AState, [DefaultParameterValue(true)] bool ADrawBorder, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor AColor, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor ATextColor) {
          if (ADrawBorder) {
            DrawButtonBorder(ACanvas, R, AState);
            Borland.Vcl.Units.Windows.InflateRect(ref R, -(ButtonBorderSize(AState)), -(ButtonBorderSize(AState)));
          };
          // clDefault acts as a "no colour given" value here and in the calls below: it selects
          // the painter's own colour for the state instead of the argument.
          if (AColor == Borland.Vcl.TColor.clDefault)
            ACanvas.Brush.Color = ButtonColor(AState);
          else ACanvas.Brush.Color = AColor;
          ACanvas.FillRect(R, null, false);
          if (ATextColor == Borland.Vcl.TColor.clDefault)
            ACanvas.Font.Color = ButtonSymbolColor(AState, Borland.Vcl.TColor.clDefault);
          else ACanvas.Font.Color = ATextColor;
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
          // Makes the text rectangle's height even by dropping one pixel when it is odd. A height
          // of 21 becomes 20.
          R.Bottom -= (R.Bottom - R.Top) & 1;
          // Rectangles shorter than 18 pixels grow one pixel upward. A height of 17 first becomes
          // 16 above, then 17 again with Top one pixel higher.
          if ((R.Bottom - R.Top) < 18) 
            R.Top -= 1;
          if (AState == TcxButtonState.cxbsPressed) 
            Borland.Vcl.Units.Types.OffsetRect(ref R, ButtonTextShift(), ButtonTextShift());
          // The caption is drawn centred on a single line with prefix characters processed, only
          // when it is non-null and non-empty. The last argument is false only for the disabled
          // state.
          if ((ACaption != null) && (ACaption.Length) > 0) 
            ACanvas.DrawTexT(ACaption, R, cxGraphics.Units.cxGraphics.cxAlignCenter | cxGraphics.Units.cxGraphics.cxSingleLine | cxGraphics.Units.cxGraphics.cxShowPrefix, AState != TcxButtonState.cxbsDisabled);
          // Restores a solid brush after the transparent caption drawing.
          ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
        }
      
        /// <summary>
        /// Draws each group button as a plain bordered button with no caption and default colours.
        /// </summary>
        public virtual void DrawButtonInGroup(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, int AButtonCount, int AButtonIndex, Borland.Vcl.TColor ABackgroundColor) {
          DrawButton(ACanvas, R, "", AState, true, Borland.Vcl.TColor.clDefault, Borland.Vcl.TColor.clDefault);
        }
      
        /// <summary>
        /// Draws nothing here. With ButtonBorderSize at 0, the button fill covers the full
        /// rectangle.
        /// </summary>
        public virtual void DrawButtonBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState) {
        }
      
        public virtual void DrawButtonGroupBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AInplace, bool ASelected) {
        }
      
        /// <summary>
        /// Empty in this class, matching ExpandButtonSize of 0.
        /// </summary>
        public virtual void DrawExpandButton(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, bool AExpanded, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor AColor) {
        }
      
        public virtual bool DrawExpandButtonFirst() {
          bool Result = false;
          Result = true;
          return Result;
        }
      
        /// <summary>
        /// The mark is drawn after the button so it lies on top of the button face. The helper
        /// receives this painter along with the canvas and state.
        /// </summary>
        public virtual void DrawGroupExpandButton(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, bool AExpanded, TcxButtonState AState) {
          DrawButton(ACanvas, R, "", AState, true, Borland.Vcl.TColor.clDefault, Borland.Vcl.TColor.clDefault);
          TcxCustomLookAndFeelPainter.DrawGroupExpandButtonMark(this, ACanvas, R, AExpanded, AState);
        }
      
        /// <summary>
        /// The frame covers all four sides, with the brush colour set to ABorderColor before the
        /// call. An inner fill happens only when AColor is not clDefault, one pixel inside the
        /// frame. R is inflated back afterwards so the cross is computed from the full rectangle.
        /// For example, R (0,0,9,9) fills (1,1,8,8). The cross is always clBtnText, whatever AColor
        /// is.
        /// </summary>
        public virtual void DrawSmallExpandButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, bool AExpanded, Borland.Vcl.TColor ABorderColor, [DefaultParameterValue(Borland.Vcl.TColor.clDefault)] Borland.Vcl.TColor AColor) {
          ACanvas.Brush.Color = ABorderColor;
          ACanvas.FrameRect(R, Borland.Vcl.TColor.clDefault, 1, cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom, false);
          if (AColor != Borland.Vcl.TColor.clDefault) {
            Borland.Vcl.Units.Windows.InflateRect(ref R, -(1), -(1));
            ACanvas.Brush.Color = AColor;
            ACanvas.FillRect(R, null, false);
            Borland.Vcl.Units.Windows.InflateRect(ref R, 1, 1);
          };
          TcxCustomLookAndFeelPainter.DrawExpandButtonCross(this, ACanvas, R, AExpanded, Borland.Vcl.TColor.clBtnText);
        }
      
        public virtual int ExpandButtonSize() {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// Fixed size of 15 pixels, independent of font or state.
        /// </summary>
        public virtual int GroupExpandButtonSize() {
          int Result = 0;
          Result = 15;
          return Result;
        }
      
        public virtual bool IsButtonHotTrack() {
          bool Result = false;
          return Result;
        }
      
        /// <summary>
        /// The hit test uses PtInRect, which includes the left and top edges but not the right and
        /// bottom ones. With R (0,0,15,15), the point (14,14) hits and (15,0) misses.
        /// </summary>
        public virtual bool IsPointOverGroupExpandButton([In] Borland.Vcl.TRect R, [In] Borland.Vcl.TPoint P) {
          bool Result = false;
          Result = Borland.Vcl.Units.Types.PtInRect(R, P);
          return Result;
        }
      
        /// <summary>
        /// Fixed size of 9 pixels for the small expand button.
        /// </summary>
        public virtual int SmallExpandButtonSize() {
          int Result = 0;
          Result = 9;
          return Result;
        }
      
        /// <summary>
        /// DrawCheckButton deflates by this amount on each side even though DrawCheckBorder paints
        /// nothing here. A 13x13 rectangle leaves a 9x9 check area.
        /// </summary>
        public virtual int CheckBorderSize() {
          int Result = 0;
          Result = 2;
          return Result;
        }
      
        /// <summary>
        /// Looks the colour up in a table indexed by the state's ordinal, so the table needs one
        /// entry for each TcxButtonState value.
        /// </summary>
        public virtual Borland.Vcl.TColor CheckButtonColor(TcxButtonState AState) {
          Borland.Vcl.TColor Result = (Borland.Vcl.TColor)0;
          Result = ButtonColorTable.Colors[(int)(AState)];
          return Result;
        }
      
        /// <summary>
        /// Returns one unit-level size, the same for every painter reference.
        /// </summary>
        public virtual Borland.Vcl.TSize CheckButtonSize() {
          Borland.Vcl.TSize Result = default(Borland.Vcl.TSize);
          Result = cxLookAndFeelPainters.Units.cxLookAndFeelPainters.FCheckButtonSize;
          return Result;
        }
      
        /// <summary>
        /// The whole rectangle is filled with the state's check colour first. When checked, LArea
        /// carries the canvas, rectangle and computed check size to the three DrawCheckLine calls.
        /// ASize must be set before those calls, which receive the same LArea by reference. The pen
        /// is set to AColor, so the strokes use it.
        /// </summary>
        public virtual void DrawCheck(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxButtonState AState, bool AChecked, Borland.Vcl.TColor AColor)
        {
          SizedDrawArea LArea = new SizedDrawArea();

          LArea.R = R;
          LArea.ACanvas = ACanvas;

          LArea.ACanvas.Brush.Color = CheckButtonColor(AState);
          LArea.ACanvas.FillRect(LArea.R, null, false);
          if (AChecked) {
            LArea.ASize = TcxCustomLookAndFeelPainter.CheckButtonCheckSize(ref LArea);
            LArea.ACanvas.Pen.Color = AColor;
            TcxCustomLookAndFeelPainter.DrawCheckLine(ref LArea, 0);
            TcxCustomLookAndFeelPainter.DrawCheckLine(ref LArea, 1);
            TcxCustomLookAndFeelPainter.DrawCheckLine(ref LArea, 2);
          };
        }
      
        public virtual void DrawCheckBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState) {
        }
      
        /// <summary>
        /// Border first, then the check is drawn inside the rectangle shrunk by CheckBorderSize.
        /// The mark is clBtnText for enabled states and clGrayText when disabled.
        /// </summary>
        public virtual void DrawCheckButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, bool AChecked) {
          Borland.Vcl.TColor LColor = (Borland.Vcl.TColor)0;

          DrawCheckBorder(ACanvas, R, AState);
          Borland.Vcl.Units.Windows.InflateRect(ref R, -(CheckBorderSize()), -(CheckBorderSize()));
          if (AState != TcxButtonState.cxbsDisabled) 
            LColor = Borland.Vcl.TColor.clBtnText;
          else LColor = Borland.Vcl.TColor.clGrayText;
          DrawCheck(ACanvas, R, AState, AChecked, LColor);
        }
      
        /// <summary>
        /// Drawing is delegated to a shared radio button image list. RadioButtonSize reads that
        /// same list, so measured and drawn sizes agree.
        /// </summary>
        public virtual void DrawRadioButton(cxGraphics.TcxCanvas ACanvas, int X, int Y, TcxButtonState AButtonState, bool AChecked, bool AFocused, Borland.Vcl.TColor ABrushColor, [DefaultParameterValue(false)] bool AIsDesigning) {
          cxLookAndFeelPainters.Units.cxLookAndFeelPainters.RadioButtonImageList().Draw(ACanvas, X, Y, ABrushColor, cxLookAndFeelPainters.Units.cxLookAndFeelPainters.LookAndFeelStyleToLookAndFeelKind(LookAndFeelStyle()), AButtonState, AChecked, AFocused, AIsDesigning);
        }
      
        public virtual Borland.Vcl.TSize RadioButtonSize() {
          Borland.Vcl.TSize Result = default(Borland.Vcl.TSize);
          Result = cxLookAndFeelPainters.Units.cxLookAndFeelPainters.RadioButtonImageList().GetSize();
          return Result;
        }
      
        /// <summary>
        /// Border is drawn first, then the content fills the header rectangle minus the border
        /// widths on the sides flagged in ABorders. The text area is passed through unchanged.
        /// </summary>
        public virtual void DrawHeader(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] Borland.Vcl.TRect ATextAreaBounds, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground, [DefaultParameterValue(false)] bool AIsLast) {
          DrawHeaderBorder(ACanvas, ABounds, ANeighbors, ABorders);
          DrawContent(ACanvas, HeaderContentBounds(ABounds, ABorders), ATextAreaBounds, (int)(AState), AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, AOnDrawBackground, false);
        }
      
        /// <summary>
        /// Forwards to DrawHeader with false as the final argument.
        /// </summary>
        public virtual void DrawHeaderEx(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] Borland.Vcl.TRect ATextAreaBounds, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground) {
          DrawHeader(ACanvas, ABounds, ATextAreaBounds, ANeighbors, ABorders, AState, AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor, AOnDrawBackground, false);
        }
      
        public virtual void DrawHeaderBorder(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders) {
        }
      
        /// <summary>
        /// Inverts the pixels already in ABounds instead of repainting the header.
        /// </summary>
        public virtual void DrawHeaderPressed(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds) {
          ACanvas.InvertRect(ABounds);
        }
      
        /// <summary>
        /// Border first, then content inside HeaderControlSectionContentBounds for the state. The
        /// text area is adjusted for the state further down, in DrawHeaderControlSectionContent.
        /// </summary>
        public virtual void DrawHeaderControlSection(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] Borland.Vcl.TRect ATextAreaBounds, TcxNeighbors ANeighbors, cxGraphics.TcxBorders ABorders, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor) {
          DrawHeaderControlSectionBorder(ACanvas, ABounds, ABorders, AState);
          DrawHeaderControlSectionContent(ACanvas, HeaderControlSectionContentBounds(ABounds, AState), ATextAreaBounds, AState, AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor, ABkColor);
        }
      
        public virtual void DrawHeaderControlSectionBorder(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, TcxButtonState AState) {
        }
      
        /// <summary>
        /// Fills the section background, then draws text in a text area that
        /// HeaderControlSectionTextAreaBounds shifts for the pressed state.
        /// </summary>
        public virtual void DrawHeaderControlSectionContent(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] Borland.Vcl.TRect ATextAreaBounds, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor) {
          ACanvas.SetBrushColor(ABkColor);
          ACanvas.FillRect(ABounds, null, false);
          DrawHeaderControlSectionText(ACanvas, HeaderControlSectionTextAreaBounds(ATextAreaBounds, AState), AState, AAlignmentHorz, AAlignmentVert, AMultiLine, AShowEndEllipsis, AText, AFont, ATextColor);
        }
      
        public virtual void DrawHeaderControlSectionText(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ATextAreaBounds, TcxButtonState AState, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, bool AShowEndEllipsis, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor) {
          // LTextArgs bundles the text, font, alignment and canvas so DrawSectionText can be
          // called twice with only the bounds and colour changing.
          TextDrawArgs LTextArgs = new TextDrawArgs();
          LTextArgs.AFont = AFont;
          LTextArgs.AText = AText;
          LTextArgs.AShowEndEllipsis = AShowEndEllipsis;
          LTextArgs.AMultiLine = AMultiLine;
          LTextArgs.AAlignmentVert = AAlignmentVert;
          LTextArgs.AAlignmentHorz = AAlignmentHorz;
          LTextArgs.ACanvas = ACanvas;


          Borland.Vcl.TColor LTextColor = (Borland.Vcl.TColor)0;

          Borland.Vcl.TRect LBounds = ATextAreaBounds;
          LTextArgs.ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
          LTextColor = ATextColor;
          // Disabled text is embossed. A clBtnHighlight copy is drawn one pixel right and down,
          // then the bounds move back and the main text is drawn in clBtnShadow. For example,
          // bounds (10,5,60,20) draw the highlight at (11,6,61,21) and the shadow text at
          // (10,5,60,20).
          if (AState == TcxButtonState.cxbsDisabled) {
            Borland.Vcl.Units.Types.OffsetRect(ref LBounds, 1, 1);
            TcxCustomLookAndFeelPainter.DrawSectionText(ref LTextArgs, LBounds, Borland.Vcl.TColor.clBtnHighlight);
            Borland.Vcl.Units.Types.OffsetRect(ref LBounds, -1, -1);
            LTextColor = Borland.Vcl.TColor.clBtnShadow;
          };
          TcxCustomLookAndFeelPainter.DrawSectionText(ref LTextArgs, LBounds, LTextColor);
          LTextArgs.ACanvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
        }
      
        /// <summary>
        /// Draws nothing here; SortingMarkSize below reports (0,0) to match.
        /// </summary>
        public virtual void DrawSortingMark(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, bool AAscendingSorting) {
        }
      
        /// <summary>
        /// Reports all four sides as drawn borders for any neighbour combination.
        /// </summary>
        public virtual cxGraphics.TcxBorders HeaderBorders(TcxNeighbors ANeighbors) {
          cxGraphics.TcxBorders Result = default(cxGraphics.TcxBorders);
          Result = cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom;
          return Result;
        }
      
        public virtual int HeaderBorderSize() {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// Borders that HeaderBorders reports as drawn are removed from ABorders, and the rectangle
        /// then grows outward by HeaderBorderSize on each side still set. In this class
        /// HeaderBorders returns all four sides, so ABorders becomes empty and ABounds is returned
        /// unchanged. The byte casts work because the border set fits in one byte.
        /// </summary>
        public virtual Borland.Vcl.TRect HeaderBounds([In] Borland.Vcl.TRect ABounds, TcxNeighbors ANeighbors, [DefaultParameterValue(cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom)] cxGraphics.TcxBorders ABorders) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);
          Result = ABounds;
          ABorders = (cxGraphics.TcxBorders)((byte)(ABorders) & ~((byte)(HeaderBorders(ANeighbors))));
          if ((ABorders & cxGraphics.TcxBorders.bLeft) != 0) 
            Result.Left -= HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bTop) != 0) 
            Result.Top -= HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bRight) != 0) 
            Result.Right += HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bBottom) != 0) 
            Result.Bottom += HeaderBorderSize();
          return Result;
        }
      
        /// <summary>
        /// The inward counterpart of HeaderBounds: each flagged side moves in by HeaderBorderSize.
        /// With a size of 1 and left plus right set, (0,0,100,20) would become (1,0,99,20). With
        /// size 0, as here, nothing changes.
        /// </summary>
        public virtual Borland.Vcl.TRect HeaderContentBounds([In] Borland.Vcl.TRect ABounds, cxGraphics.TcxBorders ABorders) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);
          Result = ABounds;
          if ((ABorders & cxGraphics.TcxBorders.bLeft) != 0) 
            Result.Left += HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bTop) != 0) 
            Result.Top += HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bRight) != 0) 
            Result.Right -= HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bBottom) != 0) 
            Result.Bottom -= HeaderBorderSize();
          return Result;
        }
      
        public virtual bool HeaderDrawCellsFirst() {
          bool Result = false;
          Result = true;
          return Result;
        }
      
        /// <summary>
        /// Font height plus, for top and bottom each, the border size and 2 pixels of padding. For
        /// a font height of 13 this gives 13 + 2*(0+2) = 17.
        /// </summary>
        public virtual int HeaderHeight(int AFontHeight) {
          int Result = 0;
          Result = AFontHeight + 2 * (HeaderBorderSize() + 2);
          return Result;
        }
      
        /// <summary>
        /// One pixel for every state.
        /// </summary>
        public virtual int HeaderControlSectionBorderSize([DefaultParameterValue(TcxButtonState.cxbsNormal)] TcxButtonState AState) {
          int Result = 0;
          Result = 1;
          return Result;
        }
      
        /// <summary>
        /// A pressed section's text moves one pixel right and down, giving a pushed-in look.
        /// </summary>
        public virtual Borland.Vcl.TRect HeaderControlSectionTextAreaBounds(Borland.Vcl.TRect ABounds, TcxButtonState AState) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);
          Result = ABounds;
          if (AState == TcxButtonState.cxbsPressed) 
            Borland.Vcl.Units.Types.OffsetRect(ref Result, 1, 1);
          return Result;
        }
      
        /// <summary>
        /// Insets by the section border size on each side, so (0,0,80,20) becomes (1,1,79,19).
        /// </summary>
        public virtual Borland.Vcl.TRect HeaderControlSectionContentBounds([In] Borland.Vcl.TRect ABounds, TcxButtonState AState) {
          Borland.Vcl.TRect Result = default(Borland.Vcl.TRect);
          Result = ABounds;
          Borland.Vcl.Units.Windows.InflateRect(ref Result, -(HeaderControlSectionBorderSize(AState)), -(HeaderControlSectionBorderSize(AState)));
          return Result;
        }
      
        /// <summary>
        /// Width is the text width plus 4 pixels, plus the border size for each of the left and
        /// right flags. Setting ACanvas.Font here changes the caller's canvas font.
        /// </summary>
        public virtual int HeaderWidth(cxGraphics.TcxCanvas ACanvas, cxGraphics.TcxBorders ABorders, [In] string AText, Borland.Vcl.TFont AFont) {
          int Result = 0;
          ACanvas.Font = AFont;
          // For a text 40 pixels wide with both side flags set and a border size of 0, the result
          // is 44.
          Result = ACanvas.TextWidth(AText) + 4;
          if ((ABorders & cxGraphics.TcxBorders.bLeft) != 0) 
            Result += HeaderBorderSize();
          if ((ABorders & cxGraphics.TcxBorders.bRight) != 0) 
            Result += HeaderBorderSize();
          return Result;
        }
      
        public virtual bool IsHeaderHotTrack() {
          bool Result = false;
          return Result;
        }
      
        /// <summary>
        /// Width is fixed at 16, height comes from SortingMarkSize, so this class returns (16,0).
        /// </summary>
        public virtual Borland.Vcl.TPoint SortingMarkAreaSize() {
          Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
          Result = Borland.Vcl.Units.Types.Point(16, SortingMarkSize().Y);
          return Result;
        }
      
        public virtual Borland.Vcl.TPoint SortingMarkSize() {
          Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
          Result = Borland.Vcl.Units.Types.Point(0, 0);
          return Result;
        }
      
        /// <summary>
        /// Border first, then DrawContent with bounds derived from ABounds, state 0, no end
        /// ellipsis and the footer flag set. Here (0,0,100,20) is filled whole and its text goes
        /// into (2,2,98,18).
        /// </summary>
        public virtual void DrawFooterCell(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, Borland.Vcl.TAlignment AAlignmentHorz, cxClasses.TcxAlignmentVert AAlignmentVert, bool AMultiLine, [In] string AText, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground) {
          DrawFooterCellBorder(ACanvas, ABounds);
          DrawContent(ACanvas, FooterCellContentBounds(ABounds), FooterCellTextAreaBounds(ABounds), 0, AAlignmentHorz, AAlignmentVert, AMultiLine, false, AText, AFont, ATextColor, ABkColor, AOnDrawBackground, true);
        }
      
        /// <summary>
        /// All four sides for every call.
        /// </summary>
        public virtual cxGraphics.TcxBorders FooterBorders() {
          cxGraphics.TcxBorders Result = default(cxGraphics.TcxBorders);
          Result = cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom;
          return Result;
        }
      
        public virtual int FooterBorderSize() {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// Zero here, which is why FooterCellContentBounds returns the cell unchanged.
        /// </summary>
        public virtual int FooterCellBorderSize() {
          int Result = 0;
          return Result;
        }
      
        public virtual int FooterCellOffset() {
          int Result = 0;
          return Result;
        }
      
        public virtual bool FooterDrawCellsFirst() {
          bool Result = false;
          Result = true;
          return Result;
        }
      
        /// <summary>
        /// FooterSeparatorSize reports the thickness. DrawFooterSeparator fills whatever rectangle
        /// it receives, so the caller must size R to match.
        /// </summary>
        public virtual Borland.Vcl.TColor FooterSeparatorColor() {
          Borland.Vcl.TColor Result = Borland.Vcl.TColor.clBtnShadow;
          return Result;
        }
      
        public virtual int FooterSeparatorSize() {
          int Result = 0;
          Result = 1;
          return Result;
        }
      
        public virtual void DrawFooterBorder(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R) {
        }
      
        public virtual void DrawFooterCellBorder(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R) {
        }
      
        public virtual void DrawFooterSeparator(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R) {
          ACanvas.Brush.Color = FooterSeparatorColor();
          ACanvas.FillRect(R, null, false);
        }
      
        /// <summary>
        /// A filter activate button is drawn as a check button.
        /// </summary>
        public virtual void DrawFilterActivateButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, bool AChecked) {
          DrawCheckButton(ACanvas, R, AState, AChecked);
        }
      
        /// <summary>
        /// The inset uses the normal-state border size, whatever AState is. The cross takes
        /// ButtonSymbolColor and ButtonSymbolState for the given state, so a disabled button gets a
        /// clBtnShadow cross.
        /// </summary>
        public virtual void DrawFilterCloseButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState) {
          DrawButtonBorder(ACanvas, R, AState);
          Borland.Vcl.Units.Windows.InflateRect(ref R, -(ButtonBorderSize(TcxButtonState.cxbsNormal)), -(ButtonBorderSize(TcxButtonState.cxbsNormal)));
          ACanvas.Brush.Color = ButtonColor(AState);
          ACanvas.FillRect(R, null, false);
          TcxCustomLookAndFeelPainter.DrawButtonCross(this, ACanvas, R, ButtonSymbolColor(AState, Borland.Vcl.TColor.clDefault), ButtonSymbolState(AState));
        }
      
        public virtual void DrawFilterDropDownButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState, bool AIsFilterActive) {
        }
      
        /// <summary>
        /// Fixed 13x13 size.
        /// </summary>
        public virtual Borland.Vcl.TPoint FilterActivateButtonSize() {
          Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
          Result = Borland.Vcl.Units.Types.Point(13, 13);
          return Result;
        }
      
        public virtual Borland.Vcl.TPoint FilterCloseButtonSize() {
          Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
          Result = Borland.Vcl.Units.Types.Point(16, 14);
          return Result;
        }
      
        /// <summary>
        /// Width 15 and height 0.
        /// </summary>
        public virtual Borland.Vcl.TPoint FilterDropDownButtonSize() {
          Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
          Result = Borland.Vcl.Units.Types.Point(15, 0);
          return Result;
        }
      
        /// <summary>
        /// Popups in this style use the ultra-flat border.
        /// </summary>
        public virtual TcxPopupBorderStyle PopupBorderStyle() {
          TcxPopupBorderStyle Result = default(TcxPopupBorderStyle);
          Result = TcxPopupBorderStyle.pbsUltraFlat;
          return Result;
        }
      
        public virtual void DrawTab(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, [In] string AText, TcxButtonState AState, bool AVertical, Borland.Vcl.TFont AFont, Borland.Vcl.TColor ATextColor, Borland.Vcl.TColor ABkColor, [DefaultParameterValue(false)] bool AShowPrefix) {
        }
      
        public virtual void DrawTabBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, cxGraphics.TcxBorder ABorder, cxGraphics.TcxBorders ABorders, bool AVertical) {
        }
      
        public virtual void DrawTabsRoot(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, cxGraphics.TcxBorders ABorders, bool AVertical) {
        }
      
        /// <summary>
        /// Returns false for either orientation, consistent with the empty DrawTab in this class.
        /// </summary>
        public virtual bool IsDrawTabImplemented(bool AVertical) {
          bool Result = false;
          return Result;
        }
      
        public virtual bool IsTabHotTrack(bool AVertical) {
          bool Result = false;
          return Result;
        }
      
        /// <summary>
        /// Zero for both orientations.
        /// </summary>
        public virtual int TabBorderSize(bool AVertical) {
          int Result = 0;
          return Result;
        }
      
        /// <summary>
        /// Paints the indicator cell as a blank header: no text, a null font, clNone text colour
        /// and AColor as background. Borders come from HeaderBorders for top and bottom neighbours.
        /// The indicator image is drawn afterwards so it sits on top of the background.
        /// </summary>
        public virtual void DrawIndicatorItem(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxIndicatorKind AKind, Borland.Vcl.TColor AColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground) {
          DrawHeader(ACanvas, R, R, default(TcxNeighbors), HeaderBorders(TcxNeighbors.nTop | TcxNeighbors.nBottom), TcxButtonState.cxbsNormal, Borland.Vcl.TAlignment.taLeftJustify, cxClasses.TcxAlignmentVert.vaTop, false, false, "", null, Borland.Vcl.TColor.clNone, AColor, AOnDrawBackground, false);
          TcxCustomLookAndFeelPainter.DrawIndicatorImage(this, ACanvas, R, AKind);
        }
      
        /// <summary>
        /// Same as DrawIndicatorItem except that it goes through DrawHeaderEx and asks for all four
        /// borders directly, without calling HeaderBorders.
        /// </summary>
        public virtual void DrawIndicatorItemEx(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect R, TcxIndicatorKind AKind, Borland.Vcl.TColor AColor, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground) {
          DrawHeaderEx(ACanvas, R, R, default(TcxNeighbors), cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom, TcxButtonState.cxbsNormal, Borland.Vcl.TAlignment.taLeftJustify, cxClasses.TcxAlignmentVert.vaTop, false, false, "", null, Borland.Vcl.TColor.clNone, AColor, AOnDrawBackground);
          TcxCustomLookAndFeelPainter.DrawIndicatorImage(this, ACanvas, R, AKind);
        }
      
        public virtual bool IndicatorDrawItemsFirst() {
          bool Result = false;
          Result = true;
          return Result;
        }
      
        /// <summary>
        /// Draws nothing here.
        /// </summary>
        public virtual void DrawScrollBarPart(cxGraphics.TcxCanvas ACanvas, bool AHorizontal, Borland.Vcl.TRect R, TcxScrollBarPart APart, TcxButtonState AState) {
        }
      
        /// <summary>
        /// The header text is centred both ways, using the font, text colour and background colour
        /// from AViewParams. The arrows are drawn afterwards over the same bounds in clWindowText,
        /// with ASideWidth passed to the helper.
        /// </summary>
        public virtual void DrawMonthHeader(cxGraphics.TcxCanvas ACanvas, [In] Borland.Vcl.TRect ABounds, [In] string AText, TcxNeighbors ANeighbors, [In] cxGraphics.TcxViewParams AViewParams, TcxHeaderArrows AArrows, int ASideWidth, [DefaultParameterValue(null)] TcxDrawBackgroundEvent AOnDrawBackground) {
          DrawHeader(ACanvas, ABounds, ABounds, ANeighbors, HeaderBorders(ANeighbors), TcxButtonState.cxbsNormal, Borland.Vcl.TAlignment.taCenter, cxClasses.TcxAlignmentVert.vaCenter, false, false, AText, AViewParams.Font, AViewParams.TextColor, AViewParams.Color, AOnDrawBackground, false);
          TcxCustomLookAndFeelPainter.DrawMonthHeaderArrows(this, ACanvas, ABounds, AArrows, ASideWidth, Borland.Vcl.TColor.clWindowText);
        }
      
        /// <summary>
        /// Delegates to DrawBorder, which draws nothing in this class.
        /// </summary>
        public virtual void DrawSchedulerBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R) {
          DrawBorder(ACanvas, R);
        }
      
        /// <summary>
        /// A scheduler navigator button is a caption-less button with default colours.
        /// </summary>
        public virtual void DrawSchedulerNavigatorButton(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, TcxButtonState AState) {
          DrawButton(ACanvas, R, "", AState, true, Borland.Vcl.TColor.clDefault, Borland.Vcl.TColor.clDefault);
        }
      
        public virtual void DrawSchedulerSplitterBorder(cxGraphics.TcxCanvas ACanvas, Borland.Vcl.TRect R, [In] cxGraphics.TcxViewParams AViewParams, bool AIsHorizontal) {
        }
      
        /// <summary>
        /// One pixel for this border.
        /// </summary>
        public virtual int ChartToolBoxDataLevelInfoBorderSize() {
          int Result = 0;
          Result = 1;
          return Result;
        }
    }
  }
}
