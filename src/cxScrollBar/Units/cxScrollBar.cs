/*
 * Holds module-level values and small helpers for the scroll bar code. The static constructor
 * zeroes EmptyRect, sets the scroll distances to 34 and 136, and runs the class constructors of
 * the units it relies on, cxControls among them. It then calls InitializeModule, whose body is
 * empty. GetScrollBarSize reads the scroll bar sizes from the system on each call, and MaxInt and
 * MinInt are plain integer comparisons.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace cxScrollBar.Units
{
	public sealed class cxScrollBar
	{
		/// <summary>
		/// A rectangle with all four sides 0, set in the static constructor.
		/// </summary>
		internal static TRect EmptyRect;
		/// <summary>
		/// Set to 34 in the static constructor, a quarter of cxScrollMaxDistance (136).
		/// </summary>
		internal static System.Int32 cxScrollMinDistance;
		internal static System.Int32 cxScrollMaxDistance;

		static cxScrollBar()
		{
			cxScrollBar.EmptyRect.Left = 0;
			cxScrollBar.EmptyRect.Top = 0;
			cxScrollBar.EmptyRect.Right = 0;
			cxScrollBar.EmptyRect.Bottom = 0;
			cxScrollBar.cxScrollMinDistance = 34;
			cxScrollBar.cxScrollMaxDistance = 136;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeManager.Units.dxThemeManager).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeelPainters.Units.cxLookAndFeelPainters).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxUxTheme.Units.dxUxTheme).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxThemeConsts.Units.dxThemeConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Consts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
			// Runs after every dependent class constructor above.
			InitializeModule();
		}

		/// <summary>
		/// cx is the width of a vertical scroll bar and cy the height of a horizontal one. Both are
		/// read from the current system metrics on every call, so they follow changes to the system
		/// settings.
		/// </summary>
		public static TSize GetScrollBarSize()
		{
			TSize Result = default(TSize);
			Result.cx = Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL);
			Result.cy = Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CYHSCROLL);
			return Result;
		}

		/// <summary>
		/// On equal values B is returned, which is the same number.
		/// </summary>
		internal static System.Int32 MaxInt(System.Int32 A, System.Int32 B)
		{
			System.Int32 Result;
			if (A > B)
			{
				Result = A;
			}
			else
			{
				Result = B;
			}
			return Result;
		}

		internal static System.Int32 MinInt(System.Int32 A, System.Int32 B)
		{
			System.Int32 Result;
			if (A < B)
			{
				Result = A;
			}
			else
			{
				Result = B;
			}
			return Result;
		}

		/// <summary>
		/// Empty; called once, at the end of the static constructor.
		/// </summary>
		public static void InitializeModule()
		{
		}

		private sealed class ScrollBarTypeHolder
		{
			private TcxScrollBarState TcxScrollBarState;
			private TcxScrollBar TcxScrollBar;
		}
	}
}
