using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace cxControls
{
    /// <summary>
    /// A hidden utility window of the unit: messages sent or posted to its window reach WndProc, and
    /// whatever it does not handle goes to the default window procedure.
    /// </summary>
    [TUnitName("cxControls")]
    public partial class TcxMessageWindow : IDisposable
    {
        internal IntPtr FHandle;
        protected internal bool Disposed_;

        public TcxMessageWindow()
        {
            FHandle = Borland.Vcl.Units.WinUtils.AllocateHWnd(WndProc);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Borland.Vcl.Units.WinUtils.DeallocateHWnd(FHandle);
                Disposed_ = true;
            }
        }

        protected internal virtual void WndProc(ref TMessage Message)
        {
            Message.Result = Borland.Vcl.Units.Windows.DefWindowProc(FHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }
    }

    /// <summary>
    /// The window that owns every TcxTimer's native timer: a WM_TIMER carries the timer's id (the
    /// GCHandle of the TcxTimer), and a timer still in the active list gets its TimeOut.
    /// </summary>
    internal partial class TcxTimerWindow : TcxMessageWindow
    {
        protected internal override void WndProc(ref TMessage Message)
        {
            if (Message.Msg == Borland.Vcl.Units.Messages.WM_TIMER)
            {
                if (global::cxControls.Units.cxControls.ActiveTimerList().IndexOf(Message.WParam) >= 0)
                {
                    (GCHandle.FromIntPtr(Message.WParam).Target as TcxTimer).TimeOut();
                }
            }
            else
            {
                base.WndProc(ref Message);
            }
        }
    }

    /// <summary>
    /// Tells the controls with built-in scroll bars of a change in the system settings, so that
    /// they take the new scroll bar sizes (CM_NCSIZECHANGED).
    /// </summary>
    public partial class TcxSettingsController : TcxMessageWindow
    {
        internal TList FListeners = new TList();

        public void AddListener(TcxControl AListener)
        {
            FListeners.Add(AListener);
        }

        public void RemoveListener(TcxControl AListener)
        {
            FListeners.Remove(AListener);
        }

        protected internal override void WndProc(ref TMessage Message)
        {
            base.WndProc(ref Message);
            if (Message.Msg == Borland.Vcl.Units.Messages.WM_SETTINGCHANGE)
            {
                for (int I = FListeners.Count - 1; I >= 0; I--)
                {
                    TcxControl AControl = FListeners[I] as TcxControl;
                    if (AControl.HandleAllocated())
                    {
                        Borland.Vcl.Units.Windows.PostMessage(AControl.Handle, global::cxControls.Units.cxControls.CM_NCSIZECHANGED, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                FListeners.Free();
                base.Dispose();
            }
        }
    }
}
