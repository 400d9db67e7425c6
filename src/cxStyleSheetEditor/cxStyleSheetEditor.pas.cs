/*
 * Pairs a style value with a check box, and maps a boolean's ordinal to a check-box state.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;
using cxStyles;

//----------------------------------------------------------------------------------------------------------------------
namespace cxStyleSheetEditor
{
    [StructLayout(LayoutKind.Auto)]
    internal struct StyleCheckBoxPair
    { public TcxStyleValue AStyleValue;
      public TCheckBox ACheckBox;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1, Pack = 1)]
    internal struct CheckBoxStateMapHolder
    {
        /// <summary>
        /// Index 0 gives cbUnchecked and index 1 gives cbChecked, so a bool cast to 0 or 1 picks
        /// the state; this map has no cbGrayed entry.
        /// </summary>
        internal static TCheckBoxState[] ACheckBoxStateMap = { TCheckBoxState.cbUnchecked, TCheckBoxState.cbChecked };
    }

} // namespace cxStyleSheetEditor
//----------------------------------------------------------------------------------------------------------------------
