using System;
using Borland.Delphi;
using Borland.Vcl;

namespace cxContainer
{
    /// <summary>The stored part of TcxCustomPopupWindow and its metaclass' own singleton.</summary>
    public partial class TcxCustomPopupWindow
    {
        private bool FCaptureFocus;
        private bool FDeactivation;
        private TWinControl FFocusedControl;
        private bool FIsDeactivateLocked;
        private bool FIsTopMost;
        private bool FJustClosed;
        private bool FModalMode;
        private TWinControl FOwnerControl;
        private TcxContainerStyle FStyle;
        private bool FTerminateOnDestroy;
        private TcxContainerViewInfo FViewInfo;
        private TNotifyEvent FOnClosed;
        private TNotifyEvent FOnClosing;
        private TNotifyEvent FOnShowed;
        private TNotifyEvent FOnShowing;

        /// <summary>
        /// The popup goes into the topmost band when asked to, or when its owner's form stays on
        /// top (a plain popup would open behind that form).
        /// </summary>
        private static bool NeedsTopMost(TcxCustomPopupWindow Self)
        {
            if (Self.IsTopMost)
                return true;
            TCustomForm AForm = Self.OwnerControl == null ? null : Borland.Vcl.Units.Forms.GetParentForm(Self.OwnerControl, true);
            return (AForm != null) && (AForm.FormStyle == TFormStyle.fsStayOnTop);
        }

        public new partial class PopupWindowFactory
        {
            public static new PopupWindowFactory Instance;
        }
    }
}
