/*
 * Drives the style sheet editor dialog from start to finish for TK_Sheet, a sheet whose styles
 * have two slots, Content and Header, and checks what the editor writes back to the sheet; a last
 * test loads a text form file. The Forms.User hook receives the modal forms the editor shows. The
 * tests answer colour, font and picture dialogs in it, and click buttons or post mouse messages on
 * the editor form. Each test resets the hook to null in finally, so no later test meets it.
 * NewSheet builds a repository holding one red Header style and leaves Content empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using Borland.Vcl;
using cxContainer;
using cxLookAndFeels;
using cxStyles;
using cxStyleSheetEditor;
using Xunit;
using Editor = cxStyleSheetEditor.Units.cxStyleSheetEditor;

namespace Library.Tests
{
    /// <summary>The styles a grid would hand to the editor: two style slots.</summary>
    public class TK_Styles : TcxStyles
    {
        public TK_Styles(MarshalByRefObject AOwner) : base(AOwner) { }
        /// <summary>
        /// Slot 0 of the style list; Header is slot 1, and the editor lists Content first.
        /// </summary>
        public TcxStyle Content { get => this[0]; set => this[0] = value; }
        public TcxStyle Header { get => this[1]; set => this[1] = value; }

        public class TK_StylesFactory : TcxStylesFactory
        {
            public static readonly TK_StylesFactory Instance = new TK_StylesFactory();
            /// <summary>
            /// Records TK_Styles as the type this factory makes; CreateInstance returns one for the
            /// given owner.
            /// </summary>
            public TK_StylesFactory() { FInstanceTypeHandle = typeof(TK_Styles).TypeHandle; }
            public override object CreateInstance(MarshalByRefObject AOwner) { return new TK_Styles(AOwner); }
        }
    }

    public class TK_Sheet : TcxCustomStyleSheet
    {
        public TK_Sheet(Component AOwner) : base(AOwner) { }
        /// <summary>
        /// The cast holds because the sheet class supplies TK_StylesFactory, which creates
        /// TK_Styles.
        /// </summary>
        public TK_Styles Styles { get => (TK_Styles)GetStyles(); set => SetStyles(value); }

        public class TK_SheetClass : StyleSheetClass
        {
            public static readonly TK_SheetClass Instance = new TK_SheetClass();
            public TK_SheetClass() { FInstanceTypeHandle = typeof(TK_Sheet).TypeHandle; }
            /// <summary>
            /// Links the sheet class to its styles factory, so every TK_Sheet gets a TK_Styles.
            /// </summary>
            public override TcxCustomStyles.TcxCustomStylesFactory GetStylesClass() { return TK_Styles.TK_StylesFactory.Instance; }
            public override object CreateInstance(Component AOwner) { return new TK_Sheet(AOwner); }
        }
    }

    /// <summary>A preview for TK_Sheet: a panel that remembers the sheet it shows.</summary>
    public class TK_Preview : TcxStyleSheetEditorPreview
    {
        /// <summary>
        /// Static, so a test can see which sheet the editor handed to the preview; it keeps the
        /// last value across tests.
        /// </summary>
        public static TcxCustomStyleSheet Shown;
        private readonly TPanel FPanel;
        /// <summary>
        /// The panel is the control the editor embeds in its preview area.
        /// </summary>
        public TK_Preview(Component AOwner) : base(AOwner) { FPanel = new TPanel(AOwner); }
        public override TWinControl Control() { return FPanel; }
        public override void SetStyleSheet(TcxCustomStyleSheet AStyleSheet) { Shown = AStyleSheet; }

        public class TK_PreviewFactory : StyleSheetEditorPreviewFactory
        {
            public static readonly new TK_PreviewFactory Instance = new TK_PreviewFactory();
            public TK_PreviewFactory() { FInstanceTypeHandle = typeof(TK_Preview).TypeHandle; }
            /// <summary>
            /// Ties this preview to TK_Sheet, which is how GetPreviewByStyleSheetClass finds it.
            /// </summary>
            public override TcxCustomStyleSheet.StyleSheetClass GetStyleSheetClass() { return TK_Sheet.TK_SheetClass.Instance; }
        }
    }

    /// <summary>The root of the form file, with fields named like its components.</summary>
    public class TK_Module : Component
    {
        /// <summary>
        /// Field names match the object names in ModuleText, and reading the text fills them.
        /// </summary>
        public TcxStyleRepository Repository;
        public TK_Sheet Sheet;
        public TcxStyleController Controller;
        public TcxLookAndFeelController LookAndFeel;
    }

    public class EditorTests
    {
        private static TK_Sheet NewSheet(out TcxStyleRepository Repository)
        {
            Repository = new TcxStyleRepository(null);
            // The repository creates the sheet, so Sheet.StyleRepository is this repository.
            TK_Sheet Sheet = (TK_Sheet)Repository.CreateStyleSheet(TK_Sheet.TK_SheetClass.Instance);
            // The only style in the repository, so Count is 1 before any edit.
            TcxStyle Header = (TcxStyle)Repository.CreateItem(TcxStyle.StyleFactory.StyleInstance);
            Header.Color = TColor.clRed;
            Sheet.Styles.Header = Header;
            return Sheet;
        }

        /// <summary>Runs the editor with a user who selects the Content style (the first, sorted), picks blue through
        /// the colour button and presses the given button.</summary>
        private static bool EditContent(TK_Sheet Sheet, Func<TfrmcxStyleSheetEditor, TButton> Press, Action<TfrmcxStyleSheetEditor> Check = null)
        {
            // The editor form opens modally; this hook receives it and every dialog it opens in
            // turn.
            Borland.Vcl.Units.Forms.User = Sender =>
            {
                // Colour dialogs answer blue with OK without showing.
                if (Sender is TColorDialog Dialog) { Dialog.Color = TColor.clBlue; Dialog.ModalResult = Borland.Vcl.Units.Controls.mrOk; return; }
                TfrmcxStyleSheetEditor Form = (TfrmcxStyleSheetEditor)Sender;
                Check?.Invoke(Form);
                // Row 0 is selected and the list clicked, so the editor loads that style before
                // the colour button is pressed.
                Form.lbStyles.set_Selected(0, true);
                Form.lbStyles.ItemIndex = 0;
                Form.lbStyles.Click();
                Form.btnColor1.Click();
                Press(Form).Click();
            };
            // The callback names any style the editor creates "K_NewStyle".
            try { return Editor.ShowcxStyleSheetEditor(Sheet, Style => "K_NewStyle"); }
            finally { Borland.Vcl.Units.Forms.User = null; }
        }

        /// <summary>A left click at a control's place, delivered as the host does to the window under the point.</summary>
        private static void ClickAt(TControl Control, int X, int Y, int Keys = 0)
        {
            TPoint P = Control.ClientToScreen(Borland.Vcl.Units.Types.Point(X, Y));
            // Finds the window at that screen point, so the click lands on whatever child window
            // is really there, as a real click would.
            IntPtr Wnd = Borland.Vcl.Units.Windows.WindowFromPoint(P);
            Borland.Vcl.Units.Windows.ScreenToClient(Wnd, ref P);
            // Keys adds modifier flags such as MK_CONTROL to both messages.
            Borland.Vcl.Units.Windows.PostMessage(Wnd, Borland.Vcl.Units.Messages.WM_LBUTTONDOWN, (IntPtr)(Borland.Vcl.Units.Windows.MK_LBUTTON | Keys), Borland.Vcl.Units.Windows.MakeLParam(P.X, P.Y));
            Borland.Vcl.Units.Windows.PostMessage(Wnd, Borland.Vcl.Units.Messages.WM_LBUTTONUP, (IntPtr)Keys, Borland.Vcl.Units.Windows.MakeLParam(P.X, P.Y));
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
        }

        [Fact]
        public void E1_EditorDrivenByMouseColoursTheSelectedStylesAndOkCopiesThemBack()
        {
            TK_Sheet Sheet = NewSheet(out TcxStyleRepository Repository);
            int ColorDialogs = 0;
            Borland.Vcl.Units.Forms.User = Sender =>
            {
                if (Sender is TColorDialog Dialog) { ColorDialogs++; Dialog.Color = TColor.clBlue; Dialog.ModalResult = Borland.Vcl.Units.Controls.mrOk; return; }
                TfrmcxStyleSheetEditor Form = (TfrmcxStyleSheetEditor)Sender;
                // No preview is registered for TK_Sheet here, so the preview panel stays hidden.
                Assert.False(Form.pnlPreview.Visible);
                Assert.Equal(TColor.clBtnFace, Form.pnlStylesButtons.Color);
                foreach (TButton Button in new[] { Form.btnOK, Form.bntCancel })
                {
                    // Each button's bottom-right corner must lie inside the form's client area, so
                    // no button is cut off.
                    TPoint Corner = Form.ScreenToClient(Button.ClientToScreen(Borland.Vcl.Units.Types.Point(Button.Width, Button.Height)));
                    Assert.True(Corner.X <= Form.ClientWidth && Corner.Y <= Form.ClientHeight);
                }
                ClickAt(Form.btnColor1, 10, 10);                                               // disabled: no row yet
                ClickAt(Form.lbStyles, 4, 4);                                                  // Content
                // Control-click adds Header to the selection, so the colour then applies to both
                // rows.
                ClickAt(Form.lbStyles, 4, Form.lbStyles.ItemHeight + 4, Borland.Vcl.Units.Windows.MK_CONTROL);   // and Header
                ClickAt(Form.btnColor1, 10, 10);
                ClickAt(Form.cbFont, 4, 8);
                ClickAt(Form.btnOK, 10, 10);
            };
            try { Assert.True(Editor.ShowcxStyleSheetEditor(Sheet, Style => "K_NewStyle")); }
            finally { Borland.Vcl.Units.Forms.User = null; }
            // The first colour click, with no row selected, opened no dialog, so only one opened.
            Assert.Equal(1, ColorDialogs);
            // Content had no style, so the editor created one and named it through the callback;
            // the repository then holds two.
            Assert.Equal("K_NewStyle", Sheet.Styles.Content.get_Name());
            Assert.Equal(2, Repository.Count);
            foreach (TcxStyle Style in new[] { Sheet.Styles.Content, Sheet.Styles.Header })
            {
                Assert.Equal(TColor.clBlue, Style.Color);
                Assert.Equal(TcxStyleValues.svColor | TcxStyleValues.svFont | TcxStyleValues.svTextColor, Style.AssignedValues);
            }
        }

        [Fact]
        public void CancelLeavesTheSheetAlone()
        {
            TK_Sheet Sheet = NewSheet(out TcxStyleRepository Repository);
            // Cancel makes the editor return false and write nothing back: Content stays empty and
            // no style is added.
            Assert.False(EditContent(Sheet, Form => Form.bntCancel));
            Assert.Null(Sheet.Styles.Content);
            Assert.Equal(1, Repository.Count);
        }

        [Fact]
        public void CheckBoxesFollowTheSelectionAndClearValues()
        {
            TK_Sheet Sheet = NewSheet(out _);
            // Gives Content a style without a colour, so the two rows differ in colour state.
            Sheet.Styles.Content = (TcxStyle)Sheet.StyleRepository.CreateItem(TcxStyle.StyleFactory.StyleInstance);
            Borland.Vcl.Units.Forms.User = Sender =>
            {
                TfrmcxStyleSheetEditor Form = (TfrmcxStyleSheetEditor)Sender;
                // With nothing selected the check boxes are disabled.
                Assert.False(Form.cbColor.Enabled);
                Form.lbStyles.set_Selected(0, true);
                Form.lbStyles.set_Selected(1, true);
                Form.lbStyles.Click();
                Assert.Equal(TCheckBoxState.cbGrayed, Form.cbColor.State);   // Header has a colour, Content none
                Assert.Equal(TCheckBoxState.cbUnchecked, Form.cbFont.State);
                Form.cbColor.State = TCheckBoxState.cbUnchecked;           // a click that clears the colour of both
                Assert.Equal(TCheckBoxState.cbUnchecked, Form.cbColor.State);
                Form.btnOK.Click();
            };
            try { Assert.True(Editor.ShowcxStyleSheetEditor(Sheet, null)); }
            finally { Borland.Vcl.Units.Forms.User = null; }
            // After OK, Header no longer has svColor among its assigned values.
            Assert.Equal((TcxStyleValues)0, Sheet.Styles.Header.AssignedValues & TcxStyleValues.svColor);
        }

        [Fact]
        public void FontAndBitmapButtonsFillTheSelectedStyle()
        {
            // A 3×2 bitmap is written to a temp file for the picture dialog to return.
            string FileName = Path.Combine(Path.GetTempPath(), "k_editor_picture.bmp");
            TBitmap Picture = new TBitmap();
            Picture.SetSize(3, 2);
            TMemoryStream Stream = new TMemoryStream();
            Picture.SaveToStream(Stream);
            // Copies only the Size bytes the stream has written from its memory buffer.
            File.WriteAllBytes(FileName, Stream.Memory.AsSpan(0, (int)Stream.Size).ToArray());
            TK_Sheet Sheet = NewSheet(out _);
            Borland.Vcl.Units.Forms.User = Sender =>
            {
                switch (Sender)
                {
                    case TFontDialog Dialog:
                        // The editor is expected to store size 20 as the font and green as the
                        // text colour.
                        Dialog.Font.Size = 20;
                        Dialog.Font.Color = TColor.clGreen;
                        Dialog.ModalResult = Borland.Vcl.Units.Controls.mrOk;
                        break;
                    case TOpenPictureDialog Dialog:
                        Dialog.FileName = FileName;
                        Dialog.ModalResult = Borland.Vcl.Units.Controls.mrOk;
                        break;
                    case TfrmcxStyleSheetEditor Form:
                        Form.lbStyles.set_Selected(1, true);               // Header
                        Form.lbStyles.Click();
                        Form.btnFont1.Click();
                        Form.btnBitmap.Click();
                        // Filling font and bitmap checks both boxes.
                        Assert.Equal(TCheckBoxState.cbChecked, Form.cbFont.State);
                        Assert.Equal(TCheckBoxState.cbChecked, Form.cbBitmap.State);
                        Form.btnOK.Click();
                        break;
                }
            };
            try { Assert.True(Editor.ShowcxStyleSheetEditor(Sheet, null)); }
            finally { Borland.Vcl.Units.Forms.User = null; File.Delete(FileName); }
            TcxStyle Header = Sheet.Styles.Header;
            Assert.Equal(20, Header.Font.Size);
            Assert.Equal(TColor.clGreen, Header.TextColor);
            Assert.Equal(3, Header.Bitmap.Width);
            // svColor comes from the red colour that NewSheet set.
            Assert.Equal(TcxStyleValues.svColor | TcxStyleValues.svFont | TcxStyleValues.svTextColor | TcxStyleValues.svBitmap, Header.AssignedValues);
            // Only the selected Header changed; Content stays empty.
            Assert.Null(Sheet.Styles.Content);
        }

        [Fact]
        public void RegisteredPreviewIsFoundForItsSheetClass()
        {
            // The registry is global, so the preview is registered only for this test and
            // unregistered in finally.
            Editor.RegisterStyleSheetEditorPreview(TK_Preview.TK_PreviewFactory.Instance);
            try
            {
                Assert.Same(TK_Preview.TK_PreviewFactory.Instance, Editor.GetPreviewByStyleSheetClass(TK_Sheet.TK_SheetClass.Instance));
                // The base sheet class has no preview registered.
                Assert.Null(Editor.GetPreviewByStyleSheetClass(TcxCustomStyleSheet.StyleSheetClass.Instance));
                TK_Sheet Sheet = NewSheet(out _);
                Assert.True(EditContent(Sheet, Form => Form.btnOK, Form =>
                {
                    Assert.True(Form.pnlPreview.Visible);
                    Assert.Equal(1, Form.pnlPreviewClient.ControlCount);
                    // The preview's panel fills the client area of the preview host.
                    Assert.Equal(Form.pnlPreviewClient.ClientRect, Form.pnlPreviewClient.get_Controls(0).BoundsRect);
                    Assert.IsType<TK_Sheet>(TK_Preview.Shown);   // the editor's copy of the sheet
                    Assert.NotSame(Sheet, TK_Preview.Shown);
                }));
            }
            finally { Editor.UnregisterStyleSheetEditorPreview(TK_Preview.TK_PreviewFactory.Instance); }
        }

        /// <summary>
        /// Two styles and a sheet inside a repository, plus a style controller and a look and feel
        /// controller; F1 checks each value after reading.
        /// </summary>
        private const string ModuleText = @"
object Module1: TK_Module
  object Repository: TcxStyleRepository
    Left = 440
    Top = 8
    object StyleRed: TcxStyle
      AssignedValues = [svColor, svFont]
      Color = clRed
      Font.Style = [fsBold]
    end
    object StyleArial: TcxStyle
      Font.Height = -13
      Font.Name = 'Arial'
      TextColor = $00800000
    end
    object Sheet: TK_Sheet
      Caption = 'Deep sea'
      Styles.Content = StyleRed
      Styles.Header = StyleArial
      BuiltIn = True
    end
  end
  object Controller: TcxStyleController
    Left = 472
    Top = 8
    Style.Edges = []
    Style.Font.Name = 'Arial'
    Style.IsFontAssigned = True
  end
  object LookAndFeel: TcxLookAndFeelController
    Kind = lfFlat
    NativeStyle = False
  end
end";

        [Fact]
        public void F1_TextFormFileLoadsStylesSheetAndControllers()
        {
            using TK_Module Module = new TK_Module();
            // Reads the text into the existing module, creating the components and setting the
            // same-named fields.
            TTextFormReader.ReadComponent(ModuleText, Module);
            Assert.Equal(2, Module.Repository.Count);
            TcxStyle Red = (TcxStyle)Module.Repository[0], Arial = (TcxStyle)Module.Repository[1];
            Assert.Equal("StyleRed", Red.get_Name());
            Assert.Equal(TColor.clRed, Red.Color);
            Assert.Equal(TcxStyleValues.svColor | TcxStyleValues.svFont, Red.AssignedValues);
            Assert.Equal(TFontStyles.fsBold, Red.Font.Style);
            Assert.Equal(-13, Arial.Font.Height);
            Assert.Equal("Arial", Arial.Font.Name);
            Assert.Equal(TColor.clNavy, Arial.TextColor);
            // Arial has no AssignedValues line, yet font and text colour count as assigned because
            // they were set.
            Assert.Equal(TcxStyleValues.svFont | TcxStyleValues.svTextColor, Arial.AssignedValues);
            Assert.Same(Module.Repository, Module.Sheet.StyleRepository);
            Assert.Same(Red, Module.Sheet.Styles.Content);
            Assert.Same(Arial, Module.Sheet.Styles.Header);
            Assert.True(Module.Sheet.BuiltIn);
            Assert.Equal("Deep sea", Module.Sheet.Caption);
            // Styles nested in the repository are owned by the root module, not by the repository.
            Assert.Same(Module, TComponentHelper.get_Owner(Red));
            Assert.Equal("Arial", Module.Controller.Style.Font.Name);
            Assert.Equal((cxGraphics.TcxBorders)0, Module.Controller.Style.Edges);
            // Font counts as assigned in the controller's style through IsFontAssigned = True.
            Assert.NotEqual((TcxContainerStyleValues)0, Module.Controller.Style.AssignedValues & TcxContainerStyleValues.svFont);
            Assert.Equal(TcxLookAndFeelKind.lfFlat, Module.LookAndFeel.Kind);
            Assert.False(Module.LookAndFeel.NativeStyle);
            // Loading has finished: the sheet no longer carries csLoading.
            Assert.Equal((TComponentState)0, TComponentHelper.get_ComponentState(Module.Sheet) & TComponentState.csLoading);
        }
    }
}
