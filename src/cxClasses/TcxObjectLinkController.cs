/*
 * Keeps small registries of objects and classes. TcxObjectLinkController hands out link objects
 * that point at an object, and ClearLinks nulls every link to a given object so holders can tell
 * it is gone. TcxObjectList frees its items when cleared. TcxRegisteredClassList maps item classes
 * to registered classes, inserting each entry next to related classes so a lookup scanning from
 * the end finds an entry for the class or one of its ancestors. TcxRegisteredClasses stores each
 * class against a description string, from which short and long hints are extracted, with optional
 * sorting and optional registration through Classes.RegisterClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace cxClasses
{														    
	[TUnitName("cxClasses")]
	public partial class TcxObjectLinkController : IDisposable
	{
		/// <summary>
		/// Holds every link that AddLink creates and that neither RemoveLink nor ClearLinks has yet
		/// taken out.
		/// </summary>
		internal TList FLinks;
		
		protected internal bool Disposed_; // Safe Dispose Flag
		
		public TcxObjectLinkController()
		{
			FLinks = new TList();
		}
		
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FLinks);
				
				Disposed_ = true;
			}
		}
		
		public TcxObjectLink AddLink(object AObject)
		{
			TcxObjectLink Result;
			
			Result = new TcxObjectLink();
			Result.Ref = AObject;
			FLinks.Add(Result);
			return Result;
		}
		
		/// <summary>
		/// A link whose Ref is null was already deleted from FLinks by ClearLinks, so only live
		/// links are removed from the list; the link object itself is freed in both cases.
		/// </summary>
		public void RemoveLink(TcxObjectLink ALink)
		{
			if (ALink.Ref != null)
			{
				FLinks.Remove(ALink);
			}
			TObjectHelper.Free(ALink);
		}
		
		public void ClearLinks(object AObject)
		{
			int I;
			
			// The loop runs backwards so that Delete shifts only entries that have already been
			// visited.
			for (I = FLinks.Count - 1; I >= 0; --I)
			{
				TcxObjectLink Link;
				
				Link = FLinks[I] as TcxObjectLink;
				if (Equals(Link.Ref, AObject))
				{
					// Nulling Ref tells whoever holds the link that the object is gone, and makes
					// a later RemoveLink skip the list removal.
					Link.Ref = null;
					FLinks.Delete(I);
				}
			}
		}
	}
	
	[TUnitName("cxClasses")]
	public partial class TcxObjectLink
	{
		public object Ref;
	}
	
	[TUnitName("cxClasses")]
	public partial class TcxObjectList : TList
	{
		internal object GetItem(int Index)
		{
			object Result;
			
			Result = base[Index];
			return Result;
		}
			
		/// <summary>
		/// Each item is freed before the list is emptied, so the list owns its items.
		/// </summary>
		public override void Clear()
		{
			int I;
			
			for (I = 0; I <= Count - 1; I++)
				TObjectHelper.Free(this[I]);
			base.Clear();
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public object this[int Index]
		{ 
			get 
			{
				var Result = GetItem(Index);
				return Result; 
			} 
		}
	}
	
	[TUnitName("cxClasses")]
	public partial class TcxRegisteredClassListItemData
	{
		public ClassReference ItemClass;
		
		public ClassReference RegisteredClass;
	}
	
	/// <summary>
	/// Contains a list of <see cref="TcxRegisteredClassListItemData" />  objects
	/// </summary>
	[TUnitName("cxClasses")]
	public partial class TcxRegisteredClassList : IDisposable
	{
		internal TList FItems;
		
		protected internal bool Disposed_; // Safe Dispose Flag
		
		internal int GetCount()
		{
			int Result;
			
			Result = FItems.Count;
			return Result;
		}

		internal TcxRegisteredClassListItemData GetItem(int Index)
		{
			TcxRegisteredClassListItemData Result;
			
			Result = FItems[Index] as TcxRegisteredClassListItemData;
			return Result;
		}
		
		/// <summary>
		/// Scans from the last entry down and stops at the first entry whose ItemClass is
		/// AItemClass or one of its ancestors, returning true with AIndex set to that entry. Before
		/// that match, each descendant entry passed overwrites AIndex, so on a miss AIndex ends at
		/// the lowest-index descendant. If there is neither a match nor a descendant, AIndex is
		/// left unchanged.
		/// </summary>
		protected internal virtual bool Find(ClassReference AItemClass, ref int AIndex)
		{
			bool Result = false;
			var I = FItems.Count - 1;
			if (I >= 0)
			{
				do
				{
					var ItemData = this[I];
					if (TObjectHelper.InheritsFrom(AItemClass, ItemData.ItemClass))
					{
						AIndex = I;
						Result = true;
						break;
					}
					if (TObjectHelper.InheritsFrom(ItemData.ItemClass, AItemClass))
					{
						AIndex = I;
					}
					--I;
				}
				while (!(I == -1));
			}
			return Result;
		}
		
		#region Constructors
		public TcxRegisteredClassList()
		{
			FItems = new TList();
		}
		#endregion

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Clear frees the item records before the list itself is freed.
				Clear();

				object Items = FItems;
				SysUtils.FreeAndNil(ref Items);
				FItems = Items as TList;
				
				Disposed_ = true;
			}
		}
		
		public void Clear()
		{
			int I;
			
			for (I = 0; I <= FItems.Count - 1; I++)
				TObjectHelper.Free(FItems[I] as TcxRegisteredClassListItemData);
			FItems.Clear();
		}
		
		public ClassReference FindClass(ClassReference AItemClass)
		{
			ClassReference Result;
			var I = default(int);
			if (Find(AItemClass, ref I))
			{
				Result = this[I].RegisteredClass;
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		
		/// <summary>
		/// Registers a registered class to an item class in the list.
		/// </summary>
		public virtual void Register(ClassReference AItemClass, ClassReference ARegisteredClass)
		{
			TcxRegisteredClassListItemData ItemData;
			int I;
			
			I = -1;
			ItemData = new TcxRegisteredClassListItemData();
			ItemData.ItemClass = AItemClass;
			ItemData.RegisteredClass = ARegisteredClass;
			if (Find(AItemClass, ref I))
			{
				// The new entry goes just after its ancestor, or after an earlier entry for the
				// same class, so a scan from the end reaches it first.
				FItems.Insert(I + 1, ItemData);
			}
			else if (I != -1)
			{
				FItems.Insert(I, ItemData);
			}
			else
			{
				FItems.Add(ItemData);
			}
		}
		
		/// <summary>
		/// Duplicate pairs are allowed by Register, so every entry matching both classes is freed
		/// and removed.
		/// </summary>
		public virtual void Unregister(ClassReference AItemClass, ClassReference ARegisteredClass)
		{
			int I;
			
			for (I = FItems.Count - 1; I >= 0; --I)
			{
				TcxRegisteredClassListItemData ItemData;
				
				ItemData = this[I];
				if (Equals(ItemData.ItemClass, AItemClass) && Equals(ItemData.RegisteredClass, ARegisteredClass))
				{
					TObjectHelper.Free(ItemData);
					FItems.Delete(I);
				}
			}
		}
		
		/// <summary>
		/// Number of items in the list
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Count
		{ 
			get 
			{
				var Result = GetCount();
				return Result; 
			} 
		}
		
		/// <summary>
		/// List of Items
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TcxRegisteredClassListItemData this[int Index]
		{ 
			get 
			{
				var Result = GetItem(Index);
				return Result; 
			} 
		}
	}
	
	[TUnitName("cxClasses")]
	public partial class TcxRegisteredClasses : IDisposable
	{
		/// <summary>
		/// Each string holds a description from which GetShortHint and GetLongHint extract the
		/// description and the hint. The matching class is stored in Objects.
		/// </summary>
		internal TStringList FItems;
		
		internal bool FRegisterClasses;
		
		internal bool FSorted;
		
		protected internal bool Disposed_; // Safe Dispose Flag
		
		internal int GetCount()
		{
			int Result;
			
			Result = FItems.Count;
			return Result;
		}
		

		internal string GetDescription(int Index)
		{
			string Result;
			
			// The indexer this[Index] returns this short part, and FindByDescription and
			// CompareItems compare against it.
			Result = cxClasses.Units.cxClasses.GetShortHint(FItems[Index]);
			return Result;
		}

		internal string GetHint(int Index)
		{
			string Result;
			
			Result = cxClasses.Units.cxClasses.GetLongHint(FItems[Index]);
			return Result;
		}
		
		internal ClassReference GetItem(int Index)
		{
			ClassReference Result;
			
			Result = FItems.get_Objects(Index) as ClassReference;
			return Result;
		}

		/// <summary>
		/// Turning sorting on sorts the list immediately. Turning it off leaves the current order
		/// as it is.
		/// </summary>
		internal void SetSorted(bool Value)
		{
			if (FSorted != Value)
			{
				FSorted = Value;
				if (FSorted)
				Sort();
			}
		}
		
		protected internal virtual int CompareItems(int AIndex1, int AIndex2)
		{
			int Result;
			
			// Compares descriptions without regard to case.
			Result = SysUtils.AnsiCompareText(this[AIndex1], this[AIndex2]);
			return Result;
		}
		
		protected internal virtual void Sort()
		{
			FItems.CustomSort(cxClasses.Units.cxClasses.SortClasses);
		}
		
		public TcxRegisteredClasses(bool ARegisterClasses = false)
		{
			FRegisterClasses = ARegisterClasses;
			// The Owner reference lets the string list reach this registry.
			FItems = new TcxRegisteredClassesStringList();
			  (FItems as TcxRegisteredClassesStringList).Owner = this;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				
				TObjectHelper.Free(FItems);
				
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Removes all existing registered classes.
		/// </summary>
		public void Clear()
		{
			FItems.Clear();
		}
		
		public ClassReference FindByClassName(string AClassName)
		{
			int I;
			ClassReference Result = null;
			for (I = 0; I <= Count - 1; I++)
			{
				// StrComp is case-sensitive, and the first class with that name is returned; null
				// means no match.
				if (SysUtils.StrComp(TObjectHelper.ClassName(get_Items(I)), AClassName) == 0)
				{
					Result = get_Items(I);
					break;
				}
			}
			return Result;
		}
		
		public ClassReference FindByDescription(string ADescription)
		{
			int I;
			ClassReference Result = null;
			for (I = 0; I <= Count - 1; I++)
			{
				// Compares against the short description only, and the match is case-sensitive.
				if (SysUtils.StrComp(this[I], ADescription) == 0)
				{
					Result = get_Items(I);
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// 	   Returns the description of a class registered in the list.
		/// </summary>
		public string GetDescriptionByClass(ClassReference AClass)
		{
			int I;
			string Result;
			
			I = GetIndexByClass(AClass);
			if (I == -1)
			{
				// An unregistered class yields an empty string rather than an error.
				Result = "";
			}
			else
			{
				Result = this[I];
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the hint of a class registered in the list.
		/// </summary>
		public string GetHintByClass(ClassReference AClass)
		{
			int I;
			string Result;
			
			I = GetIndexByClass(AClass);
			if (I == -1)
			{
				Result = "";
			}
			else
			{
				Result = get_Hints(I);
			}
			return Result;
		}
		
		public int GetIndexByClass(ClassReference AClass)
		{
			int Result;
			
			Result = FItems.IndexOfObject(AClass);
			return Result;
		}
		
		/// <summary>
		/// Adds a class and description and hint to a list of registered classes.
		/// </summary>
		/// <param name="AClass">
		/// type of class to register
		/// </param>
		public void Register(ClassReference AClass, string ADescription)
		{
			// A class that is already registered is ignored, so its description is not replaced
			// and no duplicate entry is added.
			if (GetIndexByClass(AClass) == -1)
			{
				FItems.AddObject(ADescription, AClass);
				if (FSorted)
				{
					// The list is re-sorted after each addition so it stays in order while Sorted
					// is true.
					Sort();
				}
				if (FRegisterClasses)
				{
					// Only newly added classes are passed to Classes.RegisterClass, and only while
					// RegisterClasses is true.
					Classes.RegisterClass(AClass);
				}
			}
		}
		
		/// <summary>
		/// Removes the association of a class with its description and hint from the list of registered classes.
		/// </summary>
		public void Unregister(ClassReference AClass)
		{
			int I;
			
			I = GetIndexByClass(AClass);
			// Removing an unregistered class does nothing. Unregister never calls
			// Classes.UnRegisterClass, even when RegisterClasses is true.
			if (I != -1)
			{
				FItems.Delete(I);
			}
		}
		
		/// <summary>
		/// 	Returns the number of classes registered in the list.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Count
		{ 
			get 
			{
				var Result = GetCount();
				return Result; 
			} 
		}
		

		/// <summary>
		/// 	Descriptions[Index] gives the description of the class registered at position Index in the list.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Descriptions")]
		[System.ComponentModel.Browsable(false)]
		public string this[int Index]
		{ 
			get 
			{
				var Result = GetDescription(Index);
				return Result; 
			} 
		}

		public string get_Hints(int Index)
		{
			var Result = GetHint(Index);
			return Result;
		}
		
		public ClassReference get_Items(int Index)
		{
			var Result = GetItem(Index);
			return Result;
		}
		
		/// <summary>
		/// 	Iff RegisterClasses is true, classes are registered in the Classes unit when they are registered with TcxRegisteredClasses.Register.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool RegisterClasses
		{ 
			get 
			{
				var Result = FRegisterClasses;
				return Result; 
			} 
			set
			{
				FRegisterClasses = value;
			} 
		}

		/// <summary>
		/// Iff Sorted is true, classes are registered in alphabetical order by description.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Sorted
		{ 
			get 
			{
				var Result = FSorted;
				return Result; 
			} 
			set
			{
				SetSorted(value);
			} 
		}
	}
	
	internal partial class TcxRegisteredClassesStringList : TStringList
	{
		public TcxRegisteredClasses Owner;
	}
}
