/*
 * Holds one TcxContainerStyle for each container state in a four-slot array, with each state's
 * ordinal used as its slot index. The constructor builds the styles in ascending state order so
 * that the normal style exists before the others are made, and each other state is created with
 * the normal style as an argument. Setters copy settings into the stored objects with Assign
 * instead of replacing them, so the objects in the array keep their identity until Dispose frees
 * them. TcxContainerStyleData is a plain value record of a color, a font and a font color.
 */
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

		#region Fields

		/// <summary>
		/// Set only after all four styles are freed, so any later Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;

		#endregion 
		#region GetStyle

		/// <summary>
		/// The state's ordinal is used directly as the array index, so a value outside the four
		/// states throws IndexOutOfRangeException.
		/// </summary>
		internal TcxContainerStyle GetStyle(TcxContainerStateItem AState)
		{
			TcxContainerStyle Result = FStyles[(int)(AState)];
			return Result;
		}

		#endregion 
		#region GetStyleDisabled

		internal TcxContainerStyle GetStyleDisabled()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csDisabled];
			return Result;
		}

		#endregion 
		#region GetStyleFocused

		internal TcxContainerStyle GetStyleFocused()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csActive];
			return Result;
		}

		#endregion 
		#region GetStyleHot

		internal TcxContainerStyle GetStyleHot()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csHotTrack];
			return Result;
		}

		#endregion 
		#region GetStyleNormal

		internal TcxContainerStyle GetStyleNormal()
		{
			TcxContainerStyle Result = FStyles[(int)TcxContainerStateItem.csNormal];
			return Result;
		}

		#endregion 
		#region SetOnChanged

		/// <summary>
		/// The loop steps through the enum by adding one, so it relies on the states running
		/// contiguously from csNormal to csHotTrack. Each of the four styles gets the same handler,
		/// and no getter exists to read it back.
		/// </summary>
		internal void SetOnChanged(Borland.Vcl.TNotifyEvent Value)
		{
			TcxContainerStateItem AState = TcxContainerStateItem.csNormal;
			do
			{
				FStyles[(int)(AState)].set_OnChanged(Value);
				AState = AState + 1;
			}
			while (AState <= TcxContainerStateItem.csHotTrack);
		}

		#endregion 
		#region SetStyle

		/// <summary>
		/// Assign copies Value's settings into the existing object, so the caller keeps ownership
		/// of Value. The slot keeps the same instance, and the normal style passed to the other
		/// states in CreateStyle stays the one stored here.
		/// </summary>
		internal void SetStyle(TcxContainerStateItem AState, TcxContainerStyle Value)
		{
			FStyles[(int)(AState)].Assign(Value);
		}

		#endregion 
		#region SetStyleDisabled

		internal void SetStyleDisabled(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csDisabled].Assign(Value);
		}

		#endregion 
		#region SetStyleFocused

		internal void SetStyleFocused(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csActive].Assign(Value);
		}

		#endregion 
		#region SetStyleHot

		internal void SetStyleHot(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csHotTrack].Assign(Value);
		}

		#endregion 
		#region SetStyleNormal

		internal void SetStyleNormal(TcxContainerStyle Value)
		{
			FStyles[(int)TcxContainerStateItem.csNormal].Assign(Value);
		}

		#endregion 
		#region Dispose

		/// <summary>
		/// Frees from csHotTrack down to csNormal, so the normal style that the other states were
		/// created with is freed last. FreeAndNil needs an object-typed ref, so each entry goes
		/// through a local. Writing the local back stores null in the slot.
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
		#region Constructor

		/// <summary>
		/// OwnerHolder bundles the owner and the style factory so that CreateStyle receives both in
		/// one ref argument.
		/// </summary>
		public TcxContainerStyles(System.MarshalByRefObject AOwner, TcxContainerStyle.TcxContainerStyleFactory AStyleClass)
		{
			OwnerHolder AHolder;
			AHolder.AStyleClass = AStyleClass;
			AHolder.AOwner = AOwner;
			FStyles = new TcxContainerStyle[4];
			// The order matters: csNormal is created first because CreateStyle reads
			// FStyles[csNormal] when it builds every later state.
			TcxContainerStateItem AState = TcxContainerStateItem.csNormal;
			do
			{
				FStyles[(int)(AState)] = CreateStyle(this, ref AHolder, AState);
				AState = AState + 1;
			}
			while (AState <= TcxContainerStateItem.csHotTrack);
		}

		#endregion
		#region RestoreDefaults

		/// <summary>
		/// Resets each of the four styles in place, and the objects in the array stay the same.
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
		#region Style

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
		#region StyleDisabled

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
		#region StyleFocused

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
		#region StyleHot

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
		#region Styles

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
		#region OnChanged

		/// <summary>
		/// Assigns the change handler to the style of every state.
		/// </summary>
		[Browsable(false)]
		public Borland.Vcl.TNotifyEvent OnChanged
		{
			// Synchronized makes the setter lock on this instance, so two threads that assign
			// OnChanged at the same time do not interleave across the four styles.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				SetOnChanged(value);
			}
		}

		#endregion
		#region Free

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		#endregion 
		#region ClassType

		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}

		#endregion 
		#region ClassName

		/// <summary>
		/// These static class-level members take the class reference as Self and forward directly
		/// to TObjectHelper.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		#endregion 
		#region ClassNameIs

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TcxContainerStyles.ContainerStylesFactory Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		#endregion 
		#region ClassParent

		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		#endregion 
		#region ClassInfo

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TcxContainerStyles.ContainerStylesFactory Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		#endregion 
		#region InheritsFrom

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TcxContainerStyles.ContainerStylesFactory Self, Borland.Delphi.ClassReference AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		#endregion 
		#region MethodAddress

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TcxContainerStyles.ContainerStylesFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		#endregion 
		#region FieldAddress

		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		#endregion 
		#region Dispatch

		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion 
		#region MethodName

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TcxContainerStyles.ContainerStylesFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		#endregion 
		#region Class constructor

		/// <summary>
		/// Initializes the unit.
		/// </summary>
		static TcxContainerStyles()
		{
			// Forces the unit's class constructor to run before this type is first used, so
			// unit-level initialization comes before any instance.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
		}

		#endregion 
		#region CreateStyle

		/// <summary>
		/// The normal style gets null where the others get FStyles[csNormal], so it has no style to
		/// fall back on. The `as` cast yields null if the factory produces an object that is not a
		/// TcxContainerStyle.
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


	/// <summary>
	/// Auto layout lets the runtime order the fields, so this struct cannot be marshalled to
	/// unmanaged code by field position.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitName("cxContainer")]
	public struct TcxContainerStyleData
	{

		#region Fields

		public Borland.Vcl.TColor Color;
		public Borland.Vcl.TFont Font;
		public Borland.Vcl.TColor FontColor;
		#endregion 

		#region Class constructor

		/// <summary>
		/// Runs the unit's class constructor before first use, the same way TcxContainerStyles
		/// does.
		/// </summary>
		static TcxContainerStyleData()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
		}
		#endregion
	}
}
