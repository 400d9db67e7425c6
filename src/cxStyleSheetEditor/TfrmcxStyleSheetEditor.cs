/*
 * Edits a private copy of a style sheet. SetStyles creates an empty sheet of the same class, fills
 * each TcxStyle-typed property with a fresh copy, and lists the property names in lbStyles.
 * FStyleList holds those copies at matching indices, and every handler relies on that pairing.
 * Buttons and check boxes act on all selected items and then call UpdateState, which re-derives
 * enabled states and check box states while FStateUpdating keeps cbClick from reacting. Font
 * changes recreate the list box window so that owner-drawn item heights are measured again.
 * UpdateStyles later builds the edited styles into a target sheet.
 */
using System;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using cxClasses;
using cxContainer;
using Borland.Delphi.Units;
using cxGraphics;
using cxStyles;

namespace cxStyleSheetEditor
{
	[Borland.Delphi.TUnitName("cxStyleSheetEditor")]
	public partial class TfrmcxStyleSheetEditor : TForm
	{

		#region Controls and fields

		public TPanel pnlBottom;
		public TPanel pnlButtons;
		public TButton btnOK;
		public TButton bntCancel;
		public TFontDialog FontDialog;
		public TColorDialog ColorDialog;
		public TPanel pnlClient;
		public TBevel Bevel;
		public TPanel pnlStyles;
		public TPanel pnlStylesCaption;
		public TPanel pnlStylesButtons;
		public TPanel pnlStylesClient;
		public TListBox lbStyles;
		public TPanel pnlPreview;
		public TPanel pnlPreviewCaption;
		public TPanel pnlPreviewClient;
		public TCheckBox cbColor;
		public TButton btnBitmap;
		public TButton btnColor1;
		public TButton btnFont1;
		public TCheckBox cbFont;
		public TCheckBox cbBitmap;

		/// <summary>
		/// Has no canvas until drawing starts. lbStylesDrawItem points it at the list box canvas so
		/// that a bitmap can fill an item.
		/// </summary>
		internal TcxCanvas FCanvas;
		internal TcxStyleSheetEditorPreview FPreview;
		/// <summary>
		/// True while UpdateState runs, so check box State changes made from code are not treated
		/// as user edits.
		/// </summary>
		internal bool FStateUpdating;
		/// <summary>
		/// Entry i is the TcxStyle copy for list box item i. The two are appended together in
		/// SetStyles.
		/// </summary>
		internal TList FStyleList;
		/// <summary>
		/// The edited copy of the sheet. The form creates it in SetStyles and frees it in Destroy.
		/// </summary>
		internal TcxCustomStyleSheet FStyleSheet;
		#endregion 

		#region lbStylesClick

		public void lbStylesClick(object Sender)
		{
			UpdateState();
		}

		#endregion 
		#region lbStylesMeasureItem

		/// <summary>
		/// Only styles with a font assigned are measured, and the rest keep the default height. The
		/// index check skips items that have no style yet. Height is the item text's height in that
		/// font plus 2 pixels of padding.
		/// </summary>
		public void lbStylesMeasureItem(TWinControl Control, int Index, ref int Height)
		{
			if (Index < FStyleList.Count && ((FStyleList[Index] as TcxStyle).AssignedValues & cxStyles.TcxStyleValues.svFont) != 0)
			{
				TcxCanvas LCanvas = new TcxCanvas(lbStyles.Canvas);
				try
				{
					LCanvas.Font.Assign((FStyleList[Index] as TcxStyle).Font);
					Height = LCanvas.TextHeight(lbStyles.Items[Index]) + 2;
				}
				finally { LCanvas.Free(); }
			}
		}

		#endregion 
		#region lbStylesDrawItem

		/// <summary>
		/// A selected item keeps the highlight brush and highlight text color. An unselected item
		/// shows the style's color or bitmap. When no bitmap is assigned, FillRect paints with
		/// whatever brush the color step left.
		/// </summary>
		public void lbStylesDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			TcxStyle LStyle;
			bool LSelected = (State & Borland.Vcl.TOwnerDrawState.odSelected) != 0;
			LStyle = FStyleList[Index] as TcxStyle;
			if (!LSelected && (LStyle.AssignedValues & cxStyles.TcxStyleValues.svColor) != 0)
			{
				lbStyles.Canvas.Brush.Color = LStyle.Color;
			}
			if (!LSelected && (LStyle.AssignedValues & cxStyles.TcxStyleValues.svBitmap) != 0)
			{
				FCanvas.Canvas = lbStyles.Canvas;
				FCanvas.FillRect(Rect, LStyle.Bitmap, false);
			}
			else {
					lbStyles.Canvas.FillRect(Rect);
				}
			// Lets the text flags follow the form's right-to-left setting.
			int LFlags = DrawTextBiDiModeFlags(Borland.Vcl.Units.Windows.DT_NOPREFIX | Borland.Vcl.Units.Windows.DT_SINGLELINE | Borland.Vcl.Units.Windows.DT_VCENTER);
			Rect.Left = Rect.Left + 2;
			Borland.Vcl.TColor LFontColor;
			string LText = lbStyles.Items[Index];
			if ((LStyle.AssignedValues & cxStyles.TcxStyleValues.svFont) != 0)
			{
				LFontColor = lbStyles.Canvas.Font.Color;
				lbStyles.Canvas.Font.Assign(LStyle.Font);
				lbStyles.Canvas.Font.Color = LFontColor;
			}
			if (((LStyle.AssignedValues & cxStyles.TcxStyleValues.svTextColor) != 0) && !LSelected)
			{
				lbStyles.Canvas.Font.Color = LStyle.TextColor;
			}
			// A clear brush stops DrawText from painting over the background just drawn. Solid is
			// restored for the next item.
			lbStyles.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
			Borland.Vcl.Units.Windows.DrawText(lbStyles.Canvas.Handle, LText, LText?.Length ?? 0, ref Rect, (uint)(LFlags));
			lbStyles.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
		}

		#endregion 
		#region cbClick

		/// <summary>
		/// Returns at once while UpdateState is setting check states. The font check box changes
		/// item heights and needs a full recreate, while the others only need a repaint. The
		/// finally block refreshes even if applying the value throws.
		/// </summary>
		public void cbClick(object Sender)
		{
			if (!FStateUpdating)
			{
				try
				{
					SetSelectedStylesAssignValue(Sender as TCheckBox);
				}
				finally {
					if (object.Equals(Sender, cbFont))
					{
						RecreateListBox(lbStyles);
					}
					else {
							lbStyles.Invalidate();
						}
					UpdateState();
				}
			}
		}

		#endregion 
		#region btnColor1Click

		public void btnColor1Click(object Sender)
		{
			// The dialog starts from the first selected style, but its result is applied to every
			// selected style.
			ColorDialog.Color = GetFirstSelectedStyle().Color;
			if (ColorDialog.Execute())
			{
				try
				{
					int I;
					int LLast = lbStyles.Items.Count - 1;
					I = 0;
					for (; ((LLast >= I)); I += 1)
					{
						if (lbStyles.get_Selected(I))
						{
							(FStyleList[I] as TcxStyle).Color = ColorDialog.Color;
						}
					}
				}
				finally {
						lbStyles.Invalidate();
						UpdateState();
					}
			}
		}

		#endregion 
		#region btnFont1Click

		public void btnFont1Click(object Sender)
		{
			// UpdateState disables this button when nothing is selected, so a user click does not
			// reach here with a null style. The dialog shows the style's TextColor as the font
			// color, and the loop splits the result back into Font and TextColor.
			TcxStyle AStyle = GetFirstSelectedStyle();
			FontDialog.Font.Assign(AStyle.Font);
			FontDialog.Font.Color = AStyle.TextColor;
			if (FontDialog.Execute())
			{
				try
				{
					int I;
					int LLast = lbStyles.Items.Count - 1;
					I = 0;
					for (; ((LLast >= I)); I += 1)
					{
						if (lbStyles.get_Selected(I))
						{
							(FStyleList[I] as TcxStyle).Font.Assign(FontDialog.Font);
							(FStyleList[I] as TcxStyle).TextColor = FontDialog.Font.Color;
						}
					}
				}
				finally {
						// A new font can change item heights, so the window is recreated instead
						// of only repainted.
						RecreateListBox(lbStyles);
						UpdateState();
					}
			}
		}

		#endregion 
		#region btnBitmapClick

		public void btnBitmapClick(object Sender)
		{
			// The dialog has no owner and is freed in the outer finally, even if loading a file
			// throws.
			TOpenPictureDialog LDialog = new TOpenPictureDialog(null);
			try
			{
				// Alternating description and pattern pairs separated by "|", with the combined
				// "All" entry first.
				LDialog.Filter = "All (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff|" + "Bitmaps (*.bmp)|*.bmp|" + "JPEG Images (*.jpg)|*.jpg|" + "JPEG Images (*.jpeg)|*.jpeg|" + "GIF Images (*.gif)|*.gif|" + "PNG Images (*.png)|*.png|" + "TIFF Images (*.tif)|*.tif|" + "TIFF Images (*.tiff)|*.tiff";
				LDialog.Options = Borland.Vcl.TOpenOptions.ofHideReadOnly | Borland.Vcl.TOpenOptions.ofFileMustExist | Borland.Vcl.TOpenOptions.ofEnableSizing;
				LDialog.FileName = "";
				if (LDialog.Execute())
				{
					try
					{
						int I;
						int LLast = lbStyles.Items.Count - 1;
						I = 0;
						for (; ((LLast >= I)); I += 1)
						{
							// Each selected style loads the file into its own bitmap.
							if (lbStyles.get_Selected(I))
							{
								(FStyleList[I] as TcxStyle).Bitmap.LoadFromFile(LDialog.FileName);
							}
						}
					}
					finally {
							lbStyles.Invalidate();
							UpdateState();
						}
				}
			}
			finally {
					LDialog.Free();
				}
		}

		#endregion 
		#region GetCheckBoxStyleValue

		/// <summary>
		/// Any check box that is not cbBitmap or cbColor, cbFont included, maps to svFont.
		/// </summary>
		internal cxStyles.TcxStyleValue GetCheckBoxStyleValue(TCheckBox ACheckBox)
		{
			cxStyles.TcxStyleValue Result;
			if (object.Equals(ACheckBox, cbBitmap))
			{
				Result = cxStyles.TcxStyleValue.svBitmap;
			}
			else if (object.Equals(ACheckBox, cbColor))
			{
				Result = cxStyles.TcxStyleValue.svColor;
			}
			else {
					Result = cxStyles.TcxStyleValue.svFont;
				}
				return Result;
		}

		#endregion 
		#region GetFirstSelectedStyle

		/// <summary>
		/// Returns the style for the lowest selected index, or null when the list is empty or
		/// nothing is selected.
		/// </summary>
		internal cxStyles.TcxStyle GetFirstSelectedStyle()
		{
			cxStyles.TcxStyle Result = null;
			int LStop = lbStyles.Items.Count - 1, I = 0;
			if (LStop >= I) {
				LStop++;
				do {
					if (lbStyles.get_Selected(I))
					{
						Result = FStyleList[I] as TcxStyle;
						break;
					}
				} while(++I != LStop);
			}
			return Result;
		}

		#endregion 
		#region RecreateListBox

		/// <summary>
		/// Recreating the window drops the selection and makes the list measure its items again.
		/// Selected indices are therefore saved first, boxed as IntPtr because TList stores
		/// pointers, and selected again afterwards.
		/// </summary>
		internal void RecreateListBox(TListBox AListBox)
		{
			TList LSelected = new TList();
			try
			{
				int LItemStop = AListBox.Items.Count - 1, I = 0;
				if (LItemStop >= I) {
					LItemStop++;
					do {
						if (AListBox.get_Selected(I))
						{
							LSelected.Add((System.IntPtr)I);
						}
					} while(++I != LItemStop);
				}
				cxControls.Units.cxControls.RecreateControlWnd(AListBox);
				int LSelectedStop = LSelected.Count - 1, J = 0;
				if (LSelectedStop >= J) {
					LSelectedStop++;
					do {
						AListBox.set_Selected((int)(System.IntPtr)(LSelected[J]), true);
					} while(++J != LSelectedStop);
				}
			}
			finally {
					LSelected.Free();
				}
		}

		#endregion 
		#region SetSelectedStylesAssignValue

		/// <summary>
		/// Checking adds the value's flags to each selected style, and unchecking removes them. The
		/// font box covers svFont and svTextColor together. For the bitmap box, a style is flagged
		/// only when VerifyBitmap accepts its bitmap, so with mixed styles some may stay unflagged.
		/// Unchecking clears the flags regardless.
		/// </summary>
		internal void SetSelectedStylesAssignValue(TCheckBox ACheckBox)
		{
			cxStyles.TcxStyle LStyle;
			cxStyles.TcxStyleValues LValues = ToStyleValues(GetCheckBoxStyleValue(ACheckBox));
			int LStop = lbStyles.Items.Count - 1, I = 0;
			if (LStop >= I) {
				LStop++;
				do {
					if (lbStyles.get_Selected(I))
					{
						LStyle = FStyleList[I] as TcxStyle;
						if (ACheckBox.Checked)
						{
							if (!object.Equals(ACheckBox, cbBitmap) || cxStyleSheetEditor.Units.cxStyleSheetEditor.VerifyBitmap(LStyle.Bitmap))
							{
								LStyle.AssignedValues = LStyle.AssignedValues | LValues;
							}
						}
						else {
								LStyle.AssignedValues = LStyle.AssignedValues & ~LValues;
							}
					}
				} while(++I != LStop);
			}
		}

		#endregion 
		#region SetStyles

		internal void SetStyles(TcxCustomStyleSheet AStyleSheet)
		{
			// Creates an empty sheet of the same class as the source and with no owner, so editing
			// never touches the source sheet.
			FStyleSheet = ((AStyleSheet.ClassType() as TcxCustomStyleSheet.StyleSheetClass).CreateInstance(null) as TcxCustomStyleSheet);
			TcxStyle LStyle, LSourceStyle;
			System.Reflection.MemberInfo[] LPropList = Borland.Vcl.Units.TypInfo.GetPropList(cxClasses.TcxInterfacedPersistent.ClassInfo(Borland.Delphi.Units.System.GetMetaFromObject(FStyleSheet.GetStyles()) as TcxCustomStyles.TcxCustomStylesFactory), Borland.Vcl.TTypeKinds.tkClass, true);
			// A null property list counts as zero properties, so the loop is skipped.
			int LPropCount = (LPropList != null) ? LPropList.Length: 0;
			try
			{
				lbStyles.Items.BeginUpdate();
				int LStop = LPropCount - 1, I = 0;
				if (LStop >= I) {
					LStop++;
					do {
						// Only properties whose type is exactly TcxStyle match, because the class
						// comparison is by equality and subclass-typed properties are skipped.
						if (object.Equals(Borland.Vcl.Units.TypInfo.GetTypeData(Borland.Vcl.TPropInfoHelper.PropType(LPropList[I])).ClassType(), TcxStyle.StyleFactory.StyleInstance))
						{
							LSourceStyle = Borland.Vcl.Units.TypInfo.GetObjectProp(AStyleSheet.GetStyles(), LPropList[I].Name, null) as TcxStyle;
							// A new style owned by the form stands in for each property. If the
							// source property is null, the copy keeps its defaults. It is appended
							// to FStyleList and lbStyles in the same step, which keeps their
							// indices aligned.
							LStyle = new TcxStyle(this);
							if (LSourceStyle != null)
							{
								LStyle.Assign(LSourceStyle);
							}
							Borland.Vcl.Units.TypInfo.SetObjectProp(FStyleSheet.GetStyles(), LPropList[I], LStyle, true);
							FStyleList.Add(LStyle);
							lbStyles.Items.Add(LPropList[I].Name);
						}
					} while(++I != LStop);
				}
			}
			finally {
					lbStyles.Items.EndUpdate();
				}
			// With a preview, the width is the styles panel, plus twice the list box's left
			// margin, plus the preview width. For example, 200 + 2×8 + 300 gives 516. The height
			// grows only if the preview is taller than its panel. Without a preview, the panel is
			// hidden and only the styles side is used for the width.
			if (cxStyleSheetEditor.Units.cxStyleSheetEditor.GetPreviewByStyleSheetClass(FStyleSheet.ClassType() as TcxCustomStyleSheet.StyleSheetClass) != null)
			{
				FPreview = (cxStyleSheetEditor.Units.cxStyleSheetEditor.GetPreviewByStyleSheetClass(FStyleSheet.ClassType() as TcxCustomStyleSheet.StyleSheetClass).CreateInstance(this)) as TcxStyleSheetEditorPreview;
				FPreview.Control().Parent = pnlPreviewClient;
				FPreview.Control().Align = Borland.Vcl.TAlign.alClient;
				FPreview.SetStyleSheet(FStyleSheet);
				Width = pnlStyles.Width + (lbStyles.Left << 1) + (FPreview.GetSize().X);
				if (pnlPreviewClient.Height < (FPreview.GetSize().Y))
				{
					Height = Height + (FPreview.GetSize().Y) - pnlPreviewClient.Height;
				}
			}
			else {
				pnlPreview.Visible = false;
				Width = pnlStyles.Width + (lbStyles.Left << 1);
				FPreview = null;
			}
		}

		#endregion 
		#region UpdateStyles

		internal void UpdateStyles(TcxCustomStyleSheet AStyleSheet, TcxStyleGetName AGetStyleName)
		{
			// The target sheet, the edited copy and the naming callback are passed on unchanged to
			// CreateStyleSheetStyles.
			cxStyles.Units.cxStyles.CreateStyleSheetStyles(AStyleSheet, FStyleSheet, AGetStyleName);
		}

		#endregion 
		#region UpdateState

		internal void UpdateState()
		{
			// Setting a check box State fires its OnClick. The flag makes cbClick ignore those
			// calls and is cleared in finally even on error.
			FStateUpdating = true;
			try
			{
				btnBitmap.Enabled = (lbStyles.SelCount > 0);
				btnColor1.Enabled = btnBitmap.Enabled;
				btnFont1.Enabled = btnBitmap.Enabled;
				UpdateCheckBoxState(this, cbBitmap, cxStyles.TcxStyleValue.svBitmap);
				UpdateCheckBoxState(this, cbColor, cxStyles.TcxStyleValue.svColor);
				UpdateCheckBoxState(this, cbFont, cxStyles.TcxStyleValue.svFont);
			}
			finally {
					FStateUpdating = false;
				}
		}

		#endregion 
		#region ToStyleValues

		/// <summary>
		/// Converts one style value to a set of flags. A font value includes text color, so one
		/// check box switches both on or off. Any other value gives an empty set.
		/// </summary>
		private static cxStyles.TcxStyleValues ToStyleValues(cxStyles.TcxStyleValue AStyleValue)
		{
			cxStyles.TcxStyleValues Result;
			switch ((AStyleValue))
			{
				case cxStyles.TcxStyleValue.svBitmap:
				{
					Result = cxStyles.TcxStyleValues.svBitmap;
					break;
				}

				case cxStyles.TcxStyleValue.svColor:
				{
					Result = cxStyles.TcxStyleValues.svColor;
					break;
				}

				case cxStyles.TcxStyleValue.svFont:
				{
					Result = cxStyles.TcxStyleValues.svFont | cxStyles.TcxStyleValues.svTextColor;
					break;
				}

				default:
				{
					Result = 0;
					break;
				}

			}
			return Result;
		}

		#endregion 
		#region UpdateCheckBoxState

		private static void UpdateCheckBoxState([System.Runtime.InteropServices.In] TfrmcxStyleSheetEditor Self, TCheckBox ACheckBox, cxStyles.TcxStyleValue AStyleValue)
		{
			StyleCheckBoxPair LPair;
			LPair.AStyleValue = AStyleValue;
			LPair.ACheckBox = ACheckBox;
			// A check box is disabled when nothing is selected. GetCheckBoxState then returns
			// unchecked for it.
			LPair.ACheckBox.Enabled = Self.lbStyles.SelCount > 0;
			LPair.ACheckBox.State = GetCheckBoxState(Self, ref LPair);
		}

		#endregion 
		#region GetCheckBoxState

		/// <summary>
		/// Unchecked with nothing selected; checked or unchecked when every selected style agrees
		/// on the value; grayed when they differ.
		/// </summary>
		private static TCheckBoxState GetCheckBoxState([System.Runtime.InteropServices.In] TfrmcxStyleSheetEditor Self, ref StyleCheckBoxPair APair)
		{
			if (Self.lbStyles.SelCount == 0)
			{
				return TCheckBoxState.cbUnchecked;
			}
			if (AllSelectedMatchState(Self, ref APair))
			{
				// The value's ordinal is the bit position, so ordinal 2 tests mask 4. The map
				// index is 1 when the first selected style has that bit and 0 otherwise.
				return CheckBoxStateMapHolder.ACheckBoxStateMap[(((int)Self.GetFirstSelectedStyle().AssignedValues) & (1 << (int)APair.AStyleValue)) != 0 ? 1 : 0];
			}
			return TCheckBoxState.cbGrayed;
		}

		#endregion 
		#region AllSelectedMatchState

		/// <summary>
		/// Compares each selected style's bit for the value with the first selected style's bit,
		/// and stops at the first mismatch. Ordinals of 8 or more count as not assigned. Callers
		/// check SelCount first, so the first selected style is not null here.
		/// </summary>
		private static bool AllSelectedMatchState([System.Runtime.InteropServices.In] TfrmcxStyleSheetEditor Self, [System.Runtime.InteropServices.In] ref StyleCheckBoxPair APair)
		{
			bool LFirstAssigned, Result;
			LFirstAssigned = (((int)(APair.AStyleValue) < 8) ? ((((int)Self.GetFirstSelectedStyle().AssignedValues) & (1 << (int)(APair.AStyleValue))) != 0) : (false));
			Result = true;
			int LStop = Self.lbStyles.Items.Count - 1, I = 0;
			if (LStop >= I) {
				LStop++;
				do {
					if (Self.lbStyles.get_Selected(I))
					{
						if ((((int)(APair.AStyleValue) < 8) ? ((((int)(Self.FStyleList[I] as TcxStyle).AssignedValues) & (1 << (int)(APair.AStyleValue))) != 0) : (false)) != LFirstAssigned)
						{
							Result = false;
							break;
						}
					}
				} while(++I != LStop);
			}
			return Result;
		}

		#endregion 
		#region Constructor

		/// <summary>
		/// FCanvas starts with no canvas, and lbStylesDrawItem attaches one at draw time.
		/// </summary>
		public TfrmcxStyleSheetEditor(System.ComponentModel.Component AOwner): base(AOwner)
		{
			FStyleList = new TList();
			FCanvas = new TcxCanvas(null);
		}

		#endregion
		#region Destroy

		/// <summary>
		/// Frees the form's canvas wrapper, the list, the copied sheet and the preview if one was
		/// created. The Disposed_ guard makes a repeated call do nothing.
		/// </summary>
		public override void Destroy()
		{
			if (!(Disposed_))
			{
				object LCanvas = FCanvas;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref LCanvas);
				FCanvas = (LCanvas as TcxCanvas);
				FStyleList.Free();
				FStyleSheet.Free();
				FPreview?.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		#endregion
		#region Unit initialization

		/// <summary>
		/// Runs the editor unit's class constructor before this form type is first used.
		/// </summary>
		static TfrmcxStyleSheetEditor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyleSheetEditor.Units.cxStyleSheetEditor).TypeHandle);
		}

		#endregion 
		#region CreateNew constructor

		/// <summary>
		/// Forms built through this constructor do not run the constructor above, so FStyleList and
		/// FCanvas remain unset.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TfrmcxStyleSheetEditor(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCreateMode.cmNormal)] Borland.Vcl.TCreateMode CreateMode): base(AOwner, Dummy, CreateMode)
		{
		}

		#endregion 
	}
}
