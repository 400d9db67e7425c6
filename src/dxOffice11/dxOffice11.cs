using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace dxOffice11.Units
{
	/// <summary>
	/// The dxOffice11 unit: the Office 11 palette, worked out from the system colours (mixes of
	/// the button face, window, shadow and highlight colours), the two expand-button images drawn
	/// in it, and the fills the Office 11 painter uses. The colours and images exist while a
	/// reference is held; the unit holds one itself from its initialization to its finalization.
	/// </summary>
	public sealed class dxOffice11
	{
		public static TColor dxOffice11BarFloatingBorderColor1;
		public static TColor dxOffice11BarFloatingCaptionTextColor1;
		public static TColor dxOffice11BarSeparatorColor1;
		public static TColor dxOffice11BarSeparatorColor2;
		public static TColor dxOffice11ControlBorderColor;
		public static TColor dxOffice11DayNavigatorSelectedColor;
		public static TColor dxOffice11DockColor1;
		public static TColor dxOffice11DockColor2;
		public static TColor dxOffice11ExpandButtonColor1;
		public static TColor dxOffice11ExpandButtonColor2;
		public static TColor dxOffice11GroupColor;
		public static TColor dxOffice11InPlaceSubItemColor;
		public static TColor dxOffice11OutlookBorderColor;
		public static TColor dxOffice11OutlookControlColor;
		public static TColor dxOffice11SelectedBorderColor;
		public static TColor dxOffice11SelectedColor1;
		public static TColor dxOffice11SelectedColor2;
		public static TColor dxOffice11SelectedDownColor1;
		public static TColor dxOffice11TextDisabledColor;
		public static TColor dxOffice11TextEnabledColor;
		public static TColor dxOffice11ToolbarsColor1;
		public static TColor dxOffice11ToolbarsColor2;
		/// <summary>The 11x11 expand-button images: 1 shows "-" (expanded), 2 shows "+".</summary>
		public static TBitmap dxOffice11ExpandButtonBitmap1;
		public static TBitmap dxOffice11ExpandButtonBitmap2;
		internal static int FOffice11ColorsRefCount;

		static dxOffice11()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeManager.Units.dxThemeManager).TypeHandle);
			Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(ReleaseOffice11Colors));
			CreateOffice11Colors();
		}

		/// <summary>
		/// Mixes two colours channel by channel; APercent is the weight of the first colour, so 50
		/// gives the midpoint and 100 the first colour itself.
		/// </summary>
		public static TColor GetMiddleRGB(TColor AColor1, TColor AColor2, int APercent)
		{
			uint C1 = (uint)Graphics.ColorToRGB(AColor1);
			uint C2 = (uint)Graphics.ColorToRGB(AColor2);
			return (TColor)(int)Windows.RGB(
				(byte)((Windows.GetRValue(C1) * APercent + Windows.GetRValue(C2) * (100 - APercent)) / 100),
				(byte)((Windows.GetGValue(C1) * APercent + Windows.GetGValue(C2) * (100 - APercent)) / 100),
				(byte)((Windows.GetBValue(C1) * APercent + Windows.GetBValue(C2) * (100 - APercent)) / 100));
		}

		public static void FillRectByColor(IntPtr DC, TRect R, TColor AColor)
		{
			IntPtr ABrush = Windows.CreateSolidBrush((uint)Graphics.ColorToRGB(AColor));
			Windows.FillRect(DC, ref R, ABrush);
			Windows.DeleteObject(ABrush);
		}

		/// <summary>
		/// A linear gradient: the first line (column when AHorizontal, else row) in AColor1, the
		/// last in AColor2.
		/// </summary>
		public static void FillGradientRect(IntPtr DC, TRect R, TColor AColor1, TColor AColor2, bool AHorizontal)
		{
			int ACount = AHorizontal ? R.Right - R.Left : R.Bottom - R.Top;
			for (int I = 0; I < ACount; I++)
			{
				int APercent = ACount == 1 ? 100 : 100 - Windows.MulDiv(I, 100, ACount - 1);
				TRect ALine = AHorizontal ? Types.Rect(R.Left + I, R.Top, R.Left + I + 1, R.Bottom) : Types.Rect(R.Left, R.Top + I, R.Right, R.Top + I + 1);
				FillRectByColor(DC, ALine, GetMiddleRGB(AColor1, AColor2, APercent));
			}
		}

		/// <summary>
		/// Whether the palette follows one of the standard XP colour schemes, which needs visual
		/// styles; without them (as on this host) it follows the system colours.
		/// </summary>
		public static bool IsXPStandardScheme()
		{
			return dxThemeManager.Units.dxThemeManager.AreVisualStylesAvailable(default(dxThemeManager.TdxThemedObjectTypes));
		}

		public static void CreateOffice11Colors()
		{
			if (FOffice11ColorsRefCount++ == 0)
			{
				dxOffice11ExpandButtonBitmap1 = new TBitmap();
				dxOffice11ExpandButtonBitmap2 = new TBitmap();
				RefreshOffice11Colors();
			}
		}

		/// <summary>
		/// Works the palette out from the current system colours and redraws the images in it.
		/// </summary>
		public static void RefreshOffice11Colors()
		{
			dxOffice11ToolbarsColor1 = GetMiddleRGB(TColor.clBtnFace, TColor.clWindow, 22);
			dxOffice11ToolbarsColor2 = GetMiddleRGB(TColor.clBtnFace, TColor.clWindow, 96);
			dxOffice11DockColor1 = (TColor)Graphics.ColorToRGB(TColor.clBtnFace);
			dxOffice11DockColor2 = GetMiddleRGB(TColor.clBtnFace, TColor.clWindow, 70);
			dxOffice11GroupColor = GetMiddleRGB(TColor.clBtnFace, TColor.clWindow, 50);
			dxOffice11OutlookControlColor = GetMiddleRGB(TColor.clBtnFace, TColor.clWindow, 50);
			dxOffice11InPlaceSubItemColor = GetMiddleRGB(TColor.clBtnFace, TColor.clBtnShadow, 50);
			dxOffice11SelectedColor1 = GetMiddleRGB(TColor.clHighlight, TColor.clWindow, 30);
			dxOffice11SelectedColor2 = GetMiddleRGB(TColor.clHighlight, TColor.clWindow, 40);
			dxOffice11SelectedDownColor1 = GetMiddleRGB(TColor.clHighlight, TColor.clWindow, 50);
			dxOffice11DayNavigatorSelectedColor = dxOffice11SelectedColor1;
			dxOffice11SelectedBorderColor = (TColor)Graphics.ColorToRGB(TColor.clHighlight);
			dxOffice11BarSeparatorColor1 = GetMiddleRGB(TColor.clBtnShadow, TColor.clWindow, 70);
			dxOffice11BarSeparatorColor2 = (TColor)Graphics.ColorToRGB(TColor.clBtnHighlight);
			dxOffice11BarFloatingBorderColor1 = GetMiddleRGB(TColor.clBtnShadow, TColor.clBtnText, 70);
			dxOffice11BarFloatingCaptionTextColor1 = (TColor)Graphics.ColorToRGB(TColor.clBtnHighlight);
			dxOffice11ControlBorderColor = (TColor)Graphics.ColorToRGB(TColor.clBtnShadow);
			dxOffice11OutlookBorderColor = (TColor)Graphics.ColorToRGB(TColor.clBtnShadow);
			dxOffice11TextEnabledColor = (TColor)Graphics.ColorToRGB(TColor.clBtnText);
			dxOffice11TextDisabledColor = (TColor)Graphics.ColorToRGB(TColor.clGrayText);
			dxOffice11ExpandButtonColor1 = GetMiddleRGB(TColor.clBtnShadow, TColor.clWindow, 60);
			dxOffice11ExpandButtonColor2 = (TColor)Graphics.ColorToRGB(TColor.clBtnShadow);
			if (dxOffice11ExpandButtonBitmap1 != null)
			{
				DrawExpandButtonBitmap(dxOffice11ExpandButtonBitmap1, true);
				DrawExpandButtonBitmap(dxOffice11ExpandButtonBitmap2, false);
			}
		}

		public static void ReleaseOffice11Colors()
		{
			if (FOffice11ColorsRefCount > 0 && --FOffice11ColorsRefCount == 0)
			{
				object ABitmap = dxOffice11ExpandButtonBitmap1;
				SysUtils.FreeAndNil(ref ABitmap);
				dxOffice11ExpandButtonBitmap1 = null;
				ABitmap = dxOffice11ExpandButtonBitmap2;
				SysUtils.FreeAndNil(ref ABitmap);
				dxOffice11ExpandButtonBitmap2 = null;
			}
		}

		/// <summary>
		/// A frame in the expand-button colours (first on the left and top, second on the right
		/// and bottom) around a top-to-bottom toolbar gradient, with "-" or, collapsed, "+".
		/// </summary>
		internal static void DrawExpandButtonBitmap(TBitmap ABitmap, bool AExpanded)
		{
			ABitmap.Width = 11;
			ABitmap.Height = 11;
			IntPtr DC = ABitmap.Canvas.Handle;
			FillGradientRect(DC, Types.Rect(1, 1, 10, 10), dxOffice11ToolbarsColor1, dxOffice11ToolbarsColor2, false);
			FillRectByColor(DC, Types.Rect(0, 0, 11, 1), dxOffice11ExpandButtonColor1);
			FillRectByColor(DC, Types.Rect(0, 0, 1, 11), dxOffice11ExpandButtonColor1);
			FillRectByColor(DC, Types.Rect(10, 0, 11, 11), dxOffice11ExpandButtonColor2);
			FillRectByColor(DC, Types.Rect(0, 10, 11, 11), dxOffice11ExpandButtonColor2);
			FillRectByColor(DC, Types.Rect(3, 5, 8, 6), dxOffice11TextEnabledColor);
			if (!AExpanded)
				FillRectByColor(DC, Types.Rect(5, 3, 6, 8), dxOffice11TextEnabledColor);
		}
	}
}
