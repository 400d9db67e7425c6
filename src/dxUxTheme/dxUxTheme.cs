using System;
using Borland.Vcl;

namespace dxUxTheme.Units
{
	/// <summary>
	/// The dxUxTheme unit: wrappers of the visual-styles API that the native painter calls. The
	/// host has no visual styles, so no theme is active, no theme handle opens, and every call on
	/// a theme handle answers as the API does for an invalid one (E_HANDLE): nothing is drawn,
	/// colours and sizes are zero and a content rectangle is the whole bounding rectangle.
	/// </summary>
	public sealed class dxUxTheme
	{
		public const int S_OK = 0;
		public const int E_HANDLE = unchecked((int)0x80070006);

		public static bool IsThemeActive()
		{
			return false;
		}

		/// <summary>
		/// A theme handle for the window class names, or zero when no theme is active.
		/// </summary>
		public static IntPtr OpenThemeData(IntPtr hwnd, string pszClassList)
		{
			return IntPtr.Zero;
		}

		public static int CloseThemeData(IntPtr hTheme)
		{
			return hTheme == IntPtr.Zero ? E_HANDLE : S_OK;
		}

		public static int DrawThemeText(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string pszText, int iCharCount, uint dwTextFlags, uint dwTextFlags2, TRect pRect)
		{
			return E_HANDLE;
		}

		public static int GetThemeColor(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out uint pColor)
		{
			pColor = 0;
			return E_HANDLE;
		}

		public static bool IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId)
		{
			return false;
		}

		public static int GetThemeBackgroundContentRect(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, TRect pBoundingRect, out TRect pContentRect)
		{
			pContentRect = pBoundingRect;
			return E_HANDLE;
		}

		public static int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, TRect pRect)
		{
			return E_HANDLE;
		}

		public static int GetThemePartSize(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, int eSize, out TSize psz)
		{
			psz = default(TSize);
			return E_HANDLE;
		}
	}
}
