/*
 * Declares shared value types: three enums whose members take their ordinals from zero in the
 * order listed, three callback delegates, and four internal structs that only group fields. The
 * structs use automatic layout, so the runtime may reorder their fields and they are not meant for
 * passing to native code.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxClasses
{
/// <summary>
/// vaCenter comes last, at ordinal 2 after vaBottom, so code that relies on ordinals must not
/// assume a top, center, bottom order.
/// </summary>
public enum TcxAlignmentVert : byte { vaTop, vaBottom, vaCenter };
public enum TcxCollectionOperation : byte { coAdd, coDelete, coChanged };
public enum TcxDirection : byte { dirNone, dirLeft, dirRight, dirUp, dirDown };
public delegate void TcxFreeNotificationEvent(Component Sender);
public delegate string TcxGetCaptionForIntegerItemFunc(int AItem);
public delegate Component TcxGetComponent(Component ACaller, int Index);

    [StructLayout(LayoutKind.Auto)]
    internal struct AutoWidthContext
    { public int ANewAvailableWidth, ANewWidth, AOffset, AAvailableWidth, AWidth, AItemAutoWidth;
      public bool AAssignAllWidths, AItemWithMinWidthFound;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct AutoWidthItemHolder
    { public TcxAutoWidthItem AItem;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct NamedIndex
    { public string AName; public int Index;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct OwnerComponentPair
    { public Component AOwnerForm, AComponent;
    }

} // namespace cxClasses
//----------------------------------------------------------------------------------------------------------------------
