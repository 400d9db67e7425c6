using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxClasses;
namespace cxGraphics
{
	/// <summary>
	/// Wraps a VCL canvas with the fills, frames, edges and text output the painters use. The
	/// wrapped canvas is not owned.
	/// </summary>
	public partial class TcxCanvas : IDisposable
	{
		internal TCanvas FCanvas;
		protected internal bool Disposed_;
		public TcxCanvas(TCanvas ACanvas)
		{
			FCanvas = ACanvas;
		}
		//_________________________________________________________________________________________________
		public TCanvas Canvas
		{
			get { return FCanvas; }
			set { FCanvas = value; }
		} // property Canvas
		public IntPtr Handle
		{
			get { return Canvas.Handle; }
		} // property Handle
		public TBrush Brush
		{
			get { return Canvas.Brush; }
		} // property Brush
		public TPen Pen
		{
			get { return Canvas.Pen; }
		} // property Pen
		/// <summary>
		/// Setting copies the given font's attributes, so a later change of the canvas font leaves
		/// the caller's font alone.
		/// </summary>
		public TFont Font
		{
			get { return Canvas.Font; }
			set { Canvas.Font.Assign(value); }
		} // property Font
		//_________________________________________________________________________________________________
		public void SetBrushColor(TColor Value)
		{
			if (Brush.Color != Value)
				Brush.Color = Value;
		} // procedure SetBrushColor
		//_________________________________________________________________________________________________
		/// <summary>
		/// Fills with the current brush (its pattern bitmap included) or, when ABitmap is given,
		/// tiles ABitmap; AExcludeRect then keeps later painting out of R.
		/// </summary>
		public void FillRect(TRect R, TBitmap ABitmap = null, bool AExcludeRect = false)
		{
			if ((ABitmap != null) && !ABitmap.Empty)
			{
				TBitmap APrevBitmap = Brush.Bitmap;
				Brush.Bitmap = ABitmap;
				Canvas.FillRect(R);
				Brush.Bitmap = APrevBitmap;
			}
			else
				Canvas.FillRect(R);
			if (AExcludeRect)
				ExcludeClipRect(R);
		} // procedure FillRect
		//_________________________________________________________________________________________________
		/// <summary>
		/// Fills with the view params' bitmap when it has one, else with their colour, then frames
		/// the given borders in ABorderColor.
		/// </summary>
		public void FillRect(TRect R, TcxViewParams AViewParams, TcxBorders ABorders = TcxBorders.bNone, TColor ABorderColor = TColor.clDefault, int ALineWidth = 1, bool AExcludeRect = false)
		{
			if ((AViewParams.Bitmap != null) && !AViewParams.Bitmap.Empty)
				FillRect(R, AViewParams.Bitmap, false);
			else
			{
				SetBrushColor(AViewParams.Color);
				FillRect(R, null, false);
			}
			if (ABorders != TcxBorders.bNone)
				FrameRect(R, ABorderColor, ALineWidth, ABorders, false);
			if (AExcludeRect)
				ExcludeClipRect(R);
		} // procedure FillRect
		//_________________________________________________________________________________________________
		/// <summary>
		/// Draws ALineWidth-wide strips inside R on the given borders. clDefault keeps the current
		/// brush colour.
		/// </summary>
		public void FrameRect(TRect R, TColor AColor = TColor.clDefault, int ALineWidth = 1, TcxBorders ABorders = TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom, bool AExcludeFrame = false)
		{
			if (AColor != TColor.clDefault)
				SetBrushColor(AColor);
			for (TcxBorder ABorder = TcxBorder.bLeft; ABorder <= TcxBorder.bBottom; ABorder++)
				if ((ABorders & (TcxBorders)(1 << (int)ABorder)) != 0)
				{
					TRect ALine = GetBorderLine(R, ABorder, ALineWidth);
					FillRect(ALine, null, AExcludeFrame);
				}
		} // procedure FrameRect
		//_________________________________________________________________________________________________
		internal static TRect GetBorderLine(TRect R, TcxBorder ABorder, int ALineWidth)
		{
			TRect Result = R;
			switch (ABorder)
			{
				case TcxBorder.bLeft: Result.Right = R.Left + ALineWidth;
					break;
				case TcxBorder.bTop: Result.Bottom = R.Top + ALineWidth;
					break;
				case TcxBorder.bRight: Result.Left = R.Right - ALineWidth;
					break;
				case TcxBorder.bBottom: Result.Top = R.Bottom - ALineWidth;
					break;
			} // switch
			return Result;
		} // function GetBorderLine
		//_________________________________________________________________________________________________
		/// <summary>
		/// Left and top strips in the first colour, then right and bottom strips in the second, so
		/// the top-right and bottom-left corners take the second colour.
		/// </summary>
		public void DrawComplexFrame(TRect R, TColor ALeftTopColor, TColor ARightBottomColor, TcxBorders ABorders = TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom, int ABorderWidth = 1)
		{
			FrameRect(R, ALeftTopColor, ABorderWidth, ABorders & (TcxBorders.bLeft | TcxBorders.bTop), false);
			FrameRect(R, ARightBottomColor, ABorderWidth, ABorders & (TcxBorders.bRight | TcxBorders.bBottom), false);
		} // procedure DrawComplexFrame
		//_________________________________________________________________________________________________
		/// <summary>
		/// A 1-pixel 3-D edge: raised gives light left/top and dark right/bottom, sunken the reverse;
		/// AOuter picks the 3-D light / dark shadow pair instead of highlight / shadow.
		/// </summary>
		public void DrawEdge(TRect R, bool ASunken, bool AOuter, TcxBorders ABorders = TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom)
		{
			if (ASunken)
			{
				if (AOuter)
					DrawComplexFrame(R, TColor.cl3DDkShadow, TColor.cl3DLight, ABorders, 1);
				else
					DrawComplexFrame(R, TColor.clBtnShadow, TColor.clBtnHighlight, ABorders, 1);
			}
			else
			{
				if (AOuter)
					DrawComplexFrame(R, TColor.cl3DLight, TColor.cl3DDkShadow, ABorders, 1);
				else
					DrawComplexFrame(R, TColor.clBtnHighlight, TColor.clBtnShadow, ABorders, 1);
			}
		} // procedure DrawEdge
		//_________________________________________________________________________________________________
		public void ExcludeClipRect(TRect R)
		{
			Windows.ExcludeClipRect(Handle, R.Left, R.Top, R.Right, R.Bottom);
		} // procedure ExcludeClipRect
		//_________________________________________________________________________________________________
		public void IntersectClipRect(TRect R)
		{
			Windows.IntersectClipRect(Handle, R.Left, R.Top, R.Right, R.Bottom);
		} // procedure IntersectClipRect
		//_________________________________________________________________________________________________
		public void InvertRect(TRect R)
		{
			Windows.InvertRect(Handle, ref R);
		} // procedure InvertRect
		//_________________________________________________________________________________________________
		public void Polygon(TPoint[] Points)
		{
			Canvas.Polygon(Points);
		} // procedure Polygon
		//_________________________________________________________________________________________________
		public void Draw(int X, int Y, TBitmap Graphic)
		{
			Canvas.Draw(X, Y, Graphic);
		} // procedure Draw
		//_________________________________________________________________________________________________
		public int TextWidth(string Text)
		{
			return Canvas.TextWidth(Text);
		} // function TextWidth
		//_________________________________________________________________________________________________
		public int TextHeight(string Text)
		{
			return Canvas.TextHeight(Text);
		} // function TextHeight
		//_________________________________________________________________________________________________
		/// <summary>
		/// Draws the text with cx* flags in the font's colour. A disabled text is drawn embossed:
		/// one pixel down and right in clBtnHighlight, then in place in clBtnShadow over it.
		/// </summary>
		public void DrawTexT(string AText, TRect R, int AFlags, bool AEnabled = true)
		{
			uint ADTFlags = (uint)cxGraphics.Units.cxGraphics.cxFlagsToDTFlags(AFlags);
			if (AEnabled)
			{
				Windows.DrawText(Handle, AText, -1, ref R, ADTFlags);
				return;
			}
			TColor APrevColor = Font.Color;
			TBrushStyle APrevStyle = Brush.Style;
			TRect AShadowR = R;
			Types.OffsetRect(ref AShadowR, 1, 1);
			Font.Color = TColor.clBtnHighlight;
			Windows.DrawText(Handle, AText, -1, ref AShadowR, ADTFlags);
			Brush.Style = TBrushStyle.bsClear;
			Font.Color = TColor.clBtnShadow;
			Windows.DrawText(Handle, AText, -1, ref R, ADTFlags);
			Brush.Style = APrevStyle;
			Font.Color = APrevColor;
		} // procedure DrawTexT
		//_________________________________________________________________________________________________
		/// <summary>
		/// Measures the text wrapped to R's width and moves R.Top down so that the text block sits
		/// at the vertical alignment (R.Top stays when the text is taller than R).
		/// </summary>
		public void AlignMultiLineTextRectVertically(ref TRect R, string AText, TcxAlignmentVert AAlignmentVert, bool AWordBreak, bool AShowPrefix, bool AEnabled, bool ADontBreakChars)
		{
			if (AAlignmentVert == TcxAlignmentVert.vaTop)
				return;
			int AFlags = cxGraphics.Units.cxGraphics.cxAlignLeft | cxGraphics.Units.cxGraphics.cxAlignTop | cxGraphics.Units.cxGraphics.cxDontPrint;
			if (AWordBreak)
				AFlags |= cxGraphics.Units.cxGraphics.cxWordBreak;
			if (AShowPrefix)
				AFlags |= cxGraphics.Units.cxGraphics.cxShowPrefix;
			if (ADontBreakChars)
				AFlags |= cxGraphics.Units.cxGraphics.cxDontBreakChars;
			TRect ATextR = R;
			Windows.DrawText(Handle, AText, -1, ref ATextR, (uint)cxGraphics.Units.cxGraphics.cxFlagsToDTFlags(AFlags));
			int ATextHeight = ATextR.Bottom - ATextR.Top;
			if (ATextHeight >= R.Bottom - R.Top)
				return;
			if (AAlignmentVert == TcxAlignmentVert.vaCenter)
				R.Top = R.Top + (R.Bottom - R.Top - ATextHeight) / 2;
			else
				R.Top = R.Bottom - ATextHeight;
		} // procedure AlignMultiLineTextRectVertically
		//_________________________________________________________________________________________________
		public virtual void Dispose()
		{
			Disposed_ = true;
		} // procedure Dispose
	} // TcxCanvas

	/// <summary>
	/// A canvas on the screen's device context, released when the canvas is freed.
	/// </summary>
	[Borland.Delphi.TUnitName("cxGraphics")]
	public class TcxScreenCanvas : TcxCanvas
	{
		public TcxScreenCanvas() : base(new TCanvas())
		{
			Canvas.Handle = Windows.GetDC(IntPtr.Zero);
		}
		//_________________________________________________________________________________________________
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Windows.ReleaseDC(IntPtr.Zero, Canvas.Handle);
				Canvas.Handle = IntPtr.Zero;
				Canvas.Free();
				base.Dispose();
			}
		} // procedure Dispose
	} // TcxScreenCanvas

	/// <summary>
	/// Owns a GDI region handle and deletes it when freed.
	/// </summary>
	public partial class TcxRegion
	{
		internal IntPtr FHandle;
		protected internal bool Disposed_;
		public TcxRegion([Borland.Vcl.THandle] IntPtr AHandle)
		{
			FHandle = AHandle;
		}
		public TcxRegion([In] TRect ABounds)
		{
			FHandle = Windows.CreateRectRgnIndirect(ref ABounds);
		}
		public TcxRegion() : this(0, 0, 0, 0)
		{
		}
		public TcxRegion(int ALeft, int ATop, int ARight, int ABottom)
		{
			FHandle = Windows.CreateRectRgn(ALeft, ATop, ARight, ABottom);
		}
		//_________________________________________________________________________________________________
		public IntPtr Handle
		{
			get { return FHandle; }
		} // property Handle
		public bool IsEmpty
		{
			get
			{
				TRect R;
				return Windows.GetRgnBox(FHandle, out R) == Windows.NULLREGION;
			}
		} // property IsEmpty
		//_________________________________________________________________________________________________
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Windows.DeleteObject(FHandle);
				FHandle = IntPtr.Zero;
				Disposed_ = true;
			}
		} // procedure Dispose
	} // TcxRegion
} // namespace cxGraphics
