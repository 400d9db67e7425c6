/*
 * Exercises the cxStyles units: TcxStyle objects created in a TcxStyleRepository, per-control
 * TcxStyles slot lists, and style sheets that group slot lists. TJGridStyles stands in for a
 * grid's styles: two named slots, plus a log of every slot index whose Changed is called. Its
 * factory and the TJGridStyleSheet sheet class let a repository create sheets whose styles have
 * this type. The tests check change notification, how slots are cleared when a style is freed,
 * parameter merging, linking and copying sheets, class registration, INI save and load, and the
 * AssignedValues bookkeeping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using cxGraphics;
using cxStyles;
using Xunit;
using Styles = cxStyles.Units.cxStyles;

namespace Library.Tests
{
    /// <summary>The styles a grid hands in: two slots, and a record of the slots reported changed.</summary>
    public class TJGridStyles : TcxStyles
    {
        public readonly List<int> Changes = new();
        public TJGridStyles(MarshalByRefObject AOwner) : base(AOwner) { }
        /// <summary>
        /// The named slots are indexes 0 and 1 of the inherited indexer; other indexes stay
        /// reachable through that indexer.
        /// </summary>
        public TcxStyle Content { get => this[0]; set => this[0] = value; }
        public TcxStyle Header { get => this[1]; set => this[1] = value; }
        /// <summary>
        /// Replaces the inherited handling only to record each index, so tests can assert the exact
        /// order of notifications.
        /// </summary>
        protected override void Changed(int AIndex) { Changes.Add(AIndex); }

        public class TJGridStylesClass : TcxStylesFactory
        {
            public static readonly TJGridStylesClass Instance = new();
            /// <summary>
            /// The handle records which type this factory produces, and CreateInstance returns a
            /// TJGridStyles for the given owner.
            /// </summary>
            public TJGridStylesClass() { FInstanceTypeHandle = typeof(TJGridStyles).TypeHandle; }
            public override object CreateInstance(MarshalByRefObject AOwner) { return new TJGridStyles(AOwner); }
        }
    }

    /// <summary>The grid's style sheet, whose styles are TJGridStyles.</summary>
    public class TJGridStyleSheet : TcxCustomStyleSheet
    {
        public TJGridStyleSheet(Component AOwner) : base(AOwner) { }
        public TJGridStyles Styles => (TJGridStyles)GetStyles();

        public class TJGridStyleSheetClass : StyleSheetClass
        {
            public static readonly TJGridStyleSheetClass Instance = new();
            public TJGridStyleSheetClass() { FInstanceTypeHandle = typeof(TJGridStyleSheet).TypeHandle; }
            /// <summary>
            /// Gives sheets of this class the TJGridStyles factory, so GetStyles on such a sheet
            /// returns a TJGridStyles.
            /// </summary>
            public override TcxCustomStyles.TcxCustomStylesFactory GetStylesClass() { return TJGridStyles.TJGridStylesClass.Instance; }
            public override object CreateInstance(Component AOwner) { return new TJGridStyleSheet(AOwner); }
        }
    }

    public class StylesTests
    {
        private static readonly TJGridStyleSheet.TJGridStyleSheetClass SheetClass = TJGridStyleSheet.TJGridStyleSheetClass.Instance;

        private static TcxStyle NewStyle(TcxStyleRepository Repo, TColor Color)
        {
            // Each style is created as an item of the repository, so Repo.Count counts it and
            // freeing the style removes it.
            TcxStyle S = (TcxStyle)Repo.CreateItem(TcxStyle.StyleFactory.StyleInstance);
            S.Color = Color;
            return S;
        }

        private static TJGridStyleSheet NewSheet(TcxStyleRepository Repo, string Caption)
        {
            // The repository creates the sheet through the given class, which makes it a
            // TJGridStyleSheet.
            TJGridStyleSheet Sheet = (TJGridStyleSheet)Repo.CreateStyleSheet(SheetClass);
            Sheet.Caption = Caption;
            return Sheet;
        }

        [Fact]
        public void Y1_RepositoryStylesInSlotsReportChangesAndLeaveWhenFreed()
        {
            TcxStyleRepository Repo = new(null);
            TcxStyle Red = NewStyle(Repo, TColor.clRed);
            Assert.Equal(TcxStyleValues.svColor, Red.AssignedValues);
            Assert.Equal((1, 0), (Repo.Count, Red.Index));

            TJGridStyles Grid = new(null);
            Grid.Header = Red;
            Red.TextColor = TColor.clBlue;
            // Resizing the bitmap in place, without assigning a new one, still marks svBitmap.
            Red.Bitmap.SetSize(6, 6);                                  // changed in place
            Assert.Equal(TcxStyleValues.svColor | TcxStyleValues.svTextColor | TcxStyleValues.svBitmap, Red.AssignedValues);
            Red.Bitmap.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, 6, 6));
            Red.Free();
            // Five notifications for slot 1: assigning the slot, the text colour, the resize, the
            // fill, and freeing the style.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, Grid.Changes);
            Assert.Null(Grid.Header);
            Assert.Equal(0, Repo.Count);
        }

        [Fact]
        public void CombineParamsWithStyle_EarlierStyleKeepsItsValues()
        {
            TcxStyleRepository Repo = new(null);
            TcxStyle First = NewStyle(Repo, TColor.clRed);
            TcxStyle Second = NewStyle(Repo, TColor.clBlue);
            Second.Font.Name = "Arial";
            TcxViewParams Params = default;
            // Merging starts with no values held. The first style supplies Color, and the result
            // is what has been filled in so far.
            TcxStyleValues Has = Styles.CombineParamsWithStyle(First, 0, ref Params);
            // Second adds its font, but its blue colour is skipped because svColor is already
            // held, so red stays.
            Has = Styles.CombineParamsWithStyle(Second, Has, ref Params);
            Assert.Equal(TcxStyleValues.svColor | TcxStyleValues.svFont, Has);
            Assert.Equal(TColor.clRed, Params.Color);
            Assert.Same(Second.Font, Params.Font);
        }

        [Fact]
        public void Y2_SheetsLinkCopyAndRegister()
        {
            TcxStyleRepository Repo = new(null);
            TJGridStyleSheet Sheet = NewSheet(Repo, "Blue");
            TcxStyle Red = NewStyle(Repo, TColor.clRed);
            Sheet.Styles.Header = Red;

            TJGridStyles Grid = new(null);
            // Linking the sheet reports slot 1, which the sheet fills. Changing Red then reports
            // slot 1 again.
            Grid.StyleSheet = Sheet;
            Red.Color = TColor.clBlue;
            Assert.Equal(new[] { 1, 1 }, Grid.Changes);
            // The base sheet class does not provide TJGridStyles, and the grid keeps its current
            // sheet.
            Grid.StyleSheet = Repo.CreateStyleSheet(TcxCustomStyleSheet.StyleSheetClass.Instance);
            // A sheet may not link to itself, so the link stays null.
            Sheet.Styles.StyleSheet = Sheet;
            Assert.Same(Sheet, Grid.StyleSheet);
            Assert.Null(Sheet.Styles.StyleSheet);

            TcxStyleRepository Repo2 = new(null);
            TJGridStyleSheet Copy = NewSheet(Repo2, "Copy");
            Copy.Styles.Content = NewStyle(Repo2, TColor.clGreen);
            // Copying into Copy first clears its existing Content slot, then creates in Repo2 a
            // new style holding Header's values, named by the callback. The green style stays in
            // Repo2, so Repo2 holds two.
            Styles.CreateStyleSheetStyles(Copy, Sheet, S => "Copied");
            Assert.Null(Copy.Styles.Content);
            Assert.NotSame(Red, Copy.Styles.Header);
            Assert.Equal((TColor.clBlue, "Copied", 2), (Copy.Styles.Header.Color, Copy.Styles.Header.get_Name(), Repo2.Count));

            TList Registered = new();
            TcxCustomStyleSheet.StyleSheetClass Base = TcxCustomStyleSheet.StyleSheetClass.Instance;
            Styles.RegisterStyleSheetClass(SheetClass);
            Styles.RegisterStyleSheetClass(Base);
            // Registering SheetClass a second time adds nothing, and the first order is kept.
            Styles.RegisterStyleSheetClass(SheetClass);
            Styles.GetRegisteredStyleSheetClasses(Registered);
            // The global registrations are removed again, after the list has been read, so other
            // tests see the prior state.
            Styles.UnregisterStyleSheetClass(SheetClass);
            Styles.UnregisterStyleSheetClass(Base);
            Assert.Equal(2, Registered.Count);
            Assert.Same(SheetClass, Registered[0]);
            Assert.Same(Base, Registered[1]);
        }

        [Fact]
        public void Y3_SheetsGoToAnIniFileAndComeBack()
        {
            string FileName = Path.GetTempFileName();
            File.Delete(FileName);
            TcxStyleRepository Repo = new(null);
            TJGridStyleSheet Blue = NewSheet(Repo, "Blue"), Warm = NewSheet(Repo, "Warm");
            // 0xFF0000 is 16711680 in decimal, the number written to the file.
            Blue.Styles.Content = NewStyle(Repo, (TColor)0xFF0000);
            Blue.Styles.Content.Font.Name = "Arial";
            Blue.Styles.Content.Font.Size = 12;
            Blue.Styles.Content.Font.Style = TFontStyles.fsBold | TFontStyles.fsItalic;
            Blue.Styles.Header = NewStyle(Repo, TColor.clDefault);
            Blue.Styles.Header.TextColor = TColor.clWhite;
            TBitmap Picture = new();
            Picture.SetSize(40, 20);
            Picture.Canvas.Brush.Color = TColor.clRed;
            // The rectangle covers the single pixel (3, 4), which is checked after loading.
            Picture.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(3, 4, 4, 5));
            Warm.Styles.Content = NewStyle(Repo, TColor.clYellow);
            Warm.Styles.Content.Bitmap = Picture;
            TList Sheets = new();
            Sheets.Add(Blue);
            Sheets.Add(Warm);
            Styles.SaveStyleSheetsToIniFile(FileName, Sheets);
            // Each style is one line in its sheet's section: colour, text colour, font name, size
            // and style letters. "default" stands for clDefault, and the Header line stops after
            // its text colour.
            Assert.Contains("[Blue]\nContent=16711680,default,Arial,12,[BI]\nHeader=default,16777215\n", File.ReadAllText(FileName));

            TcxStyleRepository Repo2 = new(null);
            TList Loaded = new();
            // The sheets are rebuilt in Repo2 as SheetClass sheets and returned in file order, so
            // Loaded[I] pairs with Sheets[I].
            Styles.LoadStyleSheetsFromIniFile(FileName, Repo2, SheetClass, null, null, Loaded);
            File.Delete(FileName);
            Assert.Equal(2, Loaded.Count);
            for (int I = 0; I < 2; I++)
            {
                TJGridStyleSheet Saved = (TJGridStyleSheet)Sheets[I], Back = (TJGridStyleSheet)Loaded[I];
                Assert.Equal(Saved.Caption, Back.Caption);
                foreach (Func<TJGridStyles, TcxStyle> Slot in new Func<TJGridStyles, TcxStyle>[] { S => S.Content, S => S.Header })
                {
                    TcxStyle A = Slot(Saved.Styles), B = Slot(Back.Styles);
                    Assert.Equal(A == null, B == null);
                    if (A == null) continue;
                    Assert.Equal((A.AssignedValues, A.Color, A.TextColor), (B.AssignedValues, B.Color, B.TextColor));
                    // Font fields are compared only when the saved style stores a font.
                    if (A.stored_Font())
                        Assert.Equal((A.Font.Name, A.Font.Size, A.Font.Style), (B.Font.Name, B.Font.Size, B.Font.Style));
                    Assert.Equal((A.Bitmap.Width, A.Bitmap.Height), (B.Bitmap.Width, B.Bitmap.Height));
                }
            }
            Assert.Equal(TColor.clRed, ((TJGridStyleSheet)Loaded[1]).Styles.Content.Bitmap.Canvas.get_Pixels(3, 4));
        }

        [Fact]
        public void ResetStylesAndSheetAssign_HandleEverySlot()
        {
            TcxStyleRepository Repo = new(null);
            TJGridStyleSheet Source = NewSheet(Repo, "Source"), Dest = NewSheet(Repo, "Dest");
            for (int I = 0; I < 4; I++)
                Source.Styles[I] = NewStyle(Repo, TColor.clRed);
            // Assign shares the same style objects instead of copying them, and ResetStyles on
            // Source then leaves Dest's four slots as they were.
            Dest.Assign(Source);
            Assert.Same(Source.Styles[3], Dest.Styles[3]);
            Source.Styles.ResetStyles();
            Assert.Equal(0, Source.Styles.Count);
            Assert.Equal(4, Dest.Styles.Count);
        }

        [Fact]
        public void StyleInTwoSlots_IsReportedForBothAndClearedFromBoth()
        {
            TcxStyleRepository Repo = new(null);
            TcxStyle Shared = NewStyle(Repo, TColor.clRed);
            TJGridStyles Grid = new(null);
            Grid.Content = Shared;
            Grid.Header = Shared;
            Grid.Content = null;
            Shared.Color = TColor.clBlue;
            Shared.Free();
            // The expected log is 0 and 1 for the two assignments, then 0 for clearing Content.
            // The colour change reports only 1, because only Header still holds the style, and
            // freeing the style reports 1 as it clears that slot.
            Assert.Equal(new[] { 0, 1, 0, 1, 1 }, Grid.Changes);
            Assert.Equal(0, Grid.Count);
        }

        [Fact]
        public void AssignedValues_FollowWhatIsSet()
        {
            TcxStyleRepository Repo = new(null);
            // clDefault does not count as an assigned colour, so the new style starts with no
            // values.
            TcxStyle Style = NewStyle(Repo, TColor.clDefault);
            Assert.Equal((TcxStyleValues)0, Style.AssignedValues);
            TBitmap Picture = new();
            Picture.SetSize(2, 2);
            Style.Bitmap = Picture;
            Style.TextColor = TColor.clRed;
            Assert.Equal(TcxStyleValues.svBitmap | TcxStyleValues.svTextColor, Style.AssignedValues);
            Style.RestoreDefaults();
            Assert.Equal((TcxStyleValues)0, Style.AssignedValues);
        }

        [Fact]
        public void SheetLinks_ThatWouldMakeALoop_AreRefused()
        {
            TcxStyleRepository Repo = new(null);
            TJGridStyleSheet A = NewSheet(Repo, "A"), B = NewSheet(Repo, "B");
            A.Styles.StyleSheet = B;
            // B linking back to A would close a loop, so B's link stays null.
            B.Styles.StyleSheet = A;
            Assert.Null(B.Styles.StyleSheet);
            // Freeing B clears A's link to it and leaves one sheet in the repository.
            B.Free();
            Assert.Null(A.Styles.StyleSheet);
            Assert.Equal(1, Repo.StyleSheetCount);
        }

        [Fact]
        public void SavingNothing_EmptiesTheFile()
        {
            string FileName = Path.GetTempFileName();
            File.WriteAllText(FileName, "[Old]\nContent=1,2\n");
            TcxStyleRepository Repo = new(null);
            TList Sheets = new();
            Sheets.Add(NewSheet(Repo, "Empty"));
            Styles.SaveStyleSheetsToIniFile(FileName, Sheets);
            // A sheet with no styles writes nothing. The old contents are removed as well, so the
            // file ends up empty.
            Assert.Equal("", File.ReadAllText(FileName));
            File.Delete(FileName);
        }
    }
}
