namespace cxContainer
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;

	/// <summary>
	/// <para>The <see cref="cxContainer.TcxContainerStyles" />
	/// object holds one <see cref="cxContainer.TcxContainerStyle" /> for each control state:
	/// <see cref="cxContainer.TcxContainerStyles.Style" /> (normal),
	/// <see cref="cxContainer.TcxContainerStyles.StyleFocused" /> (focused),
	/// <see cref="cxContainer.TcxContainerStyles.StyleDisabled" /> (disabled)
	/// and <see cref="cxContainer.TcxContainerStyles.StyleHot" /> (hot-tracked).</para>
	/// </summary>
	[Borland.Delphi.TUnitName("cxContainer")]
	public partial class TcxContainerStyles : System.IDisposable
	{

		#region __gm_members_

		protected internal bool Disposed_;

		#endregion 
		#region __gm_de_GetStyle_e8fef5f8aaba23139b1fc3c7e8d45aa4

		internal TcxContainerStyle GetStyle(TcxContainerStateItem AState)
		{
			// AState is used directly as the array index, so it must lie in the range
			// csNormal..csHotTrack.
			TcxContainerStyle Result = FStyles[(int)(AState)];
			return Result;
		}

		#endregion 
		#region __gm_de_GetStyleDisabled_8cb0bb096fb8cbdbd966697a4fb5142d

		internal TcxContainerStyle GetStyleDisabled()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csDisabled];
			return Result;
		}

		#endregion 
		#region __gm_de_GetStyleFocused_f9f8309e7912504f60287731a2d9e6eb

		internal TcxContainerStyle GetStyleFocused()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csActive];
			return Result;
		}

		#endregion 
		#region __gm_de_GetStyleHot_e31f4f5972816a0b392fe9130b2c01f6

		internal TcxContainerStyle GetStyleHot()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csHotTrack];
			return Result;
		}

		#endregion 
		#region __gm_de_GetStyleNormal_7ec3e9ea4b2974da8457968eb6e6a1a7

		internal TcxContainerStyle GetStyleNormal()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csNormal];
			return Result;
		}

		#endregion 
		#region __gm_de_SetOnChanged_f3c4f6758c8bc62c7239d098bbb13145

		internal void SetOnChanged(Borland.Vcl.TNotifyEvent Value)
		{
			TcxContainerStateItem AState = TcxContainerStateItem.csNormal;
			do
			{
				// The loop covers every state from csNormal through csHotTrack, so one handler
				// serves all four styles.
				FStyles[(int)(AState)].set_OnChanged(Value);
				AState = AState + 1;
			}
			while (AState <= TcxContainerStateItem.csHotTrack);
		}

		#endregion 
		#region __gm_de_SetStyle_026aff64258235e1bc441b7c4380bea1

		internal void SetStyle(TcxContainerStateItem AState, TcxContainerStyle Value)
		{
			// The value is copied into the existing style through Assign, and the stored instance
			// is never replaced. The same holds for the per-state setters below.
			FStyles[(int)(AState)].Assign(Value);
		}

		#endregion 
		#region __gm_de_SetStyleDisabled_980ee862cc5dcd4f988e8be618609f04

		internal void SetStyleDisabled(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csDisabled].Assign(Value);
		}

		#endregion 
		#region __gm_de_SetStyleFocused_147507758735f88df4b296b40db8b7fb

		internal void SetStyleFocused(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csActive].Assign(Value);
		}

		#endregion 
		#region __gm_de_SetStyleHot_d99d3e5d52494bba5b278ef80383d53c

		internal void SetStyleHot(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csHotTrack].Assign(Value);
		}

		#endregion 
		#region __gm_de_SetStyleNormal_32af6f513f47741c9fc86c9f7cb4dde1

		internal void SetStyleNormal(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csNormal].Assign(Value);
		}

		#endregion 
		#region __gm_d_TcxContainerStyles

		/// <summary>
		/// Frees the styles in reverse order of creation, so the dependent styles go before the
		/// normal style they were created from. The slots are left null.
		/// </summary>
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				for (int I = (int)TcxContainerStateItem.csHotTrack; I >= (int)TcxContainerStateItem.csNormal; I--)
				{
					object AStyle = FStyles[I];
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref AStyle);
					FStyles[I] = AStyle as TcxContainerStyle;
				}
				Disposed_ = true;
			}
		}

		#endregion 
		#region __gm_c_TcxContainerStyles

		public TcxContainerStyles(System.MarshalByRefObject AOwner, TcxContainerStyle.TcxContainerStyleFactory AStyleClass)
		{
			OwnerHolder AHolder;
			AHolder.AStyleClass = AStyleClass;
			AHolder.AOwner = AOwner;
			// The styles are created in enum order, so FStyles[0] already exists when the later
			// states are created against it.
			FStyles = new TcxContainerStyle[4];
			TcxContainerStateItem AState = TcxContainerStateItem.csNormal;
			do
			{
				FStyles[(int)(AState)] = CreateStyle(this, ref AHolder, AState);
				AState = AState + 1;
			}
			while (AState <= TcxContainerStateItem.csHotTrack);
		}

		#endregion
		#region __gm_m_RestoreDefaults_b692deddea6bcc1ae5a5458324b821fd

		/// <summary>
		/// Resets every state's style to its defaults.
		/// </summary>
		public void RestoreDefaults()
		{
			TcxContainerStateItem AState = TcxContainerStateItem.csNormal;
			do
			{
				FStyles[(int)(AState)].RestoreDefaults();
				AState = AState + 1;
			}
			while (AState <= TcxContainerStateItem.csHotTrack);
		}

		#endregion 
		#region __gm_p_Style_d05b31ef65f5db45159e782562d0eecb

		/// <summary>
		/// Holds the <see cref="cxContainer.TcxContainerStyle" /> used when the container is displayed in its normal state.
		/// </summary>
		[Browsable(false)]
		public TcxContainerStyle Style
		{
			get
			{
				TcxContainerStyle Result = GetStyleNormal();
				return Result;
			}
			set
			{
				SetStyleNormal(value);
			}
		}

		#endregion
		#region __gm_p_StyleDisabled_085f8401e4e798bf104614576e6f3bb3

		/// <summary>
		/// Holds the <see cref="cxContainer.TcxContainerStyle" /> used when the container is displayed in its disabled (inactive) state.
		/// </summary>
		[Browsable(false)]
		public TcxContainerStyle StyleDisabled
		{
			get
			{
				TcxContainerStyle Result = GetStyleDisabled();
				return Result;
			}
			set
			{
				SetStyleDisabled(value);
			}
		}

		#endregion
		#region __gm_p_StyleFocused_fcc43d0a8aa25d9c5d15360f6f153fa3

		/// <summary>
		/// Holds the <see cref="cxContainer.TcxContainerStyle" /> used when the container is displayed in its focused state.
		/// </summary>
		[Browsable(false)]
		public TcxContainerStyle StyleFocused
		{
			get
			{
				TcxContainerStyle Result = GetStyleFocused();
				return Result;
			}
			set
			{
				SetStyleFocused(value);
			}
		}

		#endregion
		#region __gm_p_StyleHot_15c1741065ddb2c13df24509856bacd3

		/// <summary>
		/// Specifies the style used when the container is displayed in its hot-tracked state.
		/// </summary>
		[Browsable(false)]
		public TcxContainerStyle StyleHot
		{
			get
			{
				TcxContainerStyle Result = GetStyleHot();
				return Result;
			}
			set
			{
				SetStyleHot(value);
			}
		}

		#endregion
		#region __gm_p_Styles_b00a9367dd22881c7fba505e0bc9a8e3

		/// <summary>
		/// Contains the styles for each possible state of the container. 
		/// </summary>
		[IndexerName("Styles")]
		[Browsable(false)]
		public TcxContainerStyle this [TcxContainerStateItem AState]
		{
			get
			{
				TcxContainerStyle Result = GetStyle(AState);
				return Result;
			}
			set
			{
				SetStyle(AState, value);
			}
		}

		#endregion
		#region __gm_p_OnChanged_9ff8d721a40fc25293ab01d04d23d1c0

		/// <summary>
		/// Assigns the change handler to the style of every state.
		/// </summary>
		[Browsable(false)]
		public Borland.Vcl.TNotifyEvent OnChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				SetOnChanged(value);
			}
		}

		#endregion
		#region __gm_m_Free_0e3ba5a53ab9f4ae5a9fdf8160ed12cf

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		#endregion 
		#region __gm_m_ClassType_d3a1937137fb512de5e579b1f3818f00

		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}

		#endregion 
		#region __gm_m_ClassName_8fefa21874abd2b9ac68967daa9d8031

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		#endregion 
		#region __gm_m_ClassNameIs_299e83307fd7466fd17adcaf139cfa13

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TcxContainerStyles.ContainerStylesFactory Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		#endregion 
		#region __gm_m_ClassParent_ec090b5c56e3baefae313aa5e0663306

		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		#endregion 
		#region __gm_m_ClassInfo_9c8d0cd2ef9794521f6bf89aae5b5719

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		#endregion 
		#region __gm_m_InheritsFrom_2e53859d3e136c1029b80a9c0e1fd72b

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TcxContainerStyles.ContainerStylesFactory Self, Borland.Delphi.ClassReference AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		#endregion 
		#region __gm_m_MethodAddress_208162fb008099f7c172bb0137e630f5

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TcxContainerStyles.ContainerStylesFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		#endregion 
		#region __gm_m_FieldAddress_399126d0b116f444dfca5b9e23af1b47

		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		#endregion 
		#region __gm_m_Dispatch_0ecc483730d1a02cfc480df25cd2b13f

		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion 
		#region __gm_m_MethodName_b9f007ff07eb3c1c79d49fca8062c34c

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TcxContainerStyles.ContainerStylesFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		#endregion 
		#region __gm_c_cxContainer_initialization

		/// <summary>
		/// Initializes the unit.
		/// </summary>
		static TcxContainerStyles()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
		}

		#endregion 
		#region __gm_de_CreateStyle

		/// <summary>
		/// The normal style is created with no parent style. Every other state gets FStyles[0] as
		/// its parent style, so the normal style must be created first.
		/// </summary>
		private static TcxContainerStyle CreateStyle([System.Runtime.InteropServices.In] TcxContainerStyles Self, [System.Runtime.InteropServices.In] ref OwnerHolder AHolder, TcxContainerStateItem AState)
		{
			TcxContainerStyle Result;
			if (AState == TcxContainerStateItem.csNormal)
			{
				Result = AHolder.AStyleClass.CreateInstance(AHolder.AOwner, false, null, AState) as TcxContainerStyle;
			}
			else {
					Result = AHolder.AStyleClass.CreateInstance(AHolder.AOwner, false, Self.FStyles[(int)TcxContainerStateItem.csNormal], AState) as TcxContainerStyle;
				}
			return Result;
		}

		#endregion 
	}


	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitName("cxContainer")]
	public struct TcxContainerStyleData
	{

		#region __gm_members_

		public Borland.Vcl.TColor Color;
		public Borland.Vcl.TFont Font;
		public Borland.Vcl.TColor FontColor;
		#endregion 

		#region __gm_c_cxContainer_initialization

		static TcxContainerStyleData()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
		}
		#endregion
	}
}
