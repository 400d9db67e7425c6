/*
 * Declares resource-keyed string constants, each valued as its unit name, a colon and the constant
 * name; the static constructor calls InitializeStrings, whose body is empty.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Runtime;
using System.Runtime.CompilerServices;
using static Borland.Delphi.Units.System;


namespace cxLibraryStrs.Units
{
	public sealed class cxLibraryStrs
	{
		[TResourceKeyString]
		public const string scxCantCreateRegistryKey = "cxLibraryStrs:scxCantCreateRegistryKey";
		[TResourceKeyString]
		public const string scxInvalidPropertyElement = "cxLibraryStrs:scxInvalidPropertyElement";
		[TResourceKeyString]
		public const string scxConverterCantCreateStyleRepository = "cxLibraryStrs:scxConverterCantCreateStyleRepository";
		
		static cxLibraryStrs()
		{
			InitializeStrings();
		}
		public static void InitializeStrings()
		{
		}
	}
}
