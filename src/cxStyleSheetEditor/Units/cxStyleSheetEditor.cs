/*
 * Keeps a process-wide list of preview factories, matched by style sheet class, and runs a modal
 * dialog that edits a style sheet. RegisterStyleSheetEditorPreview creates the shared list on
 * first use and skips duplicates. GetPreviewByStyleSheetClass returns the first factory whose
 * GetStyleSheetClass equals the requested class. ShowcxStyleSheetEditor loads the sheet into a new
 * form, shows it, and writes changes back only when the user confirms with OK. The static
 * constructor starts the list as null and passes Finalization, which frees and clears the list, to
 * a System runtime routine.
 */
namespace cxStyleSheetEditor.Units {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using cxStyles;
    
    public sealed class cxStyleSheetEditor {
        
        /// <summary>
        /// Null until the first registration and again after Finalization, so every method that
        /// reads it checks for null first.
        /// </summary>
        internal static TList FStyleSheetPreviews;
        
        /// <summary>
        /// Returns true only when both width and height are positive; a 0x16 or 16x0 bitmap gives
        /// false.
        /// </summary>
        internal static bool VerifyBitmap(TBitmap ABitmap) {
            int hasSize;
            if (ABitmap.Width > 0 && ABitmap.Height > 0) {
                hasSize = 1;
            }
            else {
                hasSize = 0;
            }
            bool isValid = !(hasSize == 0);
            return isValid;
        }
        
        /// <summary>
        /// Returns true only when the form closed with mrOk; any other modal result leaves
        /// AStyleSheet unchanged. AGetStyleName is used only when the changes are written back.
        /// </summary>
        public static bool ShowcxStyleSheetEditor(TcxCustomStyleSheet AStyleSheet, TcxStyleGetName AGetStyleName) {
            TfrmcxStyleSheetEditor form;
            bool Result;
            form = new TfrmcxStyleSheetEditor(null);
            try {
                // The form is filled from AStyleSheet and refreshed before it is shown, so the
                // dialog opens on the sheet's current styles.
                form.SetStyles(AStyleSheet);
                form.UpdateState();
                form.ShowModal();
                Result = (form.ModalResult == Borland.Vcl.Units.Controls.mrOk);
                if (Result) {
                    form.UpdateStyles(AStyleSheet, AGetStyleName);
                }
            }
            finally {
                // Runs in finally, so the form is released even if loading, showing or writing
                // back throws. UpdateStyles must therefore finish before this point.
                form.Free();
            }
            return Result;
        }
        
        /// <summary>
        /// Calling this twice with the same factory leaves a single entry, because IndexOf finds
        /// the existing one and Add is skipped.
        /// </summary>
        public static void RegisterStyleSheetEditorPreview(TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory APreviewClass) {
            if (FStyleSheetPreviews == null) {
                FStyleSheetPreviews = new TList();
            }
            if (FStyleSheetPreviews.IndexOf(APreviewClass) < 0) {
                FStyleSheetPreviews.Add(APreviewClass);
            }
        }
        
        /// <summary>
        /// Does nothing when no factory was ever registered or after Finalization.
        /// </summary>
        public static void UnregisterStyleSheetEditorPreview(TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory APreviewClass) {
            if (FStyleSheetPreviews != null) {
                FStyleSheetPreviews.Remove(APreviewClass);
            }
        }
        
        /// <summary>
        /// Searches in registration order and returns null when the list is absent, empty or holds
        /// no factory for AStyleSheetClass.
        /// </summary>
        public static TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory GetPreviewByStyleSheetClass(TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass) {
            int index;
            int limit;
            TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory Result;
            Result = null;
            if (FStyleSheetPreviews != null) {
                index = 0;
                // With three factories, limit becomes 2 and then 3, so index runs 0, 1 and 2, and
                // the loop stops on reaching 3. An empty list gives limit -1, so the loop is
                // skipped.
                limit = (FStyleSheetPreviews.Count - 1);
                if (limit >= index) {
                    limit = (limit + 1);
                    do {
                        if (object.Equals((FStyleSheetPreviews.get_Items(index) as TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory).GetStyleSheetClass(), AStyleSheetClass)) {
                            Result = (FStyleSheetPreviews.get_Items(index) as TcxStyleSheetEditorPreview.StyleSheetEditorPreviewFactory);
                            break;
                        }
                        index = (index + 1);
                    }
                    while (!(index == limit));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Setting the field back to null makes later lookups find nothing, and the next
        /// registration builds a fresh list.
        /// </summary>
        public static void Finalization() {
            FStyleSheetPreviews?.Free();
            FStyleSheetPreviews = null;
        }
        
        public static void Startup() {
        }
        static cxStyleSheetEditor() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyleSheetEditor).TypeHandle);
            FStyleSheetPreviews = null;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtDlgs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // Finalization is wrapped as a _FinalizeHandler before it is passed to the runtime
            // routine.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            Startup();
        }
    }
}
