using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace dxThemeManager
{
	/// <summary>
	/// The themed window classes in the order of their class names, so that totScrollBar is
	/// ordinal 11 and its set flag is 1 shl 11 = 2048.
	/// </summary>
	public enum TdxThemedObjectType : byte
	{
		totButton, totClock, totComboBox, totEdit, totExplorerBar, totHeader, totListView, totMenu,
		totPage, totProgress, totRebar, totScrollBar, totSpin, totStartPanel, totStatus, totTab,
		totTaskBand, totTaskBar, totToolBar, totToolTip, totTrackBar, totTrayNotify, totTreeView, totWindow
	};
	/// <summary>
	/// A set of TdxThemedObjectType: each flag is 1 shifted by the kind's ordinal. The empty set
	/// asks only whether visual styles are on.
	/// </summary>
	[Flags] public enum TdxThemedObjectTypes : int { totButton = 1 << 0, totEdit = 1 << 3, totScrollBar = 1 << 11 };

	public delegate void TdxThemeChangedEvent();

	/// <summary>
	/// Calls OnThemeChanged when the visual style changes (the theme manager's window receives
	/// WM_THEMECHANGED). Freeing it stops the calls.
	/// </summary>
	public class TdxThemeChangedNotificator : IDisposable
	{
		public TdxThemeChangedEvent OnThemeChanged;
		protected internal bool Disposed_;

		public TdxThemeChangedNotificator()
		{
			Units.dxThemeManager.AddNotificator(this);
		}

		protected internal virtual void DoThemeChanged()
		{
			if (OnThemeChanged != null)
				OnThemeChanged();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Units.dxThemeManager.RemoveNotificator(this);
				Disposed_ = true;
			}
		}
	}
}

namespace dxThemeManager.Units
{
	public sealed class dxThemeManager
	{
		internal static readonly string[] ThemedObjectClassNames =
		{
			"BUTTON", "CLOCK", "COMBOBOX", "EDIT", "EXPLORERBAR", "HEADER", "LISTVIEW", "MENU",
			"PAGE", "PROGRESS", "REBAR", "SCROLLBAR", "SPIN", "STARTPANEL", "STATUS", "TAB",
			"TASKBAND", "TASKBAR", "TOOLBAR", "TOOLTIP", "TRACKBAR", "TRAYNOTIFY", "TREEVIEW", "WINDOW"
		};
		internal static IntPtr[] FThemes = new IntPtr[ThemedObjectClassNames.Length];
		internal static List<TdxThemeChangedNotificator> FNotificators = new List<TdxThemeChangedNotificator>();
		internal static IntPtr FWindowHandle;

		static dxThemeManager()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dxUxTheme.Units.dxUxTheme).TypeHandle);
			Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
		}

		/// <summary>
		/// The theme of a kind, opened once and kept until the theme changes; callers do not close
		/// it. Zero when the kind has no theme.
		/// </summary>
		public static IntPtr OpenTheme(TdxThemedObjectType AThemedObject, string AClassList)
		{
			if (FThemes[(int)AThemedObject] == IntPtr.Zero)
			{
				if (string.IsNullOrEmpty(AClassList))
					AClassList = ThemedObjectClassNames[(int)AThemedObject];
				FThemes[(int)AThemedObject] = dxUxTheme.Units.dxUxTheme.OpenThemeData(IntPtr.Zero, AClassList);
			}
			return FThemes[(int)AThemedObject];
		}

		public static bool AreVisualStylesAvailable(TdxThemedObjectType AThemedObject)
		{
			return AreVisualStylesAvailable((TdxThemedObjectTypes)(1 << (int)AThemedObject));
		}

		/// <summary>
		/// True when visual styles are on and a theme opens for every kind in the set.
		/// </summary>
		public static bool AreVisualStylesAvailable(TdxThemedObjectTypes AThemedObjects)
		{
			if (!dxUxTheme.Units.dxUxTheme.IsThemeActive())
				return false;
			for (int I = 0; I < ThemedObjectClassNames.Length; I++)
				if (((int)AThemedObjects & (1 << I)) != 0 && OpenTheme((TdxThemedObjectType)I, "") == IntPtr.Zero)
					return false;
			return true;
		}

		internal static void CloseThemes()
		{
			for (int I = 0; I < FThemes.Length; I++)
				if (FThemes[I] != IntPtr.Zero)
				{
					dxUxTheme.Units.dxUxTheme.CloseThemeData(FThemes[I]);
					FThemes[I] = IntPtr.Zero;
				}
		}

		/// <summary>
		/// The cached themes are reopened on demand; notificators are told last first.
		/// </summary>
		internal static void ThemeChanged()
		{
			CloseThemes();
			for (int I = FNotificators.Count - 1; I >= 0; I--)
				FNotificators[I].DoThemeChanged();
		}

		internal static void WndProc(ref TMessage Message)
		{
			if (Message.Msg == Messages.WM_THEMECHANGED)
				ThemeChanged();
			Message.Result = Windows.DefWindowProc(FWindowHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
		}

		/// <summary>
		/// The first notificator opens the window that receives WM_THEMECHANGED.
		/// </summary>
		internal static void AddNotificator(TdxThemeChangedNotificator ANotificator)
		{
			if (FNotificators.Count == 0)
				FWindowHandle = WinUtils.AllocateHWnd(WndProc);
			FNotificators.Add(ANotificator);
		}

		internal static void RemoveNotificator(TdxThemeChangedNotificator ANotificator)
		{
			if (FNotificators.Remove(ANotificator) && FNotificators.Count == 0)
			{
				WinUtils.DeallocateHWnd(FWindowHandle);
				FWindowHandle = IntPtr.Zero;
			}
		}

		public static void Finalization()
		{
			CloseThemes();
		}
	}
}
