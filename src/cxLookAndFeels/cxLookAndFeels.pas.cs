using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Forms;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxLookAndFeels
{
[Guid("205538BF-F19E-4285-B11F-B182D9635881")]
public interface IcxLookAndFeelNotificationListener
{
    object /* TObject */ GetObject();
}

/// <summary>
/// Kind has no native entry; native drawing is kept as the separate lfvNativeStyle value.
/// </summary>
public enum TcxLookAndFeelKind : byte { lfFlat, lfStandard, lfUltraFlat, lfOffice11 };
public enum TcxLookAndFeelValue : byte { lfvKind, lfvNativeStyle };
/// <summary>
/// The flags are 1 shifted by the TcxLookAndFeelValue ordinal: lfvKind is 1 and lfvNativeStyle is
/// 2.
/// </summary>
[Flags] public enum TcxLookAndFeelValues : byte { lfvKind = 1, lfvNativeStyle = 2 };
public delegate void TcxSystemPaletteChangedEvent();
} // namespace cxLookAndFeels
//----------------------------------------------------------------------------------------------------------------------
