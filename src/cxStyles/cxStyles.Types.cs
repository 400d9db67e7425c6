/*
 * Declares the shared types for style sheets. Two internal structs bundle related values: one
 * holds an owner, a sheet list, a repository, a sheet class and a naming callback, and the other
 * holds a single font. Alongside them are a style-naming delegate and a style-value enum with a
 * matching flags enum whose bits follow its ordinals.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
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
		public Component AOwner; // TComponent;
		public TList AStyleSheetList; // TList;
		public TcxStyleRepository AStyleRepository;
		public TcxCustomStyleSheet.StyleSheetClass AStyleSheetClass;
		/// <summary>
		/// Callback whose returned string is used as a created style's name.
		/// </summary>
		public TcxStyleGetName AStyleGetName;
	}
	[StructLayout(LayoutKind.Auto)]
	internal struct FontState
	{
		public TFont AFont; // TFont;
	}
	/// <summary>
	/// Names a style that was just created for a sheet; the result becomes the style's Name.
	/// </summary>
	public delegate string TcxStyleGetName(TcxStyle AStyle);
	//_____________________________________________________________________________________________________
	//
	// Unit's Enums
	//_____________________________________________________________________________________________________
	[Borland.Delphi.TUnitName("cxStyles")]
	public enum TcxStyleValue : byte { svBitmap = 0, svColor = 1, svFont = 2, svTextColor = 3 }

	/// <summary>
	/// Each flag equals 1 shifted left by the ordinal of the same-named TcxStyleValue. For example,
	/// svFont is 2, so its flag is 1 &lt;&lt; 2 = 4. Adding a value to one enum needs the matching
	/// value in the other.
	/// </summary>
	[Serializable, Flags]
	[Borland.Delphi.TUnitName("cxStyles")]
	[Borland.Delphi.TSetElementType(typeof(TcxStyleValue))]
	public enum TcxStyleValues : byte { svBitmap = 1, svColor = 2, svFont = 4, svTextColor = 8 }
}
