/*
 * Stores a container style's values and answers look-ups on them. Each value has a bit in
 * FAssignedValues that records whether the style sets it itself. A setter skips only when the
 * value is already assigned and equal. Otherwise it stores the value, adds the bit and calls
 * Changed. On a state style, the Edges, HotTrack, Shadow, TransparentBorder and Font setters
 * forward to ParentStyle. Each InternalGet* method reports through its ref argument and its
 * result, checking this style first and then, recursively, the controller chain.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace cxContainer
{
    /// <summary>
    /// The stored part of TcxContainerStyle: its fields, the setters behind the properties and the
    /// InternalGet* look-ups (the style's own value first, then the active style controller's style
    /// of the same state).
    /// </summary>
    public partial class TcxContainerStyle
    {
        public partial class TcxContainerStyleFactory
        {
            /// <summary>
            /// Singleton of the style metaclass; TcxContainer.GetStyleClass returns it when the
            /// container creates its styles.
            /// </summary>
            public static TcxContainerStyleFactory Instance;
        }

        /// <summary>
        /// Default border styles: per look-and-feel kind for a base style, and per state and base
        /// border style for the state styles (a state shows the border of its base style).
        /// </summary>
        private static class DefaultBorderStyleTables
        {
            /// <summary>
            /// Holds four border styles in this fixed order, so any index into it must stay between
            /// 0 and 3.
            /// </summary>
            public static readonly TcxContainerBorderStyle[] BaseStyleBorderStyles =
            {
                TcxContainerBorderStyle.cbsFlat, TcxContainerBorderStyle.cbs3D,
                TcxContainerBorderStyle.cbsUltraFlat, TcxContainerBorderStyle.cbsOffice11
            };

            /// <summary>
            /// Built by CreateBorderStyles once, when this nested class is first used.
            /// </summary>
            public static readonly TcxContainerBorderStyle[,] StateBorderStyles = CreateBorderStyles();

            /// <summary>
            /// Rows are the four states and columns the seven border style ordinals. Every cell
            /// holds the border style whose ordinal is its column, whatever the row. For example,
            /// [2, 1] holds (TcxContainerBorderStyle)1, so each state maps a base border style to
            /// itself.
            /// </summary>
            private static TcxContainerBorderStyle[,] CreateBorderStyles()
            {
                TcxContainerBorderStyle[,] Result = new TcxContainerBorderStyle[4, 7];
                for (int AState = 0; AState < 4; AState++)
                    for (int ABorderStyle = 0; ABorderStyle < 7; ABorderStyle++)
                        Result[AState, ABorderStyle] = (TcxContainerBorderStyle)ABorderStyle;
                return Result;
            }
        }

        /// <summary>
        /// Bit set of the values this style holds itself. Bits are added by AddAssignedValue,
        /// FontChanged and ReadIsFontAssigned; an unset bit sends the InternalGet* look-up on to
        /// the controller's style.
        /// </summary>
        private TcxContainerStyleValues FAssignedValues;
        private TColor FBorderColor;
        private TcxContainerBorderStyle FBorderStyle;
        private cxGraphics.TcxBorders FEdges;
        private bool FHotTrack;
        private bool FShadow;
        private TFontStyles FTextStyle;
        private bool FTransparentBorder;
        /// <summary>
        /// Holds the style's Color, FontColor (the text colour) and Font.
        /// </summary>
        protected internal TcxContainerStyleData StyleData;
        private MarshalByRefObject FOwner;
        private TcxContainerStyle FParentStyle;
        private TcxContainerStateItem FState;
        private bool FDirectAccessMode;
        private cxLookAndFeels.TcxLookAndFeel FLookAndFeel;
        private TcxStyleController FStyleController;
        private TFont FVisibleFont;
        private bool FModified;
        private int FUpdateCount;
        private int FFontAssignedValueLockCount;
        private bool FIsDestroying;
        protected internal bool Disposed_;
        private TNotifyEvent FOnChanged;

        /// <summary>
        /// True when any bit of AValue is set, so a mask of several values passes if one of them is
        /// assigned.
        /// </summary>
        private bool IsAssigned(TcxContainerStyleValues AValue)
        {
            return (FAssignedValues & AValue) != 0;
        }

        /// <summary>
        /// Changed runs even when the bit was already set, because the caller has just stored a new
        /// value.
        /// </summary>
        private void AddAssignedValue(TcxContainerStyleValues AValue)
        {
            FAssignedValues |= AValue;
            Changed();
        }

        /// <summary>
        /// The early return needs both an assigned bit and an equal value. Setting an unassigned
        /// colour equal to what the field already holds still marks it assigned, after which the
        /// controller's border colour no longer shows through.
        /// </summary>
        internal void SetBorderColor(TColor Value)
        {
            if (IsAssigned(TcxContainerStyleValues.svBorderColor) && (FBorderColor == Value))
                return;
            FBorderColor = Value;
            AddAssignedValue(TcxContainerStyleValues.svBorderColor);
        }

        internal void SetBorderStyle(TcxContainerBorderStyle Value)
        {
            if (IsAssigned(TcxContainerStyleValues.svBorderStyle) && (FBorderStyle == Value))
                return;
            FBorderStyle = Value;
            AddAssignedValue(TcxContainerStyleValues.svBorderStyle);
        }

        /// <summary>
        /// A colour of its own ends the container's ParentColor, which GetColor would put first.
        /// </summary>
        internal void SetColor(TColor Value)
        {
            // This runs before the equality check, so setting the same colour again still ends
            // ParentColor on the container.
            if (IsBaseStyle() && (Container != null))
                Container.ParentColor = false;
            if (IsAssigned(TcxContainerStyleValues.svColor) && (StyleData.Color == Value))
                return;
            StyleData.Color = Value;
            AddAssignedValue(TcxContainerStyleValues.svColor);
        }

        /// <summary>
        /// Edges, HotTrack, Shadow, TransparentBorder and Font belong to the base style: a state
        /// style passes them on, as its getters read them there.
        /// </summary>
        internal void SetEdges(cxGraphics.TcxBorders Value)
        {
            // A state style stores nothing here; the value and its assigned bit land on the base
            // style.
            if (!IsBaseStyle())
            {
                ParentStyle.Edges = Value;
                return;
            }
            if (IsAssigned(TcxContainerStyleValues.svEdges) && (FEdges == Value))
                return;
            FEdges = Value;
            AddAssignedValue(TcxContainerStyleValues.svEdges);
        }

        /// <summary>
        /// The font's OnChange (FontChanged) marks it assigned; a direct-access style shares the
        /// given font.
        /// </summary>
        internal void SetFont(TFont Value)
        {
            // Three paths. A state style forwards to its base style. A direct-access base style
            // takes the reference, with no Assign and so no assigned bit, and calls Changed
            // itself. Any other base style copies the value into its own font.
            if (!IsBaseStyle())
                ParentStyle.Font = Value;
            else if (DirectAccessMode)
            {
                StyleData.Font = Value;
                Changed();
            }
            else
                StyleData.Font.Assign(Value);
        }

        internal void SetHotTrack(bool Value)
        {
            if (!IsBaseStyle())
            {
                ParentStyle.HotTrack = Value;
                return;
            }
            if (IsAssigned(TcxContainerStyleValues.svHotTrack) && (FHotTrack == Value))
                return;
            FHotTrack = Value;
            AddAssignedValue(TcxContainerStyleValues.svHotTrack);
        }

        internal void SetShadow(bool Value)
        {
            if (!IsBaseStyle())
            {
                ParentStyle.Shadow = Value;
                return;
            }
            if (IsAssigned(TcxContainerStyleValues.svShadow) && (FShadow == Value))
                return;
            FShadow = Value;
            AddAssignedValue(TcxContainerStyleValues.svShadow);
        }

        internal void SetTextColor(TColor Value)
        {
            if (IsAssigned(TcxContainerStyleValues.svTextColor) && (StyleData.FontColor == Value))
                return;
            StyleData.FontColor = Value;
            AddAssignedValue(TcxContainerStyleValues.svTextColor);
        }

        internal void SetTextStyle(TFontStyles Value)
        {
            if (IsAssigned(TcxContainerStyleValues.svTextStyle) && (FTextStyle == Value))
                return;
            FTextStyle = Value;
            AddAssignedValue(TcxContainerStyleValues.svTextStyle);
        }

        internal void SetTransparentBorder(bool Value)
        {
            if (!IsBaseStyle())
            {
                ParentStyle.TransparentBorder = Value;
                return;
            }
            if (IsAssigned(TcxContainerStyleValues.svTransparentBorder) && (FTransparentBorder == Value))
                return;
            FTransparentBorder = Value;
            AddAssignedValue(TcxContainerStyleValues.svTransparentBorder);
        }

        /// <summary>The same state's style of the active controller, if there is one.</summary>
        private TcxContainerStyle ControllerStyle()
        {
            // Read once, so the null test and the indexer use the same controller.
            TcxStyleController AController = ActiveStyleController;
            // Indexed by this style's State, so a hot style asks the controller's hot style, and
            // so on.
            return AController == null ? null : AController[State];
        }

        /// <summary>
        /// Returns false and leaves BorderColor untouched when neither this style nor any
        /// controller style down the chain has the value. The controller's style runs the same
        /// method with its own ActiveStyleController. For example, an unassigned style whose
        /// controller's style of the same state assigns a border colour returns true with that
        /// colour.
        /// </summary>
        protected internal bool InternalGetBorderColor(ref TColor BorderColor)
        {
            if (IsAssigned(TcxContainerStyleValues.svBorderColor))
            {
                BorderColor = FBorderColor;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetBorderColor(ref BorderColor);
        }

        protected internal bool InternalGetBorderStyle(ref TcxContainerBorderStyle BorderStyle)
        {
            if (IsAssigned(TcxContainerStyleValues.svBorderStyle))
            {
                BorderStyle = FBorderStyle;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetBorderStyle(ref BorderStyle);
        }

        protected internal bool InternalGetColor(ref TColor Color)
        {
            if (IsAssigned(TcxContainerStyleValues.svColor))
            {
                Color = StyleData.Color;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetColor(ref Color);
        }

        protected internal bool InternalGetEdges(ref cxGraphics.TcxBorders Edges)
        {
            if (IsAssigned(TcxContainerStyleValues.svEdges))
            {
                Edges = FEdges;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetEdges(ref Edges);
        }

        /// <summary>
        /// Hands back this.Font through the property rather than StyleData.Font directly, so the
        /// property's getter decides which font object the caller sees.
        /// </summary>
        protected internal bool InternalGetFont(ref TFont Font)
        {
            if (IsAssigned(TcxContainerStyleValues.svFont))
            {
                Font = this.Font;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetFont(ref Font);
        }

        protected internal bool InternalGetHotTrack(ref bool HotTrack)
        {
            if (IsAssigned(TcxContainerStyleValues.svHotTrack))
            {
                HotTrack = FHotTrack;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetHotTrack(ref HotTrack);
        }

        protected internal bool InternalGetShadow(ref bool Shadow)
        {
            if (IsAssigned(TcxContainerStyleValues.svShadow))
            {
                Shadow = FShadow;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetShadow(ref Shadow);
        }

        protected internal bool InternalGetTextColor(ref TColor TextColor)
        {
            if (IsAssigned(TcxContainerStyleValues.svTextColor))
            {
                TextColor = StyleData.FontColor;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetTextColor(ref TextColor);
        }

        protected internal bool InternalGetTextStyle(ref TFontStyles TextStyle)
        {
            if (IsAssigned(TcxContainerStyleValues.svTextStyle))
            {
                TextStyle = FTextStyle;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetTextStyle(ref TextStyle);
        }

        protected internal bool InternalGetTransparentBorder(ref bool TransparentBorder)
        {
            if (IsAssigned(TcxContainerStyleValues.svTransparentBorder))
            {
                TransparentBorder = FTransparentBorder;
                return true;
            }
            TcxContainerStyle AStyle = ControllerStyle();
            return (AStyle != null) && AStyle.InternalGetTransparentBorder(ref TransparentBorder);
        }

        /// <summary>
        /// The OnChange of the base style's own font: a change that UpdateFont did not make counts
        /// as an assigned font.
        /// </summary>
        internal void FontChanged(object Sender)
        {
            // While the lock is held, a font change does not mark the font as assigned. It still
            // reaches Changed below.
            if (!IsFontAssignedValueLocked())
                FAssignedValues |= TcxContainerStyleValues.svFont;
            Changed();
        }

        /// <summary>Reader half of the IsFontAssigned property that WriteIsFontAssigned writes.</summary>
        internal void ReadIsFontAssigned(TReader Reader)
        {
            // Reads exactly one boolean from the stream. False leaves any bits already set
            // untouched.
            if (Reader.ReadBoolean())
                FAssignedValues |= TcxContainerStyleValues.svFont;
        }
    }
}
