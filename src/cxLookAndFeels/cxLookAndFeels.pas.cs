using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxLookAndFeels
{
[Guid("205538BF-F19E-4285-B11F-B182D9635881")]
public interface IcxLookAndFeelNotificationListener
{
    object /* TObject */ GetObject();
    void MasterLookAndFeelChanged(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues);
    void MasterLookAndFeelDestroying(TcxLookAndFeel Sender);
}

/// <summary>
/// A control that owns a look and feel; SetControlLookAndFeel sets its master through it.
/// </summary>
public interface IcxLookAndFeelContainer
{
    TcxLookAndFeel GetLookAndFeel();
}

public delegate void TcxLookAndFeelChangedEvent(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues);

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
/// <summary>
/// The kind and native style of a look and feel; a struct, so that assigning it copies it.
/// </summary>
public struct TcxLookAndFeelData
{
    public TcxLookAndFeelKind Kind;
    public bool NativeStyle;
}
} // namespace cxLookAndFeels
//----------------------------------------------------------------------------------------------------------------------
