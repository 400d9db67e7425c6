using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using cxLookAndFeelPainters;
using cxLookAndFeels;

namespace Example
{
    internal static class PaintersExample
    {
        /// <summary>An Office 11 look and feel's painter draws a hot button beside a header.</summary>
        public static void Run()
        {
            TcxLookAndFeel LookAndFeel = new TcxLookAndFeel(null);
            LookAndFeel.Kind = TcxLookAndFeelKind.lfOffice11;
            TcxCustomLookAndFeelPainter.PainterClass Painter = LookAndFeel.Painter;
            TBitmap Bitmap = new TBitmap();
            Bitmap.Width = 80;
            Bitmap.Height = 20;
            TcxCanvas Canvas = new TcxCanvas(Bitmap.Canvas);
            Painter.DrawButton(Canvas, Types.Rect(0, 0, 30, 20), "OK", TcxButtonState.cxbsHot, true, TColor.clDefault, TColor.clDefault);
            Painter.DrawHeader(Canvas, Types.Rect(30, 0, 80, 20), Types.Rect(32, 2, 78, 18), 0, Painter.HeaderBorders(0), TcxButtonState.cxbsNormal,
                TAlignment.taLeftJustify, cxClasses.TcxAlignmentVert.vaCenter, false, false, "Name", Canvas.Font, TColor.clBtnText, TColor.clBtnFace, null, false);
            Console.WriteLine("Painter {0}: border {1}, hot button {2:X6}, header {3:X6}", Painter.LookAndFeelStyle(), Painter.BorderSize(),
                (int)Bitmap.Canvas.get_Pixels(2, 10), (int)Bitmap.Canvas.get_Pixels(75, 10));
        }
    }
}
