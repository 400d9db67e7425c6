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
        public IntPtr dwExtraInfo;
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

        public TMessage(int AMsg, IntPtr AWParam, IntPtr ALParam) { Msg = AMsg; WParam = AWParam; LParam = ALParam; }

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
                case Units.Messages.CN_KEYDOWN: case Units.Messages.CN_KEYUP: case Units.Messages.CN_CHAR:
                case Units.Messages.CN_SYSKEYDOWN: case Units.Messages.CN_SYSCHAR:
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
                case Units.Messages.WM_NCHITTEST: return new TWMNCHitTest();
                case Units.Messages.WM_ACTIVATE: return new TWMActivate();
                case Units.Messages.WM_ACTIVATEAPP: return new TWMActivateApp();
                case Units.Messages.WM_SETFOCUS: return new TWMSetFocus();
                case Units.Messages.WM_KILLFOCUS: return new TWMKillFocus();
                case Units.Messages.WM_TIMER: return new TWMTimer();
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

    public class TWMNoParams : TMessage
    {
        public TWMNoParams() { }
        public TWMNoParams(TMessage Source) : base(Source) { }
    }

    public class TWMKey : TMessage
    {
        public TWMKey() { }
        public TWMKey(TMessage Source) : base(Source) { }
        public ushort CharCode { get { return WParamLo; } set { WParam = (IntPtr)value; } }
        public int KeyData { get { return (int)(long)LParam; } set { LParam = (IntPtr)value; } }
    }

    public class TWMMouse : TMessage
    {
        public TWMMouse() { }
        public TWMMouse(TMessage Source) : base(Source) { }
        public int Keys { get { return (int)(long)WParam; } set { WParam = (IntPtr)value; } }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
        public TSmallPoint Pos
        {
            get { TSmallPoint P; P.x = XPos; P.y = YPos; return P; }
            set { LParam = Units.Windows.MakeLParam((ushort)value.x, (ushort)value.y); }
        }
    }

    public class TWMMouseWheel : TMessage
    {
        public TWMMouseWheel() { }
        public TWMMouseWheel(TMessage Source) : base(Source) { }
        public short Keys { get { return (short)WParamLo; } }
        public short WheelDelta { get { return (short)WParamHi; } }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
        public TSmallPoint Pos { get { TSmallPoint P; P.x = XPos; P.y = YPos; return P; } }
    }

    public class TWMScroll : TMessage
    {
        public TWMScroll() { }
        public TWMScroll(TMessage Source) : base(Source) { }
        public short ScrollCode { get { return (short)WParamLo; } }
        public short Pos { get { return (short)WParamHi; } }
        public IntPtr ScrollBar { get { return LParam; } }
    }

    public class TWMPaint : TMessage
    {
        public TWMPaint() { }
        public TWMPaint(TMessage Source) : base(Source) { }
        public IntPtr DC { get { return WParam; } set { WParam = value; } }
    }

    public class TWMEraseBkgnd : TMessage
    {
        public TWMEraseBkgnd() { }
        public TWMEraseBkgnd(TMessage Source) : base(Source) { }
        public IntPtr DC { get { return WParam; } set { WParam = value; } }
    }

    public class TWMSetCursor : TMessage
    {
        public TWMSetCursor() { }
        public TWMSetCursor(TMessage Source) : base(Source) { }
        public IntPtr CursorWnd { get { return WParam; } }
        public short HitTest { get { return (short)LParamLo; } }
        public ushort MouseMsg { get { return LParamHi; } }
    }

    public class TWMNCCalcSize : TMessage
    {
        public TWMNCCalcSize() { }
        public TWMNCCalcSize(TMessage Source) : base(Source) { }
        public bool CalcValidRects { get { return WParam != IntPtr.Zero; } }
        public IntPtr CalcSize_Params { get { return LParam; } }
    }

    public class TWMNCHitTest : TMessage
    {
        public TWMNCHitTest() { }
        public TWMNCHitTest(TMessage Source) : base(Source) { }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
        public TSmallPoint Pos { get { TSmallPoint P; P.x = XPos; P.y = YPos; return P; } }
    }

    public class TWMActivate : TMessage
    {
        public TWMActivate() { }
        public TWMActivate(TMessage Source) : base(Source) { }
        /// <summary>WA_INACTIVE, WA_ACTIVE or WA_CLICKACTIVE.</summary>
        public ushort Active { get { return WParamLo; } }
        public bool Minimized { get { return WParamHi != 0; } }
        public IntPtr ActiveWindow { get { return LParam; } }
    }

    public class TWMActivateApp : TMessage
    {
        public TWMActivateApp() { }
        public TWMActivateApp(TMessage Source) : base(Source) { }
        public bool Active { get { return WParam != IntPtr.Zero; } }
        public int ThreadId { get { return (int)(long)LParam; } }
    }

    public class TWMSetFocus : TMessage
    {
        public TWMSetFocus() { }
        public TWMSetFocus(TMessage Source) : base(Source) { }
        public IntPtr FocusedWnd { get { return WParam; } }
    }

    public class TWMKillFocus : TMessage
    {
        public TWMKillFocus() { }
        public TWMKillFocus(TMessage Source) : base(Source) { }
        public IntPtr FocusedWnd { get { return WParam; } }
    }

    public class TWMTimer : TMessage
    {
        public TWMTimer() { }
        public TWMTimer(TMessage Source) : base(Source) { }
        public IntPtr TimerID { get { return WParam; } }
    }

    public class TWMSize : TMessage
    {
        public TWMSize() { }
        public TWMSize(TMessage Source) : base(Source) { }
        public int SizeType { get { return (int)(long)WParam; } }
        public ushort Width { get { return LParamLo; } }
        public ushort Height { get { return LParamHi; } }
    }

    public class TWMMove : TMessage
    {
        public TWMMove() { }
        public TWMMove(TMessage Source) : base(Source) { }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
    }

    public class TWMContextMenu : TMessage
    {
        public TWMContextMenu() { }
        public TWMContextMenu(TMessage Source) : base(Source) { }
        public IntPtr hWnd { get { return WParam; } }
        public short XPos { get { return (short)LParamLo; } }
        public short YPos { get { return (short)LParamHi; } }
        public TSmallPoint Pos { get { TSmallPoint P; P.x = XPos; P.y = YPos; return P; } }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Messages
    {
        public const int WM_NULL = 0x0000, WM_CREATE = 0x0001, WM_DESTROY = 0x0002, WM_MOVE = 0x0003, WM_SIZE = 0x0005,
            WM_ACTIVATE = 0x0006, WM_SETFOCUS = 0x0007, WM_KILLFOCUS = 0x0008, WM_ENABLE = 0x000A, WM_SETREDRAW = 0x000B,
            WM_SETTEXT = 0x000C, WM_GETTEXT = 0x000D, WM_GETTEXTLENGTH = 0x000E, WM_PAINT = 0x000F, WM_CLOSE = 0x0010,
            WM_QUIT = 0x0012, WM_ERASEBKGND = 0x0014, WM_SYSCOLORCHANGE = 0x0015, WM_SHOWWINDOW = 0x0018,
            WM_WININICHANGE = 0x001A, WM_SETTINGCHANGE = 0x001A, WM_ACTIVATEAPP = 0x001C, WM_FONTCHANGE = 0x001D,
            WM_TIMECHANGE = 0x001E, WM_CANCELMODE = 0x001F, WM_SETCURSOR = 0x0020, WM_MOUSEACTIVATE = 0x0021,
            WM_CHILDACTIVATE = 0x0022, WM_GETMINMAXINFO = 0x0024, WM_SETFONT = 0x0030, WM_GETFONT = 0x0031,
            WM_WINDOWPOSCHANGING = 0x0046, WM_WINDOWPOSCHANGED = 0x0047, WM_CONTEXTMENU = 0x007B,
            WM_STYLECHANGING = 0x007C, WM_STYLECHANGED = 0x007D, WM_NCCREATE = 0x0081, WM_NCDESTROY = 0x0082,
            WM_NCCALCSIZE = 0x0083, WM_NCHITTEST = 0x0084, WM_NCPAINT = 0x0085, WM_NCACTIVATE = 0x0086,
            WM_GETDLGCODE = 0x0087, WM_NCMOUSEMOVE = 0x00A0, WM_NCLBUTTONDOWN = 0x00A1, WM_NCLBUTTONUP = 0x00A2,
            WM_NCLBUTTONDBLCLK = 0x00A3, WM_NCRBUTTONDOWN = 0x00A4, WM_NCRBUTTONUP = 0x00A5, WM_NCRBUTTONDBLCLK = 0x00A6,
            WM_NCMBUTTONDOWN = 0x00A7, WM_NCMBUTTONUP = 0x00A8, WM_NCMBUTTONDBLCLK = 0x00A9,
            WM_KEYFIRST = 0x0100, WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101, WM_CHAR = 0x0102, WM_DEADCHAR = 0x0103,
            WM_SYSKEYDOWN = 0x0104, WM_SYSKEYUP = 0x0105, WM_SYSCHAR = 0x0106, WM_SYSDEADCHAR = 0x0107, WM_KEYLAST = 0x0108,
            WM_INITDIALOG = 0x0110, WM_COMMAND = 0x0111, WM_SYSCOMMAND = 0x0112, WM_TIMER = 0x0113,
            WM_HSCROLL = 0x0114, WM_VSCROLL = 0x0115, WM_INITMENU = 0x0116, WM_INITMENUPOPUP = 0x0117,
            WM_MENUSELECT = 0x011F, WM_MENUCHAR = 0x0120, WM_ENTERIDLE = 0x0121,
            WM_CTLCOLORMSGBOX = 0x0132, WM_CTLCOLOREDIT = 0x0133, WM_CTLCOLORLISTBOX = 0x0134, WM_CTLCOLORBTN = 0x0135,
            WM_CTLCOLORDLG = 0x0136, WM_CTLCOLORSCROLLBAR = 0x0137, WM_CTLCOLORSTATIC = 0x0138,
            WM_MOUSEFIRST = 0x0200, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203, WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205, WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207, WM_MBUTTONUP = 0x0208, WM_MBUTTONDBLCLK = 0x0209, WM_MOUSEWHEEL = 0x020A,
            WM_MOUSELAST = 0x020A, WM_PARENTNOTIFY = 0x0210, WM_ENTERMENULOOP = 0x0211, WM_EXITMENULOOP = 0x0212,
            WM_CAPTURECHANGED = 0x0215, WM_MOVING = 0x0216, WM_ENTERSIZEMOVE = 0x0231, WM_EXITSIZEMOVE = 0x0232,
            WM_MOUSEHOVER = 0x02A1, WM_MOUSELEAVE = 0x02A3, WM_CUT = 0x0300, WM_COPY = 0x0301, WM_PASTE = 0x0302,
            WM_CLEAR = 0x0303, WM_UNDO = 0x0304, WM_PALETTECHANGED = 0x0311, WM_HOTKEY = 0x0312, WM_PRINT = 0x0317,
            WM_PRINTCLIENT = 0x0318, WM_APPCOMMAND = 0x0319, WM_THEMECHANGED = 0x031A, WM_USER = 0x0400, WM_APP = 0x8000;

        /// <summary>The VCL's control messages (Controls unit): CM_BASE + n.</summary>
        public const int CM_BASE = 0xB000,
            CM_ACTIVATE = CM_BASE + 0, CM_DEACTIVATE = CM_BASE + 1, CM_GOTFOCUS = CM_BASE + 2, CM_LOSTFOCUS = CM_BASE + 3,
            CM_CANCELMODE = CM_BASE + 4, CM_DIALOGKEY = CM_BASE + 5, CM_DIALOGCHAR = CM_BASE + 6, CM_FOCUSCHANGED = CM_BASE + 7,
            CM_PARENTFONTCHANGED = CM_BASE + 8, CM_PARENTCOLORCHANGED = CM_BASE + 9, CM_HITTEST = CM_BASE + 10,
            CM_VISIBLECHANGED = CM_BASE + 11, CM_ENABLEDCHANGED = CM_BASE + 12, CM_COLORCHANGED = CM_BASE + 13,
            CM_FONTCHANGED = CM_BASE + 14, CM_CURSORCHANGED = CM_BASE + 15, CM_CTL3DCHANGED = CM_BASE + 16,
            CM_PARENTCTL3DCHANGED = CM_BASE + 17, CM_TEXTCHANGED = CM_BASE + 18, CM_MOUSEENTER = CM_BASE + 19,
            CM_MOUSELEAVE = CM_BASE + 20, CM_MENUCHANGED = CM_BASE + 21, CM_APPKEYDOWN = CM_BASE + 22,
            CM_APPSYSCOMMAND = CM_BASE + 23, CM_BUTTONPRESSED = CM_BASE + 24, CM_SHOWINGCHANGED = CM_BASE + 25,
            CM_ENTER = CM_BASE + 26, CM_EXIT = CM_BASE + 27, CM_DESIGNHITTEST = CM_BASE + 28, CM_ICONCHANGED = CM_BASE + 29,
            CM_WANTSPECIALKEY = CM_BASE + 30, CM_INVOKEHELP = CM_BASE + 31, CM_WINDOWHOOK = CM_BASE + 32,
            CM_RELEASE = CM_BASE + 33, CM_SHOWHINTCHANGED = CM_BASE + 34, CM_PARENTSHOWHINTCHANGED = CM_BASE + 35,
            CM_SYSCOLORCHANGE = CM_BASE + 36, CM_WININICHANGE = CM_BASE + 37, CM_FONTCHANGE = CM_BASE + 38,
            CM_TIMECHANGE = CM_BASE + 39, CM_TABSTOPCHANGED = CM_BASE + 40, CM_UIACTIVATE = CM_BASE + 41,
            CM_UIDEACTIVATE = CM_BASE + 42, CM_DOCWINDOWACTIVATE = CM_BASE + 43, CM_CONTROLLISTCHANGE = CM_BASE + 44,
            CM_GETDATALINK = CM_BASE + 45, CM_CHILDKEY = CM_BASE + 46, CM_DRAG = CM_BASE + 47, CM_HINTSHOW = CM_BASE + 48,
            CM_DIALOGHANDLE = CM_BASE + 49, CM_ISTOOLCONTROL = CM_BASE + 50, CM_RECREATEWND = CM_BASE + 51,
            CM_INVALIDATE = CM_BASE + 52, CM_SYSFONTCHANGED = CM_BASE + 53, CM_CONTROLCHANGE = CM_BASE + 54,
            CM_CHANGED = CM_BASE + 55, CM_DOCKCLIENT = CM_BASE + 56, CM_UNDOCKCLIENT = CM_BASE + 57, CM_FLOAT = CM_BASE + 58,
            CM_BORDERCHANGED = CM_BASE + 59, CM_BIDIMODECHANGED = CM_BASE + 60, CM_PARENTBIDIMODECHANGED = CM_BASE + 61,
            CM_ALLCHILDRENFLIPPED = CM_BASE + 62, CM_ACTIONUPDATE = CM_BASE + 63, CM_ACTIONEXECUTE = CM_BASE + 64,
            CM_HINTSHOWPAUSE = CM_BASE + 65, CM_DOCKNOTIFICATION = CM_BASE + 66, CM_MOUSEWHEEL = CM_BASE + 67,
            CM_ISSHORTCUT = CM_BASE + 68, CM_INVALIDATEDOCKHOST = CM_BASE + 70, CM_SETACTIVECONTROL = CM_BASE + 71,
            CM_POPUPHWNDDESTROY = CM_BASE + 72, CM_CREATEPOPUP = CM_BASE + 73, CM_DESTROYHANDLE = CM_BASE + 74,
            CM_MOUSEACTIVATE = CM_BASE + 75, CM_CONTROLLISTCHANGING = CM_BASE + 76;

        /// <summary>Notifications reflected back to the control (Controls unit): CN_BASE + WM_x.</summary>
        public const int CN_BASE = 0xBC00,
            CN_CHARTOITEM = CN_BASE + 0x002F, CN_COMMAND = CN_BASE + WM_COMMAND, CN_CTLCOLORBTN = CN_BASE + WM_CTLCOLORBTN,
            CN_CTLCOLOREDIT = CN_BASE + WM_CTLCOLOREDIT, CN_CTLCOLORLISTBOX = CN_BASE + WM_CTLCOLORLISTBOX,
            CN_CTLCOLORSCROLLBAR = CN_BASE + WM_CTLCOLORSCROLLBAR, CN_CTLCOLORSTATIC = CN_BASE + WM_CTLCOLORSTATIC,
            CN_HSCROLL = CN_BASE + WM_HSCROLL, CN_VSCROLL = CN_BASE + WM_VSCROLL, CN_KEYDOWN = CN_BASE + WM_KEYDOWN,
            CN_KEYUP = CN_BASE + WM_KEYUP, CN_CHAR = CN_BASE + WM_CHAR, CN_SYSKEYDOWN = CN_BASE + WM_SYSKEYDOWN,
            CN_SYSCHAR = CN_BASE + WM_SYSCHAR, CN_NOTIFY = CN_BASE + 0x004E;
    }
}
