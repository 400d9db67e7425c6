/*
 * Provides GDI drawing helpers: wrappers for DIB bit transfer, alignment and text flags that
 * cxFlagsToDTFlags maps to DrawText DT_ flags, rectangle shrinking, and color derivation. The
 * color getters read system colors through ColorToRGB and blend or lighten them channel by
 * channel. They then pass the result through GetRealColor, which snaps it to the nearest color the
 * screen device context can show. The static constructor fills cxEmptyRect with zeros before
 * calling InitializeGraphics, so the empty rectangle is set before any member of the class is
 * used.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxClasses.Units;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using static cxClasses.Units.cxClasses;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.Classes;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Math;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Types;
using static Borland.Vcl.Units.Variants;
using static Borland.Vcl.Units.Windows;
using static cxGraphics.Units.cxGraphics;


namespace cxGraphics.Units
{
	public sealed class cxGraphics
	{
		/// <summary>
		/// Forwards to the Windows unit's GetDIBits unchanged; Bits receives the scan lines as
		/// 32-bit integers in the layout that BitsInfo describes.
		/// </summary>
		public static int GetDIBits([In][THandle] IntPtr DC, [In][THandle] IntPtr Bitmap, uint StartScan, uint NumScans, [Out] int[] Bits, ref tagBITMAPINFO BitsInfo, [In] uint Usage) => Borland.Vcl.Units.Windows.GetDIBits(DC, Bitmap, StartScan, NumScans, Bits, ref BitsInfo, Usage);
		/// <summary>
		/// Counterpart of GetDIBits: writes the Bits array back into Bitmap through the Windows
		/// unit's SetDIBits.
		/// </summary>
		public static int SetDIBits([In][THandle] IntPtr DC, [In][THandle] IntPtr Bitmap, uint StartScan, uint NumScans, [In] int[] Bits, [In] ref tagBITMAPINFO BitsInfo, [In] uint Usage) => Borland.Vcl.Units.Windows.SetDIBits(DC, Bitmap, StartScan, NumScans, Bits, ref BitsInfo, Usage);
		public const byte cxAlignLeft = 1;
		public const byte cxAlignRight = 2;
		public const byte cxAlignHCenter = 4;
		public const byte cxAlignTop = 8;
		public const byte cxAlignBottom = 16;
		public const byte cxAlignVCenter = 32;
		/// <summary>
		/// Equals cxAlignHCenter plus cxAlignVCenter (4 + 32), so it maps to both DT_CENTER and
		/// DT_VCENTER.
		/// </summary>
		public const byte cxAlignCenter = 36;
		public const byte cxSingleLine = 64;
		public const byte cxDontClip = 128;
		/// <summary>
		/// Flags from here on no longer fit in a byte, so they are ushort; each is a single bit
		/// that can be combined with the others using |.
		/// </summary>
		public const ushort cxExpandTabs = 256;
		public const ushort cxShowPrefix = 512;
		public const ushort cxWordBreak = 1024;
		public const ushort cxShowEndEllipsis = 2048;
		public const ushort cxDontPrint = 4096;
		public const ushort cxShowPathEllipsis = 8192;
		public const ushort cxDontBreakChars = 16384;
		public const uint clcxLightGray = 13619151u;
		public static TRect cxEmptyRect;
		public const byte cxDesignSelectionWidth = 2;
		public const TcxBorders cxBordersAll = TcxBorders.bLeft | TcxBorders.bTop | TcxBorders.bRight | TcxBorders.bBottom;
		static cxGraphics()
		{
			TRect emptyRect;
			emptyRect.Left = 0;
			emptyRect.Top = 0;
			emptyRect.Right = 0;
			emptyRect.Bottom = 0;
			cxEmptyRect = emptyRect;
			InitializeGraphics();
		}
		/// <summary>
		/// преобразует флаги cx* в флаги DrawText (DT_*)
		/// </summary>
		public static int cxFlagsToDTFlags(int Flags)
		{
			// Prefix processing is off by default: DT_NOPREFIX is set first and is cleared only
			// when cxShowPrefix is given. Example: cxAlignCenter | cxSingleLine yields DT_NOPREFIX
			// | DT_CENTER | DT_VCENTER | DT_SINGLELINE.
			int result = DT_NOPREFIX;
			if ((cxAlignLeft & Flags) != 0)
			{
				result |= DT_LEFT;
			}
			if ((cxAlignRight & Flags) != 0)
			{
				result |= DT_RIGHT;
			}
			if ((cxAlignHCenter & Flags) != 0)
			{
				result |= DT_CENTER;
			}
			if ((cxAlignTop & Flags) != 0)
			{
				result |= DT_TOP;
			}
			if ((cxAlignBottom & Flags) != 0)
			{
				result |= DT_BOTTOM;
			}
			if ((cxAlignVCenter & Flags) != 0)
			{
				result |= DT_VCENTER;
			}
			if ((cxSingleLine & Flags) != 0)
			{
				result |= DT_SINGLELINE;
			}
			if ((cxDontClip & Flags) != 0)
			{
				result |= DT_NOCLIP;
			}
			if ((cxExpandTabs & Flags) != 0)
			{
				result |= DT_EXPANDTABS;
			}
			if ((cxShowPrefix & Flags) != 0)
			{
				result &= ~DT_NOPREFIX;
			}
			if ((cxWordBreak & Flags) != 0)
			{
				result |= DT_WORDBREAK;
				// With word wrapping, DT_EDITCONTROL is also added unless cxDontBreakChars is set,
				// so DrawText wraps with edit-control behavior in that case.
				if ((cxDontBreakChars & Flags) == 0)
				{
					result |= DT_EDITCONTROL;
				}
			}
			if ((cxShowEndEllipsis & Flags) != 0)
			{
				result |= DT_END_ELLIPSIS;
			}
			if ((cxDontPrint & Flags) != 0)
			{
				// cxDontPrint maps to DT_CALCRECT, so DrawText only measures the text and updates
				// the rectangle instead of drawing it.
				result |= DT_CALCRECT;
			}
			if ((cxShowPathEllipsis & Flags) != 0)
			{
				result |= DT_PATH_ELLIPSIS;
			}
			return result;
		}
		/// <summary>
		/// смещает стороны TRect, передаваемого в параметр Rect, внутрь на величины из AExtension
		/// </summary>
		public static void ExtendRect(ref TRect Rect, [In] TRect AExtension)
		{
			// Moves each side inward: Left and Top grow, Right and Bottom shrink. Example:
			// (0,0,100,50) with (2,3,4,5) becomes (2,3,96,45); negative amounts move sides
			// outward.
			Rect.Left = Rect.Left + AExtension.Left;
			Rect.Top = Rect.Top + AExtension.Top;
			Rect.Right = Rect.Right - AExtension.Right;
			Rect.Bottom = Rect.Bottom - AExtension.Bottom;
		}
		/// <summary>
		/// возвращает реальное значение цвета, передаваемого в параметр AColor
		/// </summary>
		public static TColor GetRealColor(TColor AColor)
		{
			TColor result = default;
			// Uses the screen's device context (GetDC with a zero window handle) and releases it
			// right after GetNearestColor, so no handle is held between calls.
			IntPtr dC = GetDC(IntPtr.Zero);
			result = (TColor)(int)GetNearestColor(dC, (uint)(int)AColor);
			ReleaseDC(IntPtr.Zero, dC);
			return result;
		}
		internal static int BlendColorChannel([In] ref ColorPartSet b, byte ABtnFaceValue, byte AHighlightValue, byte AWindowValue)
		{
			int ret;
			// Each channel is the sum of the three source values, weighted by percentages read
			// from the enum as signed bytes, so a part can be negative; MulDiv rounds each
			// product. Example: parts 10, 20 and 70 with values 200, 100 and 250 give 20 + 20 +
			// 175 = 215. The sum is then clamped to 0..255.
			ret = MulDiv(ABtnFaceValue, (sbyte)b.ABtnFaceColorPart, 100) + MulDiv(AHighlightValue, (sbyte)b.AHighlightColorPart, 100) + MulDiv(AWindowValue, (sbyte)b.AWindowColorPart, 100);
			if (ret < 0)
			{
				ret = 0;
			}
			if (ret > 255)
			{
				ret = 255;
			}
			return ret;
		}
		/// <summary>
		/// определяет цвет, получаемый смешиванием цветов:
		/// clBtnFace, clWindow, clHighlight в процентном отношении, 
		/// каждый из цветов может принимать значения из перечисления [TcxColorPart]
		/// </summary>
		public static TColor GetLightColor(TcxColorPart ABtnFaceColorPart, TcxColorPart AHighlightColorPart, TcxColorPart AWindowColorPart)
		{
			ColorPartSet AColorParts;
			AColorParts.AWindowColorPart = AWindowColorPart;
			AColorParts.AHighlightColorPart = AHighlightColorPart;
			AColorParts.ABtnFaceColorPart = ABtnFaceColorPart;
			TColor AWindow = (TColor)ColorToRGB(clWindow);
			TColor AHighlight = (TColor)ColorToRGB(clHighlight);
			TColor ABtnFace = (TColor)ColorToRGB(clBtnFace);
			TColor result = default;
			// When the button face color is black or white, nothing is blended and the highlight
			// color is returned as is.
			if ((int)ABtnFace == 0 || ABtnFace == TColor.clWhite)
			{
				result = AHighlight;
			}
			else
			{
				// Blends red, green and blue separately with the same percentages and puts them
				// back together with RGB.
				result = (TColor)(int)RGB((byte)BlendColorChannel(ref AColorParts, GetRValue((uint)(int)ABtnFace), GetRValue((uint)(int)AHighlight), GetRValue((uint)(int)AWindow)), (byte)BlendColorChannel(ref AColorParts, GetGValue((uint)(int)ABtnFace), GetGValue((uint)(int)AHighlight), GetGValue((uint)(int)AWindow)), (byte)BlendColorChannel(ref AColorParts, GetBValue((uint)(int)ABtnFace), GetBValue((uint)(int)AHighlight), GetBValue((uint)(int)AWindow)));
			}
			return result;
		}
		/// <summary>
		/// эта процедура смешивает заданное значение Value с значением цвета - Window = 255
		/// учитывая при этом насыщенность - 16%
		/// </summary>
		internal static byte LightenChannel(byte Value)
		{
			// Moves the value 16 percent of the way toward 255, so the result never exceeds 255.
			// Example: 100 + MulDiv(155, 16, 100) = 100 + 25 = 125.
			byte result = (byte)(Value + MulDiv(255 - Value, 16, 100));
			return result;
		}
		public static TColor GetLightBtnFaceColor()
		{
			TColor ABtnFace = (TColor)ColorToRGB(clBtnFace);
			ABtnFace = (TColor)(int)RGB(LightenChannel(GetRValue((uint)(int)ABtnFace)), LightenChannel(GetGValue((uint)(int)ABtnFace)), LightenChannel(GetBValue((uint)(int)ABtnFace)));
			ABtnFace = GetRealColor(ABtnFace);
			return ABtnFace;
		}
		public static TColor GetLightDownedColor()
		{
			// The three preset getters differ only in the percentages they pass to GetLightColor;
			// each result is snapped with GetRealColor.
			TColor result = GetRealColor(GetLightColor(TcxColorPart.l11, TcxColorPart.l9, TcxColorPart.l73));
			return result;
		}
		public static TColor GetLightDownedSelColor()
		{
			TColor result = GetRealColor(GetLightColor(TcxColorPart.l14, TcxColorPart.l44, TcxColorPart.l40));
			return result;
		}
		public static TColor GetLightSelColor()
		{
			TColor result = GetRealColor(GetLightColor(TcxColorPart.lMinus2, TcxColorPart.l30, TcxColorPart.l72));
			return result;
		}
		public static void Finalization()
		{
		}
		public static void InitializeGraphics()
		{
		}
		#region References to the unit's types
		private static class TypeReferenceHolder
		{
			private static IcxFontListener IcxFontListener;
			private static TcxBorder TcxBorder;
			private static TcxBorders TcxBorders;
			private static TPoint[] TPointArray;
			private static TRect[] TRectArray;
			private static TcxColorPart TcxColorPart;
			private static TcxGridLines TcxGridLines;
			private static TcxViewParams TcxViewParams;
			private static TcxRegionOperation TcxRegionOperation;
			private static TcxRegion TcxRegion;
			private static TcxRotationAngle TcxRotationAngle;
			private static TcxCanvas TcxCanvas;
			private static TcxScreenCanvas TcxScreenCanvas;
		}
		#endregion
	}
}
