/*
 * Polls the mouse every 10 ms for a caller that tracks hover. On each tick, IsMouseInCaller checks
 * whether the cursor is still over the caller. A caller that implements IcxMouseTrackingCaller2
 * decides this with PtInCaller, using Control's client coordinates. Any other caller is checked
 * against Bounds, in screen coordinates. Once the cursor is outside, the handler tells Control and
 * the caller that the mouse has left, then calls EndMouseTracking for that caller.
 */
using Borland.Vcl;
using cxGraphics;
using cxLookAndFeelPainters;
using System;
using System.ComponentModel;

namespace cxControls {
    internal partial class TMouseTrackingTimer : TcxTimer {
        internal TWinControl Control;
        // A field, not a property: BeginMouseTracking maps it to screen coordinates by reference.
        internal TRect Bounds;
        internal IcxMouseTrackingCaller Caller;

        protected internal void TimerHandler(object Sender)
        {
            IcxMouseTrackingCaller ACaller;
            if (!IsMouseInCaller())
            {
                // The local copy keeps one caller for both MouseLeave and EndMouseTracking,
                // whatever those calls do to the Caller field.
                ACaller = Caller;
                // The caller may cover only part of Control, so CM_MOUSELEAVE goes to Control only
                // if it has a handle and the cursor has also left its whole client rectangle.
                if (Control != null && Control.HandleAllocated() && !Borland.Vcl.Units.Types.PtInRect(Control.ClientRect, Control.ScreenToClient(cxControls.Units.cxControls.GetMouseCursorPos())))
                {
                    Borland.Vcl.Units.Windows.SendMessage(Control.Handle, Borland.Vcl.Units.Controls.CM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
                }

                if (ACaller != null)
                {
                    ACaller.MouseLeave();
                }

                cxControls.Units.cxControls.EndMouseTracking(ACaller);
            }
        }

        private bool IsMouseInCaller()
        {
            bool result;
            IcxMouseTrackingCaller2 ACaller2 = Caller as IcxMouseTrackingCaller2;
            if (ACaller2 != null)
            {
                // PtInCaller gets the cursor in Control's client coordinates; without a window
                // handle the cursor counts as outside.
                result = Control.HandleAllocated() && ACaller2.PtInCaller(Control.ScreenToClient(cxControls.Units.cxControls.GetMouseCursorPos()));
            }
            else
            {
                // Bounds holds screen coordinates, so the raw cursor position is compared with it.
                result = Borland.Vcl.Units.Types.PtInRect(Bounds, cxControls.Units.cxControls.GetMouseCursorPos());
            }

            return result;
        }

        public TMouseTrackingTimer(Component AOwner)
            : base(AOwner)
        {
            Interval = 10;
            OnTimer += TimerHandler;
        }
    }
}
