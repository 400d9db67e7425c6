// Stand-in for the window part of the Windows host (user32) behind Borland.Vcl.Units.Windows: a
// plain in-process window manager on one thread. A table of windows (handle, window procedure,
// parent or owner, bounds, styles (visibility, enabled state), update region and a
// pixel buffer the window's DCs paint into), a posted-message queue with timers (WM_TIMER on the
// real clock) and WM_PAINT for invalidated windows, hooks (WH_CALLWNDPROC, WH_GETMESSAGE, WH_MOUSE),
// capture, focus and activation, the cursor position and keyboard state, fixed screen metrics
// with one monitor, and DefWindowProc's default answers. Nothing runs by itself: messages
// are delivered when the message loop is pumped (PeekMessage, TranslateMessage, DispatchMessage).
//
// Internal API for the other parts of the stand-in:
//   CreateHostWindow(WndProc, hWndParent, Style, ExStyle, X, Y, Width, Height, ClassName) creates a
//     window whose messages reach WndProc (a TWndMethod taking a TMessage built by TMessage.Create,
//     so Dispatch reaches the TWM* handlers). With WS_CHILD, hWndParent is the parent and X/Y are in
//     its client coordinates; otherwise it is the owner and X/Y are screen coordinates. The window
//     starts hidden unless Style has WS_VISIBLE; no creation messages are sent (the caller stores
//     the handle first). Destroy it with DestroyWindow.
//   DefWindowProc(hWnd, Msg, WParam, LParam) is the default answer for messages a window leaves.
//   Mouse input is a posted (or sent) WM_LBUTTONDOWN etc. with MakeLParam(client X, Y); posted ones
//   pass the WH_MOUSE hooks when dispatched. A test moves the cursor with SetCursorPos; mouse messages
//   that are sent or dispatched move the cursor to their point, and key and button messages taken
//   from the queue set the keyboard state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Borland.Delphi;
using SysMath = System.Math;

namespace Borland.Vcl
{
    /// <summary>
    /// Imitates the user32 window functions for the Windows unit in memory. Sent messages go
    /// straight through Send, which runs the WH_CALLWNDPROC hooks and then the window's procedure.
    /// Posted ones wait in a list that PeekMessage reads before it makes WM_PAINT and WM_TIMER from
    /// the update regions and timers, and DispatchMessage then delivers them. All windows share the
    /// static tables for windows, timers, hooks, focus, capture and activation. Many calls look the
    /// handle up again after sending, since a handler may have destroyed the window.
    /// </summary>
    public delegate void TFNTimerProc(IntPtr hWnd, uint uMsg, IntPtr idEvent, uint dwTime);

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HMONITORAttribute : Attribute { }

    [StructLayout(LayoutKind.Sequential)]
    public struct TMonitorInfo
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TPaintStruct
    {
        public IntPtr hdc;
        public bool fErase;
        public TRect rcPaint;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int WS_POPUP = unchecked((int)0x80000000), WS_CHILD = 0x40000000, WS_VISIBLE = 0x10000000,
            WS_DISABLED = 0x08000000, WS_CLIPSIBLINGS = 0x04000000, WS_CLIPCHILDREN = 0x02000000,
            WS_CAPTION = 0x00C00000, WS_BORDER = 0x00800000, WS_DLGFRAME = 0x00400000, WS_VSCROLL = 0x00200000,
            WS_HSCROLL = 0x00100000, WS_THICKFRAME = 0x00040000, WS_TABSTOP = 0x00010000;
        public const int WS_EX_TOPMOST = 0x8, WS_EX_TOOLWINDOW = 0x80, WS_EX_CLIENTEDGE = 0x200,
            WS_EX_STATICEDGE = 0x20000, WS_EX_NOACTIVATE = 0x08000000;
        public const int GWL_WNDPROC = -4, GWL_STYLE = -16;
        public const int SW_HIDE = 0, SW_SHOWNORMAL = 1, SW_SHOWNOACTIVATE = 4, SW_MINIMIZE = 6, SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8;
        public const uint SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOZORDER = 0x4, SWP_NOREDRAW = 0x8,
            SWP_NOACTIVATE = 0x10, SWP_FRAMECHANGED = 0x20, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80;
        public static readonly IntPtr HWND_BOTTOM = (IntPtr)1, HWND_TOPMOST = (IntPtr)(-1),
            HWND_NOTOPMOST = (IntPtr)(-2);
        public const uint RDW_INVALIDATE = 0x1, RDW_ERASE = 0x4, RDW_ALLCHILDREN = 0x80, RDW_UPDATENOW = 0x100;
        public const uint SW_INVALIDATE = 0x2, SW_ERASE = 0x4;
        public const uint PM_NOREMOVE = 0, PM_REMOVE = 1;
        public const int WH_GETMESSAGE = 3, WH_CALLWNDPROC = 4, WH_MOUSE = 7;
        public const int HC_ACTION = 0;
        public const int WA_INACTIVE = 0, WA_ACTIVE = 1;
        public const int HTCLIENT = 1;
        public const int MK_LBUTTON = 0x1, MK_RBUTTON = 0x2, MK_SHIFT = 0x4, MK_CONTROL = 0x8, MK_MBUTTON = 0x10;
        public const int VK_LBUTTON = 0x01, VK_RBUTTON = 0x02, VK_MBUTTON = 0x04, VK_BACK = 0x08, VK_TAB = 0x09,
            VK_RETURN = 0x0D, VK_SHIFT = 0x10, VK_CONTROL = 0x11, VK_MENU = 0x12, VK_CAPITAL = 0x14, VK_ESCAPE = 0x1B,
            VK_SPACE = 0x20;
        public const int SM_CXSCREEN = 0, SM_CYSCREEN = 1, SM_CXVSCROLL = 2, SM_CYHSCROLL = 3, SM_CYVTHUMB = 9,
            SM_CXHTHUMB = 10;
        public const uint SPI_GETWORKAREA = 0x30;
        public const uint MONITOR_DEFAULTTONULL = 0, MONITOR_DEFAULTTONEAREST = 2, MONITORINFOF_PRIMARY = 1;
        public const int COLOR_WINDOW = 5, COLOR_WINDOWFRAME = 6;

        /// <summary>The work area: the screen less a 28-pixel task bar along the bottom.</summary>
        internal const int TaskBarHeight = 28;

        // ---- the window table ------------------------------------------------------------------

        internal sealed class HostWindow
        {
            public IntPtr Handle;
            /// <summary>The window procedure: a TWndMethod, a TFNWndProc, or null for DefWindowProc.</summary>
            public Delegate Proc;
            public IntPtr Parent, Owner;
            public int Style, ExStyle;
            /// <summary>The window rectangle, in the parent's client coordinates (screen for top-level windows).</summary>
            public TRect Bounds;
            /// <summary>The client rectangle, relative to the window's top left corner.</summary>
            public TRect Client;
            public long Z;
            public GdiSurface Surface;
            public List<TRect> Update = new List<TRect>();
            public bool Erase;
            public int PaintSerial;
            public bool Destroying;
            public bool Visible { get { return (Style & WS_VISIBLE) != 0; } }
            public bool Enabled { get { return (Style & WS_DISABLED) == 0; } }
            public int ClientWidth { get { return SysMath.Max(0, Client.Right - Client.Left); } }
            public int ClientHeight { get { return SysMath.Max(0, Client.Bottom - Client.Top); } }
        }

        private sealed class HostTimer
        {
            public IntPtr Wnd, Id;
            public uint Interval;
            public long Due;
            public TFNTimerProc Proc;
        }

        private sealed class HostHook
        {
            public IntPtr Handle;
            public int Kind;
            public TFNHookProc Proc;
        }

        private static readonly Dictionary<IntPtr, HostWindow> FWindows = new Dictionary<IntPtr, HostWindow>();
        /// <summary>Windows in creation order (enumerations follow it).</summary>
        private static readonly List<HostWindow> FWindowList = new List<HostWindow>();
        private static readonly List<tagMSG> FQueue = new List<tagMSG>();
        private static readonly List<HostTimer> FTimers = new List<HostTimer>();
        private static readonly List<HostHook> FHooks = new List<HostHook>();
        private static readonly List<Delegate> FProcs = new List<Delegate>();
        private static readonly Dictionary<string, IntPtr> FCursors = new Dictionary<string, IntPtr>();
        private static readonly List<IntPtr> FActiveHistory = new List<IntPtr>();
        private static readonly Stopwatch FClock = Stopwatch.StartNew();
        private static readonly byte[] FKeyState = new byte[256];
        private static long FNextWindow = 0x00F00000, FNextZ, FNextHook = 0x00E00000, FNextTimerId = 0x7F00;
        private static IntPtr FFocus, FCapture, FActive, FCursor;
        private static TPoint FCursorPos;
        private const int ProcBase = 0x00D00000;
        private static readonly IntPtr FMonitor = (IntPtr)0x00010001;

        internal static HostWindow FindWindow(IntPtr hWnd)
        {
            return hWnd != IntPtr.Zero && FWindows.TryGetValue(hWnd, out HostWindow W) && W != null ? W : null;
        }

        /// <summary>A window's DCs paint into its own buffer, the size of its client area.</summary>
        static partial void FindWindowSurface(IntPtr hWnd, ref GdiSurface Surface)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return;
            if (W.Surface == null) W.Surface = new GdiSurface();
            W.Surface.Resize(W.ClientWidth, W.ClientHeight);
            Surface = W.Surface;
        }

        private static uint Now() { return (uint)FClock.ElapsedMilliseconds; }

        /// <summary>The non-client frame a style gives: the insets of the client area.</summary>
        private static TRect FrameInsets(int Style, int ExStyle)
        {
            TRect I = default;
            int F = (Style & WS_THICKFRAME) != 0 ? 4 : (Style & WS_DLGFRAME) != 0 ? 3 : (Style & WS_BORDER) != 0 ? 1 : 0;
            if ((ExStyle & WS_EX_CLIENTEDGE) != 0) F += 2;
            if ((ExStyle & WS_EX_STATICEDGE) != 0) F += 1;
            I.Left = I.Top = I.Right = I.Bottom = F;
            if ((Style & WS_CAPTION) == WS_CAPTION) I.Top += (ExStyle & WS_EX_TOOLWINDOW) != 0 ? 16 : 19;
            if ((Style & WS_VSCROLL) != 0) I.Right += 16;
            if ((Style & WS_HSCROLL) != 0) I.Bottom += 16;
            return I;
        }

        private static TRect InsetRect(TRect R, TRect I)
        {
            return Types.Rect(R.Left + I.Left, R.Top + I.Top, SysMath.Max(R.Left + I.Left, R.Right - I.Right), SysMath.Max(R.Top + I.Top, R.Bottom - I.Bottom));
        }

        /// <summary>A window whose messages reach WndProc (null: DefWindowProc); see the comment at the top.</summary>
        internal static IntPtr CreateHostWindow(TWndMethod WndProc, IntPtr hWndParent, int Style, int ExStyle, int X, int Y, int Width, int Height, string ClassName)
        {
            HostWindow P = FindWindow(hWndParent);
            if (hWndParent != IntPtr.Zero && P == null) return IntPtr.Zero;
            if ((Style & WS_CHILD) != 0 && P == null) return IntPtr.Zero;
            HostWindow W = new HostWindow
            {
                Handle = (IntPtr)(FNextWindow += 2), Proc = WndProc, Style = Style, ExStyle = ExStyle,
                Z = ++FNextZ, Erase = true
            };
            if ((Style & WS_CHILD) != 0) W.Parent = hWndParent; else W.Owner = hWndParent;
            W.Bounds = Types.Rect(X, Y, X + SysMath.Max(0, Width), Y + SysMath.Max(0, Height));
            W.Client = InsetRect(Types.Rect(0, 0, W.Bounds.Right - W.Bounds.Left, W.Bounds.Bottom - W.Bounds.Top), FrameInsets(Style, ExStyle));
            if (W.ClientWidth > 0 && W.ClientHeight > 0) W.Update.Add(Types.Rect(0, 0, W.ClientWidth, W.ClientHeight));
            FWindows[W.Handle] = W;
            FWindowList.Add(W);
            return W.Handle;
        }

        /// <summary>
        /// No class is looked up and no WM_NCCREATE or WM_CREATE is sent, so the window always
        /// starts with DefWindowProc. Windows finds the registered class, fails for an unknown one
        /// and sends the creation messages through the class procedure.
        /// </summary>
        public static IntPtr CreateWindowEx(int dwExStyle, string lpClassName, IntPtr lpWindowName, int dwStyle, int X, int Y,
            int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam)
        {
            IntPtr H = CreateHostWindow(null, hWndParent, dwStyle, dwExStyle, X, Y, nWidth, nHeight, lpClassName);
            HostWindow W = FindWindow(H);
            if (W != null && W.Visible && W.Parent == IntPtr.Zero && (dwExStyle & WS_EX_NOACTIVATE) == 0) Activate(H);
            return H;
        }

        public static bool IsWindow(IntPtr hWnd) { return FindWindow(hWnd) != null; }

        private static List<HostWindow> Children(IntPtr hWnd)
        {
            List<HostWindow> L = new List<HostWindow>();
            foreach (HostWindow W in FWindowList) if (W.Parent == hWnd && hWnd != IntPtr.Zero) L.Add(W);
            return L;
        }

        private static List<HostWindow> TopLevelWindows()
        {
            List<HostWindow> L = new List<HostWindow>();
            foreach (HostWindow W in FWindowList) if (W.Parent == IntPtr.Zero) L.Add(W);
            return L;
        }

        private static IntPtr TopLevelOf(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            while (W != null && W.Parent != IntPtr.Zero) { HostWindow P = FindWindow(W.Parent); if (P == null) break; W = P; }
            return W?.Handle ?? IntPtr.Zero;
        }

        /// <summary>True when hWnd is Ancestor or lies inside it.</summary>
        private static bool IsSelfOrChild(IntPtr Ancestor, IntPtr hWnd)
        {
            return hWnd != IntPtr.Zero && (hWnd == Ancestor || IsChild(Ancestor, hWnd));
        }

        public static bool DestroyWindow(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null || W.Destroying) return W != null;
            foreach (HostWindow O in new List<HostWindow>(FWindowList))
                if (O.Owner == hWnd && O.Parent == IntPtr.Zero) DestroyWindow(O.Handle);
            if (W.Visible) SetVisible(W, false);
            if (IsSelfOrChild(hWnd, FCapture)) ReleaseCapture();
            if (IsSelfOrChild(hWnd, FFocus)) SetFocusTo(IntPtr.Zero);
            if (FActive == hWnd) Activate(NextActive(hWnd));
            DestroyTree(W);
            return true;
        }

        private static void DestroyTree(HostWindow W)
        {
            W.Destroying = true;
            Send(W, Messages.WM_DESTROY, IntPtr.Zero, IntPtr.Zero);
            foreach (HostWindow C in Children(W.Handle)) if (!C.Destroying) DestroyTree(C);
            Send(W, Messages.WM_NCDESTROY, IntPtr.Zero, IntPtr.Zero);
            FWindows.Remove(W.Handle);
            FWindowList.Remove(W);
            FActiveHistory.Remove(W.Handle);
            FTimers.RemoveAll(T => T.Wnd == W.Handle);
            FQueue.RemoveAll(M => M.hwnd == W.Handle);
            if (FFocus == W.Handle) FFocus = IntPtr.Zero;
            if (FCapture == W.Handle) FCapture = IntPtr.Zero;
            if (FActive == W.Handle) FActive = IntPtr.Zero;
            SetWindowRgn(W.Handle, IntPtr.Zero, false);
        }

        // ---- window procedures -----------------------------------------------------------------

        private static IntPtr CallProc(Delegate Proc, IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            if (Proc is TWndMethod M)
            {
                TMessage Message = TMessage.Create((int)Msg, wParam, lParam);
                M(ref Message);
                return Message.Result;
            }
            if (Proc is TFNWndProc F) return F(hWnd, Msg, wParam, lParam);
            return DefWindowProc(hWnd, Msg, wParam, lParam);
        }

        private static int ProcId(Delegate Proc)
        {
            if (Proc == null) return 0;
            int I = FProcs.IndexOf(Proc);
            if (I < 0) { FProcs.Add(Proc); I = FProcs.Count - 1; }
            return ProcBase + I;
        }

        private static Delegate ProcOf(IntPtr Id)
        {
            long I = (long)Id - ProcBase;
            return I >= 0 && I < FProcs.Count ? FProcs[(int)I] : null;
        }

        /// <summary>
        /// lpPrevWndFunc must be a value that GetWindowLong(GWL_WNDPROC) gave; any other value
        /// falls back to DefWindowProc, unlike Windows, which calls the given procedure address.
        /// </summary>
        public static IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return CallProc(ProcOf(lpPrevWndFunc), hWnd, Msg, wParam, lParam);
        }

        private static bool IsMouseMessage(uint Msg)
        {
            return (Msg >= Messages.WM_MOUSEFIRST && Msg <= Messages.WM_MOUSELAST) || (Msg >= Messages.WM_NCMOUSEMOVE && Msg <= Messages.WM_NCMBUTTONDBLCLK);
        }

        /// <summary>The screen point of a mouse message: client coordinates in LParam, screen ones for the wheel and non-client messages.</summary>
        private static TPoint MousePoint(IntPtr hWnd, uint Msg, IntPtr lParam)
        {
            TPoint P = Types.Point((short)(ushort)(long)lParam, (short)(ushort)((long)lParam >> 16));
            if (Msg >= Messages.WM_MOUSEFIRST && Msg < Messages.WM_MOUSEWHEEL) ClientToScreen(hWnd, ref P);
            return P;
        }

        /// <summary>A message sent to a window: through the WH_CALLWNDPROC hooks to its procedure.</summary>
        private static IntPtr Send(HostWindow W, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            if (HasHooks(WH_CALLWNDPROC))
            {
                tagCWPSTRUCT S = new tagCWPSTRUCT { hwnd = W.Handle, message = Msg, wParam = wParam, lParam = lParam };
                IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf<tagCWPSTRUCT>());
                try { Marshal.StructureToPtr(S, P, false); CallHooks(WH_CALLWNDPROC, HC_ACTION, (IntPtr)1, P); }
                finally { Marshal.FreeHGlobal(P); }
                if (FindWindow(W.Handle) == null) return IntPtr.Zero;
            }
            if (IsMouseMessage(Msg)) FCursorPos = MousePoint(W.Handle, Msg, lParam);
            return CallProc(W.Proc, W.Handle, Msg, wParam, lParam);
        }

        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            HostWindow W = FindWindow(hWnd);
            return W == null ? IntPtr.Zero : Send(W, Msg, wParam, lParam);
        }

        /// <summary>GWL_WNDPROC gives a value that SetWindowLong(GWL_WNDPROC) takes back; GWL_STYLE the style.</summary>
        public static int GetWindowLong(IntPtr hWnd, int nIndex)
        {
            // Indexes other than GWL_WNDPROC and GWL_STYLE, such as GWL_EXSTYLE, give 0 here,
            // where Windows returns the stored value. The GWL_WNDPROC value is an id into this
            // stub's procedure list, not a code address.
            HostWindow W = FindWindow(hWnd);
            if (W == null) return 0;
            switch (nIndex)
            {
                case GWL_WNDPROC: return ProcId(W.Proc);
                case GWL_STYLE: return W.Style;
            }
            return 0;
        }

        /// <summary>GWL_WNDPROC only: a new procedure, or one that GetWindowLong gave.</summary>
        public static int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong) { return SetWindowProc(hWnd, nIndex, ProcOf(dwNewLong)); }

        public static int SetWindowLong(IntPtr hWnd, int nIndex, TFNWndProc dwNewLong) { return SetWindowProc(hWnd, nIndex, dwNewLong); }

        private static int SetWindowProc(IntPtr hWnd, int nIndex, Delegate Proc)
        {
            HostWindow W = FindWindow(hWnd);
            // Any index but GWL_WNDPROC changes nothing and returns 0, unlike Windows, which also
            // sets GWL_STYLE, GWL_EXSTYLE and the other slots.
            if (W == null || nIndex != GWL_WNDPROC) return 0;
            int Old = ProcId(W.Proc);
            W.Proc = Proc;
            return Old;
        }

        /// <summary>The default answers: frames by style, painting (validation), focus on activation,
        /// the wheel and context menus passed to the parent, capture released on WM_CANCELMODE.</summary>
        public static IntPtr DefWindowProc(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return IntPtr.Zero;
            switch (Msg)
            {
                case Messages.WM_NCCALCSIZE:
                    if (lParam != IntPtr.Zero)
                    {
                        TRect R = Marshal.PtrToStructure<TRect>(lParam);
                        Marshal.StructureToPtr(InsetRect(R, FrameInsets(W.Style, W.ExStyle)), lParam, false);
                    }
                    return IntPtr.Zero;
                case Messages.WM_PAINT:
                    {
                        TPaintStruct PS = default;
                        BeginPaint(hWnd, ref PS);
                        EndPaint(hWnd, ref PS);
                        return IntPtr.Zero;
                    }
                case Messages.WM_NCACTIVATE:
                    return (IntPtr)1;
                case Messages.WM_ACTIVATE:
                    if ((ushort)(long)wParam != WA_INACTIVE && ((long)wParam >> 16) == 0) SetFocus(hWnd);
                    return IntPtr.Zero;
                case Messages.WM_MOUSEWHEEL:
                case Messages.WM_CONTEXTMENU:
                    return W.Parent != IntPtr.Zero ? SendMessage(W.Parent, Msg, wParam, lParam) : IntPtr.Zero;
                case Messages.WM_CANCELMODE:
                    if (FCapture == hWnd) ReleaseCapture();
                    return IntPtr.Zero;
            }
            // Every other message gets 0 here. WM_CLOSE does not destroy the window, WM_ERASEBKGND
            // erases nothing and WM_NCHITTEST gives HTNOWHERE. Windows's DefWindowProc destroys
            // the window on WM_CLOSE, fills the background with the class brush and returns the
            // real hit-test code.
            return IntPtr.Zero;
        }

        // ---- hooks -----------------------------------------------------------------------------

        public static IntPtr SetWindowsHookEx(int idHook, TFNHookProc lpfn, IntPtr hMod, uint dwThreadId)
        {
            // hMod and dwThreadId are ignored, so each hook of a kind sees every message of this
            // one-thread host. Windows uses them to choose between a thread-local and a global
            // hook.
            if (lpfn == null) return IntPtr.Zero;
            HostHook H = new HostHook { Handle = (IntPtr)(FNextHook += 2), Kind = idHook, Proc = lpfn };
            FHooks.Insert(0, H);
            return H.Handle;
        }

        public static bool UnhookWindowsHookEx(IntPtr hhk)
        {
            return FHooks.RemoveAll(H => H.Handle == hhk) > 0;
        }

        /// <summary>Calls the hook after hhk in its chain; 0 at the end of the chain.</summary>
        public static IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam)
        {
            // The next hook is found from hhk's place in the list, so a zero or unknown handle
            // ends the chain with 0. Current Windows ignores hhk and always calls the next hook.
            int I = FHooks.FindIndex(H => H.Handle == hhk);
            if (I < 0) return IntPtr.Zero;
            for (int J = I + 1; J < FHooks.Count; J++)
                if (FHooks[J].Kind == FHooks[I].Kind) return FHooks[J].Proc(nCode, wParam, lParam);
            return IntPtr.Zero;
        }

        private static bool HasHooks(int Kind) { return FHooks.Exists(H => H.Kind == Kind); }

        private static IntPtr CallHooks(int Kind, int nCode, IntPtr wParam, IntPtr lParam)
        {
            HostHook First = FHooks.Find(H => H.Kind == Kind);
            return First == null ? IntPtr.Zero : First.Proc(nCode, wParam, lParam);
        }

        /// <summary>
        /// Gives the managed thread id, not the operating-system thread id that Windows returns.
        /// </summary>
        public static uint GetCurrentThreadId() { return (uint)Environment.CurrentManagedThreadId; }

        // ---- the message queue -----------------------------------------------------------------

        private static tagMSG NewMsg(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            tagMSG M = new tagMSG { hwnd = hWnd, message = Msg, wParam = wParam, lParam = lParam, time = Now(), pt = FCursorPos };
            if (hWnd != IntPtr.Zero && IsMouseMessage(Msg)) M.pt = MousePoint(hWnd, Msg, lParam);
            return M;
        }

        public static bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            // HWND_BROADCAST is not a window here, so posting to it fails, where Windows posts the
            // message to every top-level window.
            if (hWnd != IntPtr.Zero && FindWindow(hWnd) == null) return false;
            FQueue.Add(NewMsg(hWnd, Msg, wParam, lParam));
            return true;
        }

        private static bool Matches(IntPtr MsgWnd, uint Msg, IntPtr hWnd, uint Min, uint Max)
        {
            if (hWnd == (IntPtr)(-1)) { if (MsgWnd != IntPtr.Zero) return false; }
            else if (hWnd != IntPtr.Zero && MsgWnd != hWnd) return false;
            return (Min == 0 && Max == 0) || (Msg >= Min && Msg <= Max);
        }

        private static bool IsVisibleWindow(HostWindow W)
        {
            for (; W != null; W = W.Parent == IntPtr.Zero ? null : FindWindow(W.Parent))
                if (!W.Visible) return false;
            return true;
        }

        /// <summary>Posted messages first, then WM_PAINT for a visible window with an update region,
        /// then WM_TIMER for a timer that is due. WH_GETMESSAGE hooks see (and may change) the message.</summary>
        public static int PeekMessage(out tagMSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg)
        {
            lpMsg = default;
            bool Remove = (wRemoveMsg & PM_REMOVE) != 0;
            bool Found = false;
            for (int I = 0; I < FQueue.Count; I++)
            {
                if (!Matches(FQueue[I].hwnd, FQueue[I].message, hWnd, wMsgFilterMin, wMsgFilterMax)) continue;
                lpMsg = FQueue[I];
                if (Remove) { FQueue.RemoveAt(I); UpdateKeyState(lpMsg); }
                Found = true;
                break;
            }
            if (!Found)
                foreach (HostWindow W in FWindowList)
                {
                    if (W.Update.Count == 0 || !IsVisibleWindow(W) || !Matches(W.Handle, Messages.WM_PAINT, hWnd, wMsgFilterMin, wMsgFilterMax)) continue;
                    lpMsg = NewMsg(W.Handle, Messages.WM_PAINT, IntPtr.Zero, IntPtr.Zero);
                    Found = true;
                    break;
                }
            if (!Found)
            {
                long T = FClock.ElapsedMilliseconds;
                foreach (HostTimer Timer in FTimers)
                {
                    if (Timer.Due > T || !Matches(Timer.Wnd, Messages.WM_TIMER, hWnd, wMsgFilterMin, wMsgFilterMax)) continue;
                    lpMsg = NewMsg(Timer.Wnd, Messages.WM_TIMER, Timer.Id, Timer.Proc == null ? IntPtr.Zero : (IntPtr)ProcId(Timer.Proc));
                    if (Remove) Timer.Due = T + Timer.Interval;
                    Found = true;
                    break;
                }
            }
            if (!Found) return 0;
            if (HasHooks(WH_GETMESSAGE))
            {
                IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf<tagMSG>());
                try
                {
                    Marshal.StructureToPtr(lpMsg, P, false);
                    CallHooks(WH_GETMESSAGE, HC_ACTION, (IntPtr)(Remove ? PM_REMOVE : PM_NOREMOVE), P);
                    lpMsg = Marshal.PtrToStructure<tagMSG>(P);
                }
                finally { Marshal.FreeHGlobal(P); }
            }
            return 1;
        }

        /// <summary>Returns when a message is waiting, else sleeps until the next timer is due (at most 100 ms, as
        /// callers wait in a loop); with no timer it returns at once, since on one thread nothing else can arrive.</summary>
        public static bool WaitMessage()
        {
            if (FQueue.Count > 0) return true;
            foreach (HostWindow W in FWindowList) if (W.Update.Count > 0 && IsVisibleWindow(W)) return true;
            long Next = long.MaxValue;
            foreach (HostTimer T in FTimers) Next = SysMath.Min(Next, T.Due);
            if (Next == long.MaxValue) return true;
            long Wait = Next - FClock.ElapsedMilliseconds;
            if (Wait > 0) System.Threading.Thread.Sleep((int)SysMath.Min(Wait, 100));
            return true;
        }

        private static void UpdateKeyState(tagMSG M)
        {
            int Vk = -1;
            bool Down = false;
            switch (M.message)
            {
                case Messages.WM_KEYDOWN: case Messages.WM_SYSKEYDOWN: Vk = (int)((long)M.wParam & 0xFF); Down = true; break;
                case Messages.WM_KEYUP: case Messages.WM_SYSKEYUP: Vk = (int)((long)M.wParam & 0xFF); break;
                case Messages.WM_LBUTTONDOWN: case Messages.WM_LBUTTONDBLCLK: Vk = VK_LBUTTON; Down = true; break;
                case Messages.WM_LBUTTONUP: Vk = VK_LBUTTON; break;
                case Messages.WM_RBUTTONDOWN: case Messages.WM_RBUTTONDBLCLK: Vk = VK_RBUTTON; Down = true; break;
                case Messages.WM_RBUTTONUP: Vk = VK_RBUTTON; break;
                case Messages.WM_MBUTTONDOWN: case Messages.WM_MBUTTONDBLCLK: Vk = VK_MBUTTON; Down = true; break;
                case Messages.WM_MBUTTONUP: Vk = VK_MBUTTON; break;
            }
            if (Vk < 0) return;
            if (Down && (FKeyState[Vk] & 0x80) == 0) FKeyState[Vk] ^= 1;
            FKeyState[Vk] = (byte)(Down ? FKeyState[Vk] | 0x80 : FKeyState[Vk] & ~0x80);
        }

        /// <summary>A key press that gives a character queues WM_CHAR (WM_SYSCHAR) in front of the queue.</summary>
        public static bool TranslateMessage(ref tagMSG lpMsg)
        {
            // Returns false for key-up messages and for keys that give no character. Windows
            // returns nonzero for every WM_KEYDOWN, WM_KEYUP, WM_SYSKEYDOWN and WM_SYSKEYUP,
            // whether or not a character results.
            if (lpMsg.message != Messages.WM_KEYDOWN && lpMsg.message != Messages.WM_SYSKEYDOWN) return false;
            int Vk = (int)((long)lpMsg.wParam & 0xFF);
            bool Shift = (FKeyState[VK_SHIFT] & 0x80) != 0;
            int C = -1;
            // Only letters, unshifted digits and five control keys give characters, and Ctrl is
            // not applied. Windows maps every key through the keyboard layout, so shifted digits
            // and punctuation give their symbols and Ctrl+A gives 0x01.
            if (Vk >= 'A' && Vk <= 'Z') C = Shift ^ ((FKeyState[VK_CAPITAL] & 1) != 0) ? Vk : Vk + 32;
            else if (Vk >= '0' && Vk <= '9' && !Shift) C = Vk;
            else if (Vk == VK_SPACE || Vk == VK_RETURN || Vk == VK_ESCAPE || Vk == VK_BACK || Vk == VK_TAB) C = Vk;
            if (C < 0) return false;
            uint Msg = lpMsg.message == Messages.WM_KEYDOWN ? (uint)Messages.WM_CHAR : Messages.WM_SYSCHAR;
            FQueue.Insert(0, NewMsg(lpMsg.hwnd, Msg, (IntPtr)C, lpMsg.lParam));
            return true;
        }

        /// <summary>Delivers a message taken from the queue: WH_MOUSE hooks first for mouse messages (a
        /// nonzero answer drops it), timer procedures for WM_TIMER, and WM_PAINT validates what its
        /// window left invalid.</summary>
        public static IntPtr DispatchMessage(ref tagMSG lpMsg)
        {
            if (lpMsg.message == Messages.WM_TIMER && lpMsg.lParam != IntPtr.Zero && ProcOf(lpMsg.lParam) is TFNTimerProc TP)
            {
                TP(lpMsg.hwnd, lpMsg.message, lpMsg.wParam, Now());
                return IntPtr.Zero;
            }
            HostWindow W = FindWindow(lpMsg.hwnd);
            if (W == null) return IntPtr.Zero;
            if (IsMouseMessage(lpMsg.message))
            {
                // Windows calls WH_MOUSE hooks when GetMessage or PeekMessage takes a mouse
                // message from the queue. Here they run only at dispatch, so a message that is
                // taken but never dispatched is never seen by them.
                if (HasHooks(WH_MOUSE))
                {
                    tagMOUSEHOOKSTRUCT S = new tagMOUSEHOOKSTRUCT { pt = lpMsg.pt, hwnd = lpMsg.hwnd, wHitTestCode = HTCLIENT };
                    if (lpMsg.message >= Messages.WM_NCMOUSEMOVE && lpMsg.message <= Messages.WM_NCMBUTTONDBLCLK) S.wHitTestCode = (uint)(long)lpMsg.wParam;
                    IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf<tagMOUSEHOOKSTRUCT>());
                    IntPtr R;
                    try { Marshal.StructureToPtr(S, P, false); R = CallHooks(WH_MOUSE, HC_ACTION, (IntPtr)lpMsg.message, P); }
                    finally { Marshal.FreeHGlobal(P); }
                    if (R != IntPtr.Zero || FindWindow(lpMsg.hwnd) == null) return IntPtr.Zero;
                }
                FCursorPos = lpMsg.pt;
            }
            if (lpMsg.message == Messages.WM_PAINT)
            {
                int Serial = W.PaintSerial;
                IntPtr Result = CallProc(W.Proc, W.Handle, lpMsg.message, lpMsg.wParam, lpMsg.lParam);
                if (FindWindow(lpMsg.hwnd) == W && W.PaintSerial == Serial) Validate(W, null);
                return Result;
            }
            return CallProc(W.Proc, W.Handle, lpMsg.message, lpMsg.wParam, lpMsg.lParam);
        }

        // ---- timers ----------------------------------------------------------------------------

        /// <summary>Timers are due on the real clock; a due timer gives one WM_TIMER when the queue is read.</summary>
        public static IntPtr SetTimer(IntPtr hWnd, IntPtr nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc)
        {
            if (hWnd != IntPtr.Zero && FindWindow(hWnd) == null) return IntPtr.Zero;
            HostTimer T = FTimers.Find(X => X.Wnd == hWnd && X.Id == nIDEvent && (hWnd != IntPtr.Zero || nIDEvent != IntPtr.Zero));
            if (T == null)
            {
                T = new HostTimer { Wnd = hWnd, Id = hWnd == IntPtr.Zero && nIDEvent == IntPtr.Zero ? (IntPtr)(++FNextTimerId) : nIDEvent };
                FTimers.Add(T);
            }
            T.Interval = SysMath.Max(10u, uElapse);
            T.Due = FClock.ElapsedMilliseconds + T.Interval;
            T.Proc = lpTimerFunc;
            return T.Id == IntPtr.Zero ? (IntPtr)1 : T.Id;
        }

        public static bool KillTimer(IntPtr hWnd, IntPtr uIDEvent)
        {
            return FTimers.RemoveAll(T => T.Wnd == hWnd && T.Id == uIDEvent) > 0;
        }

        // ---- geometry --------------------------------------------------------------------------

        /// <summary>The screen position of a window's client origin.</summary>
        private static TPoint ClientOrigin(HostWindow W)
        {
            TPoint P = Types.Point(W.Bounds.Left + W.Client.Left, W.Bounds.Top + W.Client.Top);
            HostWindow Parent = FindWindow(W.Parent);
            if (Parent != null) { TPoint O = ClientOrigin(Parent); P.X += O.X; P.Y += O.Y; }
            return P;
        }

        public static bool GetWindowRect(IntPtr hWnd, out TRect lpRect)
        {
            lpRect = default;
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            lpRect = W.Bounds;
            HostWindow Parent = FindWindow(W.Parent);
            if (Parent != null) { TPoint O = ClientOrigin(Parent); Types.OffsetRect(ref lpRect, O.X, O.Y); }
            return true;
        }

        public static bool GetClientRect(IntPtr hWnd, out TRect lpRect)
        {
            lpRect = default;
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            lpRect = Types.Rect(0, 0, W.ClientWidth, W.ClientHeight);
            return true;
        }

        public static bool ClientToScreen(IntPtr hWnd, ref TPoint lpPoint)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            TPoint O = ClientOrigin(W);
            lpPoint.X += O.X; lpPoint.Y += O.Y;
            return true;
        }

        public static bool ScreenToClient(IntPtr hWnd, ref TPoint lpPoint)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            TPoint O = ClientOrigin(W);
            lpPoint.X -= O.X; lpPoint.Y -= O.Y;
            return true;
        }

        private static TPoint MapOffset(IntPtr hWndFrom, IntPtr hWndTo)
        {
            TPoint F = FindWindow(hWndFrom) is HostWindow A ? ClientOrigin(A) : default;
            TPoint T = FindWindow(hWndTo) is HostWindow B ? ClientOrigin(B) : default;
            return Types.Point(F.X - T.X, F.Y - T.Y);
        }

        /// <summary>Maps points from one window's client coordinates to another's (0: the screen).</summary>
        public static int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref TPoint lpPoints, int cPoints)
        {
            // cPoints is ignored and only the one point is mapped, whereas Windows maps cPoints
            // consecutive points.
            TPoint D = MapOffset(hWndFrom, hWndTo);
            lpPoints.X += D.X; lpPoints.Y += D.Y;
            return (D.X & 0xFFFF) | (D.Y << 16);
        }

        public static int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref TRect lpPoints, int cPoints)
        {
            TPoint D = MapOffset(hWndFrom, hWndTo);
            Types.OffsetRect(ref lpPoints, D.X, D.Y);
            return (D.X & 0xFFFF) | (D.Y << 16);
        }

        private static int ZKey(HostWindow W) { return (W.ExStyle & WS_EX_TOPMOST) != 0 ? 1 : 0; }

        private static List<HostWindow> ByZDescending(List<HostWindow> L)
        {
            L.Sort((A, B) => ZKey(A) != ZKey(B) ? ZKey(B) - ZKey(A) : B.Z.CompareTo(A.Z));
            return L;
        }

        private static bool HitWindow(HostWindow W, TPoint Screen)
        {
            TRect R; GetWindowRect(W.Handle, out R);
            if (Screen.X < R.Left || Screen.Y < R.Top || Screen.X >= R.Right || Screen.Y >= R.Bottom) return false;
            List<TRect> Region = WindowRegion(W.Handle);
            if (Region == null) return true;
            foreach (TRect Q in Region)
                if (Screen.X - R.Left >= Q.Left && Screen.X - R.Left < Q.Right && Screen.Y - R.Top >= Q.Top && Screen.Y - R.Top < Q.Bottom) return true;
            return false;
        }

        /// <summary>The deepest visible window under a screen point, topmost first; disabled children are passed over.</summary>
        public static IntPtr WindowFromPoint(TPoint Point)
        {
            HostWindow Found = null;
            foreach (HostWindow W in ByZDescending(TopLevelWindows()))
                if (W.Visible && HitWindow(W, Point)) { Found = W; break; }
            while (Found != null)
            {
                HostWindow Child = null;
                foreach (HostWindow C in ByZDescending(Children(Found.Handle)))
                    if (C.Visible && C.Enabled && HitWindow(C, Point)) { Child = C; break; }
                if (Child == null) break;
                Found = Child;
            }
            return Found?.Handle ?? IntPtr.Zero;
        }

        /// <summary>Moves, sizes, orders, shows or hides a window. A new size asks the window for its client
        /// area (WM_NCCALCSIZE), then WM_SIZE and WM_MOVE follow, and the window is invalidated.</summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            // No WM_WINDOWPOSCHANGING or WM_WINDOWPOSCHANGED is sent, and WM_SIZE and WM_MOVE are
            // sent directly. Windows sends those two from DefWindowProc's handling of
            // WM_WINDOWPOSCHANGED, so a procedure that handles that message without calling
            // DefWindowProc would not get them there but does here.
            TRect Old = W.Bounds, OldClient = W.Client;
            TRect New = Old;
            if ((uFlags & SWP_NOMOVE) == 0) { New.Left = X; New.Top = Y; }
            int Width = (uFlags & SWP_NOSIZE) == 0 ? SysMath.Max(0, cx) : Old.Right - Old.Left;
            int Height = (uFlags & SWP_NOSIZE) == 0 ? SysMath.Max(0, cy) : Old.Bottom - Old.Top;
            New.Right = New.Left + Width; New.Bottom = New.Top + Height;
            if ((uFlags & SWP_NOZORDER) == 0)
            {
                if (hWndInsertAfter == HWND_TOPMOST) { W.ExStyle |= WS_EX_TOPMOST; W.Z = ++FNextZ; }
                else if (hWndInsertAfter == HWND_NOTOPMOST) { W.ExStyle &= ~WS_EX_TOPMOST; W.Z = ++FNextZ; }
                else if (hWndInsertAfter == HWND_BOTTOM) W.Z = -(++FNextZ);
                else if (FindWindow(hWndInsertAfter) is HostWindow After) W.Z = After.Z - 1;
                else W.Z = ++FNextZ;
            }
            W.Bounds = New;
            bool Sized = Width != Old.Right - Old.Left || Height != Old.Bottom - Old.Top;
            if (Sized || (uFlags & SWP_FRAMECHANGED) != 0) CalcClient(W);
            if (FindWindow(hWnd) == null) return false;
            bool ClientSized = W.ClientWidth != OldClient.Right - OldClient.Left || W.ClientHeight != OldClient.Bottom - OldClient.Top;
            if (ClientSized || (uFlags & SWP_FRAMECHANGED) != 0)
                Send(W, Messages.WM_SIZE, IntPtr.Zero, MakeLParam(W.ClientWidth, W.ClientHeight));
            if (New.Left != Old.Left || New.Top != Old.Top || W.Client.Left != OldClient.Left || W.Client.Top != OldClient.Top)
                Send(W, Messages.WM_MOVE, IntPtr.Zero, MakeLParam(New.Left + W.Client.Left, New.Top + W.Client.Top));
            if ((uFlags & SWP_SHOWWINDOW) != 0 && !W.Visible) SetVisible(W, true);
            if ((uFlags & SWP_HIDEWINDOW) != 0 && W.Visible) SetVisible(W, false);
            if (ClientSized && (uFlags & SWP_NOREDRAW) == 0) InvalidateWindow(W, null, true);
            if ((uFlags & SWP_NOACTIVATE) == 0 && W.Visible && W.Parent == IntPtr.Zero && (W.ExStyle & WS_EX_NOACTIVATE) == 0) Activate(hWnd);
            return true;
        }

        /// <summary>The client area as the window answers WM_NCCALCSIZE for its new window rectangle.</summary>
        private static void CalcClient(HostWindow W)
        {
            int Size = Marshal.SizeOf<TRect>();
            IntPtr P = Marshal.AllocHGlobal(3 * Size + IntPtr.Size);
            try
            {
                for (int I = 0; I < 3; I++) Marshal.StructureToPtr(W.Bounds, P + I * Size, false);
                Marshal.WriteIntPtr(P + 3 * Size, IntPtr.Zero);
                Send(W, Messages.WM_NCCALCSIZE, (IntPtr)1, P);
                TRect R = Marshal.PtrToStructure<TRect>(P);
                W.Client = Types.Rect(R.Left - W.Bounds.Left, R.Top - W.Bounds.Top, SysMath.Max(R.Left, R.Right) - W.Bounds.Left, SysMath.Max(R.Top, R.Bottom) - W.Bounds.Top);
            }
            finally { Marshal.FreeHGlobal(P); }
        }

        // ---- visibility, enabling, activation, focus and capture --------------------------------

        private static void SetVisible(HostWindow W, bool Show)
        {
            if (Show) { W.Style |= WS_VISIBLE; InvalidateTree(W); }
            else
            {
                W.Style &= ~WS_VISIBLE;
                if (W.Handle == FActive) Activate(NextActive(W.Handle));
            }
        }

        private static void InvalidateTree(HostWindow W)
        {
            InvalidateWindow(W, null, true);
            foreach (HostWindow C in Children(W.Handle)) InvalidateTree(C);
        }

        /// <summary>SW_HIDE hides; SW_SHOWNOACTIVATE, SW_SHOWNA, SW_MINIMIZE and SW_SHOWMINNOACTIVE show without
        /// activating; the other commands show and activate a top-level window. Returns the previous visibility.</summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            bool Was = W.Visible;
            bool Show = nCmdShow != SW_HIDE;
            if (Show != Was)
            {
                Send(W, Messages.WM_SHOWWINDOW, (IntPtr)(Show ? 1 : 0), IntPtr.Zero);
                if (FindWindow(hWnd) == null) return Was;
                SetVisible(W, Show);
            }
            // SW_MINIMIZE only shows the window: there is no minimized state, and no other window
            // is activated as Windows does when it minimizes one.
            bool NoActivate = nCmdShow == SW_SHOWNOACTIVATE || nCmdShow == SW_SHOWNA || nCmdShow == SW_MINIMIZE || nCmdShow == SW_SHOWMINNOACTIVE;
            if (Show && !NoActivate && W.Parent == IntPtr.Zero && (W.ExStyle & WS_EX_NOACTIVATE) == 0) Activate(hWnd);
            return Was;
        }

        public static bool IsWindowVisible(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            return W != null && IsVisibleWindow(W);
        }

        public static bool IsWindowEnabled(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            return W != null && W.Enabled;
        }

        /// <summary>Returns whether the window was disabled before.</summary>
        public static bool EnableWindow(IntPtr hWnd, bool bEnable)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            bool WasDisabled = !W.Enabled;
            if (WasDisabled == bEnable)
            {
                if (bEnable) W.Style &= ~WS_DISABLED; else W.Style |= WS_DISABLED;
                if (!bEnable && IsSelfOrChild(hWnd, FFocus)) SetFocusTo(IntPtr.Zero);
                Send(W, Messages.WM_ENABLE, (IntPtr)(bEnable ? 1 : 0), IntPtr.Zero);
            }
            return WasDisabled;
        }

        public static bool IsChild(IntPtr hWndParent, IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            while (W != null && W.Parent != IntPtr.Zero)
            {
                if (W.Parent == hWndParent) return true;
                W = FindWindow(W.Parent);
            }
            return false;
        }

        /// <summary>The parent of a child window, the owner of a top-level one.</summary>
        public static IntPtr GetParent(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            // A top-level window gives its owner whatever its style. Windows gives the owner only
            // for a WS_POPUP window and 0 for other top-level windows.
            return W == null ? IntPtr.Zero : W.Parent != IntPtr.Zero ? W.Parent : W.Owner;
        }

        /// <summary>The window keeps its position numbers, now in the new parent's client area (0: the screen).</summary>
        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            HostWindow W = FindWindow(hWndChild);
            if (W == null || (hWndNewParent != IntPtr.Zero && FindWindow(hWndNewParent) == null)) return IntPtr.Zero;
            IntPtr Old = W.Parent != IntPtr.Zero ? W.Parent : IntPtr.Zero;
            W.Parent = hWndNewParent;
            W.Z = ++FNextZ;
            if (hWndNewParent != IntPtr.Zero && FActive == hWndChild) Activate(NextActive(hWndChild));
            if (W.Visible) InvalidateTree(W);
            return Old;
        }

        private static IntPtr NextActive(IntPtr Leaving)
        {
            for (int I = FActiveHistory.Count - 1; I >= 0; I--)
            {
                HostWindow W = FindWindow(FActiveHistory[I]);
                if (W != null && W.Handle != Leaving && W.Visible && W.Enabled && W.Parent == IntPtr.Zero && !W.Destroying) return W.Handle;
            }
            return IntPtr.Zero;
        }

        /// <summary>Moves activation: WM_NCACTIVATE and WM_ACTIVATE to the window losing it and the one gaining
        /// it, WM_ACTIVATEAPP to every top-level window when the application gains or loses activation.</summary>
        private static void Activate(IntPtr hWnd)
        {
            IntPtr Old = FActive;
            if (Old == hWnd) return;
            HostWindow New = FindWindow(hWnd);
            if (Old == IntPtr.Zero && New != null) SendActivateApp(true);
            FActive = hWnd;
            HostWindow OldW = FindWindow(Old);
            if (OldW != null)
            {
                Send(OldW, Messages.WM_NCACTIVATE, IntPtr.Zero, IntPtr.Zero);
                Send(OldW, Messages.WM_ACTIVATE, (IntPtr)WA_INACTIVE, hWnd);
            }
            if (New == null)
            {
                if (FFocus != IntPtr.Zero) SetFocusTo(IntPtr.Zero);
                if (Old != IntPtr.Zero) SendActivateApp(false);
                return;
            }
            if (FActive != hWnd) return;
            New.Z = ++FNextZ;
            FActiveHistory.Remove(hWnd);
            FActiveHistory.Add(hWnd);
            if (!IsSelfOrChild(hWnd, FFocus) && FFocus != IntPtr.Zero) SetFocusTo(IntPtr.Zero);
            Send(New, Messages.WM_NCACTIVATE, (IntPtr)1, IntPtr.Zero);
            Send(New, Messages.WM_ACTIVATE, (IntPtr)WA_ACTIVE, Old);
        }

        private static void SendActivateApp(bool Active)
        {
            foreach (HostWindow W in TopLevelWindows())
                if (FindWindow(W.Handle) != null) Send(W, Messages.WM_ACTIVATEAPP, (IntPtr)(Active ? 1 : 0), (IntPtr)(long)GetCurrentThreadId());
        }

        public static IntPtr GetActiveWindow() { return FActive; }

        public static IntPtr SetActiveWindow(IntPtr hWnd)
        {
            IntPtr Old = FActive;
            HostWindow W = FindWindow(hWnd);
            if (hWnd != IntPtr.Zero && (W == null || W.Parent != IntPtr.Zero)) return IntPtr.Zero;
            Activate(hWnd);
            return Old;
        }

        public static IntPtr GetFocus() { return FFocus; }

        /// <summary>Activates the window's top-level window if needed, then moves the focus:
        /// WM_KILLFOCUS to the window losing it, WM_SETFOCUS to the window gaining it.</summary>
        public static IntPtr SetFocus(IntPtr hWnd)
        {
            IntPtr Old = FFocus;
            if (hWnd != IntPtr.Zero)
            {
                HostWindow W = FindWindow(hWnd);
                if (W == null) return IntPtr.Zero;
                IntPtr Top = TopLevelOf(hWnd);
                if (Top != FActive) Activate(Top);
                if (FindWindow(hWnd) == null) return IntPtr.Zero;
            }
            SetFocusTo(hWnd);
            return Old;
        }

        private static void SetFocusTo(IntPtr hWnd)
        {
            IntPtr Old = FFocus;
            if (Old == hWnd) return;
            HostWindow OldW = FindWindow(Old);
            if (OldW != null) Send(OldW, Messages.WM_KILLFOCUS, hWnd, IntPtr.Zero);
            FFocus = hWnd;
            HostWindow New = FindWindow(hWnd);
            if (New != null) Send(New, Messages.WM_SETFOCUS, Old, IntPtr.Zero);
        }

        public static IntPtr GetCapture() { return FCapture; }

        /// <summary>The window losing the capture gets WM_CAPTURECHANGED with the new capture window.</summary>
        public static IntPtr SetCapture(IntPtr hWnd)
        {
            IntPtr Old = FCapture;
            if (FindWindow(hWnd) == null) return Old;
            FCapture = hWnd;
            if (Old != hWnd && FindWindow(Old) is HostWindow OldW) Send(OldW, Messages.WM_CAPTURECHANGED, IntPtr.Zero, hWnd);
            return Old;
        }

        public static bool ReleaseCapture()
        {
            IntPtr Old = FCapture;
            FCapture = IntPtr.Zero;
            if (FindWindow(Old) is HostWindow OldW) Send(OldW, Messages.WM_CAPTURECHANGED, IntPtr.Zero, IntPtr.Zero);
            return true;
        }

        // ---- painting --------------------------------------------------------------------------

        private static void InvalidateWindow(HostWindow W, List<TRect> Rects, bool Erase)
        {
            TRect Client = Types.Rect(0, 0, W.ClientWidth, W.ClientHeight);
            List<TRect> Add = Rects == null ? new List<TRect> { Client } : RegionOp(Rects, new List<TRect> { Client }, RGN_AND);
            if (Add.Count == 0 || Types.IsRectEmpty(Client)) return;
            W.Update = RegionOp(W.Update, Add, RGN_OR);
            W.Erase |= Erase;
            W.PaintSerial++;
        }

        private static void Validate(HostWindow W, List<TRect> Rects)
        {
            W.Update = Rects == null ? new List<TRect>() : RegionOp(W.Update, Rects, RGN_DIFF);
            if (W.Update.Count == 0) W.Erase = false;
            W.PaintSerial++;
        }

        private static List<TRect> RectsOf(IntPtr lpRect)
        {
            return lpRect == IntPtr.Zero ? null : new List<TRect> { Marshal.PtrToStructure<TRect>(lpRect) };
        }

        /// <summary>hWnd 0 invalidates every window.</summary>
        public static bool InvalidateRect(IntPtr hWnd, ref TRect lpRect, LongBool bErase)
        {
            return Invalidate(hWnd, new List<TRect> { lpRect }, bErase);
        }

        public static bool InvalidateRgn(IntPtr hWnd, IntPtr hRgn, LongBool bErase)
        {
            GdiRegion R = Find<GdiRegion>(hRgn);
            return Invalidate(hWnd, R == null ? null : new List<TRect>(R.Rects), bErase);
        }

        private static bool Invalidate(IntPtr hWnd, List<TRect> Rects, bool Erase)
        {
            if (hWnd == IntPtr.Zero)
            {
                foreach (HostWindow A in FWindowList) InvalidateWindow(A, null, Erase);
                return true;
            }
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            InvalidateWindow(W, Rects, Erase);
            return true;
        }

        private static TRect Bounding(List<TRect> Rects)
        {
            TRect B = Rects[0];
            foreach (TRect R in Rects)
                B = Types.Rect(SysMath.Min(B.Left, R.Left), SysMath.Min(B.Top, R.Top), SysMath.Max(B.Right, R.Right), SysMath.Max(B.Bottom, R.Bottom));
            return B;
        }

        /// <summary>Sends WM_PAINT at once when the window is visible and has an update region.</summary>
        public static bool UpdateWindow(IntPtr hWnd)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            if (W.Update.Count > 0 && IsVisibleWindow(W))
            {
                int Serial = W.PaintSerial;
                Send(W, Messages.WM_PAINT, IntPtr.Zero, IntPtr.Zero);
                if (FindWindow(hWnd) == W && W.PaintSerial == Serial) Validate(W, null);
            }
            return true;
        }

        /// <summary>RDW_INVALIDATE adds the rectangle, the region or the whole client area to the update region
        /// (RDW_ERASE: to be erased), RDW_UPDATENOW paints at once; RDW_ALLCHILDREN does the same for the
        /// child windows (their whole client areas).</summary>
        public static bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return false;
            // RDW_VALIDATE, RDW_NOERASE, RDW_FRAME and the other flags besides the four named
            // above are ignored; Windows acts on them.
            if ((flags & RDW_INVALIDATE) != 0)
            {
                List<TRect> Rects = RectsOf(lprcUpdate);
                if (Rects == null && Find<GdiRegion>(hrgnUpdate) is GdiRegion R) Rects = new List<TRect>(R.Rects);
                InvalidateWindow(W, Rects, (flags & RDW_ERASE) != 0);
            }
            if ((flags & RDW_UPDATENOW) != 0) UpdateWindow(hWnd);
            if ((flags & RDW_ALLCHILDREN) != 0)
                foreach (HostWindow C in Children(hWnd)) RedrawWindow(C.Handle, IntPtr.Zero, IntPtr.Zero, flags);
            return true;
        }

        /// <summary>A DC clipped to the update region; WM_ERASEBKGND is sent first when the region asks for
        /// erasing; the region is validated.</summary>
        public static IntPtr BeginPaint(IntPtr hWnd, ref TPaintStruct lpPaint)
        {
            lpPaint = default;
            HostWindow W = FindWindow(hWnd);
            if (W == null) return IntPtr.Zero;
            List<TRect> Rects = W.Update;
            bool Erase = W.Erase;
            Validate(W, null);
            IntPtr DC = GetDC(hWnd);
            GdiRegion Clip = new GdiRegion { Rects = new List<TRect>(Rects) };
            IntPtr Rgn = AddObject(Clip);
            SelectClipRgn(DC, Rgn);
            DeleteObject(Rgn);
            lpPaint.hdc = DC;
            lpPaint.rcPaint = Rects.Count == 0 ? default : Bounding(Rects);
            if (Erase) lpPaint.fErase = Send(W, Messages.WM_ERASEBKGND, DC, IntPtr.Zero) == IntPtr.Zero;
            return DC;
        }

        public static bool EndPaint(IntPtr hWnd, ref TPaintStruct lpPaint)
        {
            ReleaseDC(hWnd, lpPaint.hdc);
            return true;
        }

        /// <summary>
        /// Gives the client-area DC. Windows's window DC covers the whole window, frame included,
        /// with its origin at the window's top left corner.
        /// </summary>
        public static IntPtr GetWindowDC(IntPtr hWnd) { return GetDC(hWnd); }

        /// <summary>Moves the pixels inside the scroll rectangle (and the clip rectangle) by dx, dy, with the
        /// update region; with SW_INVALIDATE the uncovered part joins the update region.</summary>
        public static int ScrollWindowEx(IntPtr hWnd, int dx, int dy, ref TRect prcScroll, IntPtr prcClip, IntPtr hrgnUpdate, IntPtr prcUpdate, uint flags)
        {
            HostWindow W = FindWindow(hWnd);
            if (W == null) return RGN_ERROR;
            GdiSurface S = null;
            FindWindowSurface(hWnd, ref S);
            TRect Area = prcScroll;
            List<TRect> Scroll = RegionOp(new List<TRect> { Area }, new List<TRect> { Types.Rect(0, 0, W.ClientWidth, W.ClientHeight) }, RGN_AND);
            if (prcClip != IntPtr.Zero) Scroll = RegionOp(Scroll, RectsOf(prcClip), RGN_AND);
            uint[] Copy = (uint[])S.Bits.Clone();
            List<TRect> Moved = new List<TRect>();
            foreach (TRect R in Scroll)
            {
                TRect M = R;
                Types.OffsetRect(ref M, dx, dy);
                Moved.Add(M);
            }
            Moved = RegionOp(Moved, Scroll, RGN_AND);
            foreach (TRect M in Moved)
                for (int Y = M.Top; Y < M.Bottom; Y++)
                    for (int X = M.Left; X < M.Right; X++)
                        S.Bits[Y * S.Width + X] = Copy[(Y - dy) * S.Width + (X - dx)];
            List<TRect> Uncovered = RegionOp(Scroll, Moved, RGN_DIFF);
            if (W.Update.Count > 0)
            {
                List<TRect> Shifted = new List<TRect>();
                foreach (TRect R in RegionOp(W.Update, Scroll, RGN_AND)) { TRect M = R; Types.OffsetRect(ref M, dx, dy); Shifted.Add(M); }
                W.Update = RegionOp(RegionOp(W.Update, Scroll, RGN_DIFF), RegionOp(Shifted, Scroll, RGN_AND), RGN_OR);
            }
            if ((flags & SW_INVALIDATE) != 0 && Uncovered.Count > 0) InvalidateWindow(W, Uncovered, (flags & SW_ERASE) != 0);
            // hrgnUpdate and prcUpdate are never filled, and flags other than SW_INVALIDATE and
            // SW_ERASE, SW_SCROLLCHILDREN among them, are ignored. Windows writes the uncovered
            // area to both and can move child windows.
            return Uncovered.Count == 0 ? NULLREGION : Uncovered.Count == 1 ? SIMPLEREGION : COMPLEXREGION;
        }

        // ---- input state -----------------------------------------------------------------------

        public static bool GetCursorPos(out TPoint lpPoint) { lpPoint = FCursorPos; return true; }

        /// <summary>Moves the cursor; the window under it (or the capture window) gets WM_MOUSEMOVE when the queue is read.</summary>
        public static bool SetCursorPos(int X, int Y)
        {
            FCursorPos = Types.Point(SysMath.Max(0, SysMath.Min(ScreenWidth - 1, X)), SysMath.Max(0, SysMath.Min(ScreenHeight - 1, Y)));
            IntPtr Target = FCapture != IntPtr.Zero ? FCapture : WindowFromPoint(FCursorPos);
            if (Target != IntPtr.Zero)
            {
                TPoint P = FCursorPos;
                ScreenToClient(Target, ref P);
                PostMessage(Target, Messages.WM_MOUSEMOVE, (IntPtr)KeyFlags(), MakeLParam(P.X, P.Y));
            }
            return true;
        }

        private static int KeyFlags()
        {
            int F = 0;
            if ((FKeyState[VK_LBUTTON] & 0x80) != 0) F |= MK_LBUTTON;
            if ((FKeyState[VK_RBUTTON] & 0x80) != 0) F |= MK_RBUTTON;
            if ((FKeyState[VK_MBUTTON] & 0x80) != 0) F |= MK_MBUTTON;
            if ((FKeyState[VK_SHIFT] & 0x80) != 0) F |= MK_SHIFT;
            if ((FKeyState[VK_CONTROL] & 0x80) != 0) F |= MK_CONTROL;
            return F;
        }

        public static bool GetKeyboardState(byte[] lpKeyState)
        {
            if (lpKeyState == null) return false;
            Array.Copy(FKeyState, lpKeyState, SysMath.Min(256, lpKeyState.Length));
            return true;
        }

        public static short GetKeyState(int nVirtKey)
        {
            byte B = FKeyState[nVirtKey & 0xFF];
            return (short)(((B & 0x80) != 0 ? 0x8000 : 0) | (B & 1));
        }

        public static short GetAsyncKeyState(int vKey)
        {
            // Reads the same state as GetKeyState, which changes only as key and button messages
            // are taken from the queue. Windows reads the key's physical state at the time of the
            // call.
            return (short)((FKeyState[vKey & 0xFF] & 0x80) != 0 ? 0x8000 : 0);
        }

        /// <summary>
        /// A fixed 500 ms; Windows returns the user's setting, which is 500 by default.
        /// </summary>
        public static uint GetDoubleClickTime() { return 500; }

        /// <summary>
        /// Only records the handle and draws nothing, unlike Windows, which shows the new cursor.
        /// </summary>
        public static IntPtr SetCursor(IntPtr hCursor) { IntPtr Old = FCursor; FCursor = hCursor; return Old; }

        /// <summary>System cursors by id and module cursors by name; the art is not there, so each is a blank
        /// placeholder with a handle of its own.</summary>
        public static IntPtr LoadCursor(IntPtr hInstance, string lpCursorName)
        {
            // Any name gives a handle, even one that no module holds, whereas Windows returns 0
            // for a cursor it cannot find.
            string Key = (long)hInstance + ":" + lpCursorName;
            if (!FCursors.TryGetValue(Key, out IntPtr H))
            {
                H = CreateBitmapSurface(32, 32, true);
                FCursors[Key] = H;
            }
            return H;
        }

        public static IntPtr LoadCursor(IntPtr hInstance, int lpCursorName) { return LoadCursor(hInstance, "#" + lpCursorName); }

        // ---- metrics, screen and monitor -------------------------------------------------------

        /// <summary>Classic fixed values for a 1024x768 screen.</summary>
        public static int GetSystemMetrics(int nIndex)
        {
            switch (nIndex)
            {
                case SM_CXSCREEN: return ScreenWidth;
                case SM_CYSCREEN: return ScreenHeight;
                case SM_CXVSCROLL: case SM_CYHSCROLL: case SM_CYVTHUMB: case SM_CXHTHUMB: return 16;
            }
            // Every other index gives 0 here, SM_CXBORDER and SM_CYCAPTION among them. Windows
            // returns the real metric.
            return 0;
        }

        internal static TRect WorkArea { get { return Types.Rect(0, 0, ScreenWidth, ScreenHeight - TaskBarHeight); } }

        public static bool SystemParametersInfo(uint uiAction, uint uiParam, ref TRect pvParam, uint fWinIni)
        {
            // Only SPI_GETWORKAREA is answered and every other action fails, where Windows handles
            // many more.
            if (uiAction != SPI_GETWORKAREA) return false;
            pvParam = WorkArea;
            return true;
        }

        private static IntPtr MonitorOf(bool OnScreen, uint dwFlags)
        {
            return OnScreen || dwFlags != MONITOR_DEFAULTTONULL ? FMonitor : IntPtr.Zero;
        }

        public static IntPtr MonitorFromPoint(TPoint pt, uint dwFlags)
        {
            return MonitorOf(pt.X >= 0 && pt.Y >= 0 && pt.X < ScreenWidth && pt.Y < ScreenHeight, dwFlags);
        }

        /// <summary>Fails unless cbSize holds the record's size, as Windows does.</summary>
        public static bool GetMonitorInfo(IntPtr hMonitor, ref TMonitorInfo lpmi)
        {
            if (hMonitor != FMonitor || lpmi.cbSize < Marshal.SizeOf<TMonitorInfo>()) return false;
            lpmi.rcMonitor = Types.Rect(0, 0, ScreenWidth, ScreenHeight);
            lpmi.rcWork = WorkArea;
            lpmi.dwFlags = MONITORINFOF_PRIMARY;
            return true;
        }

        // ---- system colours and helpers --------------------------------------------------------

        /// <summary>Changes system colours and sends WM_SYSCOLORCHANGE to every top-level window.</summary>
        public static bool SetSysColors(int cElements, int[] lpaElements, uint[] lpaRgbValues)
        {
            for (int I = 0; I < cElements; I++)
            {
                int Index = lpaElements[I];
                if (Index < 0 || Index >= FSysColors.Length) return false;
                FSysColors[Index] = lpaRgbValues[I] & 0xFFFFFF;
                if (FSysColorBrushes.TryGetValue(Index, out GdiBrush B)) B.Color = FSysColors[Index];
            }
            foreach (HostWindow W in TopLevelWindows())
                if (FindWindow(W.Handle) != null) Send(W, Messages.WM_SYSCOLORCHANGE, IntPtr.Zero, IntPtr.Zero);
            return true;
        }

        private static readonly Dictionary<int, GdiBrush> FSysColorBrushes = new Dictionary<int, GdiBrush>();

        /// <summary>A system-owned brush of a system colour; it follows SetSysColors and DeleteObject leaves it.</summary>
        public static IntPtr GetSysColorBrush(int nIndex)
        {
            if (nIndex < 0 || nIndex >= FSysColors.Length) return IntPtr.Zero;
            if (!FSysColorBrushes.TryGetValue(nIndex, out GdiBrush B))
            {
                B = new GdiBrush { Color = FSysColors[nIndex], Stock = true };
                AddObject(B);
                FSysColorBrushes[nIndex] = B;
            }
            return B.Handle;
        }

        public static IntPtr MakeLParam(int wLow, int wHigh) { return (IntPtr)(long)(uint)((wLow & 0xFFFF) | ((wHigh & 0xFFFF) << 16)); }

        public static IntPtr MakeWParam(int wLow, int wHigh) { return MakeLParam(wLow, wHigh); }

        public static ushort HiWord(uint Value) { return (ushort)(Value >> 16); }

        public static TPoint SmallPointToPoint(TSmallPoint P) { return Types.Point(P.x, P.y); }

        /// <summary>Only user32 (this host) loads, no native code runs here: its module handle, 0 for others.</summary>
        public static IntPtr LoadLibrary(string lpLibFileName)
        {
            string N = (lpLibFileName ?? "").ToUpperInvariant();
            return N == "USER32" || N == "USER32.DLL" ? (IntPtr)0x77D00000 : IntPtr.Zero;
        }

        /// <summary>
        /// Frees nothing: any nonzero handle succeeds, unlike Windows, which fails for a handle it
        /// never loaded.
        /// </summary>
        public static bool FreeLibrary(IntPtr hLibModule) { return hLibModule != IntPtr.Zero; }
    }
}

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
