using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.System;
using cxClasses.Units;

namespace cxStyles
{
	//_____________________________________________________________________________________________________
	//
	//  Globals
	//_____________________________________________________________________________________________________
	[StructLayout(LayoutKind.Auto)]
	internal struct StyleSheetState
	{
		/// <summary>
		/// Owner of the style sheets being collected into the list below.
		/// </summary>
		public Component AOwner; // TComponent;
		public TList AStyleSheetList; // TList;
	}
	[StructLayout(LayoutKind.Auto)]
	internal struct FontState
	{
		public TFont AFont; // TFont;
	}
	//_____________________________________________________________________________________________________
	//
	// Unit's Enums
	//_____________________________________________________________________________________________________
	[Borland.Delphi.TUnitName("cxStyles")]
	public enum TcxStyleValue : byte { svBitmap = 0, svColor = 1, svFont = 2, svTextColor = 3 }

	/// <summary>
	/// Each flag is 1 shifted left by the matching TcxStyleValue ordinal, for example svFont with
	/// ordinal 2 becomes 4. The two enums must stay in the same order.
	/// </summary>
	[Serializable, Flags]
	[Borland.Delphi.TUnitName("cxStyles")]
	[Borland.Delphi.TSetElementType(typeof(TcxStyleValue))]
	public enum TcxStyleValues : byte { svBitmap = 1, svColor = 2, svFont = 4, svTextColor = 8 }
}
