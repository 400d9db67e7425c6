// Stand-in for the GDI part of the Windows host (gdi32 and user32 drawing) behind
// Borland.Vcl.Units.Windows: a small software GDI. Device contexts over pixel buffers (bitmaps,
// windows and the screen) with the selected brush, pen, font, text colour and background mode;
// rectangle-list regions for clipping; fills, frames, lines, polygons, rounded rectangles, BitBlt,
// DrawEdge, DrawFrameControl (radio mask and image, scroll arrows), DrawText with fixed text
// metrics (each glyph is drawn as a solid box), classic system colours, and the OBM_CHECKBOXES
// bitmap as a blank 4x3-cell placeholder.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using SysMath = System.Math;

namespace Borland.Vcl
{
    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagRGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFO
    {
        public tagBITMAPINFOHEADER bmiHeader;
        public tagRGBQUAD bmiColors;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int DT_TOP = 0x0, DT_LEFT = 0x0, DT_CENTER = 0x1, DT_RIGHT = 0x2, DT_VCENTER = 0x4, DT_BOTTOM = 0x8,
            DT_WORDBREAK = 0x10, DT_SINGLELINE = 0x20, DT_EXPANDTABS = 0x40, DT_NOCLIP = 0x100, DT_CALCRECT = 0x400,
            DT_NOPREFIX = 0x800, DT_EDITCONTROL = 0x2000, DT_PATH_ELLIPSIS = 0x4000, DT_END_ELLIPSIS = 0x8000;
        public const int TRANSPARENT = 1, OPAQUE = 2;
        public const int NULLREGION = 1, SIMPLEREGION = 2, COMPLEXREGION = 3, RGN_ERROR = 0;
        public const int RGN_AND = 1, RGN_OR = 2, RGN_XOR = 3, RGN_DIFF = 4, RGN_COPY = 5;
        public const uint SRCCOPY = 0x00CC0020, SRCPAINT = 0x00EE0086, SRCAND = 0x008800C6, SRCINVERT = 0x00660046,
            NOTSRCCOPY = 0x00330008, DSTINVERT = 0x00550009, PATCOPY = 0x00F00021, BLACKNESS = 0x00000042, WHITENESS = 0x00FF0062;
        public const uint BDR_RAISEDOUTER = 1, BDR_SUNKENOUTER = 2, BDR_RAISEDINNER = 4, BDR_SUNKENINNER = 8,
            EDGE_RAISED = 5, EDGE_SUNKEN = 10, EDGE_ETCHED = 6, EDGE_BUMP = 9;
        public const uint BF_LEFT = 1, BF_TOP = 2, BF_RIGHT = 4, BF_BOTTOM = 8, BF_RECT = 15, BF_MIDDLE = 0x800,
            BF_ADJUST = 0x2000, BF_FLAT = 0x4000, BF_MONO = 0x8000;
        public const uint DFC_SCROLL = 3, DFC_BUTTON = 4;
        public const uint DFCS_SCROLLUP = 0, DFCS_SCROLLDOWN = 1, DFCS_SCROLLLEFT = 2, DFCS_SCROLLRIGHT = 3,
            DFCS_BUTTONCHECK = 0, DFCS_BUTTONRADIOIMAGE = 1, DFCS_BUTTONRADIOMASK = 2, DFCS_BUTTON3STATE = 8, DFCS_INACTIVE = 0x100, DFCS_PUSHED = 0x200,
            DFCS_CHECKED = 0x400, DFCS_FLAT = 0x4000;
        public const int WHITE_BRUSH = 0, BLACK_BRUSH = 4, NULL_BRUSH = 5, WHITE_PEN = 6, BLACK_PEN = 7, NULL_PEN = 8, SYSTEM_FONT = 13;
        public const int PS_SOLID = 0, PS_NULL = 5;
        public const int OBM_CHECKBOXES = 32759;
        public const uint CLR_INVALID = 0xFFFFFFFF;
        internal const int ScreenWidth = 1024, ScreenHeight = 768;

        // ---- colours -------------------------------------------------------------------------

        /// <summary>The classic (Windows 2000) scheme, indexed by COLOR_x, as 0x00BBGGRR.</summary>
        internal static readonly uint[] FSysColors =
        {
            0xC8D0D4, 0xA56E3A, 0x6A240A, 0x808080, 0xC8D0D4, 0xFFFFFF, 0x000000, 0x000000, 0x000000, 0xFFFFFF,
            0xC8D0D4, 0xC8D0D4, 0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4, 0x808080, 0x808080, 0x000000, 0xC8D0D4,
            0xFFFFFF, 0x404040, 0xC8D0D4, 0x000000, 0xE1FFFF, 0xB5B5B5, 0x800000, 0xF0CAA6, 0xC0C0C0, 0x6A240A,
            0xC8D0D4
        };

        public static uint GetSysColor(int nIndex)
        {
            return nIndex >= 0 && nIndex < FSysColors.Length ? FSysColors[nIndex] : 0;
        }

        public static uint RGB(byte r, byte g, byte b) { return (uint)(r | (g << 8) | (b << 16)); }
        public static byte GetRValue(uint rgb) { return (byte)rgb; }
        public static byte GetGValue(uint rgb) { return (byte)(rgb >> 8); }
        public static byte GetBValue(uint rgb) { return (byte)(rgb >> 16); }

        // ---- objects ---------------------------------------------------------------------------

        internal abstract class GdiObject { public IntPtr Handle; public bool Stock; }

        /// <summary>A pixel buffer (a bitmap, a window or the screen) of 0x00BBGGRR values.</summary>
        internal sealed class GdiSurface : GdiObject
        {
            public int Width, Height;
            public uint[] Bits = new uint[0];
            public bool Mono;

            public static uint ToMono(uint C)
            {
                return (C & 0xFF) + ((C >> 8) & 0xFF) + ((C >> 16) & 0xFF) > 382 ? 0xFFFFFFu : 0u;
            }

            public uint Get(int X, int Y) { return Bits[Y * Width + X]; }
            public void Set(int X, int Y, uint C) { C &= 0xFFFFFF; Bits[Y * Width + X] = Mono ? ToMono(C) : C; }

            /// <summary>Keeps the overlapping pixels; new ones are white.</summary>
            public void Resize(int W, int H)
            {
                if (W == Width && H == Height) return;
                uint[] B = new uint[W * H];
                Array.Fill(B, 0xFFFFFFu);
                for (int Y = 0; Y < SysMath.Min(H, Height); Y++)
                    Array.Copy(Bits, Y * Width, B, Y * W, SysMath.Min(W, Width));
                Bits = B; Width = W; Height = H;
            }

            public void SetMono(bool Value)
            {
                Mono = Value;
                if (Value) for (int I = 0; I < Bits.Length; I++) Bits[I] = ToMono(Bits[I]);
            }

            public byte[] ToBmp(int BitCount)
            {
                int Stride = ((Width * BitCount + 31) / 32) * 4;
                int Colors = BitCount == 1 ? 2 : 0;
                int Offset = 14 + 40 + Colors * 4;
                byte[] D = new byte[Offset + Stride * Height];
                D[0] = (byte)'B'; D[1] = (byte)'M';
                BitConverter.GetBytes(D.Length).CopyTo(D, 2);
                BitConverter.GetBytes(Offset).CopyTo(D, 10);
                BitConverter.GetBytes(40).CopyTo(D, 14);
                BitConverter.GetBytes(Width).CopyTo(D, 18);
                BitConverter.GetBytes(Height).CopyTo(D, 22);
                BitConverter.GetBytes((ushort)1).CopyTo(D, 26);
                BitConverter.GetBytes((ushort)BitCount).CopyTo(D, 28);
                BitConverter.GetBytes(Stride * Height).CopyTo(D, 34);
                if (Colors == 2) { D[54 + 4] = 0xFF; D[54 + 5] = 0xFF; D[54 + 6] = 0xFF; }
                for (int Y = 0; Y < Height; Y++)
                {
                    int Row = Offset + (Height - 1 - Y) * Stride;
                    for (int X = 0; X < Width; X++)
                    {
                        uint C = Get(X, Y);
                        if (BitCount == 1) { if (ToMono(C) != 0) D[Row + X / 8] |= (byte)(0x80 >> (X % 8)); }
                        else
                        {
                            int P = Row + X * (BitCount / 8);
                            D[P] = GetBValue(C); D[P + 1] = GetGValue(C); D[P + 2] = GetRValue(C);
                        }
                    }
                }
                return D;
            }

            /// <summary>Reads an uncompressed BMP file; returns its bits a pixel.</summary>
            public int FromBmp(byte[] D)
            {
                int Offset = BitConverter.ToInt32(D, 10);
                int HeaderSize = BitConverter.ToInt32(D, 14);
                int W = BitConverter.ToInt32(D, 18), H = BitConverter.ToInt32(D, 22);
                int BitCount = BitConverter.ToUInt16(D, 28);
                int Compression = BitConverter.ToInt32(D, 30);
                if (Compression != 0 || W < 0 || (BitCount != 1 && BitCount != 4 && BitCount != 8 && BitCount != 24 && BitCount != 32))
                    throw new EInvalidGraphic("Borland.Vcl.Consts:SInvalidBitmap");
                bool TopDown = H < 0;
                H = SysMath.Abs(H);
                int ClrUsed = BitConverter.ToInt32(D, 46);
                int Colors = BitCount <= 8 ? (ClrUsed != 0 ? ClrUsed : 1 << BitCount) : 0;
                uint[] Palette = new uint[Colors];
                for (int I = 0; I < Colors; I++)
                {
                    int P = 14 + HeaderSize + I * 4;
                    Palette[I] = RGB(D[P + 2], D[P + 1], D[P]);
                }
                int Stride = ((W * BitCount + 31) / 32) * 4;
                Mono = false;
                Width = W; Height = H; Bits = new uint[W * H];
                for (int Y = 0; Y < H; Y++)
                {
                    int Row = Offset + (TopDown ? Y : H - 1 - Y) * Stride;
                    for (int X = 0; X < W; X++)
                    {
                        uint C;
                        switch (BitCount)
                        {
                            case 1: C = Palette[(D[Row + X / 8] >> (7 - X % 8)) & 1]; break;
                            case 4: C = Palette[(D[Row + X / 2] >> (X % 2 == 0 ? 4 : 0)) & 15]; break;
                            case 8: C = Palette[D[Row + X]]; break;
                            default: int P = Row + X * (BitCount / 8); C = RGB(D[P + 2], D[P + 1], D[P]); break;
                        }
                        Bits[Y * W + X] = C;
                    }
                }
                if (BitCount == 1 && Colors == 2 && ToMono(Palette[0]) == 0 && ToMono(Palette[1]) != 0) SetMono(true);
                return BitCount;
            }
        }

        internal sealed class GdiBrush : GdiObject
        {
            public bool Null;
            public uint Color;
            public GdiSurface Pattern;
        }

        internal sealed class GdiPen : GdiObject
        {
            public int Style, Width;
            public uint Color;
        }

        internal sealed class GdiFont : GdiObject
        {
            public int Height, Weight, Escapement;
            public bool Italic, Underline, StrikeOut;
            public byte Charset;
            public string Face;
        }

        /// <summary>A region as disjoint rectangles.</summary>
        internal sealed class GdiRegion : GdiObject
        {
            public List<TRect> Rects = new List<TRect>();
        }

        internal sealed class GdiDC
        {
            public IntPtr Handle;
            public GdiSurface Surface;
            public GdiBrush Brush;
            public GdiPen Pen;
            public GdiFont Font;
            public GdiRegion Clip;
            public uint TextColor = 0, BkColor = 0xFFFFFF;
            public int BkMode = OPAQUE;
            public TPoint Pos;
            public bool Memory;
            public bool[] Mask;
            public int MaskWidth, MaskHeight;
        }

        private static readonly Dictionary<IntPtr, object> FObjects = new Dictionary<IntPtr, object>();
        private static readonly Dictionary<IntPtr, GdiRegion> FWindowRegions = new Dictionary<IntPtr, GdiRegion>();
        private static long FNextHandle = 0x10000;
        private static GdiObject[] FStock;
        private static GdiSurface FStockBitmap;
        private static GdiSurface FScreen;

        private static IntPtr AddObject(object O)
        {
            lock (FObjects)
            {
                IntPtr H = (IntPtr)(FNextHandle += 4);
                FObjects[H] = O;
                if (O is GdiObject G) G.Handle = H;
                else ((GdiDC)O).Handle = H;
                return H;
            }
        }

        private static T Find<T>(IntPtr H) where T : class
        {
            lock (FObjects) return H != IntPtr.Zero && FObjects.TryGetValue(H, out object O) ? O as T : null;
        }

        private static GdiDC DC(IntPtr H) { return Find<GdiDC>(H); }

        private static GdiObject[] Stock()
        {
            if (FStock == null)
            {
                GdiObject[] S = new GdiObject[18];
                S[WHITE_BRUSH] = new GdiBrush { Color = 0xFFFFFF };
                S[BLACK_BRUSH] = new GdiBrush { Color = 0 };
                S[NULL_BRUSH] = new GdiBrush { Null = true };
                S[WHITE_PEN] = new GdiPen { Width = 1, Color = 0xFFFFFF };
                S[BLACK_PEN] = new GdiPen { Width = 1, Color = 0 };
                S[NULL_PEN] = new GdiPen { Style = PS_NULL, Width = 1 };
                S[SYSTEM_FONT] = new GdiFont { Height = 16, Weight = 700, Face = "System" };
                FStockBitmap = new GdiSurface { Width = 1, Height = 1, Bits = new[] { 0u }, Mono = true };
                foreach (GdiObject O in S) if (O != null) { O.Stock = true; AddObject(O); }
                FStockBitmap.Stock = true;
                AddObject(FStockBitmap);
                FStock = S;
            }
            return FStock;
        }

        /// <summary>
        /// Only the white, black and null brushes and pens and the system font exist here. Other
        /// indexes below 18, such as the grey brushes or other stock fonts, give zero where Windows
        /// returns an object, and an index outside 0 to 17 throws.
        /// </summary>
        public static IntPtr GetStockObject(int Index) { return Stock()[Index]?.Handle ?? IntPtr.Zero; }

        internal static GdiSurface SurfaceOf(IntPtr H) { return Find<GdiSurface>(H); }

        internal static IntPtr CreateBitmapSurface(int W, int H, bool Mono)
        {
            GdiSurface S = new GdiSurface { Mono = Mono };
            S.Resize(W, H);
            return AddObject(S);
        }

        internal static IntPtr CreateFontHandle(int Height, int Weight, bool Italic, bool Underline, bool StrikeOut, byte Charset, int Escapement, string Face)
        {
            return AddObject(new GdiFont { Height = Height, Weight = Weight, Italic = Italic, Underline = Underline, StrikeOut = StrikeOut, Charset = Charset, Escapement = Escapement, Face = Face });
        }

        public static IntPtr CreateSolidBrush(uint crColor) { return AddObject(new GdiBrush { Color = crColor & 0xFFFFFF }); }

        /// <summary>The brush keeps its own copy of the bitmap's pixels.</summary>
        public static IntPtr CreatePatternBrush(IntPtr hbm)
        {
            GdiSurface S = SurfaceOf(hbm);
            if (S == null) return IntPtr.Zero;
            return AddObject(new GdiBrush { Pattern = new GdiSurface { Width = S.Width, Height = S.Height, Bits = (uint[])S.Bits.Clone(), Mono = S.Mono } });
        }

        public static IntPtr CreatePen(int fnPenStyle, int nWidth, uint crColor)
        {
            // The style is stored, but only PS_NULL changes drawing: dashed and dotted pens draw
            // solid here, unlike Windows.
            return AddObject(new GdiPen { Style = fnPenStyle, Width = SysMath.Max(1, nWidth), Color = crColor & 0xFFFFFF });
        }

        public static bool DeleteObject(IntPtr hObject)
        {
            lock (FObjects)
            {
                if (!FObjects.TryGetValue(hObject, out object O) || O is GdiDC) return false;
                if (((GdiObject)O).Stock) return true;
                return FObjects.Remove(hObject);
            }
        }

        public static int GetObject(IntPtr hgdiobj, int cbBuffer, out tagBITMAP lpvObject)
        {
            lpvObject = default;
            GdiSurface S = SurfaceOf(hgdiobj);
            if (S == null) return 0;
            int Bpp = S.Mono ? 1 : 32;
            lpvObject.bmWidth = S.Width;
            lpvObject.bmHeight = S.Height;
            lpvObject.bmWidthBytes = (S.Width * Bpp + 15) / 16 * 2;
            lpvObject.bmPlanes = 1;
            lpvObject.bmBitsPixel = (ushort)Bpp;
            return cbBuffer;
        }

        /// <summary>System bitmaps: OBM_CHECKBOXES is a blank 52x39 placeholder (4x3 cells of 13x13).</summary>
        public static IntPtr LoadBitmap(IntPtr hInstance, int lpBitmapName)
        {
            if (hInstance == IntPtr.Zero && lpBitmapName == OBM_CHECKBOXES) return CreateBitmapSurface(4 * 13, 3 * 13, false);
            return IntPtr.Zero;
        }

        // ---- device contexts -------------------------------------------------------------------

        private static IntPtr NewDC(GdiSurface Surface, bool Memory)
        {
            GdiObject[] S = Stock();
            return AddObject(new GdiDC { Surface = Surface, Memory = Memory, Brush = (GdiBrush)S[WHITE_BRUSH], Pen = (GdiPen)S[BLACK_PEN], Font = (GdiFont)S[SYSTEM_FONT] });
        }

        /// <summary>A later part of the host (its window table) gives windows their pixel buffers here.</summary>
        static partial void FindWindowSurface(IntPtr hWnd, ref GdiSurface Surface);

        /// <summary>GetDC(0) is the screen; a window's DC draws on the buffer its window table gives it.</summary>
        public static IntPtr GetDC(IntPtr hWnd)
        {
            GdiSurface S = null;
            if (hWnd == IntPtr.Zero)
            {
                lock (FObjects)
                {
                    // The screen is a fixed 1024x768 white buffer, created on first use, whatever
                    // the real display size.
                    if (FScreen == null) { FScreen = new GdiSurface(); FScreen.Resize(ScreenWidth, ScreenHeight); }
                    S = FScreen;
                }
            }
            else FindWindowSurface(hWnd, ref S);
            return S == null ? IntPtr.Zero : NewDC(S, false);
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            GdiDC D = DC(hDC);
            if (D == null || D.Memory) return 0;
            lock (FObjects) FObjects.Remove(hDC);
            return 1;
        }

        /// <summary>
        /// hdc is ignored, since every surface here has the same pixel format. As in Windows, the
        /// new DC starts on a 1x1 monochrome bitmap, which here is the shared stock one.
        /// </summary>
        public static IntPtr CreateCompatibleDC(IntPtr hdc) { Stock(); return NewDC(FStockBitmap, true); }

        public static bool DeleteDC(IntPtr hdc)
        {
            lock (FObjects) return DC(hdc) != null && FObjects.Remove(hdc);
        }

        /// <summary>Selects a brush, pen, font, bitmap (memory DCs) or clip region; returns the previous object.</summary>
        public static IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj)
        {
            GdiDC D = DC(hdc);
            object O = Find<object>(hgdiobj);
            if (D == null || O == null) return IntPtr.Zero;
            IntPtr Old = IntPtr.Zero;
            switch (O)
            {
                case GdiBrush B: Old = D.Brush.Handle; D.Brush = B; break;
                case GdiPen P: Old = D.Pen.Handle; D.Pen = P; break;
                case GdiFont F: Old = D.Font.Handle; D.Font = F; break;
                case GdiSurface S:
                    if (!D.Memory) return IntPtr.Zero;
                    Old = D.Surface.Handle; D.Surface = S; D.Mask = null; break;
                case GdiRegion R: return (IntPtr)SelectClipRgn(hdc, hgdiobj);
            }
            return Old;
        }

        public static uint SetTextColor(IntPtr hdc, uint crColor)
        {
            GdiDC D = DC(hdc);
            if (D == null) return CLR_INVALID;
            uint Old = D.TextColor; D.TextColor = crColor & 0xFFFFFF; return Old;
        }

        public static uint SetBkColor(IntPtr hdc, uint crColor)
        {
            GdiDC D = DC(hdc);
            if (D == null) return CLR_INVALID;
            uint Old = D.BkColor; D.BkColor = crColor & 0xFFFFFF; return Old;
        }

        public static int SetBkMode(IntPtr hdc, int iBkMode)
        {
            GdiDC D = DC(hdc);
            if (D == null) return 0;
            int Old = D.BkMode; D.BkMode = iBkMode; return Old;
        }

        /// <summary>On a monochrome surface black or white; else the colour itself (palette indexes are not supported).</summary>
        public static uint GetNearestColor(IntPtr hdc, uint crColor)
        {
            GdiDC D = DC(hdc);
            if (D == null || ((crColor >> 24) != 0 && (crColor >> 24) != 2)) return CLR_INVALID;
            crColor &= 0xFFFFFF;
            return D.Surface.Mono ? GdiSurface.ToMono(crColor) : crColor;
        }

        // ---- regions ---------------------------------------------------------------------------

        private static bool InRects(List<TRect> L, int X, int Y)
        {
            foreach (TRect R in L) if (X >= R.Left && X < R.Right && Y >= R.Top && Y < R.Bottom) return true;
            return false;
        }

        /// <summary>Combines two rectangle lists on the grid of their edges; bands with equal spans are merged.</summary>
        internal static List<TRect> RegionOp(List<TRect> A, List<TRect> B, int Mode)
        {
            SortedSet<int> XS = new SortedSet<int>(), YS = new SortedSet<int>();
            foreach (List<TRect> L in new[] { A, B })
                foreach (TRect R in L) { XS.Add(R.Left); XS.Add(R.Right); YS.Add(R.Top); YS.Add(R.Bottom); }
            int[] X = new int[XS.Count], Y = new int[YS.Count];
            XS.CopyTo(X); YS.CopyTo(Y);
            List<TRect> Result = new List<TRect>();
            List<int> Open = new List<int>();
            List<(int, int)> Prev = new List<(int, int)>();
            for (int J = 0; J + 1 < Y.Length; J++)
            {
                List<(int, int)> Spans = new List<(int, int)>();
                int Start = int.MinValue;
                for (int I = 0; I + 1 < X.Length; I++)
                {
                    bool InA = InRects(A, X[I], Y[J]), InB = InRects(B, X[I], Y[J]);
                    bool In = Mode == RGN_AND ? InA && InB : Mode == RGN_OR ? InA || InB : Mode == RGN_XOR ? InA != InB : Mode == RGN_DIFF ? InA && !InB : InA;
                    if (In && Start == int.MinValue) Start = X[I];
                    if (!In && Start != int.MinValue) { Spans.Add((Start, X[I])); Start = int.MinValue; }
                }
                if (Start != int.MinValue) Spans.Add((Start, X[X.Length - 1]));
                bool Same = Spans.Count == Prev.Count && Spans.Count > 0 && Open.Count > 0 && Result[Open[0]].Bottom == Y[J];
                for (int K = 0; Same && K < Spans.Count; K++) Same = Spans[K] == Prev[K];
                if (Same)
                {
                    foreach (int K in Open) { TRect R = Result[K]; R.Bottom = Y[J + 1]; Result[K] = R; }
                }
                else
                {
                    Open.Clear();
                    foreach ((int L, int Rt) in Spans) { Open.Add(Result.Count); Result.Add(Types.Rect(L, Y[J], Rt, Y[J + 1])); }
                }
                Prev = Spans;
            }
            return Result;
        }

        private static int RegionType(GdiRegion R) { return R.Rects.Count == 0 ? NULLREGION : R.Rects.Count == 1 ? SIMPLEREGION : COMPLEXREGION; }

        private static List<TRect> RectList(int L, int T, int R, int B)
        {
            List<TRect> List = new List<TRect>();
            if (L > R) (L, R) = (R, L);
            if (T > B) (T, B) = (B, T);
            if (L < R && T < B) List.Add(Types.Rect(L, T, R, B));
            return List;
        }

        public static IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            return AddObject(new GdiRegion { Rects = RectList(nLeftRect, nTopRect, nRightRect, nBottomRect) });
        }

        public static IntPtr CreateRectRgnIndirect(ref TRect lprc) { return CreateRectRgn(lprc.Left, lprc.Top, lprc.Right, lprc.Bottom); }

        public static int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode)
        {
            GdiRegion D = Find<GdiRegion>(hrgnDest), A = Find<GdiRegion>(hrgnSrc1), B = Find<GdiRegion>(hrgnSrc2);
            if (D == null || A == null || (B == null && fnCombineMode != RGN_COPY)) return RGN_ERROR;
            D.Rects = fnCombineMode == RGN_COPY ? new List<TRect>(A.Rects) : RegionOp(A.Rects, B.Rects, fnCombineMode);
            return RegionType(D);
        }

        public static int GetRgnBox(IntPtr hrgn, out TRect lprc)
        {
            lprc = default;
            GdiRegion R = Find<GdiRegion>(hrgn);
            if (R == null) return RGN_ERROR;
            if (R.Rects.Count > 0)
            {
                lprc = Types.Rect(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
                foreach (TRect X in R.Rects)
                    lprc = Types.Rect(SysMath.Min(lprc.Left, X.Left), SysMath.Min(lprc.Top, X.Top), SysMath.Max(lprc.Right, X.Right), SysMath.Max(lprc.Bottom, X.Bottom));
            }
            return RegionType(R);
        }

        private static GdiRegion ClipOf(GdiDC D)
        {
            return D.Clip ?? new GdiRegion { Rects = RectList(0, 0, D.Surface.Width, D.Surface.Height) };
        }

        /// <summary>The DC keeps a copy of the region; null removes the clipping.</summary>
        public static int SelectClipRgn(IntPtr hdc, IntPtr hrgn)
        {
            GdiDC D = DC(hdc);
            if (D == null) return RGN_ERROR;
            GdiRegion R = Find<GdiRegion>(hrgn);
            D.Clip = R == null ? null : new GdiRegion { Rects = new List<TRect>(R.Rects) };
            D.Mask = null;
            return D.Clip == null ? SIMPLEREGION : RegionType(D.Clip);
        }

        public static int ExcludeClipRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            GdiDC D = DC(hdc);
            if (D == null) return RGN_ERROR;
            D.Clip = new GdiRegion { Rects = RegionOp(ClipOf(D).Rects, RectList(nLeftRect, nTopRect, nRightRect, nBottomRect), RGN_DIFF) };
            D.Mask = null;
            return RegionType(D.Clip);
        }

        public static int IntersectClipRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            GdiDC D = DC(hdc);
            if (D == null) return RGN_ERROR;
            D.Clip = new GdiRegion { Rects = RegionOp(ClipOf(D).Rects, RectList(nLeftRect, nTopRect, nRightRect, nBottomRect), RGN_AND) };
            D.Mask = null;
            return RegionType(D.Clip);
        }

        /// <summary>The system takes the region over (its handle is no longer valid); 0 removes the window's region.</summary>
        public static int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, LongBool bRedraw)
        {
            // bRedraw is ignored. Windows repaints the window when it is true.
            if (hWnd == IntPtr.Zero) return 0;
            GdiRegion R = Find<GdiRegion>(hRgn);
            lock (FObjects)
            {
                if (R != null) FObjects.Remove(hRgn);
                if (R == null) FWindowRegions.Remove(hWnd);
                else FWindowRegions[hWnd] = R;
            }
            return 1;
        }

        /// <summary>The rectangles of a window's region (SetWindowRgn), null when it has none.</summary>
        internal static List<TRect> WindowRegion(IntPtr hWnd)
        {
            lock (FObjects) return FWindowRegions.TryGetValue(hWnd, out GdiRegion R) ? R.Rects : null;
        }

        // ---- pixels ----------------------------------------------------------------------------

        private static bool Visible(GdiDC D, int X, int Y)
        {
            GdiSurface S = D.Surface;
            if (X < 0 || Y < 0 || X >= S.Width || Y >= S.Height) return false;
            if (D.Clip == null) return true;
            if (D.Mask == null || D.MaskWidth != S.Width || D.MaskHeight != S.Height)
            {
                bool[] M = new bool[S.Width * S.Height];
                foreach (TRect R in D.Clip.Rects)
                    for (int J = SysMath.Max(0, R.Top); J < SysMath.Min(S.Height, R.Bottom); J++)
                        for (int I = SysMath.Max(0, R.Left); I < SysMath.Min(S.Width, R.Right); I++) M[J * S.Width + I] = true;
                D.Mask = M;
                D.MaskWidth = S.Width;
                D.MaskHeight = S.Height;
            }
            return D.Mask[Y * S.Width + X];
        }

        private static void Put(GdiDC D, int X, int Y, uint C)
        {
            if (Visible(D, X, Y)) D.Surface.Set(X, Y, C);
        }

        /// <summary>Writes one pixel through the DC's clipping (image lists draw with it).</summary>
        internal static void PutPixel(IntPtr hdc, int X, int Y, uint C)
        {
            GdiDC D = DC(hdc);
            if (D != null) Put(D, X, Y, C);
        }

        public static uint SetPixel(IntPtr hdc, int X, int Y, uint crColor)
        {
            GdiDC D = DC(hdc);
            if (D == null || !Visible(D, X, Y)) return CLR_INVALID;
            D.Surface.Set(X, Y, crColor);
            return D.Surface.Get(X, Y);
        }

        public static uint GetPixel(IntPtr hdc, int X, int Y)
        {
            GdiDC D = DC(hdc);
            return D == null || !Visible(D, X, Y) ? CLR_INVALID : D.Surface.Get(X, Y);
        }

        private static int Mod(int A, int B) { int M = A % B; return M < 0 ? M + B : M; }

        /// <summary>The brush's colour at a device point; false for the null brush.</summary>
        private static bool BrushAt(GdiDC D, GdiBrush B, int X, int Y, out uint C)
        {
            C = 0;
            if (B == null || B.Null) return false;
            if (B.Pattern == null || B.Pattern.Width == 0 || B.Pattern.Height == 0) { C = B.Color; return true; }
            C = B.Pattern.Get(Mod(X, B.Pattern.Width), Mod(Y, B.Pattern.Height));
            if (B.Pattern.Mono) C = C == 0 ? D.TextColor : D.BkColor;
            return true;
        }

        private static void Fill(GdiDC D, GdiBrush B, int L, int T, int R, int Bt)
        {
            L = SysMath.Max(L, 0); T = SysMath.Max(T, 0); R = SysMath.Min(R, D.Surface.Width); Bt = SysMath.Min(Bt, D.Surface.Height);
            for (int Y = T; Y < Bt; Y++)
                for (int X = L; X < R; X++)
                    if (BrushAt(D, B, X, Y, out uint C)) Put(D, X, Y, C);
        }

        private static void FillColor(GdiDC D, uint C, int L, int T, int R, int B)
        {
            Fill(D, new GdiBrush { Color = C }, L, T, R, B);
        }

        public static int FillRect(IntPtr hDC, ref TRect lprc, IntPtr hbr)
        {
            GdiDC D = DC(hDC);
            GdiBrush B = Find<GdiBrush>(hbr);
            if (D == null || B == null) return 0;
            Fill(D, B, lprc.Left, lprc.Top, lprc.Right, lprc.Bottom);
            return 1;
        }

        public static int FrameRect(IntPtr hDC, ref TRect lprc, IntPtr hbr)
        {
            GdiDC D = DC(hDC);
            GdiBrush B = Find<GdiBrush>(hbr);
            if (D == null || B == null) return 0;
            TRect R = lprc;
            if (R.Right <= R.Left || R.Bottom <= R.Top) return 1;
            Fill(D, B, R.Left, R.Top, R.Right, R.Top + 1);
            Fill(D, B, R.Left, R.Bottom - 1, R.Right, R.Bottom);
            Fill(D, B, R.Left, R.Top, R.Left + 1, R.Bottom);
            Fill(D, B, R.Right - 1, R.Top, R.Right, R.Bottom);
            return 1;
        }

        public static bool InvertRect(IntPtr hDC, ref TRect lprc)
        {
            GdiDC D = DC(hDC);
            if (D == null) return false;
            for (int Y = SysMath.Max(0, lprc.Top); Y < SysMath.Min(D.Surface.Height, lprc.Bottom); Y++)
                for (int X = SysMath.Max(0, lprc.Left); X < SysMath.Min(D.Surface.Width, lprc.Right); X++)
                    if (Visible(D, X, Y)) D.Surface.Set(X, Y, D.Surface.Get(X, Y) ^ 0xFFFFFF);
            return true;
        }

        // ---- lines and shapes ------------------------------------------------------------------

        private static void PenDot(GdiDC D, int X, int Y)
        {
            int W = D.Pen.Width;
            for (int J = 0; J < W; J++)
                for (int I = 0; I < W; I++) Put(D, X - W / 2 + I, Y - W / 2 + J, D.Pen.Color);
        }

        /// <summary>A Bresenham line with the pen, the end point left out.</summary>
        private static void Line(GdiDC D, int X0, int Y0, int X1, int Y1)
        {
            if (D.Pen.Style == PS_NULL) return;
            int DX = SysMath.Abs(X1 - X0), DY = -SysMath.Abs(Y1 - Y0), SX = X0 < X1 ? 1 : -1, SY = Y0 < Y1 ? 1 : -1, E = DX + DY;
            while (X0 != X1 || Y0 != Y1)
            {
                PenDot(D, X0, Y0);
                int E2 = 2 * E;
                if (E2 >= DY) { E += DY; X0 += SX; }
                if (E2 <= DX) { E += DX; Y0 += SY; }
            }
        }

        public static bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint)
        {
            GdiDC D = DC(hdc);
            if (D == null) return false;
            D.Pos = Types.Point(X, Y);
            return true;
        }

        public static bool LineTo(IntPtr hdc, int nXEnd, int nYEnd)
        {
            GdiDC D = DC(hdc);
            if (D == null) return false;
            Line(D, D.Pos.X, D.Pos.Y, nXEnd, nYEnd);
            D.Pos = Types.Point(nXEnd, nYEnd);
            return true;
        }

        /// <summary>Fills the pixels whose points lie inside (alternate rule; a point on a left edge is in, on a right edge out)
        /// with the brush, then outlines with the pen.</summary>
        public static bool Polygon(IntPtr hdc, TPoint[] lpPoints, int nCount)
        {
            GdiDC D = DC(hdc);
            if (D == null || lpPoints == null || nCount < 2) return false;
            nCount = SysMath.Min(nCount, lpPoints.Length);
            int MinY = int.MaxValue, MaxY = int.MinValue;
            for (int I = 0; I < nCount; I++) { MinY = SysMath.Min(MinY, lpPoints[I].Y); MaxY = SysMath.Max(MaxY, lpPoints[I].Y); }
            List<double> Xs = new List<double>();
            for (int Y = MinY; Y < MaxY; Y++)
            {
                double CY = Y;
                Xs.Clear();
                for (int I = 0; I < nCount; I++)
                {
                    TPoint A = lpPoints[I], B = lpPoints[(I + 1) % nCount];
                    if ((A.Y <= CY) != (B.Y <= CY)) Xs.Add(A.X + (CY - A.Y) * (B.X - A.X) / (B.Y - A.Y));
                }
                Xs.Sort();
                for (int K = 0; K + 1 < Xs.Count; K += 2)
                    for (int X = (int)SysMath.Ceiling(Xs[K]); X < Xs[K + 1]; X++)
                        if (BrushAt(D, D.Brush, X, Y, out uint C)) Put(D, X, Y, C);
            }
            for (int I = 0; I < nCount; I++)
            {
                TPoint A = lpPoints[I], B = lpPoints[(I + 1) % nCount];
                Line(D, A.X, A.Y, B.X, B.Y);
            }
            if (D.Pen.Style != PS_NULL && nCount > 0) PenDot(D, lpPoints[0].X, lpPoints[0].Y);
            return true;
        }

        /// <summary>Whether a pixel centre lies in the rounded rectangle [L, R) x [T, B) with corner ellipses W x H.</summary>
        private static bool InRoundRect(int L, int T, int R, int B, int W, int H, int X, int Y)
        {
            if (X < L || X >= R || Y < T || Y >= B) return false;
            double RX = SysMath.Min(W, R - L) / 2.0, RY = SysMath.Min(H, B - T) / 2.0;
            double PX = X + 0.5, PY = Y + 0.5;
            if (RX <= 0 || RY <= 0) return true;
            double CX = PX < L + RX ? L + RX : PX > R - RX ? R - RX : PX;
            double CY = PY < T + RY ? T + RY : PY > B - RY ? B - RY : PY;
            double DX = (PX - CX) / RX, DY = (PY - CY) / RY;
            return DX * DX + DY * DY <= 1.0;
        }

        /// <summary>A rounded rectangle inside [L, R) x [T, B): the pen rings its inside pixels (a pixel with an outside neighbour), the brush fills the rest.</summary>
        public static bool RoundRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidth, int nHeight)
        {
            GdiDC D = DC(hdc);
            if (D == null) return false;
            int L = SysMath.Min(nLeftRect, nRightRect), R = SysMath.Max(nLeftRect, nRightRect), T = SysMath.Min(nTopRect, nBottomRect), B = SysMath.Max(nTopRect, nBottomRect);
            // The pen stays inside the shape's box. Windows centres a solid pen wider than one
            // pixel on the outline.
            int PW = D.Pen.Style == PS_NULL ? 0 : D.Pen.Width;
            for (int Y = T; Y < B; Y++)
                for (int X = L; X < R; X++)
                {
                    if (!InRoundRect(L, T, R, B, nWidth, nHeight, X, Y)) continue;
                    bool Edge = false;
                    for (int J = -PW; J <= PW && !Edge; J++)
                        for (int I = -PW; I <= PW && !Edge; I++)
                            Edge = (I != 0 || J != 0) && SysMath.Abs(I) + SysMath.Abs(J) <= PW && !InRoundRect(L, T, R, B, nWidth, nHeight, X + I, Y + J);
                    if (Edge) Put(D, X, Y, D.Pen.Color);
                    else if (BrushAt(D, D.Brush, X, Y, out uint C)) Put(D, X, Y, C);
                }
            return true;
        }

        public static bool Ellipse(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            return RoundRect(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect, SysMath.Abs(nRightRect - nLeftRect), SysMath.Abs(nBottomRect - nTopRect));
        }

        // ---- blits -----------------------------------------------------------------------------

        /// <summary>Copies with SRCCOPY, SRCPAINT, SRCAND, SRCINVERT, NOTSRCCOPY, DSTINVERT, PATCOPY, BLACKNESS or WHITENESS.
        /// Monochrome to colour maps black to the text colour and white to the background colour; colour to
        /// monochrome maps the source's background colour to white, all else to black.</summary>
        public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop)
        {
            GdiDC D = DC(hdcDest), S = DC(hdcSrc);
            bool NeedSrc = dwRop != DSTINVERT && dwRop != PATCOPY && dwRop != BLACKNESS && dwRop != WHITENESS;
            if (D == null || (NeedSrc && S == null)) return false;
            // Raster operations other than the nine listed return false here, while Windows
            // accepts all 256 ternary codes.
            if (dwRop != SRCCOPY && dwRop != SRCPAINT && dwRop != SRCAND && dwRop != SRCINVERT && dwRop != NOTSRCCOPY && NeedSrc) return false;
            uint[] Copy = NeedSrc ? (uint[])S.Surface.Bits.Clone() : null;
            for (int J = 0; J < nHeight; J++)
                for (int I = 0; I < nWidth; I++)
                {
                    int X = nXDest + I, Y = nYDest + J;
                    if (!Visible(D, X, Y)) continue;
                    uint Dst = D.Surface.Get(X, Y), Src = 0, Res;
                    if (NeedSrc)
                    {
                        int SX = nXSrc + I, SY = nYSrc + J;
                        if (SX < 0 || SY < 0 || SX >= S.Surface.Width || SY >= S.Surface.Height) continue;
                        Src = Copy[SY * S.Surface.Width + SX];
                        if (S.Surface.Mono && !D.Surface.Mono) Src = Src == 0 ? D.TextColor : D.BkColor;
                        else if (!S.Surface.Mono && D.Surface.Mono) Src = Src == S.BkColor ? 0xFFFFFFu : 0u;
                    }
                    switch (dwRop)
                    {
                        case SRCCOPY: Res = Src; break;
                        case SRCPAINT: Res = Src | Dst; break;
                        case SRCAND: Res = Src & Dst; break;
                        case SRCINVERT: Res = Src ^ Dst; break;
                        case NOTSRCCOPY: Res = ~Src; break;
                        case DSTINVERT: Res = ~Dst; break;
                        case BLACKNESS: Res = 0; break;
                        case WHITENESS: Res = 0xFFFFFF; break;
                        default: if (!BrushAt(D, D.Brush, X, Y, out Res)) continue; break;
                    }
                    D.Surface.Set(X, Y, Res);
                }
            return true;
        }

        /// <summary>Reads or writes 32-bit DIB rows (0x00RRGGBB, bottom-up when biHeight > 0); with no bits it fills in the header.</summary>
        public static int GetDIBits(IntPtr DC, IntPtr Bitmap, uint StartScan, uint NumScans, int[] Bits, ref tagBITMAPINFO BitsInfo, uint Usage)
        {
            GdiSurface S = SurfaceOf(Bitmap);
            if (S == null) return 0;
            if (Bits == null)
            {
                BitsInfo.bmiHeader.biWidth = S.Width;
                BitsInfo.bmiHeader.biHeight = S.Height;
                BitsInfo.bmiHeader.biPlanes = 1;
                // The header always reports 32 bits a pixel, even for a monochrome bitmap. Windows
                // reports the bitmap's own format.
                BitsInfo.bmiHeader.biBitCount = 32;
                BitsInfo.bmiHeader.biSizeImage = (uint)(S.Width * S.Height * 4);
                return 1;
            }
            return DIBRows(S, StartScan, NumScans, Bits, ref BitsInfo, false);
        }

        public static int SetDIBits(IntPtr DC, IntPtr Bitmap, uint StartScan, uint NumScans, int[] Bits, ref tagBITMAPINFO BitsInfo, uint Usage)
        {
            GdiSurface S = SurfaceOf(Bitmap);
            return S == null || Bits == null ? 0 : DIBRows(S, StartScan, NumScans, Bits, ref BitsInfo, true);
        }

        private static int DIBRows(GdiSurface S, uint StartScan, uint NumScans, int[] Bits, ref tagBITMAPINFO BitsInfo, bool Write)
        {
            // Only 32-bit uncompressed rows are read or written. Other bit counts or compressions
            // return 0 here, where Windows converts 1-, 4-, 8-, 16- and 24-bit DIBs.
            if (BitsInfo.bmiHeader.biBitCount != 32 || BitsInfo.bmiHeader.biCompression != 0 || BitsInfo.bmiHeader.biWidth != S.Width) return 0;
            bool BottomUp = BitsInfo.bmiHeader.biHeight > 0;
            int Lines = 0;
            for (uint L = StartScan; L < StartScan + NumScans && L < S.Height; L++, Lines++)
            {
                int Y = BottomUp ? S.Height - 1 - (int)L : (int)L;
                for (int X = 0; X < S.Width; X++)
                {
                    int I = (int)(L - StartScan) * S.Width + X;
                    if (I >= Bits.Length) return Lines;
                    if (Write) { uint C = (uint)Bits[I]; S.Set(X, Y, RGB((byte)(C >> 16), (byte)(C >> 8), (byte)C)); }
                    else { uint C = S.Get(X, Y); Bits[I] = (GetRValue(C) << 16) | (GetGValue(C) << 8) | GetBValue(C); }
                }
            }
            return Lines;
        }

        // ---- edges and frame controls ----------------------------------------------------------

        private static void Ring(GdiDC D, ref TRect R, uint Flags, uint LeftTop, uint RightBottom)
        {
            if ((Flags & BF_LEFT) != 0) FillColor(D, LeftTop, R.Left, R.Top, R.Left + 1, R.Bottom);
            if ((Flags & BF_TOP) != 0) FillColor(D, LeftTop, R.Left, R.Top, R.Right, R.Top + 1);
            if ((Flags & BF_RIGHT) != 0) FillColor(D, RightBottom, R.Right - 1, R.Top, R.Right, R.Bottom);
            if ((Flags & BF_BOTTOM) != 0) FillColor(D, RightBottom, R.Left, R.Bottom - 1, R.Right, R.Bottom);
            if ((Flags & BF_LEFT) != 0) R.Left++;
            if ((Flags & BF_TOP) != 0) R.Top++;
            if ((Flags & BF_RIGHT) != 0) R.Right--;
            if ((Flags & BF_BOTTOM) != 0) R.Bottom--;
        }

        /// <summary>Classic 3-D edges: the outer ring first, then the inner; right and bottom lines run the full side.</summary>
        public static bool DrawEdge(IntPtr hdc, ref TRect qrc, uint edge, uint grfFlags)
        {
            GdiDC D = DC(hdc);
            if (D == null) return false;
            uint Face = GetSysColor(15), Shadow = GetSysColor(16), Hilight = GetSysColor(20), DkShadow = GetSysColor(21), Light = GetSysColor(22);
            TRect R = qrc;
            uint Middle = Face;
            if ((grfFlags & BF_MONO) != 0)
            {
                Middle = GetSysColor(COLOR_WINDOW);
                if ((edge & 3) != 0) Ring(D, ref R, grfFlags, GetSysColor(COLOR_WINDOWFRAME), GetSysColor(COLOR_WINDOWFRAME));
                if ((edge & 12) != 0) Ring(D, ref R, grfFlags, Middle, Middle);
            }
            else if ((grfFlags & BF_FLAT) != 0)
            {
                if ((edge & 3) != 0) Ring(D, ref R, grfFlags, Shadow, Shadow);
                if ((edge & 12) != 0) Ring(D, ref R, grfFlags, Face, Face);
            }
            else
            {
                if ((edge & BDR_RAISEDOUTER) != 0) Ring(D, ref R, grfFlags, Light, DkShadow);
                else if ((edge & BDR_SUNKENOUTER) != 0) Ring(D, ref R, grfFlags, Shadow, Hilight);
                if ((edge & BDR_RAISEDINNER) != 0) Ring(D, ref R, grfFlags, Hilight, Shadow);
                else if ((edge & BDR_SUNKENINNER) != 0) Ring(D, ref R, grfFlags, DkShadow, Light);
            }
            if ((grfFlags & BF_MIDDLE) != 0) FillColor(D, Middle, R.Left, R.Top, R.Right, R.Bottom);
            if ((grfFlags & BF_ADJUST) != 0) qrc = R;
            return true;
        }

        /// <summary>Radio buttons (image and mask), check boxes and scroll-bar arrow buttons, classic look.</summary>
        public static bool DrawFrameControl(IntPtr hdc, ref TRect lprc, uint uType, uint uState)
        {
            GdiDC D = DC(hdc);
            if (D == null) return false;
            TRect R = lprc;
            int W = R.Right - R.Left, H = R.Bottom - R.Top;
            if (uType == DFC_BUTTON && ((uState & 0xFF) == DFCS_BUTTONRADIOIMAGE || (uState & 0xFF) == DFCS_BUTTONRADIOMASK))
            {
                int Dm = SysMath.Min(W, H) & ~1, X0 = R.Left + (W - Dm) / 2, Y0 = R.Top + (H - Dm) / 2;
                if ((uState & 0xFF) == DFCS_BUTTONRADIOMASK)
                {
                    FillColor(D, 0xFFFFFF, R.Left, R.Top, R.Right, R.Bottom);
                    for (int Y = Y0; Y < Y0 + Dm; Y++)
                        for (int X = X0; X < X0 + Dm; X++)
                            if (InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X, Y)) Put(D, X, Y, 0);
                    return true;
                }
                bool Flat = (uState & DFCS_FLAT) != 0, Dim = (uState & (DFCS_INACTIVE | DFCS_PUSHED)) != 0;
                uint Inside = Dim ? GetSysColor(15) : GetSysColor(COLOR_WINDOW);
                int Dot = SysMath.Max(2, (Dm + 1) / 3), DL = X0 + (Dm - Dot) / 2, DT = Y0 + (Dm - Dot) / 2;
                for (int Y = Y0; Y < Y0 + Dm; Y++)
                    for (int X = X0; X < X0 + Dm; X++)
                    {
                        if (!InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X, Y)) continue;
                        int Depth = RingDepth(X0, Y0, Dm, X, Y);
                        bool LeftTop = (X - X0) + (Y - Y0) < Dm - 1;
                        uint C;
                        if (Depth == 0) C = Flat ? GetSysColor(16) : LeftTop ? GetSysColor(16) : GetSysColor(20);
                        else if (Depth == 1 && !Flat) C = LeftTop ? GetSysColor(21) : GetSysColor(22);
                        else if ((uState & DFCS_CHECKED) != 0 && InRoundRect(DL, DT, DL + Dot, DT + Dot, Dot, Dot, X, Y))
                            C = (uState & DFCS_INACTIVE) != 0 ? GetSysColor(16) : GetSysColor(8);
                        else C = Inside;
                        Put(D, X, Y, C);
                    }
                return true;
            }
            if (uType == DFC_BUTTON && ((uState & 0xFF) == DFCS_BUTTONCHECK || (uState & 0xFF) == DFCS_BUTTON3STATE))
            {
                // A sunken box, white inside (button face when dimmed or greyed), with a tick when checked: seven
                // columns three pixels tall, down to the third and up to the last; a greyed one in the shadow colour.
                TRect E = R;
                DrawEdge(hdc, ref E, EDGE_SUNKEN, BF_RECT | BF_ADJUST);
                bool Grey = (uState & 0xFF) == DFCS_BUTTON3STATE && (uState & DFCS_CHECKED) != 0;
                FillColor(D, Grey || (uState & (DFCS_INACTIVE | DFCS_PUSHED)) != 0 ? GetSysColor(15) : GetSysColor(COLOR_WINDOW), E.Left, E.Top, E.Right, E.Bottom);
                if ((uState & DFCS_CHECKED) == 0) return true;
                uint C = Grey || (uState & DFCS_INACTIVE) != 0 ? GetSysColor(16) : GetSysColor(8);
                int X0 = E.Left + (E.Right - E.Left - 7) / 2, Y0 = E.Top + (E.Bottom - E.Top - 7) / 2;
                for (int K = 0; K < 7; K++)
                {
                    int Y = Y0 + (K < 3 ? 2 + K : 6 - K);
                    FillColor(D, C, X0 + K, Y, X0 + K + 1, Y + 3);
                }
                return true;
            }
            if (uType == DFC_SCROLL && (uState & 0xFF) <= DFCS_SCROLLRIGHT)
            {
                bool Pushed = (uState & DFCS_PUSHED) != 0;
                FillColor(D, GetSysColor(15), R.Left, R.Top, R.Right, R.Bottom);
                TRect E = R;
                if (Pushed || (uState & DFCS_FLAT) != 0) Ring(D, ref E, BF_RECT, GetSysColor(16), GetSysColor(16));
                else DrawEdge(hdc, ref E, EDGE_RAISED, BF_RECT);
                int Size = SysMath.Max(1, (SysMath.Min(W, H) + 1) / 4), Shift = Pushed ? 1 : 0;
                int CX = R.Left + W / 2 + Shift, CY = R.Top + H / 2 + Shift;
                if ((uState & DFCS_INACTIVE) != 0)
                {
                    Arrow(D, uState & 0xFF, CX + 1, CY + 1, Size, GetSysColor(20));
                    Arrow(D, uState & 0xFF, CX, CY, Size, GetSysColor(16));
                }
                else Arrow(D, uState & 0xFF, CX, CY, Size, GetSysColor(18));
                return true;
            }
            // Captions, menus, push buttons and other states are not drawn and give false here.
            // Windows draws them.
            return false;
        }

        /// <summary>How many 4-neighbour steps a pixel of the circle lies from its outside (0 = the outer ring).</summary>
        private static int RingDepth(int X0, int Y0, int Dm, int X, int Y)
        {
            for (int K = 0; K < 2; K++)
            {
                int S = K + 1;
                if (!InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X - S, Y) || !InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X + S, Y)
                    || !InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X, Y - S) || !InRoundRect(X0, Y0, X0 + Dm, Y0 + Dm, Dm, Dm, X, Y + S)) return K;
            }
            return 2;
        }

        /// <summary>A solid triangle of Size rows (widths 1, 3, 5, ...) pointing up, down, left or right, centred on (CX, CY).</summary>
        private static void Arrow(GdiDC D, uint Direction, int CX, int CY, int Size, uint C)
        {
            for (int K = 0; K < Size; K++)
            {
                int Row = K - Size / 2;
                switch (Direction)
                {
                    case DFCS_SCROLLUP: FillColor(D, C, CX - K, CY + Row, CX + K + 1, CY + Row + 1); break;
                    case DFCS_SCROLLDOWN: FillColor(D, C, CX - K, CY - Row, CX + K + 1, CY - Row + 1); break;
                    case DFCS_SCROLLLEFT: FillColor(D, C, CX + Row, CY - K, CX + Row + 1, CY + K + 1); break;
                    default: FillColor(D, C, CX - Row, CY - K, CX - Row + 1, CY + K + 1); break;
                }
            }
        }

        // ---- text ------------------------------------------------------------------------------

        /// <summary>Fixed metrics: a negative height is the em height and the cell is 13/11 of it; a
        /// positive height is the cell height; every character is 5/13 of the cell wide.</summary>
        private static void Metrics(GdiFont F, out int CellHeight, out int CharWidth)
        {
            CellHeight = F.Height < 0 ? MulDiv(-F.Height, 13, 11) : F.Height == 0 ? 16 : F.Height;
            CharWidth = SysMath.Max(1, MulDiv(CellHeight, 5, 13));
        }

        public static bool GetTextExtentPoint32(IntPtr hdc, string lpString, int c, out TSize lpSize)
        {
            lpSize = default;
            GdiDC D = DC(hdc);
            if (D == null) return false;
            Metrics(D.Font, out int CH, out int CW);
            lpSize.cx = SysMath.Max(0, SysMath.Min(c, (lpString ?? "").Length)) * CW;
            lpSize.cy = CH;
            return true;
        }

        private static string Ellipsis(string S, int MaxChars, bool Path)
        {
            if (S.Length <= MaxChars) return S;
            int Keep = SysMath.Max(0, MaxChars - 3);
            if (Path)
            {
                int Sep = SysMath.Max(S.LastIndexOf('\\'), S.LastIndexOf('/'));
                if (Sep > 0 && S.Length - Sep <= Keep) return S.Substring(0, Keep - (S.Length - Sep)) + "..." + S.Substring(Sep);
            }
            return S.Substring(0, Keep) + "...";
        }

        /// <summary>DrawText with the DT flags above. Lines break at line feeds (and, with DT_WORDBREAK, at
        /// spaces to fit the width; DT_EDITCONTROL also splits words longer than a line). Glyphs are solid
        /// boxes in the text colour; OPAQUE mode fills each line's box with the background colour first.
        /// Returns the text height (with DT_VCENTER or DT_BOTTOM: from the top of the rectangle to the text's bottom).</summary>
        public static int DrawText(IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat)
        {
            GdiDC D = DC(hDC);
            if (D == null) return 0;
            string S = lpString ?? "";
            if (nCount >= 0 && nCount < S.Length) S = S.Substring(0, nCount);
            Metrics(D.Font, out int CH, out int CW);
            int Underline = -1;
            if ((uFormat & DT_NOPREFIX) == 0)
            {
                System.Text.StringBuilder B = new System.Text.StringBuilder();
                for (int I = 0; I < S.Length; I++)
                {
                    if (S[I] == '&' && I + 1 < S.Length) { I++; if (S[I] != '&' && Underline < 0) Underline = B.Length; }
                    else if (S[I] == '&') continue;
                    B.Append(S[I]);
                }
                S = B.ToString();
            }
            if ((uFormat & DT_EXPANDTABS) != 0)
            {
                System.Text.StringBuilder B = new System.Text.StringBuilder();
                foreach (char Ch in S)
                {
                    if (Ch == '\t') do B.Append(' '); while (B.Length % 8 != 0);
                    else B.Append(Ch);
                }
                S = B.ToString();
            }
            int Width = lpRect.Right - lpRect.Left, MaxChars = SysMath.Max(0, Width / CW);
            List<string> Lines = new List<string>();
            if ((uFormat & DT_SINGLELINE) != 0) Lines.Add(S.Replace("\r", "").Replace("\n", ""));
            else
                foreach (string Raw in S.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
                {
                    if ((uFormat & DT_WORDBREAK) == 0 || Raw.Length <= MaxChars) { Lines.Add(Raw); continue; }
                    string Line = "";
                    foreach (string Word in Raw.Split(' '))
                    {
                        string W = Word;
                        if (Line.Length > 0 && Line.Length + 1 + W.Length <= MaxChars) { Line += " " + W; continue; }
                        if (Line.Length > 0) Lines.Add(Line);
                        while ((uFormat & DT_EDITCONTROL) != 0 && W.Length > MaxChars && MaxChars > 0) { Lines.Add(W.Substring(0, MaxChars)); W = W.Substring(MaxChars); }
                        Line = W;
                    }
                    Lines.Add(Line);
                }
            if ((uFormat & (DT_END_ELLIPSIS | DT_PATH_ELLIPSIS)) != 0)
                for (int I = 0; I < Lines.Count; I++) Lines[I] = Ellipsis(Lines[I], MaxChars, (uFormat & DT_PATH_ELLIPSIS) != 0);
            int TextWidth = 0;
            foreach (string L in Lines) TextWidth = SysMath.Max(TextWidth, L.Length * CW);
            int TextHeight = Lines.Count * CH;
            if ((uFormat & DT_CALCRECT) != 0)
            {
                lpRect.Right = lpRect.Left + TextWidth;
                lpRect.Bottom = lpRect.Top + TextHeight;
                return TextHeight;
            }
            int Top = lpRect.Top;
            if ((uFormat & DT_SINGLELINE) != 0)
            {
                if ((uFormat & DT_BOTTOM) != 0) Top = lpRect.Bottom - CH;
                else if ((uFormat & DT_VCENTER) != 0) Top = lpRect.Top + (lpRect.Bottom - lpRect.Top - CH) / 2;
            }
            TRect Clip = (uFormat & DT_NOCLIP) != 0 ? Types.Rect(int.MinValue, int.MinValue, int.MaxValue, int.MaxValue) : lpRect;
            int Y = Top, Index = 0;
            foreach (string L in Lines)
            {
                int LW = L.Length * CW;
                int X = (uFormat & DT_RIGHT) != 0 ? lpRect.Right - LW : (uFormat & DT_CENTER) != 0 ? lpRect.Left + (Width - LW) / 2 : lpRect.Left;
                if (D.BkMode == OPAQUE) ClippedFill(D, Clip, D.BkColor, X, Y, X + LW, Y + CH);
                for (int I = 0; I < L.Length; I++)
                {
                    int GX = X + I * CW;
                    if (!char.IsWhiteSpace(L[I])) ClippedFill(D, Clip, D.TextColor, GX + (CW > 2 ? 1 : 0), Y + CH / 6, GX + CW - (CW > 2 ? 1 : 0), Y + CH - CH / 4);
                    if (D.Font.Underline || Index + I == Underline) ClippedFill(D, Clip, D.TextColor, GX, Y + CH - 2, GX + CW, Y + CH - 1);
                }
                Index += L.Length;
                Y += CH;
            }
            return (uFormat & DT_SINGLELINE) != 0 && (uFormat & (DT_VCENTER | DT_BOTTOM)) != 0 ? Top + CH - lpRect.Top : TextHeight;
        }

        private static void ClippedFill(GdiDC D, TRect Clip, uint C, int L, int T, int R, int B)
        {
            FillColor(D, C, SysMath.Max(L, Clip.Left), SysMath.Max(T, Clip.Top), SysMath.Min(R, Clip.Right), SysMath.Min(B, Clip.Bottom));
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int DLGC_WANTARROWS = 0x1, DLGC_WANTTAB = 0x2, DLGC_WANTALLKEYS = 0x4, DLGC_WANTCHARS = 0x80;
        public const int VER_PLATFORM_WIN32s = 0, VER_PLATFORM_WIN32_WINDOWS = 1, VER_PLATFORM_WIN32_NT = 2;

        /// <summary>The ellipse inscribed in the box (right and bottom edges outside), one band a row.</summary>
        public static IntPtr CreateEllipticRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            List<TRect> Rows = new List<TRect>();
            double CX = (nLeftRect + nRightRect) / 2.0, CY = (nTopRect + nBottomRect) / 2.0;
            double RX = (nRightRect - nLeftRect) / 2.0, RY = (nBottomRect - nTopRect) / 2.0;
            if (RX > 0 && RY > 0)
                for (int Y = nTopRect; Y < nBottomRect; Y++)
                {
                    double DY = (Y + 0.5 - CY) / RY;
                    if (DY * DY > 1) continue;
                    double HW = RX * SysMath.Sqrt(1 - DY * DY);
                    int L = (int)SysMath.Round(CX - HW), R = (int)SysMath.Round(CX + HW);
                    if (R > L) Rows.Add(Types.Rect(L, Y, R, Y + 1));
                }
            return AddObject(new GdiRegion { Rects = RegionOp(Rows, new List<TRect>(), RGN_OR) });
        }

        /// <summary>Paints with the brush the part of the region within nWidth, nHeight of its edge.</summary>
        public static bool FrameRgn(IntPtr hdc, IntPtr hrgn, IntPtr hbr, int nWidth, int nHeight)
        {
            GdiRegion R = Find<GdiRegion>(hrgn);
            if (DC(hdc) == null || R == null || Find<GdiBrush>(hbr) == null) return false;
            List<TRect> Inner = R.Rects;
            foreach ((int DX, int DY) in new[] { (-nWidth, 0), (nWidth, 0), (0, -nHeight), (0, nHeight) })
            {
                List<TRect> Shifted = new List<TRect>();
                foreach (TRect Q in R.Rects) { TRect M = Q; Types.OffsetRect(ref M, DX, DY); Shifted.Add(M); }
                Inner = RegionOp(Inner, Shifted, RGN_AND);
            }
            foreach (TRect Q in RegionOp(R.Rects, Inner, RGN_DIFF)) { TRect F = Q; FillRect(hdc, ref F, hbr); }
            return true;
        }
    }
}
