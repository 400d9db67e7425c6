/*
 * Builds a style repository holding one list style sheet whose Rows style is navy, then opens the
 * style sheet editor with a scripted user installed in Forms.User. The script answers a colour
 * dialog with teal and OK. Any other form it receives is treated as the editor: it selects the
 * first style, clicks the colour button, then clicks OK. The hook is cleared once the editor
 * returns, and the accepted flag and final Rows colour are printed.
 */
using System;
using Borland.Vcl;
using cxStyles;
using cxStyleSheetEditor;

namespace Example
{
    internal static class EditorExample
    {
        /// <summary>Opens the style sheet editor headless on a sheet with one navy style; the user picks teal for it
        /// through the colour button and presses OK.</summary>
        internal static void Run()
        {
            TcxStyleRepository Repository = new TcxStyleRepository(null);
            TcxCustomStyleSheet Sheet = Repository.CreateStyleSheet(StylesExample.TListStyleSheet.TListStyleSheetClass.Instance);
            TcxStyle Style = (TcxStyle)Repository.CreateItem(TcxStyle.StyleFactory.StyleInstance);
            Style.Color = TColor.clNavy;
            ((StylesExample.TListStyles)Sheet.GetStyles()).Rows = Style;

            Borland.Vcl.Units.Forms.User = Sender =>
            {
                // Colour dialogs are told apart by type; every other form passed to the hook is
                // cast to the editor form, so the cast fails for any third kind of form.
                if (Sender is TColorDialog Dialog)
                {
                    Dialog.Color = TColor.clTeal;
                    Dialog.ModalResult = Borland.Vcl.Units.Controls.mrOk;
                    return;
                }
                TfrmcxStyleSheetEditor Form = (TfrmcxStyleSheetEditor)Sender;
                Form.lbStyles.set_Selected(0, true);
                // Setting the selection alone raises no click, so Click is fired to run the list's
                // handling as a real click would.
                Form.lbStyles.Click();
                Form.btnColor1.Click();
                Form.btnOK.Click();
            };
            bool Accepted = cxStyleSheetEditor.Units.cxStyleSheetEditor.ShowcxStyleSheetEditor(Sheet, null);
            // Cleared so that forms shown later in the process are not driven by this script.
            Borland.Vcl.Units.Forms.User = null;
            Console.WriteLine($"Editor: accepted={Accepted}, Rows colour={Style.Color}");
            Repository.Free();
        }
    }
}
