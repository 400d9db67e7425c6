/*
 * Declares the painters' value types: enums for arrows, button states, header arrows, indicators,
 * look-and-feel styles, popup borders and scroll-bar parts, a neighbour flag set, and a
 * background-drawing callback. Many internal auto-layout structs bundle a canvas, rectangle, state
 * or colour for managed code. Several of these structs have identical fields but are distinct
 * types, so C# will not convert one into another, and values must be copied field by field.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Borland.Delphi;
using Borland.Vcl;
using cxClasses;
using cxGraphics;

//----------------------------------------------------------------------------------------------------------------------
namespace cxLookAndFeelPainters
{
public enum TcxArrowDirection : byte { adUp, adDown, adLeft, adRight };
/// <summary>
/// cxbsDefault is ordinal 0, so default(TcxButtonState), and any unset state field in the structs
/// here, is cxbsDefault rather than cxbsNormal.
/// </summary>
public enum TcxButtonState : byte { cxbsDefault, cxbsNormal, cxbsHot, cxbsPressed, cxbsDisabled };
/// <summary>
/// The bool result is marshalled as a single byte.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] public delegate bool TcxDrawBackgroundEvent(TcxCanvas ACanvas, TRect ABounds);
public enum TcxHeaderArrows : byte { haNone, haLeft, haRight, haBoth };
public enum TcxIndicatorKind : byte { ikNone, ikArrow, ikEdit, ikInsert, ikMultiDot, ikMultiArrow, ikFilter };
public enum TcxLookAndFeelStyle : byte { lfsFlat, lfsStandard, lfsUltraFlat, lfsNative, lfsOffice11 };
public enum TcxNeighbor : byte { nLeft, nTop, nRight, nBottom };
/// <summary>
/// Each flag is 1 shifted by the TcxNeighbor ordinal: nTop is 2, and all four neighbours together
/// give 15.
/// </summary>
[Flags] public enum TcxNeighbors : byte { nLeft = 1, nTop = 2, nRight = 4, nBottom = 8 };
public enum TcxPopupBorderStyle : byte { pbsNone, pbsUltraFlat, pbsFlat, pbs3D };
/// <summary>
/// sbpNone is ordinal 0, so it is the value any unset part field holds; the other parts follow in
/// order up to sbpPageDown at 5.
/// </summary>
public enum TcxScrollBarPart : byte { sbpNone, sbpLineUp, sbpLineDown, sbpThumbnail, sbpPageUp, sbpPageDown };

    /// <summary>
    /// AColorMap is an array reference, so copies of the struct share one map.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ColorMapHolder
    { public TColor[] AColorMap;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PolygonRegion
    { public TRect R;
      /// <summary>
      /// P is an array reference with no fixed length, so copying the struct shares the points
      /// instead of duplicating them.
      /// </summary>
      public TPoint[] P;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ArrowDrawInfo
    { public TcxArrowDirection AArrowDirection;
      public TRect R;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PointsHolder
    { public TPoint[] P;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TreeDrawState
    { public bool AExpanded;
      public int /* Integer */ Size, Index, MainY;
      public TcxCanvas ACanvas;
      public int /* Integer */ X;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SizedDrawArea
    { public TRect R;
      public TPoint ASize;
      public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TextDrawArgs
    { public string AText;
      public TcxCanvas ACanvas;
      public TFont AFont;
      public TAlignment AAlignmentHorz;
      public TcxAlignmentVert AAlignmentVert;
      public bool AMultiLine, AShowEndEllipsis;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ButtonSizeState
    { public TRect R;
      public TPoint ASize;
      public TcxButtonState AState;
      public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BitmapHolder
    { public TBitmap Bitmap;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SideFillInfo
    { public TRect R;
      public int /* Integer */ ASideWidth;
      public TcxCanvas ACanvas;
      public TColor AColor;
    }

    /// <summary>
    /// This struct has the same single field as ButtonStateArgs and StateHolder, yet the three are
    /// separate types with no conversion between them.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ButtonStateHolder
    { public TcxButtonState AState;
    }

    /// <summary>
    /// FilterActiveButtonState has these same two fields but is a distinct type.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FilterButtonState
    { public bool AIsFilterActive;
      public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ButtonStateArgs
    { public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilterActiveButtonState
    { public bool AIsFilterActive;
      public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilterActiveHolder
    { public bool AIsFilterActive;
    }

    /// <summary>
    /// This struct has the same four fields as BorderFrameInfo but is a separate type.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct SideBorderDrawInfo
    { public TcxBorder ABorder;
      public TRect R;
      /// <summary>
      /// ABorders can hold several sides as TcxBorders flags, while ABorder holds one TcxBorder
      /// value whose flag is 1 &lt;&lt; its ordinal.
      /// </summary>
      public TcxBorders ABorders;
      public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct RectFillInfo
    { public TcxCanvas ACanvas;
      public TRect ARect;
      public TColor AColor;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilterActiveFlag
    { public bool AIsFilterActive;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct BorderFrameInfo
    { public TcxBorder ABorder;
      public TRect R;
      public TcxBorders ABorders;
      public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ScrollBarPartDrawInfo
    { public bool AHorizontal;
      public TcxScrollBarPart APart;
      public TcxButtonState AState;
      public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct CanvasArgs
    { public TcxCanvas ACanvas;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ArrowButtonInfo
    { public TcxArrowDirection AArrowDirection;
      public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct CheckedButtonState
    { public bool AChecked;
      public TcxButtonState AButtonState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct LastButtonState
    { public bool AIsLast;
      public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct IndexPair
    { public int /* Integer */ Column, Row;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct VerticalDrawInfo
    { public TRect ADrawR, R;
      public bool AVertical;
      public TcxBorders ABorders;
      public TcxButtonState AState;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct StateHolder
    { public TcxButtonState AState;
    }

} // namespace cxLookAndFeelPainters
//----------------------------------------------------------------------------------------------------------------------
