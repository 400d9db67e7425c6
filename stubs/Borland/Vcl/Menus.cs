// Stand-in for Borland VCL for .NET's Menus unit: TMenuItem and TPopupMenu, run headless (Popup
// records the point, raises OnPopup and marks the menu shown; shortcuts find and click their item),
// written from what the library calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TShortCut : ushort { }

    /// <summary>What a menu item offers to its menu's measuring.</summary>
    public interface IMenuItem
    {
        void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height);
    }

    /// <summary>A menu item: caption, shortcut, visibility, sub-items and its click.</summary>
    public partial class TMenuItem : Component, IMenuItem
    {
        internal readonly List<TMenuItem> FItems = new();
        internal TMenuItem FParent;
        internal TMenu FMenu;
        internal TBitmap FBitmap;

        public TMenuItem(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public string Caption { get; set; } = "";
        public TShortCut ShortCut { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public TNotifyEvent OnClick { get; set; }

        public int Count => FItems.Count;
        public TMenuItem get_Items(int Index) { return FItems[Index]; }
        public TMenuItem Parent => FParent;

        public TBitmap Bitmap
        {
            get => FBitmap ??= new TBitmap();
            set => Bitmap.Assign(value);
        }

        public void Add(TMenuItem Item)
        {
            Item.FParent?.Remove(Item);
            FItems.Add(Item);
            Item.FParent = this;
        }

        public void Remove(TMenuItem Item)
        {
            if (FItems.Remove(Item)) Item.FParent = null;
        }

        public TMenu GetParentMenu()
        {
            TMenuItem I = this;
            while (I.FParent != null) I = I.FParent;
            return I.FMenu;
        }

        /// <summary>The images of the menu the item belongs to.</summary>
        public TCustomImageList GetImageList()
        {
            return GetParentMenu()?.Images;
        }

        public virtual void Click()
        {
            if (Enabled && OnClick != null) OnClick(this);
        }

        /// <summary>The size the item asks for: its caption's extent on the canvas, with the item's margins.</summary>
        protected internal virtual void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
        {
            TSize S = ACanvas.TextExtent(Caption);
            Width = S.cx + 16;
            if (S.cy + 4 > Height) Height = S.cy + 4;
        }

        void IMenuItem.MeasureItem(TCanvas ACanvas, ref int Width, ref int Height) { MeasureItem(ACanvas, ref Width, ref Height); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FParent?.Remove(this);
                foreach (TMenuItem I in FItems.ToArray()) I.Dispose();
                FBitmap?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A menu: the root item, the images, shortcut handling.</summary>
    public partial class TMenu : Component
    {
        internal readonly TMenuItem FItems;

        public TMenu(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FItems = new TMenuItem(null) { FMenu = this };
        }

        public TMenuItem Items => FItems;
        public TCustomImageList Images { get; set; }
        public bool OwnerDraw { get; set; }

        /// <summary>Finds the enabled item whose shortcut is the key message's key and clicks it.</summary>
        public bool IsShortCut(ref TWMKey Message)
        {
            int ShortCut = Message.CharCode & 0xFF;
            if (Units.Windows.GetKeyState(Units.Windows.VK_SHIFT) < 0) ShortCut |= Units.Menus.scShift;
            if (Units.Windows.GetKeyState(Units.Windows.VK_CONTROL) < 0) ShortCut |= Units.Menus.scCtrl;
            if ((Message.KeyData & 0x20000000) != 0) ShortCut |= Units.Menus.scAlt;
            TMenuItem Item = FindShortCut(FItems, (TShortCut)ShortCut);
            if (Item == null) return false;
            Item.Click();
            return true;
        }

        private static TMenuItem FindShortCut(TMenuItem Parent, TShortCut ShortCut)
        {
            foreach (TMenuItem I in Parent.FItems)
            {
                if (!I.Enabled) continue;
                if (I.ShortCut == ShortCut && (int)ShortCut != 0) return I;
                TMenuItem Sub = FindShortCut(I, ShortCut);
                if (Sub != null) return Sub;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) FItems.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A popup menu: Popup shows it at a screen point (headless: the point is recorded).</summary>
    public partial class TPopupMenu : TMenu
    {
        public TPopupMenu(Component AOwner) : base(AOwner) { }

        public bool AutoPopup { get; set; } = true;
        public Component PopupComponent { get; set; }
        public TPoint PopupPoint { get; internal set; }
        public TNotifyEvent OnPopup { get; set; }

        public virtual void Popup(int X, int Y)
        {
            PopupPoint = Units.Types.Point(X, Y);
            DoPopup(this);
        }

        protected internal virtual void DoPopup(object Sender)
        {
            if (OnPopup != null) OnPopup(Sender);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Menus unit's shortcut flags.</summary>
    public sealed partial class Menus
    {
        public const int scShift = 0x2000, scCtrl = 0x4000, scAlt = 0x8000;
    }
}
