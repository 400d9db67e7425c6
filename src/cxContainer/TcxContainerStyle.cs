/*
 * Holds the visual settings of a container control: border, color, edges, font, hot tracking,
 * shadow and text color and style. A style is either a base style or a per-state style that defers
 * to its base parent. Getters resolve each value in layers: fixed values in direct access mode,
 * then the parent style for state styles, then InternalGet* methods, and finally Default* methods.
 * Flag, look-and-feel and controller changes go through Changed, and BeginUpdate/EndUpdate batch
 * them so OnChanged fires once after the outermost update. The Is*Stored and stored_* methods
 * decide what is streamed, and a nested factory creates instances through a class reference.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using cxContainer.Units;
using System.ComponentModel;

namespace cxContainer
{
      [Borland.Delphi.TUnitName("cxContainer")]
			public partial class TcxContainerStyle : MarshalByRefObject, IDisposable, IPersistent
			{
				#region TcxContainerStyleFactory
				[CLSCompliant(false)]
				[System.Runtime.InteropServices.ComVisible(false)]
				public partial class TcxContainerStyleFactory : ClassReference
				{
					/// <summary>
					/// Creates the class reference for TcxContainerStyle, so CreateInstance can
					/// build styles without the caller naming the concrete type.
					/// </summary>
					public TcxContainerStyleFactory() : base()
					{
						// Records which type this reference stands for, so class-level helpers can
						// resolve it from the factory.
						FInstanceTypeHandle = typeof(TcxContainerStyle).TypeHandle;
					}
	
					/// <summary>
					/// Publishes one shared factory as Instance, then forces TcxContainerStyle's
					/// static constructor to run, so the outer class is ready before any instance
					/// is created through the factory.
					/// </summary>
					static TcxContainerStyleFactory()
					{
						Instance = new TcxContainerStyleFactory();
						RuntimeHelpers.RunClassConstructor(typeof(TcxContainerStyle).TypeHandle);
					}
		
					/// <summary>
					/// Forwards every argument unchanged to the TcxContainerStyle constructor;
					/// AParentStyle defaults to null and AState to csNormal, which gives a base
					/// style.
					/// </summary>
					public virtual object CreateInstance(MarshalByRefObject AOwner, bool ADirectAccessMode, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(null)] TcxContainerStyle AParentStyle, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(TcxContainerStateItem.csNormal)] TcxContainerStateItem AState)
					{
						return new TcxContainerStyle(AOwner, ADirectAccessMode, AParentStyle, AState);
					}
				}
				#endregion

        /// <summary>
        /// Runs the static constructor of the cxContainer unit class before this type is used, so
        /// static members such as the style value count, name table and default controller are
        /// initialized first.
        /// </summary>
        static TcxContainerStyle()
        {
          RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
        }

        /// <summary>
        /// In direct access mode every value counts as assigned, whatever FAssignedValues holds;
        /// otherwise the stored flag set is returned as it is.
        /// </summary>
        internal TcxContainerStyleValues GetAssignedValues()
				{

          TcxContainerStyleValues Result;
          if (DirectAccessMode)
            {
                // Builds a mask with one bit for each style value. For example, a count of 4 gives
                // (1 << 4) - 1 = 15, which is binary 1111 and sets the first four flags. The long
                // shift keeps a count of 32 from wrapping before the cast to uint.
                Result = (TcxContainerStyleValues)(uint)((1L << GetStyleValueCount()) - 1);
  return Result;
            }
          else
            {
                Result = FAssignedValues;
  return Result;
            }
				}

        /// <summary>
        /// Does not defer to the parent directly. When InternalGetBorderColor yields nothing,
        /// DefaultBorderColor decides, and for a state style that falls through to the parent's
        /// BorderColor unless the state is disabled.
        /// </summary>
        internal TColor GetBorderColor()
				{

          TColor Result = default;
          if (DirectAccessMode)
            {
                // Direct access mode always reports clDefault and ignores any stored border color.
                Result = TColor.clDefault;
  return Result;
            }
          else if (!(InternalGetBorderColor(ref Result)))
            {
                Result = DefaultBorderColor();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// Direct access mode is the only path that reads the raw FBorderStyle field, and it does
        /// so only when the svBorderStyle flag is set; other modes go through
        /// InternalGetBorderStyle, then DefaultBorderStyle.
        /// </summary>
        internal TcxContainerBorderStyle GetBorderStyle()
				{

          TcxContainerBorderStyle Result = default;
          if (DirectAccessMode)
            {
    	if ((FAssignedValues & TcxContainerStyleValues.svBorderStyle) != 0)
                Result = FBorderStyle;
    else
                Result = DefaultBorderStyle();
  return Result;
            }
          else if (!(InternalGetBorderStyle(ref Result)))
            {
                Result = DefaultBorderStyle();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// State styles take their edges from the parent. Only a base style consults
        /// InternalGetEdges, and it falls back to all four sides.
        /// </summary>
        internal cxGraphics.TcxBorders GetEdges()
				{

          cxGraphics.TcxBorders Result = default;
          if (DirectAccessMode)
            {
                // The default of the flag set has no bits, so a direct access style reports no
                // edges.
                Result = default(cxGraphics.TcxBorders);
  return Result;
            }
          else if (!(IsBaseStyle()))
            {
                Result = ParentStyle.Edges;
  return Result;
            }
          else if (!(InternalGetEdges(ref Result)))
            {
                Result = DefaultEdges();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// Only a base style owns a font (see CreateFont), so a state style always returns the font
        /// object of its parent. This is the same instance, not a copy.
        /// </summary>
        internal TFont GetFont()
				{

          TFont Result;
          if (IsBaseStyle())
    	Result = StyleData.Font;
          else
    	Result = ParentStyle.Font;
  return Result;
				}

        /// <summary>
        /// Direct access mode honors FHotTrack only when its flag is assigned. Otherwise the order
        /// is the parent for state styles, then InternalGetHotTrack, then DefaultHotTrack (true).
        /// </summary>
        internal bool GetHotTrack()
				{

          bool Result = default;
          if (DirectAccessMode)
            {
    	if ((FAssignedValues & TcxContainerStyleValues.svHotTrack) != 0)
                Result = FHotTrack;
    else
                Result = DefaultHotTrack();
  return Result;
            }
          else if (!(IsBaseStyle()))
            {
                Result = ParentStyle.HotTrack;
  return Result;
            }
          else if (!(InternalGetHotTrack(ref Result)))
            {
                Result = DefaultHotTrack();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// Direct access mode always reports no shadow. Otherwise the order is the parent for state
        /// styles, then InternalGetShadow, then DefaultShadow (false).
        /// </summary>
        internal bool GetShadow()
				{

          bool Result = default;
          if (DirectAccessMode)
            {
                Result = false;
  return Result;
            }
          else if (!(IsBaseStyle()))
            {
                Result = ParentStyle.Shadow;
  return Result;
            }
          else if (!(InternalGetShadow(ref Result)))
            {
                Result = DefaultShadow();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// Direct access mode always reports a transparent border. Otherwise the order is the
        /// parent for state styles, then InternalGetTransparentBorder, then
        /// DefaultTransparentBorder (true).
        /// </summary>
        internal bool GetTransparentBorder()
				{

          bool Result = default;
          if (DirectAccessMode)
            {
                Result = true;
  return Result;
            }
          else if (!(IsBaseStyle()))
            {
                Result = ParentStyle.TransparentBorder;
  return Result;
            }
          else if (!(InternalGetTransparentBorder(ref Result)))
            {
                Result = DefaultTransparentBorder();
  return Result;
            }
          return Result;
				}

        /// <summary>
        /// Streams BorderColor only when its flag is assigned and the container, if there is one,
        /// publishes the property. The second argument tells the container whether this is a
        /// non-normal state style. With no container, the flag alone decides.
        /// </summary>
        internal bool IsBorderColorStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svBorderColor) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("BorderColor", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        /// <summary>
        /// Same test as IsBorderColorStored, with one more condition: IsPropertyUnique must report
        /// that this style's BorderStyle is unique. If it does not, the value is not written.
        /// </summary>
        internal bool IsBorderStyleStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svBorderStyle) == 0) || (((Container != null) && !(Container.IsStylePropertyPublished("BorderStyle", State != TcxContainerStateItem.csNormal))) || !(cxClasses.Units.cxClasses.IsPropertyUnique(this, "BorderStyle"))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsColorStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svColor) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("Color", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsEdgesStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svEdges) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("Edges", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsFontStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svFont) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("Font", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsHotTrackStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svHotTrack) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("HotTrack", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        /// <summary>
        /// Look-and-feel belongs to the base style, so it is streamed only from the csNormal style.
        /// Since the constructor gives parents only to non-normal styles, this is the base style.
        /// </summary>
        internal bool IsLookAndFeelStored()
				{

          bool Result = default;
          Result = State == TcxContainerStateItem.csNormal;
  return Result;
				}

        internal bool IsShadowStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svShadow) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("Shadow", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        /// <summary>
        /// The controller is streamed only from the normal-state style, and only when
        /// IsPropertyUnique reports the value as unique for this instance.
        /// </summary>
        internal bool IsStyleControllerStored()
				{

          bool Result = default;
          Result = false;
          if ((State != TcxContainerStateItem.csNormal) || !(cxClasses.Units.cxClasses.IsPropertyUnique(this, "StyleController")))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsTextColorStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svTextColor) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("TextColor", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsTextStyleStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svTextStyle) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("TextStyle", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        internal bool IsTransparentBorderStored()
				{

          bool Result = default;
          Result = false;
          if (((FAssignedValues & TcxContainerStyleValues.svTransparentBorder) == 0) || ((Container != null) && !(Container.IsStylePropertyPublished("TransparentBorder", State != TcxContainerStateItem.csNormal))))
            {
                Result = false;
  return Result;
            }
          else
            {
                Result = true;
  return Result;
            }
				}

        /// <summary>
        /// Assigning the same flag set does nothing. A real change refreshes a base style's font
        /// first, so the font reflects whether svFont is now set, and then raises Changed.
        /// </summary>
        internal void SetAssignedValues(TcxContainerStyleValues Value)
				{

          if (FAssignedValues != Value)
            {
                FAssignedValues = Value;
                if (IsBaseStyle())
    	UpdateFont();
                Changed();
            }
				}

        /// <summary>
        /// Fires OnChanged only when something changed and no BeginUpdate is open. FModified is
        /// cleared before the event, so a handler that changes the style again starts a fresh
        /// pending change. Events are also suppressed while destroying and in direct access mode,
        /// but the modified flag is still cleared.
        /// </summary>
        internal void CheckChanges()
				{

          if (FModified && (FUpdateCount == 0))
            {
                FModified = false;
                if (!(IsDestroying()) && !(DirectAccessMode) && (FOnChanged != null))
    	FOnChanged(this);
            }
				}

        internal void CreateFont()
				{

          // A font is created only for a non-direct base style, and FontChanged is hooked so edits
          // to it are noticed. Other styles keep a null font: state styles read their parent's,
          // and direct access styles receive one by reference in Assign. Dispose frees the font
          // under the same condition.
          if (!(DirectAccessMode) && IsBaseStyle())
            {
                StyleData.Font = new TFont();
                StyleData.Font.OnChange = new TNotifyEvent(FontChanged);
            }
          else
                StyleData.Font = null;
				}

        /// <summary>
        /// Unlike the StyleController property, this returns the raw field, so the default
        /// controller is included. For a state style it reads the parent's field directly.
        /// </summary>
        internal TcxStyleController GetActiveStyleController()
				{

          TcxStyleController Result;
          if (IsBaseStyle())
    	Result = FStyleController;
          else
    	Result = ParentStyle.FStyleController;
  return Result;
				}

        internal TcxContainerStyle GetBaseStyle()
				{

          TcxContainerStyle Result;
          if (IsBaseStyle())
    	Result = this;
          else
    	Result = ParentStyle;
  return Result;
				}

        /// <summary>
        /// Returns null when the owner is not a TcxContainer, and every container-dependent test in
        /// this class checks for that null.
        /// </summary>
        internal TcxContainer GetContainer()
				{

          TcxContainer Result;
          if (FOwner is TcxContainer)
    	Result = (TcxContainer)FOwner;
          else
    	Result = null;
  return Result;
				}

        internal cxLookAndFeels.TcxLookAndFeel GetLookAndFeel()
				{

          cxLookAndFeels.TcxLookAndFeel Result;
          if (IsBaseStyle())
    	Result = FLookAndFeel;
          else
    	Result = ParentStyle.LookAndFeel;
  return Result;
				}

        /// <summary>
        /// Any look-and-feel change, whatever values changed, is reported as a style change.
        /// </summary>
        internal void LookAndFeelChanged(cxLookAndFeels.TcxLookAndFeel Sender, cxLookAndFeels.TcxLookAndFeelValues AChangedValues)
				{

          Changed();
				}

        /// <summary>
        /// Assigns a freshly constructed TFont over AFont, which resets AFont to the TFont defaults
        /// while keeping the same object and its OnChange handler. The temporary font is freed even
        /// if Assign throws.
        /// </summary>
        internal void RestoreFont(TFont AFont)
				{

          var AuxFont = new TFont();
          try
          {
            AFont.Assign(AuxFont);
          }
          finally
          {
            AuxFont.Free();
          }
				}

        /// <summary>
        /// Only the base style holds a look-and-feel object. A state style forwards the assignment
        /// to its parent, and the base copies the value into its existing object rather than
        /// replacing it.
        /// </summary>
        internal void SetLookAndFeel(cxLookAndFeels.TcxLookAndFeel Value)
				{

          if (IsBaseStyle())
    	FLookAndFeel.Assign(Value);
          else
    	ParentStyle.LookAndFeel = Value;
				}

        /// <summary>
        /// Combines the resolved font with the resolved TextColor and TextStyle. Those two can
        /// differ from the font's own color and style when they were assigned separately or come
        /// from a controller.
        /// </summary>
        internal void UpdateVisibleFont()
				{

          FVisibleFont.Assign(Font);
          FVisibleFont.Color = TextColor;
          FVisibleFont.Style = TextStyle;
				}

        /// <summary>
        /// Always writes true. DefineProperties only asks for this value when IsFontStored holds.
        /// </summary>
        internal void WriteIsFontAssigned(TWriter Writer)
				{

          Writer.WriteBoolean(true);
				}

        /// <summary>
        /// Adds the extra IsFontAssigned entry after the standard persistent properties.
        /// IsFontStored is passed as the has-data flag, so the entry is written only when the font
        /// itself is streamed.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
				{
          TPersistentHelper.DefineProperties(this, Filer);
          Filer.DefineProperty("IsFontAssigned", new TReaderProc(ReadIsFontAssigned), new TWriterProc(WriteIsFontAssigned), IsFontStored());
				}

        void IPersistent.DefineProperties(TFiler Filer)
				{
          this.DefineProperties(Filer);
				}

        protected internal virtual MarshalByRefObject GetOwner()
				{

          MarshalByRefObject Result = FOwner;
  return Result;
				}

        MarshalByRefObject IPersistent.GetOwner()
				{
          return this.GetOwner();
				}

        /// <summary>
        /// Hides the default controller: a base style whose field holds the default reports null,
        /// so the default is neither shown nor streamed. State styles report their parent's
        /// property.
        /// </summary>
        protected internal TcxStyleController BaseGetStyleController()
				{

          TcxStyleController Result;
          if (IsBaseStyle())
    	if (object.Equals(FStyleController, GetDefaultStyleController()))
                Result = null;
    else
                Result = FStyleController;
          else
    	Result = ParentStyle.StyleController;
  return Result;
				}

        /// <summary>
        /// A state style passes the controller to its parent, because only the base style holds
        /// one. Nothing happens when the owner is itself the default controller.
        /// </summary>
        protected internal void BaseSetStyleController(TcxStyleController Value)
				{

          if (!(IsBaseStyle()))
            {
                ParentStyle.StyleController = Value;
                return;                
            }
          if (!(object.Equals(FOwner, GetDefaultStyleController())))
            {
                // Null means "use the default controller", so clearing the property falls back to
                // the default rather than to none. The default may itself be null.
                if (Value == null)
      	Value = GetDefaultStyleController();
                // A controller is rejected silently if following its style's controllers leads
                // back to this style. Linking it would make the style resolve values through
                // itself.
                if ((Value == null) || IsStyleControllerAcyclic(this, Value))
                  {
      	if (!(object.Equals(Value, FStyleController)))
        	  {
          		// The listener moves from the old controller to the new one before the
          		// notification, so only the current controller will call back into this style.
          		if (FStyleController != null)
            	FStyleController.RemoveListener(this);
          		FStyleController = Value;
          		if (FStyleController != null)
            	FStyleController.AddListener(this);
          		ControllerChangedNotification(FStyleController);
        	  }
                  }
            }
				}

        /// <summary>
        /// Marks the style modified and tries to notify at once. Inside BeginUpdate/EndUpdate,
        /// CheckChanges holds the event until the update count is back to zero. For example,
        /// BeginUpdate, then two changes, then EndUpdate raises OnChanged once.
        /// </summary>
        protected internal virtual void Changed()
				{

          FModified = true;
          CheckChanges();
				}

        /// <summary>
        /// A new or changed controller can supply a different font, so the font is refreshed before
        /// the change is announced.
        /// </summary>
        protected internal virtual void ControllerChangedNotification(TcxStyleController AStyleController)
				{

          UpdateFont();
          Changed();
				}

        /// <summary>
        /// Reacts only when the controller being freed is the active one. Setting StyleController
        /// to null then makes BaseSetStyleController fall back to the default controller and detach
        /// from the old one.
        /// </summary>
        protected internal virtual void ControllerFreeNotification(TcxStyleController AStyleController)
				{

          if (object.Equals(AStyleController, ActiveStyleController))
            StyleController = null;
				}

        /// <summary>
        /// A disabled state always defaults to clBtnShadow. Other state styles inherit the parent's
        /// resolved border color, and a base style defaults to clWindowFrame.
        /// </summary>
        protected internal virtual TColor DefaultBorderColor()
				{

          TColor Result;
          if (State == TcxContainerStateItem.csDisabled)
    	Result = TColor.clBtnShadow;
          else if (IsBaseStyle())
    	Result = TColor.clWindowFrame;
          else
    	Result = ParentStyle.BorderColor;
  return Result;
				}

        /// <summary>
        /// A base style looks up its default in a table indexed by the look-and-feel kind. A state
        /// style uses a table indexed by state and by the parent's resolved border style. Its own
        /// state is used only when hot tracking is on or the state is disabled; otherwise the
        /// csNormal row applies, so the parent's border style carries over unchanged.
        /// </summary>
        protected internal virtual TcxContainerBorderStyle DefaultBorderStyle()
				{

          TcxContainerBorderStyle Result;
          if (IsBaseStyle())
    	Result = DefaultBorderStyleTables.BaseStyleBorderStyles[(int)LookAndFeel.Kind];
          else
            {
    	TcxContainerStateItem AState;
    	if (HotTrack || (State == TcxContainerStateItem.csDisabled))
      	  AState = State;
    	else
      	  AState = TcxContainerStateItem.csNormal;
    	Result = DefaultBorderStyleTables.StateBorderStyles[(int)AState, (int)ParentStyle.BorderStyle];
            }
  return Result;
				}

        /// <summary>
        /// With no container, the style treats itself as following the parent color. In that case a
        /// base style defaults to clBtnFace, otherwise to clWindow. A disabled state style uses
        /// clBtnFace only when the container does not default to the parent color; every other
        /// state style takes the parent's color.
        /// </summary>
        protected internal virtual TColor DefaultColor()
				{

          bool ADefaultParentColor = (Container == null) || Container.DefaultParentColor();
          TColor Result;
          if (IsBaseStyle())
            {
                if (ADefaultParentColor)
    	Result = TColor.clBtnFace;
    else
    	Result = TColor.clWindow;
            }
          else if ((State == TcxContainerStateItem.csDisabled) && !(ADefaultParentColor))
    	Result = TColor.clBtnFace;
          else
    	Result = ParentStyle.Color;
  return Result;
				}

        protected internal virtual cxGraphics.TcxBorders DefaultEdges()
				{

          cxGraphics.TcxBorders Result = default;
          Result = cxGraphics.TcxBorders.bLeft | cxGraphics.TcxBorders.bTop | cxGraphics.TcxBorders.bRight | cxGraphics.TcxBorders.bBottom;
  return Result;
				}

        protected internal virtual bool DefaultHotTrack()
				{

          bool Result = default;
          Result = true;
  return Result;
				}

        protected internal virtual bool DefaultShadow()
				{

          bool Result = default;
          Result = false;
  return Result;
				}

        /// <summary>
        /// A disabled state always defaults to clBtnShadow. A base style takes the color of its own
        /// font, and other state styles take the parent's resolved TextColor.
        /// </summary>
        protected internal virtual TColor DefaultTextColor()
				{

          TColor Result;
          if (State == TcxContainerStateItem.csDisabled)
    	Result = TColor.clBtnShadow;
          else if (IsBaseStyle())
    	Result = StyleData.Font.Color;
          else
    	Result = ParentStyle.TextColor;
  return Result;
				}

        protected internal virtual TFontStyles DefaultTextStyle()
				{

          TFontStyles Result;
          if (IsBaseStyle())
    	Result = StyleData.Font.Style;
          else
    	Result = ParentStyle.TextStyle;
  return Result;
				}

        protected internal virtual bool DefaultTransparentBorder()
				{

          bool Result = default;
          Result = true;
  return Result;
				}

        /// <summary>
        /// For a base style whose container has ParentColor set and a parent control, the parent
        /// control's color wins even over a color from InternalGetColor. Otherwise the order is
        /// InternalGetColor, then DefaultColor. Direct access mode reads the stored color directly.
        /// </summary>
        protected internal virtual TColor GetColor()
				{

          TColor Result = default;
          if (DirectAccessMode)
    	Result = StyleData.Color;
          else
            {
                TcxContainer AContainer = Container;
                if (IsBaseStyle() && (AContainer != null && AContainer.ParentColor) && (AContainer.Parent != null))
    	Result = AContainer.Parent.Color;
                else if (!(InternalGetColor(ref Result)))
    	Result = DefaultColor();
            }
  return Result;
				}

        protected internal virtual TcxStyleController GetDefaultStyleController()
				{

          TcxStyleController Result = cxContainer.Units.cxContainer.DefaultContainerStyleController();
  return Result;
				}

        /// <summary>
        /// Differs from GetColor in its order. InternalGetColor is tried first, and the parent
        /// control's color is used only for a base style of a container that is not in-place. As a
        /// result, a color supplied through InternalGetColor is not overridden by ParentColor here.
        /// </summary>
        protected internal virtual TColor GetStyleColor()
				{

          TColor Result = default;
          if (FDirectAccessMode)
    	Result = StyleData.Color;
          else if (!(InternalGetColor(ref Result)))
            {
                if (!(IsBaseStyle()))
    	Result = DefaultColor();
                else
                  {
    	TcxContainer AContainer = Container;
    	if ((AContainer != null) && !(AContainer.IsInplace()) && AContainer.ParentColor && (AContainer.Parent != null))
      	  Result = AContainer.Parent.Color;
    	else
      	  Result = DefaultColor();
                  }
            }
  return Result;
				}

        /// <summary>
        /// Direct access mode reads the stored font color. Otherwise InternalGetTextColor is tried,
        /// then DefaultTextColor.
        /// </summary>
        protected internal virtual TColor GetTextColor()
				{

          TColor Result = default;
          if (DirectAccessMode)
    	Result = StyleData.FontColor;
          else if (!(InternalGetTextColor(ref Result)))
    	Result = DefaultTextColor();
  return Result;
				}

        protected internal virtual TFontStyles GetTextStyle()
				{

          TFontStyles Result = default;
          if (DirectAccessMode)
    	Result = StyleData.Font.Style;
          else if (!(InternalGetTextStyle(ref Result)))
    	Result = DefaultTextStyle();
  return Result;
				}

        /// <summary>
        /// These five values are treated as not published by IsExtendedStylePropertyPublished.
        /// Overrides can return a different set.
        /// </summary>
        protected internal virtual TcxContainerStyleValues InternalGetNotPublishedExtendedStyleValues()
				{

          TcxContainerStyleValues Result = default;
          Result = TcxContainerStyleValues.svEdges | TcxContainerStyleValues.svFont | TcxContainerStyleValues.svHotTrack | TcxContainerStyleValues.svShadow | TcxContainerStyleValues.svTransparentBorder;
  return Result;
				}

        /// <summary>
        /// Being a base style is defined only by having no parent style. The constructor keeps a
        /// parent only for non-normal states, so every csNormal style is a base style.
        /// </summary>
        protected internal bool IsBaseStyle()
				{

          bool Result = default;
          Result = ParentStyle == null;
  return Result;
				}

        protected internal bool IsDestroying()
				{

          bool Result = default;
          Result = FIsDestroying;
  return Result;
				}

        protected internal bool IsFontAssignedValueLocked()
				{

          bool Result = default;
          Result = FFontAssignedValueLockCount > 0;
  return Result;
				}

        /// <summary>
        /// The lock nests: each true call must be matched by a false call. Extra unlocks are
        /// ignored, so the count never drops below zero.
        /// </summary>
        protected internal void LockFontAssignedValue(bool ALock)
				{

          if (ALock)
            	FFontAssignedValueLockCount++;
          else if (FFontAssignedValueLockCount > 0)
            	FFontAssignedValueLockCount--;
				}

        /// <summary>
        /// Leaves the font alone in direct access mode or when the font was explicitly assigned
        /// (svFont). Otherwise the font comes from InternalGetFont. If nothing is supplied and the
        /// container does not use its parent's font, the font is reset to TFont defaults.
        /// IsFontAssignedValueLocked reports true while this runs.
        /// </summary>
        protected internal void UpdateFont()
				{

          TFont AFont = null;
          if (DirectAccessMode || ((AssignedValues & TcxContainerStyleValues.svFont) != 0))
    	return;
          LockFontAssignedValue(true);
          try
          {
            if (InternalGetFont(ref AFont))
    	StyleData.Font.Assign(AFont);
            else if ((Container == null) || !(Container.ParentFont))
    	RestoreFont(StyleData.Font);
          }
          finally
          {
            // Runs in finally so the lock count drops back even if a font assignment throws.
            LockFontAssignedValue(false);
          }
				}

        protected internal TcxContainerStyle ParentStyle
				{

					get
					{

            TcxContainerStyle Result = FParentStyle;
    return Result;
					}

				}

        /// <summary>
        /// The accessors and event accessors are synchronized on the instance, so reads and writes
        /// of the single handler field do not interleave across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChanged()
				{
          TNotifyEvent Result = FOnChanged;
  return Result;
				}

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChanged(TNotifyEvent Value)
				{
          FOnChanged = Value;
				}

        /// <summary>
        /// Holds at most one handler: add replaces any existing handler, and remove clears the
        /// field only when the given handler is the one currently stored.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnChanged
				{
					[MethodImpl(MethodImplOptions.Synchronized)]
					add
					{
						set_OnChanged(value);
					}

          [MethodImpl(MethodImplOptions.Synchronized)]
					remove
					{
						if (object.Equals(FOnChanged, value))
							set_OnChanged(null);
					}
				}

        /// <summary>
        /// The order matters. The mode, owner, parent and state must be set before CreateFont and
        /// IsBaseStyle are consulted. AParentStyle is ignored when AState is csNormal, so a normal
        /// style always becomes a base style. Direct access styles start with color, font, text
        /// color and text style marked as assigned.
        /// </summary>
        public TcxContainerStyle(MarshalByRefObject AOwner, bool ADirectAccessMode, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(null)] TcxContainerStyle AParentStyle, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.DefaultParameterValue(TcxContainerStateItem.csNormal)] TcxContainerStateItem AState) 
				{
					
          TPersistentHelper.Create(this);
          FDirectAccessMode = ADirectAccessMode;
          FOwner = AOwner;
          if (AState != TcxContainerStateItem.csNormal)
            FParentStyle = AParentStyle;
          FState = AState;
          if (DirectAccessMode)
            FAssignedValues = TcxContainerStyleValues.svColor | TcxContainerStyleValues.svFont | TcxContainerStyleValues.svTextColor | TcxContainerStyleValues.svTextStyle;
          CreateFont();
          FVisibleFont = new TFont();
          if (IsBaseStyle())
            {
                // Only a base style gets a look-and-feel object and the default controller. State
                // styles reach both through ParentStyle.
                FLookAndFeel = new cxLookAndFeels.TcxLookAndFeel(this);
                FLookAndFeel.set_OnChanged(new cxLookAndFeels.TcxLookAndFeelChangedEvent(LookAndFeelChanged));
                // Going through the property setter registers this style as a listener of the
                // default controller and raises the first controller notification.
                StyleController = GetDefaultStyleController();
            }
				}
				/// <summary>
				///   dispose
				/// </summary>
        public virtual void Dispose() 
				{

          // Repeated calls do nothing once Disposed_ is set. FIsDestroying is raised first, so any
          // change triggered during teardown does not fire OnChanged.
          if (!(Disposed_))
            {
                FIsDestroying = true;
                // Only a base style ever registered itself with a controller, so only a base style
                // unregisters.
                if (IsBaseStyle() && (ActiveStyleController != null))
    	ActiveStyleController.RemoveListener(this);
                {
                  // FreeAndNil takes an object by reference, so the field is copied into a
                  // temporary, freed and then written back as null.
                  object ALookAndFeel = FLookAndFeel;
                  Borland.Vcl.Units.SysUtils.FreeAndNil(ref ALookAndFeel);
                  FLookAndFeel = ALookAndFeel as cxLookAndFeels.TcxLookAndFeel;
                }
                {
                  object AVisibleFont = FVisibleFont;
                  Borland.Vcl.Units.SysUtils.FreeAndNil(ref AVisibleFont);
                  FVisibleFont = AVisibleFont as TFont;
                }
                // Frees the font only under the same condition under which CreateFont created it.
                // Direct access and state styles never owned the font they point to.
                if (!(DirectAccessMode) && IsBaseStyle())
                  {
                    object AFont = StyleData.Font;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref AFont);
                    StyleData.Font = AFont as TFont;
                  }
                Disposed_ = true;
            }
				}

				/// <summary>
				/// Copies a style inside a BeginUpdate/EndUpdate pair, so the whole copy produces
				/// at most one OnChanged. The controller and look-and-feel are copied only into a
				/// base style. Raw fields and the assigned flags are copied as they are, so
				/// resolution afterwards follows the source's choices. Any other source goes to the
				/// standard persistent assignment.
				/// </summary>
				public virtual 
				void 
				Assign(MarshalByRefObject Source)
				{
					
          {
            if (Source is TcxContainerStyle)
              {
    	BeginUpdate();
    	try
    	{
      	  TcxContainerStyle ASource = (TcxContainerStyle)Source;
      	  if (IsBaseStyle())
        	  {
          	  StyleController = ASource.StyleController;
          	  LookAndFeel = ASource.LookAndFeel;
        	  }
      	  FBorderColor = ASource.FBorderColor;
      	  FBorderStyle = ASource.FBorderStyle;
      	  FEdges = ASource.FEdges;
      	  FHotTrack = ASource.FHotTrack;
      	  FShadow = ASource.FShadow;
      	  FTransparentBorder = ASource.FTransparentBorder;
      	  StyleData.Color = ASource.StyleData.Color;
      	  if (DirectAccessMode)
        	  {
          	  // A direct access target shares the source's resolved font object rather than
          	  // copying it.
          	  StyleData.Font = ASource.Font;
          	  StyleData.FontColor = ASource.TextColor;
        	  }
      	  else
        	  {
          	  // Only a base style owns a font; a state style shares its parent's.
          	  if (IsBaseStyle())
          	  {
          	  // A direct access source's text color lives outside its font, so it is folded into
          	  // the copied font's color.
          	  StyleData.Font.Assign(ASource.Font);
          	  if (ASource.DirectAccessMode)
            		StyleData.Font.Color = ASource.TextColor;
          	  }
          	  StyleData.FontColor = ASource.TextColor;
          	  FTextStyle = ASource.TextStyle;
        	  }
      	  FAssignedValues = ASource.FAssignedValues;
      	  // Changed only sets the pending flag here; the outer EndUpdate delivers the event.
      	  Changed();
    	}
    	finally
    	{
      	  EndUpdate();
    	}
              }
            else
                TPersistentHelper.Assign(this, Source);
          }
				}

				public 
				void 
				BeginUpdate()
				{

          	FUpdateCount++;
				}

				/// <summary>
				///   decrease updating
				/// </summary>
				public 
				void 
				EndUpdate()
				{

          // Unbalanced calls are ignored. Only the call that lowers the count to zero can let
          // CheckChanges fire OnChanged.
          if (FUpdateCount > 0)
            {
                FUpdateCount--;
                CheckChanges();
            }
				}

				/// <summary>
				/// Searches the style value names by index and returns the first one that
				/// InternalCompareString matches. When nothing matches, it returns false with
				/// StyleValue set to MinValue.
				/// </summary>
				public bool GetStyleValue(string APropertyName, out TcxContainerStyleValue StyleValue)
				{
					bool Result = default;
          StyleValue = TcxContainerStyleValue.MinValue;
          Result = false;
          int ACount = GetStyleValueCount();
          for (int I = 0; I < ACount; I++)
            {
                string AStyleValueName;
                GetStyleValueName((TcxContainerStyleValue)I, out AStyleValueName);
                if (cxContainer.Units.cxContainer.InternalCompareString(AStyleValueName, APropertyName, false))
                  {
    	      StyleValue = (TcxContainerStyleValue)I;
    	      Result = true;
    	      break;
                  }
            }
					return Result;
				}

				public virtual int GetStyleValueCount()
				{
					int Result = default;
          Result = cxContainer.Units.cxContainer.cxContainerStyleValueCount;
					return Result;
				}

				/// <summary>
				/// Rejects any value whose byte index is at or above the value count, returning
				/// false with a null name. Otherwise the name comes from the shared name table.
				/// </summary>
				public virtual bool GetStyleValueName(TcxContainerStyleValue AStyleValue, out string StyleValueName)
				{
					bool Result = default;
          StyleValueName = null;
          Result = (Byte)AStyleValue < cxContainer.Units.cxContainer.cxContainerStyleValueCount;
          if (Result)
    	StyleValueName = cxContainer.Units.cxContainer.cxContainerStyleValueNameA[(Byte)AStyleValue];
					return Result;
				}

				/// <summary>
				/// Rebuilds the visible font on each call and returns the same shared object, which
				/// the next call overwrites.
				/// </summary>
				public TFont GetVisibleFont()
				{
					TFont Result = default;
          UpdateVisibleFont();
          Result = FVisibleFont;
					return Result;
				}

				/// <summary>
				/// State styles defer to the base. A border exists whenever the resolved border
				/// style is not cbsNone.
				/// </summary>
				public virtual bool HasBorder()
				{

          bool Result = default;
          if (IsBaseStyle())
            Result = BorderStyle != TcxContainerBorderStyle.cbsNone;
          else
            Result = ParentStyle.HasBorder();
					return Result;
				}

				/// <summary>
				/// LookAndFeel and StyleController are never published. A name that is not a known
				/// style value counts as published. A known value is unpublished only when its bit
				/// is in InternalGetNotPublishedExtendedStyleValues. For example, "Edges" maps to
				/// svEdges, which is in that set, so the result is false. "Color" is not in the
				/// set, so the result is true.
				/// </summary>
				public 
				bool IsExtendedStylePropertyPublished(string APropertyName)
				{
					bool Result = default;
          TcxContainerStyleValue AStyleValue;
          if ((string.CompareOrdinal(APropertyName, "LookAndFeel") == 0) || (string.CompareOrdinal(APropertyName, "StyleController") == 0))
            {
                Result = false;
    return Result;
            }
          Result = true;
          if (GetStyleValue(APropertyName, out AStyleValue))
            Result = !(((Byte)AStyleValue < 32) && (((uint)InternalGetNotPublishedExtendedStyleValues() & (1u << (Byte)AStyleValue)) != 0));
					return Result;
				}

				/// <summary>
				/// Asks the matching InternalGet* method whether it supplies a value and discards
				/// the value itself. Any value without a case here yields false.
				/// </summary>
				public virtual bool IsValueAssigned(TcxContainerStyleValue AValue)
				{

          bool Result = false;
          TcxContainerBorderStyle ABorderStyle = default;
          TColor AColor = default;
          cxGraphics.TcxBorders AEdges = default;
          TFont AFont = null;
          bool ABoolValue = false;
          TFontStyles ATextStyle = default;
          switch (AValue)
            {
                case TcxContainerStyleValue.svBorderColor:
    	  	Result = InternalGetBorderColor(ref AColor);
    	  	break;

                case TcxContainerStyleValue.svBorderStyle:
    	  	Result = InternalGetBorderStyle(ref ABorderStyle);
    	  	break;

                case TcxContainerStyleValue.svColor:
    	  	Result = InternalGetColor(ref AColor);
    	  	break;

                case TcxContainerStyleValue.svEdges:
    	  	Result = InternalGetEdges(ref AEdges);
    	  	break;

                case TcxContainerStyleValue.svFont:
    	  	Result = InternalGetFont(ref AFont);
    	  	break;

                case TcxContainerStyleValue.svHotTrack:
    	  	Result = InternalGetHotTrack(ref ABoolValue);
    	  	break;

                case TcxContainerStyleValue.svShadow:
    	  	Result = InternalGetShadow(ref ABoolValue);
    	  	break;

                case TcxContainerStyleValue.svTextColor:
    	  	Result = InternalGetTextColor(ref AColor);
    	  	break;

                case TcxContainerStyleValue.svTextStyle:
    	  	Result = InternalGetTextStyle(ref ATextStyle);
    	  	break;

            }
          return Result;
				}

				/// <summary>
				/// Clears all assigned flags, which through SetAssignedValues also refreshes the
				/// font. For a base style it then resets look-and-feel and points the container
				/// back to its parent font. All of this runs inside one update, so listeners see a
				/// single change.
				/// </summary>
				public virtual void RestoreDefaults()
				{

          BeginUpdate();
          try
            {
                AssignedValues = TcxContainerStyleValues.svNone;
                if (IsBaseStyle())
                  {
    	LookAndFeel.Reset();
    	if (Container != null)
      	  {
        	  Container.ParentColor = false;
        	  Container.ParentFont = true;
      	  }
    	else if (!(DirectAccessMode))
      	  RestoreFont(StyleData.Font);
    	// ParentColor is switched back on only when the container defaults to the parent color and
    	// no active controller supplies its own color. A color from the controller therefore still
    	// takes effect.
    	if ((Container != null) && Container.DefaultParentColor())
      	  if ((ActiveStyleController == null) || !(ActiveStyleController.Style.IsValueAssigned(TcxContainerStyleValue.svColor)))
        	  Container.ParentColor = true;
                  }
            }
          finally
            {
                EndUpdate();
            }
				}

				/// <summary>
				/// Returns false if AStyleController's style is this style, or if following each
				/// style's StyleController chain reaches this style again. Returns true once the
				/// chain ends with null.
				/// </summary>
				private static bool IsStyleControllerAcyclic(TcxContainerStyle Self, TcxStyleController AStyleController)
				{
          bool Result = false;
          if (object.Equals(AStyleController.Style, Self))
            return Result;
          while (true)
            {
                AStyleController = AStyleController.Style.StyleController;
                if (AStyleController == null)
                  break;
                if (object.Equals(AStyleController.Style, Self))
                  return Result;
            }
          Result = true;
          return Result;
				}

				#region Properties
        /// <summary>
        /// Unlike StyleController, this includes the default controller and is read from the base
        /// style's field.
        /// </summary>
        [Browsable(false)]
        public TcxStyleController ActiveStyleController
				{
					get
					{
            TcxStyleController Result = GetActiveStyleController();
            return Result;
					}
				}

        /// <summary>
        /// Returns this style for a base style, or the parent for a state style.
        /// </summary>
        [Browsable(false)]
        public TcxContainerStyle BaseStyle
				{
					get
					{
            TcxContainerStyle Result = GetBaseStyle();
            return Result;
					}
				}

        [Browsable(false)]
        public TcxContainer Container
				{
					get
					{
            TcxContainer Result = GetContainer();
            return Result;
					}
				}

        [Browsable(false)]
        public bool DirectAccessMode
				{
					get
					{
            bool Result = FDirectAccessMode;
            return Result;
					}
				}

        [Browsable(false)]
        public TcxContainerStateItem State
				{
					get
					{
            TcxContainerStateItem Result = FState;
            return Result;
					}
				}

        /// <summary>
        /// Reading in direct access mode reports every value as assigned. Writing goes through
        /// SetAssignedValues and raises Changed only on a real change.
        /// </summary>
        public TcxContainerStyleValues AssignedValues
				{
					get
					{
            TcxContainerStyleValues Result;
            Result = GetAssignedValues();
            return Result;
					}
					set
					{
            SetAssignedValues(value);
					}
				}

        public TColor BorderColor
				{
					get
					{
            TColor Result;
            Result = GetBorderColor();
            return Result;
					}
					set
					{
            SetBorderColor(value);
					}
				}

        public TcxContainerBorderStyle BorderStyle
				{
					get
					{
            TcxContainerBorderStyle Result;
            Result = GetBorderStyle();
            return Result;
					}
					set
					{
            SetBorderStyle(value);
					}
				}

        public TColor Color
				{
					get
					{
            TColor Result;
            Result = GetColor();
            return Result;
					}
					set
					{
            SetColor(value);
					}
				}

        public cxGraphics.TcxBorders Edges
				{
					get
					{
            cxGraphics.TcxBorders Result;
            Result = GetEdges();
            return Result;
					}
					set
					{
            SetEdges(value);
					}
				}

        /// <summary>
        /// Getting a state style's Font returns the base style's font object, so changes to it
        /// affect the base style.
        /// </summary>
        public TFont Font
				{
					get
					{
            TFont Result;
            Result = GetFont();
            return Result;
					}
					set
					{
            SetFont(value);
					}
				}

        public bool HotTrack
				{
					get
					{
            bool Result;
            Result = GetHotTrack();
            return Result;
					}
					set
					{
            SetHotTrack(value);
					}
				}

        public cxLookAndFeels.TcxLookAndFeel LookAndFeel
				{
					get
					{
            cxLookAndFeels.TcxLookAndFeel Result;
            Result = GetLookAndFeel();
            return Result;
					}
					set
					{
            SetLookAndFeel(value);
					}
				}

        public bool Shadow
				{
					get
					{
            bool Result;
            Result = GetShadow();
            return Result;
					}
					set
					{
            SetShadow(value);
					}
				}

        /// <summary>
        /// The getter hides the default controller as null; the setter maps null back to the
        /// default.
        /// </summary>
        public TcxStyleController StyleController
				{
					get
					{
            TcxStyleController Result;
            Result = BaseGetStyleController();
            return Result;
					}
					set
					{
            BaseSetStyleController(value);
					}
				}

        public TColor TextColor
				{
					get
					{
            TColor Result;
            Result = GetTextColor();
            return Result;
					}
					set
					{
            SetTextColor(value);
					}
				}

        public TFontStyles TextStyle
				{
					get
					{
            TFontStyles Result;
            Result = GetTextStyle();
            return Result;
					}
					set
					{
            SetTextStyle(value);
					}
				}

        public bool TransparentBorder
				{
					get
					{
            bool Result;
            Result = GetTransparentBorder();
            return Result;
					}
					set
					{
            SetTransparentBorder(value);
					}
				}

				#endregion

				#region stored_ methods of the properties
        /// <summary>
        /// AssignedValues itself is never streamed. Each value's own stored_ method decides whether
        /// that value is written.
        /// </summary>
        public 
        bool stored_AssignedValues()
				{
					System.Boolean Result = default;
          Result = false;
					return Result;
				}

        public 
        bool stored_BorderColor()
				{
					System.Boolean Result = default;
          Result = IsBorderColorStored();
					return Result;
				}

        public 
        bool stored_BorderStyle()
				{
					System.Boolean Result = default;
          Result = IsBorderStyleStored();
					return Result;
				}

        public 
        bool stored_Color()
				{
					System.Boolean Result = default;
          Result = IsColorStored();
					return Result;
				}

        public 
        bool stored_Edges()
				{
					System.Boolean Result = default;
          Result = IsEdgesStored();
					return Result;
				}

        public 
        bool stored_Font()
				{
					System.Boolean Result = default;
          Result = IsFontStored();
					return Result;
				}

        public 
        bool stored_HotTrack()
				{
					System.Boolean Result = default;
          Result = IsHotTrackStored();
					return Result;
				}

        public 
        bool stored_LookAndFeel()
				{
					System.Boolean Result = default;
          Result = IsLookAndFeelStored();
					return Result;
				}

        public 
        bool stored_Shadow()
				{
					System.Boolean Result = default;
          Result = IsShadowStored();
					return Result;
				}

        public 
        bool stored_StyleController()
				{
					System.Boolean Result = default;
          Result = IsStyleControllerStored();
					return Result;
				}

        public 
        bool stored_TextColor()
				{
					System.Boolean Result = default;
          Result = IsTextColorStored();
					return Result;
				}

        public 
        bool stored_TextStyle()
				{
					System.Boolean Result = default;
          Result = IsTextStyleStored();
					return Result;
				}

        public 
        bool stored_TransparentBorder()
				{
					System.Boolean Result = default;
          Result = IsTransparentBorderStored();
					return Result;
				}

				#endregion

				#region Inherited TPersistent methods
        /// <summary>
        /// The methods below delegate the standard persistent behaviour to the shared helpers, so
        /// this class needs no base class to get it.
        /// </summary>
        public System.MarshalByRefObject _GetPersistentOwner()
				{
          return cxClasses.TPersistentHelper2._GetPersistentOwner(this);
				}
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
				{
          TPersistentHelper.AssignTo(this, Dest);
				}
        void IPersistent.AssignTo(MarshalByRefObject Dest)
				{
          this.AssignTo(Dest);
				}
        public virtual string GetNamePath()
				{
          return TPersistentHelper.GetNamePath(this);
				}
        public virtual IDesignerNotify GetRootDesigner()
				{
          return TPersistentHelper.GetRootDesigner(this);
				}

				#endregion

				#region Inherited TObject methods
        public void Free()
				{
          TObjectHelper.Free(this);
				}
        [return: Borland.Delphi.TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
				{
          return TObjectHelper.ClassType(this);
				}
        /// <summary>
        /// These class-level methods take the factory as Self, because the factory stands for this
        /// class when no instance exists.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static string ClassName(TcxContainerStyleFactory Self)
				{
          return TObjectHelper.ClassName(Self);
				}
        [Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(TcxContainerStyleFactory Self, string Name)
				{
          return TObjectHelper.ClassNameIs(Self, Name);
				}
        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TcxContainerStyleFactory Self)
				{
          return TObjectHelper.ClassParent(Self);
				}
        [Borland.Delphi.TMethod(4u)]
        public static System.Type ClassInfo(TcxContainerStyleFactory Self)
				{
          return TObjectHelper.ClassInfo(Self);
				}
        [Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(TcxContainerStyleFactory Self, ClassReference AClass)
				{
          return TObjectHelper.InheritsFrom(Self, AClass);
				}
        [Borland.Delphi.TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TcxContainerStyleFactory Self, string AName)
				{
          return TObjectHelper.MethodAddress(Self, AName);
				}
        [Borland.Delphi.TMethod(4u)]
        public static string MethodName(TcxContainerStyleFactory Self, System.Reflection.MemberInfo ACode)
				{
          return TObjectHelper.MethodName(Self, ACode);
				}
        public object FieldAddress(string AName)
				{
          return TObjectHelper.FieldAddress(this, AName);
				}
        public void Dispatch(ref object Message)
				{
          TObjectHelper.Dispatch(this, ref Message);
				}

				#endregion
    } // TcxContainerStyle
} // Root Namespace
