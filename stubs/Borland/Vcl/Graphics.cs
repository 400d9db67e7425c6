// Stand-in for Borland VCL for .NET's Graphics unit: colours (TColor with the system colours of a
// fixed classic table), fonts, brushes, pens, canvases over the GDI stand-in, and bitmaps that are
// real pixel buffers (BMP streaming, blank placeholders for missing resources).
using System;
using System.IO;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    /// <summary>A colour: 0x00BBGGRR, or 0xFF000000 + COLOR_x for a system colour.</summary>
    public enum TColor : int
    {
        clBlack = 0x000000, clMaroon = 0x000080, clGreen = 0x008000, clOlive = 0x008080,
        clNavy = 0x800000, clPurple = 0x800080, clTeal = 0x808000, clGray = 0x808080,
        clSilver = 0xC0C0C0, clRed = 0x0000FF, clLime = 0x00FF00, clYellow = 0x00FFFF,
        clBlue = 0xFF0000, clFuchsia = 0xFF00FF, clAqua = 0xFFFF00, clWhite = 0xFFFFFF,
        clScrollBar = -16777216, clBackground = -16777215, clActiveCaption = -16777214,
        clInactiveCaption = -16777213, clMenu = -16777212, clWindow = -16777211, clWindowFrame = -16777210,
        clMenuText = -16777209, clWindowText = -16777208, clCaptionText = -16777207, clActiveBorder = -16777206,
        clInactiveBorder = -16777205, clAppWorkSpace = -16777204, clHighlight = -16777203,
        clHighlightText = -16777202, clBtnFace = -16777201, clBtnShadow = -16777200, clGrayText = -16777199,
        clBtnText = -16777198, clInactiveCaptionText = -16777197, clBtnHighlight = -16777196,
        cl3DDkShadow = -16777195, cl3DLight = -16777194, clInfoText = -16777193, clInfoBk = -16777192,
        clHotLight = -16777190, clGradientActiveCaption = -16777189, clGradientInactiveCaption = -16777188,
        clMenuHighlight = -16777187, clMenuBar = -16777186,
        clNone = 0x1FFFFFFF, clDefault = 0x20000000
    }

    [Flags]
    public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }

    public enum TBrushStyle : byte { bsSolid = 0, bsClear = 1 }

    public enum TPenStyle : byte { psSolid = 0, psClear = 5 }

    public enum TPixelFormat : byte { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }

    /// <summary>Base of fonts, brushes and pens: a GDI object made on demand, OnChange when a value changes.</summary>
    public abstract partial class TGraphicsObject : TPersistentBase, IDisposable
    {
        protected IntPtr FHandle;
        public TNotifyEvent OnChange { get; set; }

        protected virtual void Changed()
        {
            ReleaseHandle();
            OnChange?.Invoke(this);
        }

        protected void ReleaseHandle()
        {
            if (FHandle != IntPtr.Zero) Windows.DeleteObject(FHandle);
            FHandle = IntPtr.Zero;
        }

        public virtual void Dispose() { ReleaseHandle(); }
    }

    public partial class TFont : TGraphicsObject
    {
        /// <summary>
        /// A fixed 96 here, whereas the VCL TFont holds PixelsPerInch as a property set from the
        /// screen's logical pixels per inch, so Size and Height convert at that DPI there.
        /// </summary>
        public const int PixelsPerInch = 96;
        private string FName = "MS Sans Serif";
        private int FHeight = -11;
        private TFontStyles FStyle;
        private byte FCharset = 1;
        private int FOrientation;
        private TColor FColor = TColor.clWindowText;

        public string Name { get => FName; set { if (FName != value) { FName = value; Changed(); } } }
        public int Height { get => FHeight; set { if (FHeight != value) { FHeight = value; Changed(); } } }
        /// <summary>Points at 96 pixels an inch: Height = -MulDiv(Size, 96, 72).</summary>
        public int Size { get => -Windows.MulDiv(FHeight, 72, PixelsPerInch); set => Height = -Windows.MulDiv(value, PixelsPerInch, 72); }
        public TFontStyles Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }
        public byte Charset { get => FCharset; set { if (FCharset != value) { FCharset = value; Changed(); } } }
        public int Orientation { get => FOrientation; set { if (FOrientation != value) { FOrientation = value; Changed(); } } }
        public TColor Color { get => FColor; set { if (FColor != value) { FColor = value; Changed(); } } }

        /// <summary>Copies every attribute of another font, firing OnChange once if any differed.</summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TFont F)
            {
                if (F.FName == FName && F.FHeight == FHeight && F.FStyle == FStyle && F.FCharset == FCharset
                    && F.FOrientation == FOrientation && F.FColor == FColor) return;
                FName = F.FName; FHeight = F.FHeight; FStyle = F.FStyle; FCharset = F.FCharset;
                FOrientation = F.FOrientation; FColor = F.FColor;
                Changed();
            }
            else base.Assign(Source);
        }

        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero)
                    FHandle = Windows.CreateFontHandle(FHeight, (FStyle & TFontStyles.fsBold) != 0 ? 700 : 400,
                        (FStyle & TFontStyles.fsItalic) != 0, (FStyle & TFontStyles.fsUnderline) != 0,
                        (FStyle & TFontStyles.fsStrikeOut) != 0, FCharset, FOrientation, FName);
                return FHandle;
            }
        }
    }

    public partial class TBrush : TGraphicsObject
    {
        private TColor FColor = TColor.clWhite;
        private TBrushStyle FStyle = TBrushStyle.bsSolid;
        private TBitmap FBitmap;

        public TColor Color
        {
            get => FColor;
            set { if (FColor != value || FStyle == TBrushStyle.bsClear) { FColor = value; FStyle = TBrushStyle.bsSolid; Changed(); } }
        }

        public TBrushStyle Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }

        /// <summary>A pattern: fills tile it from the device origin; setting one (or null) always renews the brush.</summary>
        public TBitmap Bitmap { get => FBitmap; set { FBitmap = value; Changed(); } }

        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero)
                {
                    if (FBitmap != null && !FBitmap.Empty) FHandle = Windows.CreatePatternBrush(FBitmap.Handle);
                    else if (FStyle == TBrushStyle.bsClear) FHandle = Windows.GetStockObject(Windows.NULL_BRUSH);
                    else FHandle = Windows.CreateSolidBrush((uint)Units.Graphics.ColorToRGB(FColor));
                }
                return FHandle;
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TBrush B) { FColor = B.FColor; FStyle = B.FStyle; FBitmap = B.FBitmap; Changed(); }
            else base.Assign(Source);
        }
    }

    public partial class TPen : TGraphicsObject
    {
        private TColor FColor = TColor.clBlack;
        private TPenStyle FStyle = TPenStyle.psSolid;
        private int FWidth = 1;

        public TColor Color { get => FColor; set { if (FColor != value) { FColor = value; Changed(); } } }
        public TPenStyle Style { get => FStyle; set { if (FStyle != value) { FStyle = value; Changed(); } } }
        public int Width { get => FWidth; set { if (FWidth != value && value > 0) { FWidth = value; Changed(); } } }

        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero) FHandle = Windows.CreatePen((int)FStyle, FWidth, (uint)Units.Graphics.ColorToRGB(FColor));
                return FHandle;
            }
        }
    }

    /// <summary>A canvas over a device context; its font, brush and pen are selected whenever Handle is read.</summary>
    public partial class TCanvas : TPersistentBase, IDisposable
    {
        protected IntPtr FHandle;
        private readonly TFont FFont = new TFont();
        private readonly TBrush FBrush = new TBrush();
        private readonly TPen FPen = new TPen();
        private TPoint FPenPos;

        public TFont Font { get => FFont; set => FFont.Assign(value); }
        public TBrush Brush { get => FBrush; set => FBrush.Assign(value); }
        public TPen Pen { get => FPen; set { FPen.Color = value.Color; FPen.Style = value.Style; FPen.Width = value.Width; } }
        public TPoint PenPos { get => FPenPos; set => MoveTo(value.X, value.Y); }

        private bool FFontValid, FBrushValid, FPenValid;

        public TCanvas()
        {
            FFont.OnChange = Sender => FFontValid = false;
            FBrush.OnChange = Sender => FBrushValid = false;
            FPen.OnChange = Sender => FPenValid = false;
        }

        protected virtual void CreateHandle() { }

        /// <summary>The DC, with the font (and text colour), pen and brush (background colour and
        /// mode: opaque for a solid brush) selected again where they changed since.</summary>
        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero) CreateHandle();
                if (FHandle != IntPtr.Zero)
                {
                    if (!FFontValid)
                    {
                        Windows.SelectObject(FHandle, FFont.Handle);
                        Windows.SetTextColor(FHandle, (uint)Units.Graphics.ColorToRGB(FFont.Color));
                        FFontValid = true;
                    }
                    if (!FPenValid) { Windows.SelectObject(FHandle, FPen.Handle); FPenValid = true; }
                    if (!FBrushValid)
                    {
                        Windows.SelectObject(FHandle, FBrush.Handle);
                        Windows.SetBkColor(FHandle, (uint)Units.Graphics.ColorToRGB(FBrush.Color));
                        Windows.SetBkMode(FHandle, FBrush.Style == TBrushStyle.bsClear ? Windows.TRANSPARENT : Windows.OPAQUE);
                        FBrushValid = true;
                    }
                }
                return FHandle;
            }
            set { FHandle = value; FFontValid = FBrushValid = FPenValid = false; }
        }

        /// <summary>Fired after the canvas draws.</summary>
        public TNotifyEvent OnChange { get; set; }
        protected void Changed() { OnChange?.Invoke(this); }

        public void FillRect(TRect Rect) { Windows.FillRect(Handle, ref Rect, FBrush.Handle); Changed(); }

        public TColor get_Pixels(int X, int Y) { return (TColor)(int)Windows.GetPixel(Handle, X, Y); }
        public void set_Pixels(int X, int Y, TColor Value) { Windows.SetPixel(Handle, X, Y, (uint)Units.Graphics.ColorToRGB(Value)); Changed(); }

        public void RoundRect(int X1, int Y1, int X2, int Y2, int X3, int Y3) { Windows.RoundRect(Handle, X1, Y1, X2, Y2, X3, Y3); Changed(); }
        public void Polygon(TPoint[] Points) { Windows.Polygon(Handle, Points, Points.Length); Changed(); }

        public void MoveTo(int X, int Y) { Windows.MoveToEx(Handle, X, Y, IntPtr.Zero); FPenPos = Units.Types.Point(X, Y); }
        public void LineTo(int X, int Y) { IntPtr DC = Handle; Windows.MoveToEx(DC, FPenPos.X, FPenPos.Y, IntPtr.Zero); Windows.LineTo(DC, X, Y); FPenPos = Units.Types.Point(X, Y); Changed(); }

        /// <summary>Copies a bitmap to (X, Y); a monochrome bitmap is drawn in black and white.</summary>
        public void Draw(int X, int Y, TBitmap Graphic)
        {
            if (Graphic == null || Graphic.Empty) return;
            IntPtr DC = Handle;
            uint OldText = Windows.SetTextColor(DC, 0), OldBk = Windows.SetBkColor(DC, 0xFFFFFF);
            Windows.BitBlt(DC, X, Y, Graphic.Width, Graphic.Height, Graphic.Canvas.Handle, 0, 0, Windows.SRCCOPY);
            Windows.SetTextColor(DC, OldText);
            Windows.SetBkColor(DC, OldBk);
            Changed();
        }

        public TSize TextExtent(string Text)
        {
            Windows.GetTextExtentPoint32(Handle, Text ?? "", (Text ?? "").Length, out TSize S);
            return S;
        }

        public int TextWidth(string Text) { return TextExtent(Text).cx; }
        public int TextHeight(string Text) { return TextExtent(Text).cy; }

        public virtual void Dispose() { FFont.Dispose(); FBrush.Dispose(); FPen.Dispose(); }
    }

    /// <summary>The canvas of a bitmap: a memory DC with the bitmap selected, made on first use.</summary>
    internal sealed class TBitmapCanvas : TCanvas
    {
        private readonly TBitmap FBitmap;
        public TBitmapCanvas(TBitmap ABitmap) { FBitmap = ABitmap; }

        protected override void CreateHandle()
        {
            FHandle = Windows.CreateCompatibleDC(IntPtr.Zero);
            Windows.SelectObject(FHandle, FBitmap.Handle);
        }

        public override void Dispose()
        {
            if (FHandle != IntPtr.Zero) Windows.DeleteDC(FHandle);
            FHandle = IntPtr.Zero;
            base.Dispose();
        }
    }

    public abstract partial class TGraphic : TPersistentBase, IDisposable
    {
        public TNotifyEvent OnChange { get; set; }
        protected void Changed() { OnChange?.Invoke(this); }
        public virtual void Dispose() { }
        public abstract int Width { get; set; }
        public abstract int Height { get; set; }
    }

    /// <summary>A bitmap over a pixel buffer of the GDI stand-in; new pixels are white.</summary>
    public partial class TBitmap : TGraphic
    {
        private IntPtr FHandle;
        private TBitmapCanvas FCanvas;
        private TPixelFormat FPixelFormat = TPixelFormat.pfDevice;
        protected internal bool Disposed_;

        public TBitmap() { FHandle = Windows.CreateBitmapSurface(0, 0, false); }

        public IntPtr Handle => FHandle;
        public override int Width { get => Windows.SurfaceOf(FHandle).Width; set => SetSize(value, Height); }
        public override int Height { get => Windows.SurfaceOf(FHandle).Height; set => SetSize(Width, value); }
        public bool Empty => Width == 0 || Height == 0;

        /// <summary>A new size fires OnChange, as drawing on the canvas does.</summary>
        public void SetSize(int AWidth, int AHeight)
        {
            AWidth = global::System.Math.Max(0, AWidth);
            AHeight = global::System.Math.Max(0, AHeight);
            if (AWidth == Width && AHeight == Height) return;
            Windows.SurfaceOf(FHandle).Resize(AWidth, AHeight);
            Changed();
        }

        public TCanvas Canvas => FCanvas ??= new TBitmapCanvas(this) { OnChange = Sender => Changed() };

        public bool Monochrome
        {
            get => Windows.SurfaceOf(FHandle).Mono;
            set
            {
                Windows.SurfaceOf(FHandle).SetMono(value);
                if (value) FPixelFormat = TPixelFormat.pf1bit;
                else if (FPixelFormat == TPixelFormat.pf1bit) FPixelFormat = TPixelFormat.pfDevice;
            }
        }

        public TPixelFormat PixelFormat
        {
            get => FPixelFormat;
            set { FPixelFormat = value; Windows.SurfaceOf(FHandle).SetMono(value == TPixelFormat.pf1bit); }
        }

        /// <summary>Writes a BMP file: 1 bit a pixel when monochrome, 32 for pf32bit, else 24.</summary>
        public void SaveToStream(TStream Stream)
        {
            // Only 1, 24 and 32 bits a pixel are written here, so pf4bit, pf8bit, pf15bit, pf16bit
            // and pfDevice bitmaps all come out as 24-bit files, while VCL writes a bitmap in the
            // pixel format it holds.
            byte[] Data = Windows.SurfaceOf(FHandle).ToBmp(Monochrome ? 1 : FPixelFormat == TPixelFormat.pf32bit ? 32 : 24);
            Stream.Write(Data, 0, Data.Length);
        }

        /// <summary>Reads a BMP file (1, 4, 8, 24 or 32 bits a pixel, uncompressed) from the stream's position.</summary>
        public void LoadFromStream(TStream Stream)
        {
            byte[] Head = new byte[14];
            if (Stream.Read(Head, 0, 14) != 14 || Head[0] != (byte)'B' || Head[1] != (byte)'M') throw new EInvalidGraphic("Borland.Vcl.Consts:SInvalidBitmap");
            int FileSize = BitConverter.ToInt32(Head, 2);
            byte[] Data = new byte[global::System.Math.Max(14, FileSize)];
            Array.Copy(Head, Data, 14);
            int Got = 14;
            while (Got < Data.Length) { int N = Stream.Read(Data, Got, Data.Length - Got); if (N <= 0) break; Got += N; }
            int Bits = Windows.SurfaceOf(FHandle).FromBmp(Data);
            FPixelFormat = Bits == 1 ? TPixelFormat.pf1bit : Bits == 32 ? TPixelFormat.pf32bit : Bits == 24 ? TPixelFormat.pf24bit : Bits == 8 ? TPixelFormat.pf8bit : TPixelFormat.pf4bit;
            Changed();
        }

        /// <summary>Reads a BMP file, as LoadFromStream does.</summary>
        public void LoadFromFile(string FileName)
        {
            byte[] Data = System.IO.File.ReadAllBytes(FileName);
            TMemoryStream Stream = new TMemoryStream();
            Stream.Write(Data, 0, Data.Length);
            Stream.Position = 0;
            LoadFromStream(Stream);
        }

        /// <summary>
        /// Read-only in this stub, while VCL's TBitmap also lets TransparentColor be set.
        /// </summary>
        public TColor TransparentColor
        {
            get { return Height > 0 && Width > 0 ? Canvas.get_Pixels(0, Height - 1) : TColor.clDefault; }
        }

        /// <summary>Copies another bitmap's pixels and format; null empties this one. Fires OnChange.</summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source != null && !(Source is TBitmap)) { base.Assign(Source); return; }
            Windows.GdiSurface D = Windows.SurfaceOf(FHandle);
            if (Source is TBitmap B)
            {
                Windows.GdiSurface S = Windows.SurfaceOf(B.FHandle);
                D.Width = S.Width; D.Height = S.Height; D.Bits = (uint[])S.Bits.Clone(); D.Mono = S.Mono;
                FPixelFormat = B.FPixelFormat;
            }
            else D.Resize(0, 0);
            Changed();
        }

        /// <summary>Loads a bitmap resource of the assembly; a missing one gives a blank (white) placeholder of the bitmap's size, 16x16 when it has none.</summary>
        public void LoadFromResourceName(IntPtr Instance, string ResName)
        {
            // Instance is ignored, and the resource is looked up among this assembly's manifest
            // resources. VCL instead reads the bitmap from the given module's resources and raises
            // an exception when it is missing, rather than painting a placeholder.
            Assembly A = typeof(TBitmap).Assembly;
            Stream S = A.GetManifestResourceStream(ResName) ?? A.GetManifestResourceStream(ResName + ".bmp");
            if (S != null)
            {
                using (S)
                {
                    TMemoryStream M = new TMemoryStream();
                    byte[] B = new byte[S.Length];
                    S.ReadExactly(B, 0, B.Length);
                    M.Write(B, 0, B.Length);
                    M.Position = 0;
                    LoadFromStream(M);
                }
                return;
            }
            if (Empty) SetSize(16, 16);
            Canvas.Brush.Color = TColor.clWhite;
            Canvas.FillRect(Units.Types.Rect(0, 0, Width, Height));
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                FCanvas?.Dispose();
                FCanvas = null;
                Windows.DeleteObject(FHandle);
                FHandle = IntPtr.Zero;
                Disposed_ = true;
            }
        }
    }

    public class EInvalidGraphic : Exception
    {
        public EInvalidGraphic(string Msg) : base(Msg) { }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Graphics unit's colour constants and routines.</summary>
    public sealed partial class Graphics
    {
        public const TColor clBlack = TColor.clBlack;
        public const TColor clWhite = TColor.clWhite;
        public const TColor clBtnFace = TColor.clBtnFace;
        public const TColor clBtnShadow = TColor.clBtnShadow;
        public const TColor clBtnHighlight = TColor.clBtnHighlight;
        public const TColor clBtnText = TColor.clBtnText;
        public const TColor cl3DDkShadow = TColor.cl3DDkShadow;
        public const TColor cl3DLight = TColor.cl3DLight;
        public const TColor clWindow = TColor.clWindow;
        public const TColor clWindowText = TColor.clWindowText;
        public const TColor clHighlight = TColor.clHighlight;
        public const TColor clHighlightText = TColor.clHighlightText;
        public const TColor clNone = TColor.clNone;
        public const TColor clDefault = TColor.clDefault;

        /// <summary>A system colour's RGB from the host's table; any other colour unchanged.</summary>
        public static int ColorToRGB(TColor Color)
        {
            return (int)Color < 0 ? (int)Windows.GetSysColor((int)Color & 0xFF) : (int)Color;
        }
    }
}
