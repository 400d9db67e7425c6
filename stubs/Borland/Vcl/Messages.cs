// Stand-in for Borland VCL for .NET's Messages unit (and the message records of the Windows host):
// TMessage as a class carrying Msg, WParam, LParam and Result; the TWM* message classes the units
// read, each a TMessage with typed views of its parameters; tagMSG and the hook records; the
// window-procedure delegates; the WM_ constants of Win32 and the VCL's CM_ (CM_BASE = 0xB000) and
// CN_ (CN_BASE = 0xBC00) constants, all with their real numeric values.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    /// <summary>A window procedure of an object: the messages of one window reach it.</summary>
    public delegate void TWndMethod(ref TMessage Message);

    /// <summary>A plain window procedure (SetWindowLong(GWL_WNDPROC), CallWindowProc).</summary>
    public delegate IntPtr TFNWndProc(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

    /// <summary>A hook procedure (SetWindowsHookEx).</summary>
    public delegate IntPtr TFNHookProc(int nCode, IntPtr wParam, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    public struct TSmallPoint
    {
        public short x;
        public short y;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMSG
    {
        public IntPtr hwnd;
        public uint message;
        public IntPtr wParam;
        public IntPtr lParam;
        public uint time;
        public TPoint pt;
    }

    /// <summary>What a WH_MOUSE hook receives in lParam (wParam is the mouse message).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagMOUSEHOOKSTRUCT
    {
        public TPoint pt;
        public IntPtr hwnd;
        public uint wHitTestCode;
    }

    /// <summary>What a WH_CALLWNDPROC hook receives in lParam.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagCWPSTRUCT
    {
        public IntPtr lParam;
        public IntPtr wParam;
        public uint message;
        public IntPtr hwnd;
    }

    /// <summary>A message as the window procedures see it. Create picks the TWM* class of the id,
    /// so that Dispatch reaches handlers declared with that class.</summary>
    public class TMessage
    {
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;

        public TMessage() { }

        /// <summary>A typed view of another message: copies its id, parameters and result.</summary>
        public TMessage(TMessage Source)
        {
            if (Source == null) return;
            Msg = Source.Msg; WParam = Source.WParam; LParam = Source.LParam; Result = Source.Result;
        }

        public ushort WParamLo { get { return (ushort)(long)WParam; } }
        public ushort WParamHi { get { return (ushort)((long)WParam >> 16); } }
        public ushort LParamLo { get { return (ushort)(long)LParam; } }
        public ushort LParamHi { get { return (ushort)((long)LParam >> 16); } }

        /// <summary>The message object for an id: the TWM* class its handlers take, else TMessage.</summary>
        public static TMessage Create(int AMsg, IntPtr AWParam, IntPtr ALParam)
        {
            TMessage M = ClassOf(AMsg);
            M.Msg = AMsg; M.WParam = AWParam; M.LParam = ALParam;
            return M;
        }

        private static TMessage ClassOf(int AMsg)
        {
            switch (AMsg)
            {
                case Units.Messages.WM_KEYDOWN: case Units.Messages.WM_KEYUP: case Units.Messages.WM_CHAR:
                case Units.Messages.WM_SYSKEYDOWN: case Units.Messages.WM_SYSKEYUP: case Units.Messages.WM_SYSCHAR:
                case Units.Messages.CN_KEYDOWN: case Units.Messages.CN_CHAR: case Units.Messages.CN_SYSKEYDOWN:
                    return new TWMKey();
                case Units.Messages.WM_MOUSEWHEEL:
                    return new TWMMouseWheel();
                case Units.Messages.CM_DESIGNHITTEST:
                    return new TWMMouse();
                case Units.Messages.WM_HSCROLL: case Units.Messages.WM_VSCROLL:
                case Units.Messages.CN_HSCROLL: case Units.Messages.CN_VSCROLL:
                    return new TWMScroll();
                case Units.Messages.WM_PAINT: return new TWMPaint();
                case Units.Messages.WM_ERASEBKGND: return new TWMEraseBkgnd();
                case Units.Messages.WM_SETCURSOR: return new TWMSetCursor();
                case Units.Messages.WM_NCCALCSIZE: return new TWMNCCalcSize();
                case Units.Messages.WM_ACTIVATE: return new TWMActivate();
                case Units.Messages.WM_ACTIVATEAPP: return new TWMActivateApp();
                case Units.Messages.WM_SETFOCUS: return new TWMSetFocus();
                case Units.Messages.WM_KILLFOCUS: return new TWMKillFocus();
                case Units.Messages.WM_SIZE: return new TWMSize();
                case Units.Messages.WM_MOVE: return new TWMMove();
                case Units.Messages.WM_CONTEXTMENU: return new TWMContextMenu();
                case Units.Messages.WM_CANCELMODE: case Units.Messages.WM_GETDLGCODE:
                    return new TWMNoParams();
            }
            if (AMsg >= Units.Messages.WM_MOUSEFIRST && AMsg <= Units.Messages.WM_MBUTTONDBLCLK) return new TWMMouse();
            return new TMessage();
        }
    }

    public class TWMNoParams : TMessage { }

    public class TWMKey : TMessage
    {
        public ushort CharCode { get { return WParamLo; } set { WParam = (IntPtr)value; } }
        public int KeyData { get { return (int)(long)LParam; } }
    }

    public class TWMMouse : TMessage
    {
        public TWMMouse() { }
        public TWMMouse(TMessage Source) : base(Source) { }
        public int Keys { get { return (int)(long)WParam; } }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
        public TSmallPoint Pos { get { TSmallPoint P; P.x = XPos; P.y = YPos; return P; } }
    }

    public class TWMMouseWheel : TMessage
    {
        public short Keys { get { return (short)WParamLo; } }
        public short WheelDelta { get { return (short)WParamHi; } }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
    }

    public class TWMScroll : TMessage
    {
        public short ScrollCode { get { return (short)WParamLo; } }
        public IntPtr ScrollBar { get { return LParam; } }
    }

    public class TWMPaint : TMessage
    {
        public IntPtr DC { get { return WParam; } }
    }

    public class TWMEraseBkgnd : TMessage
    {
        public IntPtr DC { get { return WParam; } }
    }

    public class TWMSetCursor : TMessage
    {
        public IntPtr CursorWnd { get { return WParam; } }
        public short HitTest { get { return (short)LParamLo; } }
    }

    public class TWMNCCalcSize : TMessage { }

    public class TWMActivate : TMessage
    {
        /// <summary>WA_INACTIVE, WA_ACTIVE or WA_CLICKACTIVE.</summary>
        public ushort Active { get { return WParamLo; } }
        public IntPtr ActiveWindow { get { return LParam; } }
    }

    public class TWMActivateApp : TMessage
    {
        public bool Active { get { return WParam != IntPtr.Zero; } }
    }

    public class TWMSetFocus : TMessage { }

    public class TWMKillFocus : TMessage { }

    public class TWMSize : TMessage { }

    public class TWMMove : TMessage { }

    public class TWMContextMenu : TMessage
    {
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Messages
    {
        public const int WM_DESTROY = 0x0002, WM_MOVE = 0x0003, WM_SIZE = 0x0005, WM_ACTIVATE = 0x0006,
            WM_SETFOCUS = 0x0007, WM_KILLFOCUS = 0x0008, WM_ENABLE = 0x000A, WM_PAINT = 0x000F,
            WM_QUIT = 0x0012, WM_ERASEBKGND = 0x0014, WM_SYSCOLORCHANGE = 0x0015, WM_SHOWWINDOW = 0x0018,
            WM_SETTINGCHANGE = 0x001A, WM_ACTIVATEAPP = 0x001C, WM_CANCELMODE = 0x001F, WM_SETCURSOR = 0x0020,
            WM_CONTEXTMENU = 0x007B, WM_NCDESTROY = 0x0082, WM_NCCALCSIZE = 0x0083, WM_NCACTIVATE = 0x0086,
            WM_GETDLGCODE = 0x0087, WM_NCMOUSEMOVE = 0x00A0, WM_NCMBUTTONDBLCLK = 0x00A9, WM_KEYFIRST = 0x0100,
            WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101, WM_CHAR = 0x0102, WM_SYSKEYDOWN = 0x0104, WM_SYSKEYUP = 0x0105,
            WM_SYSCHAR = 0x0106, WM_KEYLAST = 0x0108, WM_TIMER = 0x0113, WM_HSCROLL = 0x0114, WM_VSCROLL = 0x0115,
            WM_CTLCOLORSCROLLBAR = 0x0137, WM_MOUSEFIRST = 0x0200, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203, WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206, WM_MBUTTONDOWN = 0x0207, WM_MBUTTONUP = 0x0208, WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A, WM_MOUSELAST = 0x020A, WM_CAPTURECHANGED = 0x0215, WM_APPCOMMAND = 0x0319,
            WM_THEMECHANGED = 0x031A;

        /// <summary>The VCL's control messages (Controls unit): CM_BASE + n.</summary>
        public const int CM_BASE = 0xB000, CM_ACTIVATE = CM_BASE + 0, CM_DEACTIVATE = CM_BASE + 1,
            CM_DIALOGKEY = CM_BASE + 5, CM_PARENTFONTCHANGED = CM_BASE + 8, CM_PARENTCOLORCHANGED = CM_BASE + 9,
            CM_VISIBLECHANGED = CM_BASE + 11, CM_ENABLEDCHANGED = CM_BASE + 12, CM_COLORCHANGED = CM_BASE + 13,
            CM_FONTCHANGED = CM_BASE + 14, CM_CURSORCHANGED = CM_BASE + 15, CM_TEXTCHANGED = CM_BASE + 18,
            CM_MOUSEENTER = CM_BASE + 19, CM_MOUSELEAVE = CM_BASE + 20, CM_ENTER = CM_BASE + 26, CM_EXIT = CM_BASE + 27,
            CM_DESIGNHITTEST = CM_BASE + 28, CM_WANTSPECIALKEY = CM_BASE + 30,
            CM_SYSCOLORCHANGE = CM_BASE + 36, CM_TABSTOPCHANGED = CM_BASE + 40, CM_DRAG = CM_BASE + 47,
            CM_RECREATEWND = CM_BASE + 51, CM_CHANGED = CM_BASE + 55;

        /// <summary>Notifications reflected back to the control (Controls unit): CN_BASE + WM_x.</summary>
        public const int CN_BASE = 0xBC00, CN_CTLCOLORSCROLLBAR = CN_BASE + WM_CTLCOLORSCROLLBAR,
            CN_HSCROLL = CN_BASE + WM_HSCROLL, CN_VSCROLL = CN_BASE + WM_VSCROLL, CN_KEYDOWN = CN_BASE + WM_KEYDOWN,
            CN_CHAR = CN_BASE + WM_CHAR, CN_SYSKEYDOWN = CN_BASE + WM_SYSKEYDOWN;
    }
}
