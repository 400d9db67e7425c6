// Stand-in for the Windows host (user32, part used by cxContainer): GetScrollBarInfo for a window's
// native scroll bars, which the host lays out beside the client area (WS_HSCROLL / WS_VSCROLL).
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int OBJID_VSCROLL = -5, OBJID_HSCROLL = -6;
        public const uint STATE_SYSTEM_INVISIBLE = 0x8000;

        /// <summary>The bar's rectangle in screen coordinates; invisible when the style has no such bar.</summary>
        public static LongBool GetScrollBarInfo(IntPtr hwnd, int idObject, ref cxContainer.TcxScrollBarInfo psbi)
        {
            if (!IsWindow(hwnd) || (idObject != OBJID_VSCROLL && idObject != OBJID_HSCROLL)) return false;
            TRect C;
            GetClientRect(hwnd, out C);
            TPoint P = default;
            ClientToScreen(hwnd, ref P);
            Types.OffsetRect(ref C, P.X, P.Y);
            bool Vertical = idObject == OBJID_VSCROLL;
            int Size = GetSystemMetrics(Vertical ? SM_CXVSCROLL : SM_CYHSCROLL);
            psbi.rcScrollBar = Vertical ? Types.Rect(C.Right, C.Top, C.Right + Size, C.Bottom) : Types.Rect(C.Left, C.Bottom, C.Right, C.Bottom + Size);
            psbi.dxyLineButton = Size;
            psbi.rgstate = new uint[6];
            if ((GetWindowLong(hwnd, GWL_STYLE) & (Vertical ? WS_VSCROLL : WS_HSCROLL)) == 0) psbi.rgstate[0] = STATE_SYSTEM_INVISIBLE;
            return true;
        }
    }
}
