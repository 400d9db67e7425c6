/*
 * A scroll bar for a TcxControl owner, which fills the public Data record and then calls ApplyData
 * to copy range, position, step sizes, enabled state and visibility onto the bar. The bar starts
 * hidden and out of the tab order, takes its look and feel from the owner, and passes focus to its
 * parent when clicked.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using cxClasses;
using cxLookAndFeelPainters;
using cxScrollBar;


namespace cxControls
{
    [TUnitName("cxControls")]
    public class TcxControlScrollBar : TcxScrollBar
    {
        #region Fields

        /// <summary>
        /// Data is read only by ApplyData, so changes to it take effect only when ApplyData is next
        /// called.
        /// </summary>
        public TcxScrollBarData Data;

        #endregion

        #region Properties

        [Browsable(false)]
        public new System.Boolean Visible { get { return GetVisible(); } set { SetVisible(value); } }
        internal System.Boolean GetVisible() { System.Boolean Result = base.Visible; return Result; }
        internal void SetVisible(System.Boolean Value) { base.Visible = Value; }

        #endregion

        #region Methods

        [MessageMethod(Borland.Vcl.Units.Messages.CM_DESIGNHITTEST)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            // A nonzero result lets the bar receive mouse input at design time.
            Message.Result = 1;
        }

        protected internal override void WndProc(ref TMessage Message)
        {
            // On a left-button-down, focus moves to the owner before the base handler runs, so
            // the scroll bar itself never keeps focus from a click.
            if (Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDOWN)
            {
                FocusParent();
            }
            base.WndProc(ref Message);
        }
        protected internal virtual void FocusParent()
        {
            if (Parent != null)
            {
               // A TcxControl parent decides for itself through FocusWhenChildIsClicked; any other
               // parent is focused only if CanFocus allows it.
               if ((Parent is TcxControl) && (Parent as TcxControl).FocusWhenChildIsClicked(this) || !(Parent is TcxControl) && Parent.CanFocus())
                     Parent.SetFocus();
            }
        }
        #endregion

        #region Constructors & Destructor

        public TcxControlScrollBar(Component AOwner)
            : base(AOwner)
        {
            Color = Borland.Vcl.Units.Graphics.clBtnFace;
            ControlStyle = ControlStyle & (~TControlStyle.csFramed) | TControlStyle.csNoDesignVisible;
            TabStop = false;
            Visible = false;
            // AOwner must be a TcxControl; for any other owner the as-cast yields null and this
            // line throws.
            LookAndFeel.MasterLookAndFeel = (AOwner as TcxControl).LookAndFeel;

        }

        #endregion

        #region Applying Data
        
        public void ApplyData()
        {
            // When Data.Visible is false, range, position and step sizes keep their old values;
            // only Enabled and Visible are applied.
            if (Data.Visible)
            {
                SetScrollParams(Data.Min, Data.Max, Data.Position, Data.PageSize, true);
                SmallChange = Data.SmallChange;
                LargeChange = Data.LargeChange;
            }
            this.Enabled = Data.Enabled;
            this.Visible = Data.Visible;
        }


        #endregion
    }
}
