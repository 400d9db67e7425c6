/*
 * Lays out a row of items across a target width and keeps a most-recently-used list, together with
 * a list that grows when written past its end and helpers that look up an owner.
 * TcxAutoWidthObject owns the TcxAutoWidthItem objects that AddItem creates. The caller sets each
 * item's Width, MinWidth and Fixed, sets AvailableWidth, and then calls Calculate, which writes
 * each result into the item's AutoWidth. TcxMRUItems owns TcxMRUItem objects, keeps the newest at
 * index 0, and uses each subclass's Equals to find duplicates. Before any of these classes is
 * used, its static constructor runs the class constructor of Units.cxClasses.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace cxClasses
{
	[TUnitName("cxClasses")]
	public partial class TcxAutoWidthItem
	{
		/// <summary>
		/// Floor that Calculate uses when an item's proportional share comes out at this value or
		/// less; the item then gets exactly MinWidth.
		/// </summary>
		public int MinWidth;
		public int Width;
		/// <summary>
		/// When true, Calculate copies Width into AutoWidth unchanged and takes the item out of the
		/// space the other items share.
		/// </summary>
		public bool Fixed;
		/// <summary>
		/// Output of Calculate. A value of -1 means not yet assigned, and only items still at -1
		/// take part in the proportional passes. Calculate never resets this value to -1 itself.
		/// </summary>
		public int AutoWidth;
		public TcxAutoWidthItem() : base()
		{
			// Starts unassigned so the next Calculate includes the item.
			AutoWidth = -1;
		}
		/// <summary>
		/// Free through Dispatch forward to TObjectHelper, passing this instance or the class
		/// reference as Self; the same block recurs in TcxAutoWidthObject, TcxMRUItem, TcxMRUItems
		/// and TcxComponentAccess.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string ClassName(AutoWidthItemClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool ClassNameIs(AutoWidthItemClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(AutoWidthItemClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static Type ClassInfo(AutoWidthItemClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool InheritsFrom(AutoWidthItemClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static MemberInfo MethodAddress(AutoWidthItemClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string MethodName(AutoWidthItemClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the class constructor of Units.cxClasses before this type is first used, so
		/// whatever that constructor sets up is ready; each class in this file repeats the step.
		/// </summary>
		static TcxAutoWidthItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
	} //type

	[TUnitName("cxClasses")]
	public partial class TcxAutoWidthObject : IDisposable
	{
		/// <summary>
		/// Total that the non-fixed items are scaled to share; Calculate reads it once at the
		/// start.
		/// </summary>
		internal int FAvailableWidth;
		/// <summary>
		/// Owns the items: AddItem appends them and Dispose frees them through Clear.
		/// </summary>
		internal TList FItems;
		protected internal bool Disposed_;
		internal int GetCount()
		{
			int Result = FItems.Count;
			return Result;
		}
		internal TcxAutoWidthItem GetItem(int Index)
		{
			TcxAutoWidthItem Result = FItems[Index] as TcxAutoWidthItem;
			return Result;
		}
		/// <summary>
		/// Sums the natural Width of every item, fixed ones included; Calculate starts from this
		/// total as the scale's denominator.
		/// </summary>
		internal int GetWidth()
		{
			int Result;
			int I;
			Result = 0;
			int stop = Count - 1;
			for (I = 0; I <= stop; I++)
			{
				Result += this[I].Width;
			}
			return Result;
		}
		/// <summary>
		/// Frees items from last to first but leaves their entries in FItems; in this class only
		/// Dispose calls it, right before the list itself is freed.
		/// </summary>
		protected internal void Clear()
		{
			int I;
			int stop = Count - 1;
			for (I = stop; I >= 0; I--)
			{
				this[I].Free();
			}
		}
		/// <summary>
		/// ACount only preallocates capacity, so Count is still 0 until AddItem is called.
		/// </summary>
		public TcxAutoWidthObject(int ACount) : base()
		{
			FItems = new TList();
			FItems.Capacity = ACount;
		}
		public virtual void Dispose()
		{
			// The flag makes repeated Dispose calls do nothing, so items are not freed twice.
			if (!Disposed_)
			{
				Clear();
				FItems.Free();
				Disposed_ = true;
			}
		}
		public TcxAutoWidthItem AddItem()
		{
			TcxAutoWidthItem Result;
			Result = new TcxAutoWidthItem();
			FItems.Add(Result);
			return Result;
		}
		/// <summary>
		/// Example: AvailableWidth 100, two items of Width 100, and the first has MinWidth 60. Pass
		/// 1 gives the first item 50, which is at most 60, so it is pinned at 60 and the
		/// reservation leaves 40 over a width of 100. Pass 2 finds the second item's share of 40
		/// above its minimum. Pass 3 assigns it 40, for a total of 100.
		/// </summary>
		public void Calculate()
		{
			AutoWidthContext AContext = default(AutoWidthContext);
			int I;
			AContext.AAvailableWidth = FAvailableWidth;
			AContext.AWidth = Width;
			// The New* pair collects the reservations made during a pass, while the plain pair
			// stays fixed as that pass's scale; the loop copies New* into the plain pair at the
			// start of each pass.
			AContext.ANewAvailableWidth = AContext.AAvailableWidth;
			AContext.ANewWidth = AContext.AWidth;
			// Fixed items are reserved before any pass so they never consume part of the
			// proportional share.
			ApplyFixedWidths(this, ref AContext);
			AContext.AAssignAllWidths = false;
			// Passes in check mode pin items at their MinWidth until a pass pins none; that flips
			// to assign mode, one assign pass writes every remaining share, and the flag flips
			// back to end the loop. The loop also stops once the remaining natural width reaches
			// 0.
			do
			{
				AContext.AAvailableWidth = AContext.ANewAvailableWidth;
				AContext.AWidth = AContext.ANewWidth;
				AContext.AOffset = 0;
				AContext.AItemWithMinWidthFound = false;
				int stop = Count - 1;
				for (I = 0; I <= stop; I++)
				{
					// Items already pinned or fixed are skipped, so they add nothing to the
					// running offset in later passes.
					if (this[I].AutoWidth == -1)
					{
						AssignItemWidth(ref AContext, this[I]);
					}
				}
				// AItemWithMinWidthFound is only set in check mode, so after an assign pass this
				// always flips the mode back to false.
				if (!AContext.AItemWithMinWidthFound)
				{
					AContext.AAssignAllWidths = !AContext.AAssignAllWidths;
				}
			}
			while (AContext.ANewWidth != 0 && (AContext.AItemWithMinWidthFound || AContext.AAssignAllWidths));
		}
		[System.ComponentModel.Browsable(false)]
		public int AvailableWidth
		{
			get
			{
				int Result = FAvailableWidth;
				return Result;
			}
			set
			{
				FAvailableWidth = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetCount();
				return Result;
			}
		}
		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TcxAutoWidthItem this[int Index]
		{
			get
			{
				TcxAutoWidthItem Result = GetItem(Index);
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int Width
		{
			get
			{
				int Result = GetWidth();
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string ClassName(AutoWidthObjectClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool ClassNameIs(AutoWidthObjectClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(AutoWidthObjectClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static Type ClassInfo(AutoWidthObjectClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool InheritsFrom(AutoWidthObjectClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static MemberInfo MethodAddress(AutoWidthObjectClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string MethodName(AutoWidthObjectClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TcxAutoWidthObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
		/// <summary>
		/// Takes the item's final AutoWidth out of the space to share and its natural Width out of
		/// the scale, so later passes spread only what remains over the items that remain.
		/// </summary>
		private static void ReserveItemWidth([In] ref AutoWidthContext AContext, TcxAutoWidthItem AItem)
		{
			AContext.ANewAvailableWidth = AContext.ANewAvailableWidth - AItem.AutoWidth;
			AContext.ANewWidth = AContext.ANewWidth - AItem.Width;
		}
		/// <summary>
		/// Copies Width into AutoWidth for every Fixed item and reserves it; non-fixed items keep
		/// their current AutoWidth.
		/// </summary>
		private static void ApplyFixedWidths([In] TcxAutoWidthObject Self, [In] ref AutoWidthContext AContext)
		{
			int I;
			int stop = Self.Count - 1;
			for (I = 0; I <= stop; I++)
			{
				ApplyFixedItem(ref AContext, Self[I]);
			}
		}
		private static void ApplyFixedItem([In] ref AutoWidthContext AContext, TcxAutoWidthItem AItem)
		{
			if (AItem.Fixed)
			{
				AItem.AutoWidth = AItem.Width;
				ReserveItemWidth(ref AContext, AItem);
			}
		}
		/// <summary>
		/// In check mode an item only changes when its share is at most MinWidth; otherwise it
		/// stays at -1 for the next pass. In assign mode the share is written directly and the
		/// minimum is not checked again.
		/// </summary>
		private static void AssignItemWidth([In] ref AutoWidthContext AContext, TcxAutoWidthItem AItem)
		{
			var Holder = default(AutoWidthItemHolder);
			Holder.AItem = AItem;
			AContext.AItemAutoWidth = CalculateProportionalWidth(ref Holder, ref AContext);
			if (!AContext.AAssignAllWidths)
			{
				if (AContext.AItemAutoWidth <= Holder.AItem.MinWidth)
				{
					Holder.AItem.AutoWidth = Holder.AItem.MinWidth;
					ReserveItemWidth(ref AContext, Holder.AItem);
					AContext.AItemWithMinWidthFound = true;
				}
			}
			else
			{
				Holder.AItem.AutoWidth = AContext.AItemAutoWidth;
			}
			// Advances the offset by the natural width even when the item was just pinned, because
			// its position within this pass's scale does not change.
			AContext.AOffset = AContext.AOffset + Holder.AItem.Width;
		}
		/// <summary>
		/// Rounds cumulative positions rather than single widths, so the shares of one pass add up
		/// to exactly AAvailableWidth. Example: AvailableWidth 200, widths 100, 100, 100. The
		/// cumulative positions 67, 133 and 200 give shares of 67, 66 and 67.
		/// </summary>
		private static int CalculateProportionalWidth([In] ref AutoWidthItemHolder AHolder, [In] ref AutoWidthContext AContext)
		{
			int Result = (Windows.MulDiv(AContext.AOffset + AHolder.AItem.Width, AContext.AAvailableWidth, AContext.AWidth)) - (Windows.MulDiv(AContext.AOffset, AContext.AAvailableWidth, AContext.AWidth));
			return Result;
		}
	} //type

	[TUnitName("cxClasses")]
	public abstract partial class TcxMRUItem
	{
		/// <summary>
		/// Defines what counts as the same entry. IndexOf calls it on each stored item, passing the
		/// candidate as the argument.
		/// </summary>
		public abstract bool Equals(TcxMRUItem AItem);
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string ClassName(MRUItemClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool ClassNameIs(MRUItemClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MRUItemClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static Type ClassInfo(MRUItemClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool InheritsFrom(MRUItemClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static MemberInfo MethodAddress(MRUItemClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string MethodName(MRUItemClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TcxMRUItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
		public TcxMRUItem() : base()
		{
		}
	} //type

	[TUnitName("cxClasses")]
	public partial class TcxMRUItems : IDisposable
	{
		/// <summary>
		/// Holds the owned items, newest first; Delete and ClearItems free them.
		/// </summary>
		internal TList FItems;
		/// <summary>
		/// 0 means unlimited, and SetMaxCount clamps negative values to 0.
		/// </summary>
		internal int FMaxCount;
		protected internal bool Disposed_;
		internal int GetCount()
		{
			int Result = FItems.Count;
			return Result;
		}
		internal TcxMRUItem GetItem(int Index)
		{
			TcxMRUItem Result = FItems[Index] as TcxMRUItem;
			return Result;
		}
		/// <summary>
		/// Only shrinks the list: it deletes from the end down to Value, freeing each item, and a
		/// larger Value is ignored.
		/// </summary>
		internal void SetCount(int Value)
		{
			int I;
			if (Value < Count)
			{
				int stop = Value;
				for (I = Count - 1; I >= stop; I--)
				{
					Delete(I);
				}
			}
		}
		/// <summary>
		/// Trims the list at once when the limit drops below the current Count.
		/// </summary>
		internal void SetMaxCount(int Value)
		{
			if (Value < 0)
			{
				Value = 0;
			}
			if (FMaxCount != Value)
			{
				FMaxCount = Value;
				UpdateCount();
			}
		}
		/// <summary>
		/// Frees the item before removing its entry, so the index must be valid for both steps.
		/// </summary>
		protected internal void Delete(int AIndex)
		{
			this[AIndex].Free();
			FItems.Delete(AIndex);
		}
		/// <summary>
		/// With MaxCount 0 nothing is trimmed; otherwise setting Count drops the oldest entries
		/// past the limit.
		/// </summary>
		protected internal void UpdateCount()
		{
			if (MaxCount != 0)
			{
				Count = MaxCount;
			}
		}
		public TcxMRUItems() : base()
		{
			FItems = new TList();
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ClearItems();
				FItems.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Takes ownership of AItem. Example: with MaxCount 3 and list [C,B,A], adding D gives
		/// [D,C,B,A], which is trimmed to [D,C,B]. Adding an item equal to B instead moves the
		/// stored B to the front and frees the passed object, so the caller must not use AItem
		/// after a duplicate.
		/// </summary>
		public void Add(TcxMRUItem AItem)
		{
			int I;
			I = IndexOf(AItem);
			if (I == -1)
			{
				FItems.Insert(0, AItem);
				UpdateCount();
			}
			else
			{
				// The stored instance is kept, and Count is unchanged, so there is no need to
				// trim.
				FItems.Move(I, 0);
				AItem.Free();
			}
		}
		public void ClearItems()
		{
			int I;
			int stop = Count - 1;
			for (I = stop; I >= 0; I--)
			{
				Delete(I);
			}
		}
		/// <summary>
		/// Linear scan that returns the first match or -1.
		/// </summary>
		public int IndexOf(TcxMRUItem AItem)
		{
			int Result;
			int I;
			Result = -1;
			int stop = Count - 1;
			for (I = 0; I <= stop; I++)
			{
				if (this[I].Equals(AItem))
				{
					Result = I;
					break;
				}
			}
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetCount();
				return Result;
			}
			set
			{
				SetCount(value);
			}
		}
		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TcxMRUItem this[int Index]
		{
			get
			{
				TcxMRUItem Result = GetItem(Index);
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int MaxCount
		{
			get
			{
				int Result = FMaxCount;
				return Result;
			}
			set
			{
				SetMaxCount(value);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string ClassName(MRUItemsClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool ClassNameIs(MRUItemsClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MRUItemsClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static Type ClassInfo(MRUItemsClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool InheritsFrom(MRUItemsClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static MemberInfo MethodAddress(MRUItemsClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string MethodName(MRUItemsClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TcxMRUItems()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
	} //type

	[TUnitName("cxClasses")]
	public partial class TcxOpenList : TList
	{
		internal object GetItem(int Index)
		{
			object Result = base[Index];
			return Result;
		}
		/// <summary>
		/// Writing at or past the end first raises Count to Index + 1, so any index of 0 or more
		/// can be assigned; reading still needs an existing index.
		/// </summary>
		internal void SetItem(int Index, object Value)
		{
			if (Count < 1 + Index)
			{
				Count = 1 + Index;
			}
			base[Index] = Value;
		}
		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public new object this[int Index]
		{
			get
			{
				object Result = GetItem(Index);
				return Result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		static TcxOpenList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
		public TcxOpenList() : base()
		{
		}
	} //type

	[ComVisible(false)]
	[CLSCompliant(false)]
	[TUnitName("cxClasses")]
	[TClassHelper(typeof(Component))]
	public class TComponentHelper2 : TComponentHelper
	{
		[TMethod(32u)]
		public static MarshalByRefObject _GetComponentOwner(Component Self)
		{
			// Views the component through the TComponentHelper class helper and asks its
			// IPersistent interface for the owner.
			MarshalByRefObject Result = (Borland.Delphi.Units.System.ClassHelperCast(Self, typeof(TComponentHelper)) as IPersistent).GetOwner();
			return Result;
		}
		public TComponentHelper2() : base()
		{
		}
		[TMethod(129u)]
		public MarshalByRefObject ComponentOwner()
		{
			// Instance form of the static lookup, run on the object that the helper wraps.
			MarshalByRefObject Result = _GetComponentOwner(FInstance as Component);
			return Result;
		}
	} //type
	[ComVisible(false)]
	[TClassHelper(typeof(MarshalByRefObject))]
	[CLSCompliant(false)]
	[TUnitName("cxClasses")]
	public class TPersistentHelper2 : TPersistentHelper
	{
		[TMethod(32u)]
		public static MarshalByRefObject _GetPersistentOwner(MarshalByRefObject Self)
		{
			// Same owner lookup as for components, made through the TPersistentHelper view for any
			// MarshalByRefObject.
			MarshalByRefObject Result = (Borland.Delphi.Units.System.ClassHelperCast(Self, typeof(TPersistentHelper)) as IPersistent).GetOwner();
			return Result;
		}
		public TPersistentHelper2() : base()
		{
		}
		[TMethod(129u)]
		public MarshalByRefObject PersistentOwner()
		{
			// Passes the wrapped instance to the static lookup.
			MarshalByRefObject Result = _GetPersistentOwner(FInstance as MarshalByRefObject);
			return Result;
		}
	} //type
	[TUnitName("cxClasses")]
	public partial class TcxComponentAccess
	{
		/// <summary>
		/// Gives outside code a way to trigger UpdateFakeLinks on a TcxComponent; Self is not used,
		/// and AInstance must be non-null.
		/// </summary>
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static void _UpdateFakeLinks(ComponentAccessClass Self, TcxComponent AInstance)
		{
			AInstance.UpdateFakeLinks();
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string ClassName(ComponentAccessClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool ClassNameIs(ComponentAccessClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ComponentAccessClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static Type ClassInfo(ComponentAccessClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static bool InheritsFrom(ComponentAccessClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static MemberInfo MethodAddress(ComponentAccessClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(TMemberCodeKind.ClassMethod)]
		public static string MethodName(ComponentAccessClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TcxComponentAccess()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxClasses).TypeHandle);
		}
		public TcxComponentAccess() : base()
		{
		}
	} //type
} //namespace
