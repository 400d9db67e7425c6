/*
 * Watches for Windows system colour changes and passes them on to registered callbacks, and builds
 * a cached image list of radio-button glyphs for each look-and-feel kind and button state. A
 * hidden window owned by the listener receives WM_SYSCOLORCHANGE. It then refreshes the Office11
 * colours and calls DoChanged on primary notifiers before ordinary ones. Each notifier joins the
 * shared listener in its constructor and leaves it in Dispose, with reference-count calls around
 * both steps. The radio-button image list paints one bitmap for each combination of focus, design
 * mode, kind, checked state and button state, using a pixel pattern and a seven-colour map. It
 * records each image's position in a shared index table that GetImageIndex reads when drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace cxLookAndFeels
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using cxLookAndFeels.Units;
    /// <summary>
    /// Delegate type of a callback which can be registered to be notified
    /// on system palette change.
    /// </summary>
    public delegate void TcxSystemPaletteChangedEvent();
    /// <summary>
    /// class can be considered as system palette change observer.
    /// </summary>
    [TUnitName("cxLookAndFeels")]
    public partial class TcxSystemPaletteChangedNotifier : IDisposable
    {
        /// <summary>
        /// Set once in the constructor; Dispose reads it to remove the notifier from the same list
        /// it was added to.
        /// </summary>
        internal bool FIsPrimary;
        /// <summary>
        /// Holds a single delegate, not a chain, because the event accessors below replace it
        /// rather than combine it.
        /// </summary>
        internal TcxSystemPaletteChangedEvent FOnSystemPaletteChanged;
        /// <summary>
        /// Set after the first Dispose so that later calls do nothing, which keeps the listener
        /// reference from being released twice.
        /// </summary>
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Called by the listener for each registered notifier when a colour change arrives; does
        /// nothing when no handler is set.
        /// </summary>
        protected internal virtual void DoChanged()
        {
            if (FOnSystemPaletteChanged != null) FOnSystemPaletteChanged();
        }
        /// <summary>
        /// Registration happens at once, so a notifier receives palette changes as soon as it is
        /// constructed. The reference-count call comes before AddNotifier because AddNotifier is
        /// invoked through the shared listener field.
        /// </summary>
        public TcxSystemPaletteChangedNotifier(bool AIsPrimary = false)
        {
            FIsPrimary = AIsPrimary;
            cxLookAndFeels.AddRefSystemPaletteChangedListener();
            cxLookAndFeels.FSystemPaletteChangedListener.AddNotifier(this, AIsPrimary);
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Removal uses the stored FIsPrimary so the notifier leaves the list it joined,
                // and the reference is released only after that removal.
                cxLookAndFeels.FSystemPaletteChangedListener.RemoveNotifier(this, FIsPrimary);
                cxLookAndFeels.ReleaseRefSystemPaletteChangedListener();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// The Synchronized attribute locks on this instance, so the getter, the setter and the
        /// event accessors exclude one another.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TcxSystemPaletteChangedEvent get_OnSystemPaletteChanged()
        {
            return FOnSystemPaletteChanged;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSystemPaletteChanged(TcxSystemPaletteChangedEvent Value)
        {
            FOnSystemPaletteChanged = Value;
        }
        /// <summary>
        /// event/delegate registered in this event will be called when system palette change is detected.
        /// </summary>
        [Browsable(false)]
        public event TcxSystemPaletteChangedEvent OnSystemPaletteChanged
        {
            // Adding a handler overwrites any previous one; if two handlers subscribe, only the
            // second is kept.
            [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnSystemPaletteChanged(value); }
            // The handler is cleared only when the given delegate equals the current one; any
            // other delegate is ignored.
            [MethodImpl(MethodImplOptions.Synchronized)] remove { if (FOnSystemPaletteChanged == value) set_OnSystemPaletteChanged(null); }
        }
        #region TObject helpers
        /// <summary>
        /// The helpers in this region forward to TObjectHelper, passing either this instance or the
        /// class reference given as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(NotifierClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(NotifierClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(NotifierClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(NotifierClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(NotifierClassRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(NotifierClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(NotifierClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
        /// <summary>
        /// Runs the cxLookAndFeels unit's static initialisation before this type is first used, so
        /// the module-level state it sets up exists before any notifier is created.
        /// </summary>
        static TcxSystemPaletteChangedNotifier()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels).TypeHandle);
        }
    }
    internal partial class TcxSystemPaletteChangedListener : IDisposable
    {
        /// <summary>
        /// Ordinary notifiers, which DoChange calls after every primary one.
        /// </summary>
        internal TList FNotifierList;
        /// <summary>
        /// Notifiers created with AIsPrimary true, which DoChange calls first.
        /// </summary>
        internal TList FPrimaryNotifierList;
        /// <summary>
        /// Hidden window from AllocateHWnd; its message procedure is WndProc.
        /// </summary>
        internal IntPtr FWindowHandle;
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Office11 colours are refreshed before any callback, so handlers read the updated values.
        /// Each list is walked from its last index down. If a callback removes the notifier
        /// currently being called, only entries above it shift, and those have already been
        /// visited, so no notifier is skipped.
        /// </summary>
        internal void DoChange()
        {
            dxOffice11.Units.dxOffice11.RefreshOffice11Colors();
            for (int I = FPrimaryNotifierList.Count - 1; I >= 0; I--)
                (FPrimaryNotifierList[I] as TcxSystemPaletteChangedNotifier).DoChanged();
            for (int I = FNotifierList.Count - 1; I >= 0; I--)
                (FNotifierList[I] as TcxSystemPaletteChangedNotifier).DoChanged();
        }
        internal void WndProc(ref TMessage Msg)
        {
            // Every message, not just WM_SYSCOLORCHANGE, ends in DefWindowProc, and Msg.Result
            // takes its return value. The finally block keeps that default processing even when a
            // palette callback throws.
            try
            {
                if (Msg.Msg == Messages.WM_SYSCOLORCHANGE)
                {
                    DoChange();
                };
            }
            finally
            {
                Msg.Result = Windows.DefWindowProc(FWindowHandle, (uint)Msg.Msg, Msg.WParam, Msg.LParam);
            };
        }
        /// <summary>
        /// Office11 colours are created first here and released last in Dispose, so they bracket
        /// the lifetime of the window and both lists.
        /// </summary>
        public TcxSystemPaletteChangedListener()
        {
            dxOffice11.Units.dxOffice11.CreateOffice11Colors();
            FWindowHandle = WinUtils.AllocateHWnd(WndProc);
            FNotifierList = new TList();
            FPrimaryNotifierList = new TList();
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // FreeAndNil takes an object by reference, so each field is copied into an object
                // local, freed and nulled there, and the cast writes null back. After that,
                // AddNotifier and RemoveNotifier see null and do nothing.
                object APrimaryList = FPrimaryNotifierList;
                SysUtils.FreeAndNil(ref APrimaryList);
                FPrimaryNotifierList = APrimaryList as TList;
                object AList = FNotifierList;
                SysUtils.FreeAndNil(ref AList);
                FNotifierList = AList as TList;
                WinUtils.DeallocateHWnd(FWindowHandle);
                dxOffice11.Units.dxOffice11.ReleaseOffice11Colors();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// The null checks make registration a no-op once Dispose has cleared the lists. Duplicates
        /// are not filtered, so adding the same notifier twice puts it in the list twice.
        /// </summary>
        public void AddNotifier(TcxSystemPaletteChangedNotifier ANotifier, bool AIsPrimary)
        {
            if (AIsPrimary)
            {
                if (FPrimaryNotifierList != null)
                    FPrimaryNotifierList.Add(ANotifier);
            }
            else if (FNotifierList != null) FNotifierList.Add(ANotifier);
        }
        /// <summary>
        /// Must be called with the same AIsPrimary as the matching AddNotifier; with a mismatch,
        /// the other list is searched and the notifier stays registered.
        /// </summary>
        public void RemoveNotifier(TcxSystemPaletteChangedNotifier ANotifier, bool AIsPrimary)
        {
            if (AIsPrimary)
            {
                if (FPrimaryNotifierList != null)
                    FPrimaryNotifierList.Remove(ANotifier);
            }
            else if (FNotifierList != null) FNotifierList.Remove(ANotifier);
        }
        #region TObject helpers
        /// <summary>
        /// The helpers in this region forward to TObjectHelper in the same way as the notifier's
        /// helpers do.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(ListenerClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(ListenerClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ListenerClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(ListenerClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(ListenerClassRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ListenerClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(ListenerClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
        /// <summary>
        /// Runs the cxLookAndFeels unit's static initialisation before the listener type is first
        /// used.
        /// </summary>
        static TcxSystemPaletteChangedListener()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels).TypeHandle);
        }
    }
}
namespace cxLookAndFeelPainters
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using cxLookAndFeelPainters.Units;
    internal partial class TcxRadioButtonImageList : IDisposable
    {
        /// <summary>
        /// Monochrome mask shared by every image that Prepare adds.
        /// </summary>
        internal TBitmap FButtonMask;
        /// <summary>
        /// Holds one image per state combination. Their order follows the loop nesting in Prepare,
        /// and FRadioButtonImageListIndexes maps each packed key to a position in that order.
        /// </summary>
        internal TImageList FList;
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Packs the arguments into a key with GetImageListIndexMapIndex and returns the image-list
        /// position that Prepare stored under that key. Prepare must already have filled that key;
        /// otherwise the lookup runs past the table or reads an entry that was never set.
        /// </summary>
        internal int GetImageIndex(cxLookAndFeels.TcxLookAndFeelKind ALookAndFeelKind, TcxButtonState AButtonState, bool AChecked, bool AFocused, bool AIsDesigning)
        {
            int Result;
            Result = cxLookAndFeelPainters.FRadioButtonImageListIndexes[GetImageListIndexMapIndex(ALookAndFeelKind, AButtonState, AChecked, AFocused, AIsDesigning)];
            return Result;
        }
        internal int GetImageListIndexMapIndex(cxLookAndFeels.TcxLookAndFeelKind ALookAndFeelKind, TcxButtonState AButtonState, bool AChecked, bool AFocused, bool AIsDesigning)
        {
            int Result;
            int I;
            // The button state value minus one becomes the lowest two bits of the key, which fits
            // while the result stays between 0 and 3.
            I = (int)AButtonState - 1;
            int AKindCount = 4;
            Result = (((AFocused ? 1 : 0) << 1) * AKindCount + (AIsDesigning ? 1 : 0) * AKindCount + (int)ALookAndFeelKind << 3) + ((AChecked ? 1 : 0) << 2) + I;
            return Result;
        }
        public TcxRadioButtonImageList()
        {
            // The size is computed first because the list dimensions and the mask read
            // FRadioButtonSize. No images are built here; Prepare builds them on demand.
            cxLookAndFeelPainters.CalculateRadioButtonSize();
            FList = new TImageList(null);
            FList.Width = cxLookAndFeelPainters.FRadioButtonSize.cx;
            FList.Height = cxLookAndFeelPainters.FRadioButtonSize.cy;
            // A masked list lets Add in Prepare take a separate mask bitmap that decides which
            // pixels are transparent.
            FList.Masked = true;
            FList.ImageType = TImageType.itImage;
            InitButtonMask(this);
            cxLookAndFeelPainters.PrepareRadioButtonPattern();
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Uses the same FreeAndNil idiom through object locals as the listener, leaving
                // both fields null.
                object AList = FList;
                SysUtils.FreeAndNil(ref AList);
                FList = AList as TImageList;
                object AButtonMask = FButtonMask;
                SysUtils.FreeAndNil(ref AButtonMask);
                FButtonMask = AButtonMask as TBitmap;
                Disposed_ = true;
            }
        }
        public void Draw(cxGraphics.TcxCanvas ACanvas, int X, int Y, TColor ABrushColor, cxLookAndFeels.TcxLookAndFeelKind ALookAndFeelKind, TcxButtonState AButtonState, bool AChecked, bool AFocused, bool AIsDesigning)
        {
            int AImageIndex = GetImageIndex(ALookAndFeelKind, AButtonState, AChecked, AFocused, AIsDesigning);
            // With clDefault, the glyph is drawn straight onto the canvas and the mask's
            // transparent corners show what was already there. Any other colour goes through
            // DrawGlyph, which fills those corners with ABrushColor first.
            if (ABrushColor == Graphics.clDefault)
                FList.Draw(ACanvas.Canvas, X, Y, AImageIndex, true);
            else
                DrawGlyph(ACanvas, FList, AImageIndex, Types.Rect(X, Y, X + FList.Width, Y + FList.Height), ABrushColor, true, null);
        }
        public TSize GetSize()
        {
            TSize Result;
            Result = cxClasses.Units.cxClasses.Size(FList.Width, FList.Height);
            return Result;
        }
        public void Prepare()
        {
            ColorMapHolder AParams;
            // Seven slots, one per colour index used by the pattern: 0 is black, 1 to 4 are border
            // shades, 5 is the button face and 6 is the checked indicator.
            AParams.AColorMap = new TColor[7];
            // Images are built only while the list is empty, so repeated calls do no work; Reset
            // clears the list to force a rebuild.
            if (FList.Count <= 0)
            {
                int AIndex;
                TBitmap AImage;
                AImage = new TBitmap();
                try
                {
                    AImage.Width = cxLookAndFeelPainters.FRadioButtonSize.cx;
                    AImage.Height = cxLookAndFeelPainters.FRadioButtonSize.cy;
                    // The nesting runs focused, designing, kind, checked, state, with the state
                    // changing fastest. List positions therefore follow this order rather than the
                    // key layout, and the index table links the two.
                    for (int AFocused = 0; AFocused <= 1; AFocused++)
                    {
                        for (int AIsDesigning = 0; AIsDesigning <= 1; AIsDesigning++)
                        {
                            // Images are generated only for kinds from lfFlat through lfOffice11.
                            for (cxLookAndFeels.TcxLookAndFeelKind AKind = cxLookAndFeels.TcxLookAndFeelKind.lfFlat; AKind <= cxLookAndFeels.TcxLookAndFeelKind.lfOffice11; AKind++)
                            {
                                for (int AChecked = 0; AChecked <= 1; AChecked++)
                                {
                                    for (TcxButtonState AState = TcxButtonState.cxbsNormal; AState <= TcxButtonState.cxbsDisabled; AState++)
                                    {
                                        FillColorMap(ref AParams, AKind, AState, (AChecked == 1), (AFocused == 1), (AIsDesigning == 1));
                                        // Each pattern cell holds a colour-map slot, and each
                                        // pixel is painted as a one-pixel rectangle with a brush
                                        // that is created and deleted for that pixel alone.
                                        for (int Y = 0; Y <= cxLookAndFeelPainters.FRadioButtonSize.cy - 1; Y++)
                                            for (int X = 0; X <= cxLookAndFeelPainters.FRadioButtonSize.cx - 1; X++)
                                            {
                                                IntPtr ABrush = Windows.CreateSolidBrush((uint)AParams.AColorMap[cxLookAndFeelPainters.FRadioButtonPattern[Y][X]]);
                                                IntPtr ADC = AImage.Canvas.Handle;
                                                TRect APixelRect = Types.Rect(X, Y, X + 1, Y + 1);
                                                Windows.FillRect(ADC, ref APixelRect, ABrush);
                                                Windows.DeleteObject(ABrush);
                                            };
                                        // Add copies the pixels into the list, which lets AImage
                                        // be repainted for the next combination.
                                        FList.Add(AImage, FButtonMask);
                                        AIndex = GetImageListIndexMapIndex(AKind, AState, (AChecked == 1), (AFocused == 1), (AIsDesigning == 1));
                                        int[] AIndexes = cxLookAndFeelPainters.FRadioButtonImageListIndexes;
                                        // When the key lies past the end of the table, the table
                                        // grows to exactly AIndex + 1 and keeps its earlier
                                        // entries. Keys arrive out of numeric order, so the table
                                        // may grow several times during one Prepare.
                                        if (AIndex + 1 > (AIndexes != null ? AIndexes.Length : 0))
                                        {
                                            int[] ANewIndexes = new int[AIndex + 1];
                                            if (AIndexes != null)
                                                System.Array.Copy(AIndexes, ANewIndexes, AIndexes.Length);
                                            cxLookAndFeelPainters.FRadioButtonImageListIndexes = ANewIndexes;
                                        };
                                        // Stores the position that was just added, so
                                        // GetImageIndex can find it from the same key.
                                        cxLookAndFeelPainters.FRadioButtonImageListIndexes[AIndex] = FList.Count - 1;
                                    };
                                };
                            };
                        };
                    };
                }
                finally
                {
                    // The scratch bitmap is freed in finally, so it is released even if a GDI call
                    // or Add throws.
                    AImage.Free();
                };
            };
        }
        /// <summary>
        /// Clearing first is what makes Prepare rebuild, because Prepare skips all work while the
        /// list holds images.
        /// </summary>
        public void Reset()
        {
            FList.Clear();
            Prepare();
        }
        #region TObject helpers
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(RadioButtonImageListClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(RadioButtonImageListClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(RadioButtonImageListClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(RadioButtonImageListClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(RadioButtonImageListClassRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(RadioButtonImageListClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(RadioButtonImageListClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
        static TcxRadioButtonImageList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeelPainters).TypeHandle);
        }
        /// <summary>
        /// Builds the transparency mask: the white fill marks pixels left transparent, and the
        /// black shape from InternalRoundRect over the full glyph rectangle marks the opaque
        /// button.
        /// </summary>
        private static void InitButtonMask([In] TcxRadioButtonImageList Self)
        {
            Self.FButtonMask = new TBitmap();
            Self.FButtonMask.Monochrome = true;
            Self.FButtonMask.Width = cxLookAndFeelPainters.FRadioButtonSize.cx;
            Self.FButtonMask.Height = cxLookAndFeelPainters.FRadioButtonSize.cy;
            TCanvas ACanvas = Self.FButtonMask.Canvas;
            ACanvas.Brush.Color = Graphics.clWhite;
            TRect ARect = Types.Rect(0, 0, cxLookAndFeelPainters.FRadioButtonSize.cx, cxLookAndFeelPainters.FRadioButtonSize.cy);
            ACanvas.FillRect(ARect);
            ACanvas.Brush.Color = Graphics.clBlack;
            ACanvas.Pen.Color = Graphics.clBlack;
            cxLookAndFeelPainters.InternalRoundRect(Self.FButtonMask.Canvas, ARect);
        }
        private static void DrawGlyph(cxGraphics.TcxCanvas ACanvas, TCustomImageList AImageList, [TImageIndex] int AImageIndex, [In] TRect AGlyphRect, TColor ABrushColor, bool AEnabled, TBitmap ABackgroundBitmap = null)
        {
            TBitmap ABitmap = null;
            try
            {
                // Without a caller bitmap, a temporary one sized to the image list is filled with
                // ABrushColor. ColorToRGB first turns system colours into a plain RGB value for
                // the GDI brush.
                if (ABackgroundBitmap == null)
                {
                    ABitmap = new TBitmap();
                    ABitmap.Width = AImageList.Width;
                    ABitmap.Height = AImageList.Height;
                    IntPtr ABrush = Windows.CreateSolidBrush((uint)Graphics.ColorToRGB(ABrushColor));
                    IntPtr ADC = ABitmap.Canvas.Handle;
                    TRect ABitmapRect = Types.Rect(0, 0, ABitmap.Width, ABitmap.Height);
                    Windows.FillRect(ADC, ref ABitmapRect, ABrush);
                    Windows.DeleteObject(ABrush);
                }
                // A caller-supplied bitmap is drawn into as it is, without filling, and is not
                // freed here; finally releases only the temporary bitmap.
                if (ABackgroundBitmap != null)
                {
                    AImageList.Draw(ABackgroundBitmap.Canvas, 0, 0, AImageIndex, AEnabled);
                    // Only the rectangle's top-left corner is used; the bitmap's own size decides
                    // how much is copied.
                    ACanvas.Draw(AGlyphRect.Left, AGlyphRect.Top, ABackgroundBitmap);
                }
                else
                {
                    AImageList.Draw(ABitmap.Canvas, 0, 0, AImageIndex, AEnabled);
                    ACanvas.Draw(AGlyphRect.Left, AGlyphRect.Top, ABitmap);
                }
            }
            finally
            {
                if (ABitmap != null)
                    ABitmap.Free();
            }
        }
        /// <summary>
        /// Office11 uses the window colour in the normal state and asks the Office11 painter for
        /// every other state. All other kinds use clBtnFace when disabled. Ultra flat picks
        /// selection-based colours for hot and pressed, and the window colour for normal. The
        /// remaining kinds use clBtnFace only when pressed and the window colour otherwise.
        /// </summary>
        private static TColor GetButtonColor(cxLookAndFeels.TcxLookAndFeelKind ALookAndFeelKind, TcxButtonState AButtonState)
        {
            TColor Result;
            if (ALookAndFeelKind == cxLookAndFeels.TcxLookAndFeelKind.lfOffice11)
            {
                if (AButtonState == TcxButtonState.cxbsNormal)
                    Result = Graphics.clWindow;
                else
                    Result = TcxOffice11LookAndFeelPainter.Office11PainterFactory.Instance.ButtonColor(AButtonState);
            }
            else if (AButtonState != TcxButtonState.cxbsDisabled)
            {
                if (ALookAndFeelKind == cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat)
                {
                    Result = Graphics.clBtnFace;
                    // The clBtnFace set before the switch covers any state the switch does not
                    // list.
                    switch (AButtonState)
                    {
                        case TcxButtonState.cxbsHot:
                            Result = cxGraphics.Units.cxGraphics.GetLightSelColor();
                            break;
                        case TcxButtonState.cxbsNormal:
                            Result = Graphics.clWindow;
                            break;
                        case TcxButtonState.cxbsPressed:
                            Result = cxGraphics.Units.cxGraphics.GetLightDownedSelColor();
                            break;
                    }
                }
                else if (AButtonState == TcxButtonState.cxbsPressed)
                    Result = Graphics.clBtnFace;
                else
                    Result = Graphics.clWindow;
            }
            else
                Result = Graphics.clBtnFace;
            return Result;
        }
        private static void FillColorMap(ref ColorMapHolder AParams, cxLookAndFeels.TcxLookAndFeelKind ALookAndFeelKind, TcxButtonState AButtonState, bool AChecked, bool AFocused, bool AIsDesigning)
        {
            AParams.AColorMap[0] = Graphics.clBlack;
            AParams.AColorMap[5] = GetButtonColor(ALookAndFeelKind, AButtonState);
            bool AHotOrPressed = AButtonState == TcxButtonState.cxbsHot || AButtonState == TcxButtonState.cxbsPressed;
            switch (ALookAndFeelKind)
            {
                case cxLookAndFeels.TcxLookAndFeelKind.lfStandard:
                    AParams.AColorMap[1] = Graphics.clBtnShadow;
                    AParams.AColorMap[2] = Graphics.clBtnHighlight;
                    AParams.AColorMap[3] = Graphics.cl3DDkShadow;
                    AParams.AColorMap[4] = Graphics.cl3DLight;
                    break;
                case cxLookAndFeels.TcxLookAndFeelKind.lfFlat:
                    AParams.AColorMap[1] = Graphics.clBtnShadow;
                    AParams.AColorMap[2] = Graphics.clBtnHighlight;
                    AParams.AColorMap[3] = Graphics.cl3DLight;
                    AParams.AColorMap[4] = Graphics.cl3DLight;
                    break;
                case cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat:
                    // Ultra flat draws both border slots in clHighlight when the button is
                    // focused, hot, pressed, or being designed while enabled, and in clBtnShadow
                    // otherwise. Slots 3 and 4 take the face colour from slot 5.
                    if (AFocused || AHotOrPressed || (AIsDesigning && AButtonState != TcxButtonState.cxbsDisabled))
                        AParams.AColorMap[1] = Graphics.clHighlight;
                    else
                        AParams.AColorMap[1] = Graphics.clBtnShadow;
                    AParams.AColorMap[2] = AParams.AColorMap[1];
                    AParams.AColorMap[3] = AParams.AColorMap[5];
                    AParams.AColorMap[4] = AParams.AColorMap[5];
                    break;
                case cxLookAndFeels.TcxLookAndFeelKind.lfOffice11:
                    // For Office11 the disabled check comes first, so a disabled button that is
                    // focused or being designed still gets the disabled colour.
                    if (AButtonState == TcxButtonState.cxbsDisabled)
                        AParams.AColorMap[1] = dxOffice11.Units.dxOffice11.dxOffice11TextDisabledColor;
                    else if (AFocused || AHotOrPressed || AIsDesigning)
                        AParams.AColorMap[1] = dxOffice11.Units.dxOffice11.dxOffice11SelectedBorderColor;
                    else
                        AParams.AColorMap[1] = Graphics.clBtnText;
                    AParams.AColorMap[2] = AParams.AColorMap[1];
                    AParams.AColorMap[3] = AParams.AColorMap[5];
                    AParams.AColorMap[4] = AParams.AColorMap[5];
                    break;
            }
            // Unchecked buttons draw slot 6 in the face colour, so the indicator is invisible.
            // Checked buttons use clWindowText when enabled; when disabled, they use the Office11
            // disabled text colour or clBtnShadow, depending on the kind.
            if (!AChecked)
                AParams.AColorMap[6] = AParams.AColorMap[5];
            else if (AButtonState != TcxButtonState.cxbsDisabled)
                AParams.AColorMap[6] = Graphics.clWindowText;
            else if (ALookAndFeelKind == cxLookAndFeels.TcxLookAndFeelKind.lfOffice11)
                AParams.AColorMap[6] = dxOffice11.Units.dxOffice11.dxOffice11TextDisabledColor;
            else
                AParams.AColorMap[6] = Graphics.clBtnShadow;
            // Every slot is converted to a plain RGB value because Prepare passes it straight to
            // CreateSolidBrush, which takes a COLORREF rather than a VCL system-colour value.
            for (int I = 0; I <= 6; I++)
                AParams.AColorMap[I] = (TColor)Graphics.ColorToRGB(AParams.AColorMap[I]);
        }
    }
}
