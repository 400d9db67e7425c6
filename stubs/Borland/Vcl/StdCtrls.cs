// Stand-in for Borland VCL for .NET's StdCtrls unit, driven headless: TButton (ModalResult and
// click), TCheckBox (grayed state, Checked, click on a state change, toggled by a mouse click) and
// TListBox (items, single and multiple selection, rows selected by mouse, owner-draw items measured
// and drawn through its events on its canvas). Buttons and check boxes paint plainly.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TCheckBoxState { cbUnchecked = 0, cbChecked = 1, cbGrayed = 2 }

    public enum TListBoxStyle { lbStandard = 0, lbOwnerDrawFixed = 1, lbOwnerDrawVariable = 2 }

    [System.Flags]
    public enum TOwnerDrawState { odSelected = 1 }

    public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
    public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);

    /// <summary>A push button; a click sets its form's ModalResult to the button's own.</summary>
    public partial class TButton : TWinControl
    {
        public TButton(Component AOwner) : base(AOwner) { }

        public int ModalResult { get; set; }

        public override void Click()
        {
            TCustomForm Form = Units.Forms.GetParentForm(this);
            if (Form != null) Form.ModalResult = ModalResult;
            base.Click();
        }

        /// <summary>A raised edge with the caption centred.</summary>
        protected internal override void PaintWindow(System.IntPtr DC)
        {
            TRect R = ClientRect;
            Units.Windows.DrawEdge(DC, ref R, Units.Windows.EDGE_RAISED, Units.Windows.BF_RECT);
            DrawCaption(DC, R, Units.Windows.DT_CENTER);
        }
    }

    /// <summary>A check box; every change of State counts as a click.</summary>
    public partial class TCheckBox : TWinControl
    {
        private TCheckBoxState FState;

        public TCheckBox(Component AOwner) : base(AOwner) { }

        public bool AllowGrayed { get; set; }

        public TCheckBoxState State
        {
            get => FState;
            set { if (FState != value) { FState = value; Invalidate(); Click(); } }
        }

        public bool Checked => FState == TCheckBoxState.cbChecked;

        /// <summary>A mouse click toggles the box as VCL's TCheckBox.Toggle does; the state change is the click.</summary>
        internal override void MouseClick()
        {
            State = FState == TCheckBoxState.cbUnchecked ? (AllowGrayed ? TCheckBoxState.cbGrayed : TCheckBoxState.cbChecked)
                : FState == TCheckBoxState.cbChecked ? TCheckBoxState.cbUnchecked : TCheckBoxState.cbChecked;
        }

        /// <summary>The box (ticked when checked, greyed when grayed) with the caption beside it.</summary>
        protected internal override void PaintWindow(System.IntPtr DC)
        {
            TRect R = ClientRect;
            TRect Box = Units.Types.Rect(R.Left, (R.Bottom - 13) / 2, R.Left + 13, (R.Bottom - 13) / 2 + 13);
            uint Kind = FState == TCheckBoxState.cbGrayed ? Units.Windows.DFCS_BUTTON3STATE | Units.Windows.DFCS_CHECKED
                : FState == TCheckBoxState.cbChecked ? Units.Windows.DFCS_BUTTONCHECK | Units.Windows.DFCS_CHECKED : Units.Windows.DFCS_BUTTONCHECK;
            Units.Windows.DrawFrameControl(DC, ref Box, Units.Windows.DFC_BUTTON, Kind | (Enabled ? 0 : Units.Windows.DFCS_INACTIVE));
            R.Left = Box.Right + 4;
            DrawCaption(DC, R, Units.Windows.DT_LEFT);
        }
    }

    /// <summary>A list box. Selection is kept per item; an owner-draw-variable list measures each item as it is added
    /// and again when its window is made anew.</summary>
    public partial class TListBox : TWinControl
    {
        /// <summary>The items, keeping the selection and the item heights in step with them.</summary>
        private sealed class TListBoxStrings : TStringList
        {
            private readonly TListBox FListBox;
            public TListBoxStrings(TListBox AListBox) { FListBox = AListBox; }

            public override void InsertObject(int Index, string S, object AObject)
            {
                base.InsertObject(Index, S, AObject);
                FListBox.FSelected.Insert(Index, false);
                FListBox.FHeights.Insert(Index, FListBox.MeasureItem(Index));
                if (FListBox.FItemIndex >= Index) FListBox.FItemIndex++;
            }

            public override void Delete(int Index)
            {
                base.Delete(Index);
                FListBox.FSelected.RemoveAt(Index);
                FListBox.FHeights.RemoveAt(Index);
                if (FListBox.FItemIndex == Index) FListBox.FItemIndex = -1;
                else if (FListBox.FItemIndex > Index) FListBox.FItemIndex--;
            }

            public override void Clear()
            {
                base.Clear();
                FListBox.FSelected.Clear();
                FListBox.FHeights.Clear();
                FListBox.FItemIndex = -1;
            }
        }

        private readonly TListBoxStrings FItems;
        private readonly List<bool> FSelected = new();
        private readonly List<int> FHeights = new();
        private int FItemIndex = -1;
        private TCanvas FCanvas;

        public TListBox(Component AOwner) : base(AOwner)
        {
            FItems = new TListBoxStrings(this);
            FParentColor = false;
        }

        public override void Destroy()
        {
            if (FDestroying && Disposed_) return;
            base.Destroy();
            FCanvas?.Dispose();
        }

        public TStrings Items => FItems;
        public bool MultiSelect { get; set; }
        public TListBoxStyle Style { get; set; }
        public int ItemHeight { get; set; } = 16;
        public TMeasureItemEvent OnMeasureItem { get; set; }
        public TDrawItemEvent OnDrawItem { get; set; }

        /// <summary>The canvas on the list box's window.</summary>
        [Browsable(false)]
        public TCanvas Canvas => FCanvas ??= new TControlCanvas(this);

        private void CheckIndex(int Index)
        {
            if (Index < 0 || Index >= FItems.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
        }

        /// <summary>The focused item (caret) in a multi-select list, which starts on the first item; the selected one
        /// otherwise; -1 for none.</summary>
        [Browsable(false)]
        public int ItemIndex
        {
            get => MultiSelect && FItemIndex < 0 && FItems.Count > 0 ? 0 : FItemIndex;
            set
            {
                if (value < -1 || value >= FItems.Count) value = -1;
                FItemIndex = value;
                if (!MultiSelect) for (int I = 0; I < FSelected.Count; I++) FSelected[I] = I == value;
            }
        }

        /// <summary>The number of selected items of a multi-select list; -1 for a single-select one.</summary>
        [Browsable(false)]
        public int SelCount
        {
            get
            {
                if (!MultiSelect) return -1;
                int N = 0;
                foreach (bool S in FSelected) if (S) N++;
                return N;
            }
        }

        public bool get_Selected(int Index)
        {
            CheckIndex(Index);
            return FSelected[Index];
        }

        public void set_Selected(int Index, bool Value)
        {
            CheckIndex(Index);
            if (MultiSelect) FSelected[Index] = Value;
            else ItemIndex = Value ? Index : (FItemIndex == Index ? -1 : FItemIndex);
            Invalidate();
        }

        /// <summary>A left click selects only the row under it and makes it the ItemIndex; a Ctrl+click in a
        /// multi-select list toggles the row.</summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int Index = 0;
            for (int Top = 0; Index < FHeights.Count && Y >= Top + FHeights[Index]; Index++) Top += FHeights[Index];
            if (Button == TMouseButton.mbLeft && Y >= 0 && Index < FHeights.Count)
            {
                bool Toggle = MultiSelect && (Shift & TShiftState.ssCtrl) != 0;
                if (!Toggle) for (int I = 0; I < FSelected.Count; I++) FSelected[I] = false;
                FSelected[Index] = !Toggle || !FSelected[Index];
                FItemIndex = Index;
                Invalidate();
            }
            base.MouseDown(Button, Shift, X, Y);
        }

        /// <summary>An item's height: ItemHeight, or what OnMeasureItem makes of it in an owner-draw-variable list.</summary>
        protected virtual int MeasureItem(int Index)
        {
            int Height = ItemHeight;
            if (Style == TListBoxStyle.lbOwnerDrawVariable && OnMeasureItem != null) OnMeasureItem(this, Index, ref Height);
            return Height;
        }

        /// <summary>A new window asks for every item's height again.</summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            for (int I = 0; I < FHeights.Count; I++) FHeights[I] = MeasureItem(I);
        }

        /// <summary>Draws an item through OnDrawItem in an owner-draw list.</summary>
        protected virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            if (Style != TListBoxStyle.lbStandard && OnDrawItem != null) OnDrawItem(this, Index, Rect, State);
        }

        /// <summary>Paints the items from the top, each in its own height; selected ones in the highlight colours.</summary>
        protected internal override void PaintWindow(System.IntPtr DC)
        {
            Canvas.Handle = DC;
            try
            {
                int Top = 0;
                for (int I = 0; I < FItems.Count && Top < Height; I++)
                {
                    TRect R = Units.Types.Rect(0, Top, Width, Top + FHeights[I]);
                    bool Selected = FSelected[I];
                    Canvas.Brush.Color = Selected ? TColor.clHighlight : TColor.clWindow;
                    Canvas.Font.Color = Selected ? TColor.clHighlightText : TColor.clWindowText;
                    DrawItem(I, R, Selected ? TOwnerDrawState.odSelected : 0);
                    Top += FHeights[I];
                }
            }
            finally { Canvas.Handle = System.IntPtr.Zero; }
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The StdCtrls unit.</summary>
    public sealed partial class StdCtrls
    {
    }
}
