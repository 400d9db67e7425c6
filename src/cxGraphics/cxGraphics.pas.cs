/*
 * Declares graphics value types: a font-change listener interface, enums for borders, grid lines,
 * region operations and rotation, a signed colour-part range, and the cell view record. Internal
 * auto-layout structs bundle text, border and colour-part arguments for managed code. TcxBorders
 * bits follow TcxBorder ordinals, so each border's flag is 1 << its ordinal.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;

//----------------------------------------------------------------------------------------------------------------------
namespace cxGraphics
{
[Guid("B144DD7E-0B27-439A-B908-FC3ACFE6A2D3")]
public interface IcxFontListener
{
    /// <summary>
    /// Both Sender and the changed font are passed, so one listener can tell apart the several
    /// fonts it may be attached to.
    /// </summary>
    void Changed(object /* TObject */ Sender, TFont AFont);
}

public enum TcxBorder : byte { bLeft, bTop, bRight, bBottom };
/// <summary>
/// Flag values are 1 shifted by the TcxBorder ordinal, so all four borders together give 15.
/// </summary>
[Flags] public enum TcxBorders : byte { bNone = 0, bLeft = 1, bTop = 2, bRight = 4, bBottom = 8 };
/// <summary>
/// MinValue and MaxValue mark -100 and 100, which fit the sbyte base. The other named members are
/// points inside that range, and unnamed values within it can also be cast in.
/// </summary>
public enum TcxColorPart : sbyte { MinValue = -100, MaxValue = 100, lMinus2 = -2, l9 = 9, l11 = 11, l14 = 14, l30 = 30, l40 = 40, l44 = 44, l72 = 72, l73 = 73 };
public enum TcxGridLines : byte { glBoth, glNone, glVertical, glHorizontal };
public enum TcxRegionOperation : byte { roSet, roAdd, roSubtract, roIntersect };
public enum TcxRotationAngle : byte { ra0, raPlus90, raMinus90, ra180 };

/// <summary>
/// How a cell is painted: background bitmap (drawn when assigned) or colour, font and text colour.
/// </summary>
public struct TcxViewParams
{ public TBitmap Bitmap;
  public TColor Color;
  public TFont Font;
  public TColor TextColor;
}

    [StructLayout(LayoutKind.Auto)]
    internal struct TextDrawParams
    { public bool Enabled;
      public TRect R, ATextR;
      public string Text;
      /// <summary>
      /// The alignments and Flags are plain integers here rather than enum types, so nothing in
      /// this struct limits their values.
      /// </summary>
      public int /* Integer */ Flags, AAlignVert, AMaxCharCount, AAlignHorz;
      public TSize AStringSize;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ColorPartSet
    { public TcxColorPart ABtnFaceColorPart, AHighlightColorPart, AWindowColorPart;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TextMeasure
    { public int /* Integer */ Flags, RWidth, TextWidth, RHeight, TextHeight;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BorderPaintInfo
    { public TcxBorder ABorder;
      public TColor ALeftTopColor, ARightBottomColor;
      public TRect R;
      public int /* Integer */ ABorderWidth;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TextPaintParams
    { public string Text;
      public TRect R;
      public int /* Integer */ Flags;
      public bool AUseDrawText, Enabled;
    }

} // namespace cxGraphics
//----------------------------------------------------------------------------------------------------------------------
