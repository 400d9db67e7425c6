// Stand-in for the Windows host (behind Borland.Vcl.Units.Windows): elliptic regions and region
// frames over the software GDI's rectangle-list regions (Windows.Gdi.cs), the dialog-code and
// platform constants.
using System;
using System.Collections.Generic;
using SysMath = System.Math;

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
