/*
 * Keeps visual styles and the indexed collections that use them. A TcxStyle holds a background
 * colour, a text colour, a bitmap and a font, plus AssignedValues flags that record which of those
 * are set. Its setters and its bitmap and font change handlers keep the flags current and then
 * call Changed. A TcxCustomStyles collection maps style indexes to styles through a list of slots
 * and listens to each style it holds. It turns style changes, style removals and style-sheet
 * switches into DoChanged calls per index, which reach the virtual Changed hook and the owning
 * sheet. TcxStyles adds typed access, tracks which default fonts it has handed out, and resolves
 * each visual value from a style first and an assigned style second.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxClasses;
using cxGraphics;

namespace cxStyles
{
    public partial class TcxStyle : TcxCustomStyle
    {
        /// <summary>
        /// Bit flags naming the values this style sets. The stored_ and Is...Stored methods read
        /// nothing else, so a field can hold a value while its flag says unset.
        /// </summary>
        private TcxStyleValues FAssignedValues;
        private TColor FColor, FTextColor;
        /// <summary>
        /// Owned bitmap and font, created in the constructor and freed in Dispose. A caller's
        /// object is copied in through Assign, not kept.
        /// </summary>
        private TBitmap FBitmap;
        private TFont FFont;

        [DefaultValue((short) 0)] [Browsable(true)]
        public TcxStyleValues AssignedValues
        {
            get
            {
                return FAssignedValues;
            }
            set
            {
                SetAssignedValues(value);
            }
        }
        /// <summary>
        /// Replaces the whole flag set at once, so a value can be marked unset without touching the
        /// value itself. Changed fires only on a real difference.
        /// </summary>
        internal void SetAssignedValues(TcxStyleValues Value)
        {
            if (FAssignedValues != Value)
            {
                FAssignedValues = Value;
                Changed();
            }
        }

        public TColor Color
        {
            get
            {
                return FColor;
            }
            set
            {
                SetColor(value);
            }
        }
        /// <summary>
        /// The stored_ methods answer from the flags alone. A colour set to clRed and then back to
        /// clDefault still counts as stored, because nothing clears svColor on the way back.
        /// </summary>
        public bool stored_Color()
        {
            return IsColorStored();
        }
        /// <summary>
        /// A new colour marks the colour as set. Setting the colour the style already has changes
        /// nothing, so clDefault on a new style leaves it unset.
        /// </summary>
        internal void SetColor(TColor Value)
        {
            if (FColor != Value)
            {
                FColor = Value;
                FAssignedValues |= TcxStyleValues.svColor;
                Changed();
            }
        }

        public TBitmap Bitmap
        {
            get
            {
                return FBitmap;
            }
            set
            {
                SetBitmap(value);
            }
        }
        public bool stored_Bitmap()
        {
            return IsBitmapStored();
        }
        /// <summary>
        /// Copies the picture into the owned bitmap. The flag update happens in BitmapChanged,
        /// which is reached through the OnChange hook set in the constructor.
        /// </summary>
        internal void SetBitmap(TBitmap Value)
        {
            FBitmap.Assign(Value);
        }
        /// <summary>
        /// A bitmap with pixels counts as set and an empty one as unset, whoever changed it.
        /// </summary>
        internal void BitmapChanged(object Sender)
        {
            if (cxStyles.Units.cxStyles.VerifyBitmap(FBitmap))
                FAssignedValues |= TcxStyleValues.svBitmap;
            else
                FAssignedValues &= ~TcxStyleValues.svBitmap;
            Changed();
        }

        public TFont Font
        {
            get
            {
                return FFont;
            }
            set
            {
                SetFont(value);
            }
        }
        public bool stored_Font()
        {
            return IsFontStored();
        }
        /// <summary>
        /// Copies the settings into the owned font. FontChanged then marks the font as set.
        /// </summary>
        internal void SetFont(TFont Value)
        {
            FFont.Assign(Value);
        }
        /// <summary>
        /// Unlike BitmapChanged, any font change marks the font as set, even one that returns it to
        /// its initial settings. Only RestoreDefaults or AssignedValues clears the flag.
        /// </summary>
        internal void FontChanged(object Sender)
        {
            FAssignedValues |= TcxStyleValues.svFont;
            Changed();
        }

        public TColor TextColor
        {
            get
            {
                return FTextColor;
            }
            set
            {
                SetTextColor(value);
            }
        }
        public bool stored_TextColor()
        {
            return IsTextColorStored();
        }
        /// <summary>
        /// Same rule as SetColor.
        /// </summary>
        internal void SetTextColor(TColor Value)
        {
            if (FTextColor != Value)
            {
                FTextColor = Value;
                FAssignedValues |= TcxStyleValues.svTextColor;
                Changed();
            }
        }

        internal bool IsBitmapStored()
        {
            return (FAssignedValues & TcxStyleValues.svBitmap) != 0;
        }
        internal bool IsColorStored()
        {
            return (FAssignedValues & TcxStyleValues.svColor) != 0;
        }
        internal bool IsFontStored()
        {
            return (FAssignedValues & TcxStyleValues.svFont) != 0;
        }
        internal bool IsTextColorStored()
        {
            return (FAssignedValues & TcxStyleValues.svTextColor) != 0;
        }

        public TcxStyle(Component AOwner) : base(AOwner)
        {
            // Colours start as clDefault with no flags set, so a new style contributes nothing
            // until a value is set. The OnChange hooks make edits made directly on the Bitmap or
            // Font objects mark their flags too.
            FColor = TColor.clDefault;
            FBitmap = new TBitmap();
            FBitmap.OnChange = BitmapChanged;
            FFont = new TFont();
            FFont.OnChange = FontChanged;
            FTextColor = TColor.clDefault;
        }
        public override void Dispose()
        {
            // The Disposed_ guard makes a second call do nothing. FreeAndNil needs an object-typed
            // variable, so each field goes through a local and ends up null.
            if (!Disposed_)
            {
                object AFont = FFont;
                SysUtils.FreeAndNil(ref AFont);
                FFont = AFont as TFont;
                object ABitmap = FBitmap;
                SysUtils.FreeAndNil(ref ABitmap);
                FBitmap = ABitmap as TBitmap;
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            // Bitmap, Color, Font and TextColor go through their setters, which add flags of their
            // own, so AssignedValues is copied last to leave exactly the source's flags. Example:
            // a source with only svFont set and Color clRed gets svColor added by the Color line,
            // and the last line clears it again.
            if (Source is TcxStyle)
            {
                TcxStyle ASource = Source as TcxStyle;
                Bitmap = ASource.Bitmap;
                Color = ASource.Color;
                Font = ASource.Font;
                TextColor = ASource.TextColor;
                AssignedValues = ASource.AssignedValues;
            }
            else
            {
                base.Assign(Source);
            }
        }

        public override void RestoreDefaults()
        {
            // Flags and colours are reset on the fields directly rather than through the setters,
            // so no flag is set again. One Changed call covers the whole reset.
            FAssignedValues = 0;
            FBitmap.Assign(null);
            FColor = TColor.clDefault;
            FTextColor = TColor.clDefault;
            Changed();
        }

        /// <summary>
        /// Class-reference object for TcxStyle. It records the type handle, links to the parent
        /// class's factory through FClassParent and builds new styles in CreateInstance.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class StyleFactory : TcxCustomStyle.StyleMetaClass
        {
            public static readonly StyleFactory StyleInstance = new StyleFactory();
            public StyleFactory()
            {
                FInstanceTypeHandle = typeof(TcxStyle).TypeHandle;
                FClassParent = TcxCustomStyle.StyleMetaClass.Instance;
            }

            public override object CreateInstance(Component AOwner)
            {
                return new TcxStyle(AOwner);
            }
        }
    }

    public partial class TcxCustomStyles : TcxInterfacedPersistent, IDisposable
    {
        /// <summary>
        /// Slots in the order they were added, not by style index. Each slot is a
        /// TcxCustomStylesItem pairing a style index (Index) with a style (Item). No two slots
        /// share a style index, because SetValue deletes the old slot before adding a new one.
        /// </summary>
        internal TList FItems;
        /// <summary>
        /// Set only by Dispose. While it is true, DoChanged reports nothing and SetStyleSheet skips
        /// the old sheet's indexes.
        /// </summary>
        internal bool FDestroying;
        /// <summary>
        /// The sheet this collection belongs to. Changes are forwarded to it, and IsValidStyleSheet
        /// refuses it, or any sheet leading back to it, as StyleSheet.
        /// </summary>
        internal TcxCustomStyleSheet FOwnerStyleSheet;
        internal TcxCustomStyleSheet FStyleSheet;
        internal bool Disposed_;

        protected internal int Count
        {
            get
            {
                return GetCount();
            }
        }
        protected internal bool Destroying
        {
            get
            {
                return FDestroying;
            }
        }
        [IndexerName("Items")]
        protected internal TcxCustomStylesItem this[int Index]
        {
            get
            {
                return GetItem(Index);
            }
        }
        protected internal TcxCustomStyleSheet OwnerStyleSheet
        {
            get
            {
                return FOwnerStyleSheet;
            }
        }
        protected internal TcxCustomStyleSheet StyleSheet
        {
            get
            {
                return FStyleSheet;
            }
            set
            {
                SetStyleSheet(value);
            }
        }

        internal int GetCount()
        {
            return FItems.Count;
        }
        internal TcxCustomStylesItem GetItem(int Index)
        {
            return FItems[Index] as TcxCustomStylesItem;
        }
        /// <summary>
        /// Collects the style indexes that the sheet's styles hold, each once, as boxed ints. The
        /// list is created on the first index.
        /// </summary>
        private static void AddChangedStyleIndexes(ref ChangedStylesHolder AHolder, TcxCustomStyleSheet AStyleSheet)
        {
            TcxCustomStyles AStyles = AStyleSheet.GetStyles();
            for (int I = 0; I < AStyles.Count; I++)
            {
                if (AHolder.AChangedStyles == null)
                    AHolder.AChangedStyles = new TList();
                bool AFound = false;
                // Linear scan for a duplicate, ORing across all entries instead of stopping at a
                // match. Indexes go into the list boxed, so they are read back with an int cast.
                for (int J = 0; J < AHolder.AChangedStyles.Count; J++)
                    AFound |= (int)AHolder.AChangedStyles[J] == AStyles[I].Index;
                if (!AFound)
                    AHolder.AChangedStyles.Add(AStyles[I].Index);
            }
        }
        internal void SetStyleSheet([In] TcxCustomStyleSheet Value)
        {
            // Nothing happens for the sheet already set or for one IsValidStyleSheet refuses. Both
            // the old and the new sheet's style indexes are reported, each once. Example: the old
            // sheet holds indexes 0 and 2 and the new one holds 2 and 3, so DoChanged runs for 0,
            // 2 and 3.
            if (!object.Equals(StyleSheet, Value) && IsValidStyleSheet(Value))
            {
                ChangedStylesHolder AHolder = new ChangedStylesHolder();
                AHolder.AChangedStyles = null;

                if (StyleSheet != null)
                {
                    StyleSheet.RemoveStyles(this);
                    // While destroying, the old sheet's indexes are not collected, since DoChanged
                    // would report nothing anyway.
                    if (!Destroying)
                        AddChangedStyleIndexes(ref AHolder, StyleSheet);
                }
                FStyleSheet = Value;
                if (StyleSheet != null)
                {
                    StyleSheet.AddStyles(this);
                    AddChangedStyleIndexes(ref AHolder, StyleSheet);
                }
                if (AHolder.AChangedStyles != null)
                {
                    for (int I = 0; I < AHolder.AChangedStyles.Count; I++)
                        DoChanged((int)AHolder.AChangedStyles[I]);
                    AHolder.AChangedStyles.Free();
                }
            }
        }

        /// <summary>
        /// Empty hook that DoChanged calls for each changed style index.
        /// </summary>
        protected internal virtual void Changed(int AIndex)
        {
        }

        /// <summary>
        /// Removes every slot from the end without calling DoChanged, unlike ResetStyles, which
        /// reports each emptied slot.
        /// </summary>
        protected internal void Clear()
        {
            while (Count > 0) Delete(Count - 1);
        }

        /// <summary>
        /// Removes the item at list position AIndex. The style stays listened to while another
        /// slot still holds it.
        /// </summary>
        protected internal void Delete(int AIndex)
        {
            // The item leaves the list before the scan, so the scan sees only the remaining slots.
            // Example: style S sits in two slots; deleting one keeps the listener, and deleting
            // the second removes it.
            TcxCustomStylesItem AItem = this[AIndex];
            FItems.Delete(AIndex);
            bool AHeld = false;
            for (int I = 0; I < Count; I++)
                AHeld |= this[I].Item == AItem.Item;
            if (!AHeld)
                AItem.Item.RemoveListener(this);
            AItem.Free();
        }

        /// <summary>
        /// The style in the slot with style index Index, or null when the slot is empty.
        /// </summary>
        protected internal TcxCustomStyle GetValue(int Index)
        {
            for (int I = 0; I < Count; I++)
                if (this[I].Index == Index)
                    return this[I].Item;
            return null;
        }

        /// <summary>
        /// Puts a style into the slot with style index Index (null empties it), listens to it and
        /// reports the slot as changed.
        /// </summary>
        protected internal void SetValue(int Index, TcxCustomStyle Value)
        {
            // Setting the style already in the slot, including null into an empty slot, does
            // nothing and reports nothing.
            if (GetValue(Index) == Value)
                return;
            for (int I = 0; I < Count; I++)
                if (this[I].Index == Index)
                {
                    Delete(I);
                    break;
                }
            // The new slot is appended at the end, so list order does not follow style indexes.
            // DoChanged runs whether the slot was filled or emptied.
            if (Value != null)
            {
                FItems.Add(new TcxCustomStylesItem(Index, Value));
                Value.AddListener(this);
            }
            DoChanged(Index);
        }

        /// <summary>
        /// A style this collection listens to has changed: every slot that holds it is reported.
        /// </summary>
        protected internal void StyleChanged(TcxCustomStyle AStyle)
        {
            for (int I = 0; I < Count; I++)
                if (this[I].Item == AStyle)
                    DoChanged(this[I].Index);
        }

        /// <summary>
        /// A style is being freed: every slot that holds it is emptied and reported, and the style
        /// is no longer listened to, which ends the style's notification loop.
        /// </summary>
        protected internal void StyleRemoved(TcxCustomStyle AStyle)
        {
            // Walks backwards because Delete shrinks the list. Each slot is deleted before
            // DoChanged, so whoever handles the report already sees the slot empty.
            for (int I = Count - 1; I >= 0; I--)
                if (this[I].Item == AStyle)
                {
                    int AIndex = this[I].Index;
                    Delete(I);
                    DoChanged(AIndex);
                }
            AStyle.RemoveListener(this);
        }

        protected internal virtual void DoChanged(int AIndex)
        {
            // Reports go first to the virtual Changed hook, then to the owning sheet.
            if (!Destroying)
            {
                Changed(AIndex);
                if (OwnerStyleSheet != null)
                    OwnerStyleSheet.DoStyleChanged(AIndex);
            }
        }

        public TcxCustomStyles(MarshalByRefObject AOwner) : base(AOwner)
        {
            FItems = new TList();
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // FDestroying is set first so that Clear and the clearing of StyleSheet send no
                // change reports. Setting StyleSheet to null always passes IsValidStyleSheet and
                // only calls RemoveStyles on the old sheet.
                FDestroying = true;
                Clear();
                FItems.Free();
                StyleSheet = null;
                Disposed_ = true;
            }
        }
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TcxCustomStyles)
            {
                TcxCustomStyles ASource = Source as TcxCustomStyles;
                // ResetStyles reports each emptied slot, then SetValue reports each copied slot,
                // and the sheet is copied last.
                ResetStyles();
                for (int I = 0; I < ASource.Count; I++)
                    SetValue(ASource[I].Index, ASource[I].Item);
                StyleSheet = ASource.StyleSheet;
            }
        }

        public bool IsValidStyleSheet(TcxCustomStyleSheet AStyleSheet)
        {
            // Refused are the owner sheet itself and any sheet whose GetStylesClass differs from
            // this collection's class; null is always accepted.
            bool Result = !(AStyleSheet != null && (object.Equals(AStyleSheet, OwnerStyleSheet) || 
                !object.Equals((AStyleSheet.ClassType() as TcxCustomStyleSheet.StyleSheetClass).GetStylesClass(), ClassType() as TcxCustomStyles.TcxCustomStylesFactory)));
            if (Result && AStyleSheet != null && OwnerStyleSheet != null)
            {
                TcxCustomStyles AStyles;
                // Follows the chain from the candidate sheet's styles to the sheet they use, then
                // to that sheet's styles, until a styles object has no sheet. Meeting the owner
                // sheet on the way would form a loop. Example: this collection belongs to A, and
                // candidate B uses C, which uses A, so B is refused.
                for (AStyles = AStyleSheet.GetStyles(); AStyles.StyleSheet != null; AStyles = AStyles.StyleSheet.GetStyles())
                    if (object.Equals(AStyles.StyleSheet, OwnerStyleSheet))
                    {
                        Result = false;
                        break;
                    }
            }
            return Result;
        }

        public void ResetStyles()
        {
            // Each pass empties the last slot through set_Values, which reports it, until no slot
            // remains.
            while (Count > 0)
                set_Values(this[Count - 1].Index, null);
        }

        public TcxCustomStyle get_Values(int Index)
        {
            return GetValue(Index);
        }
        public void set_Values(int Index, TcxCustomStyle Value)
        {
            SetValue(Index, Value);
        }

        /// <summary>
        /// Class-reference object for TcxCustomStyles. IsValidStyleSheet compares a sheet's
        /// GetStylesClass result against ClassType() cast to this type.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TcxCustomStylesFactory : TcxInterfacedPersistent.TcxInterfacedPersistentClass
        {
            public static readonly TcxCustomStylesFactory CustomStylesInstance = new TcxCustomStylesFactory();
            public TcxCustomStylesFactory()
            {
                FInstanceTypeHandle = typeof(TcxCustomStyles).TypeHandle;
                FClassParent = TcxInterfacedPersistent.TcxInterfacedPersistentClass.Instance;
            }

            public override object CreateInstance(MarshalByRefObject AOwner)
            {
                return new TcxCustomStyles(AOwner);
            }
        }
    }

    public partial class TcxStyles : TcxCustomStyles, IcxFontListener
    {
        /// <summary>
        /// Highest index passed to GetDefaultViewParams so far, and -1 before any call.
        /// DefaultFontChanged checks the indexes from 0 up to it.
        /// </summary>
        internal int FMaxDefaultViewParamsIndex = -1;

        /// <summary>
        /// True when the index shows the default font, that is, its own style sets no font.
        /// </summary>
        protected internal virtual bool IsDefaultFont(int Index)
        {
            return !cxStyles.Units.cxStyles.UseStyle(GetValue(Index), TcxStyleValue.svFont);
        }

        [Browsable(false)]
        public new int Count
        {
            get
            {
                return base.Count;
            }
        }
        [Browsable(false)]
        public new TcxCustomStyleSheet StyleSheet
        {
            get
            {
                return base.StyleSheet;
            }
            set
            {
                base.StyleSheet = value;
            }
        }
        [IndexerName("Values")] [Browsable(false)]
        public new TcxStyle this[int Index]
        {
            get
            {
                return GetValue(Index);
            }
            set
            {
                SetValue(Index, value);
            }
        }

        protected internal void DefaultFontChanged(object Sender, TFont AFont)
        {
            // Only indexes without a font of their own are checked. Of those, only the ones whose
            // default params return the changed font are reported.
            for (int I = 0; I <= FMaxDefaultViewParamsIndex; I++)
            {
                if (IsDefaultFont(I))
                {
                    TcxViewParams AParams;
                    GetDefaultViewParams(I, null, out AParams);
                    if (object.Equals(AParams.Font, AFont))
                        DoChanged(I);
                }
            }
        }
        void IcxFontListener.Changed(object Sender, TFont AFont)
        {
            DefaultFontChanged(Sender, AFont);
        }
        /// <summary>
        /// Returns null both for an empty slot and for a slot whose style is not a TcxStyle.
        /// </summary>
        protected internal new TcxStyle GetValue(int Index)
        {
            return base.GetValue(Index) as TcxStyle;
        }
        protected internal new void SetValue(int Index, TcxStyle Value)
        {
            base.SetValue(Index, Value);
        }
        protected internal virtual void GetDefaultViewParams(int Index, object AData, out TcxViewParams AParams)
        {
            // The base version returns fresh params with no bitmap and records Index as the new
            // maximum when it is higher. Example: calls for 3 and then 1 leave the maximum at 3,
            // so indexes 0 to 3 are watched for default-font changes.
            AParams = new TcxViewParams();
            AParams.Bitmap = null;
            if (Index > FMaxDefaultViewParamsIndex)
                FMaxDefaultViewParamsIndex = Index;
        }
        protected internal int MaxDefaultViewParamsIndex
        {
            get
            {
                return FMaxDefaultViewParamsIndex;
            }
        }

        public TcxStyles(MarshalByRefObject AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The four lookup helpers share one rule. They take the value from AStyle if it sets that
        /// value, else from AAssignedStyle, else they return null for a bitmap or font and
        /// clDefault for a colour.
        /// </summary>
        private static TBitmap GetBitmapValue([In] ref StyleLookupArgs AArgs)
        {
            if (cxStyles.Units.cxStyles.UseStyle(AArgs.AStyle, TcxStyleValue.svBitmap))
            {
                return AArgs.AStyle.Bitmap;
            }
            else if (cxStyles.Units.cxStyles.UseStyle(AArgs.AAssignedStyle, TcxStyleValue.svBitmap))
            {
                return AArgs.AAssignedStyle.Bitmap;
            }
            else
            {
                return null;
            }
        }
        private static TColor GetColorValue([In] ref StyleLookupArgs AArgs)
        {
            if (cxStyles.Units.cxStyles.UseStyle(AArgs.AStyle, TcxStyleValue.svColor))
            {
                return AArgs.AStyle.Color;
            }
            else if (cxStyles.Units.cxStyles.UseStyle(AArgs.AAssignedStyle, TcxStyleValue.svColor))
            {
                return AArgs.AAssignedStyle.Color;
            }
            else
            {
                return TColor.clDefault;
            }
        }
        private static TFont GetFontValue([In] ref StyleLookupArgs AArgs)
        {
            if (cxStyles.Units.cxStyles.UseStyle(AArgs.AStyle, TcxStyleValue.svFont))
            {
                return AArgs.AStyle.Font;
            }
            else if (cxStyles.Units.cxStyles.UseStyle(AArgs.AAssignedStyle, TcxStyleValue.svFont))
            {
                return AArgs.AAssignedStyle.Font;
            }
            else
            {
                return null;
            }
        }
        private static TColor GetTextColorValue([In] ref StyleLookupArgs AArgs)
        {
            if (cxStyles.Units.cxStyles.UseStyle(AArgs.AStyle, TcxStyleValue.svTextColor))
            {
                return AArgs.AStyle.TextColor;
            }
            else if (cxStyles.Units.cxStyles.UseStyle(AArgs.AAssignedStyle, TcxStyleValue.svTextColor))
            {
                return AArgs.AAssignedStyle.TextColor;
            }
            else
            {
                return TColor.clDefault;
            }
        }

        /// <summary>
        /// Factory for TcxStyles, chained to the TcxCustomStyles factory as its parent.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TcxStylesFactory : TcxCustomStyles.TcxCustomStylesFactory
        {
            public static readonly TcxStylesFactory StylesInstance = new TcxStylesFactory();
            public TcxStylesFactory()
            {
                FInstanceTypeHandle = typeof(TcxStyles).TypeHandle;
                FClassParent = TcxCustomStyles.TcxCustomStylesFactory.CustomStylesInstance;
            }

            public override object CreateInstance(MarshalByRefObject AOwner)
            {
                return new TcxStyles(AOwner);
            }
        }
    }
}
