/*
 * Holds a kind and a native-style flag, each either set locally or inherited from a master
 * look-and-feel, with the global root instance as the fallback master. Bits in FAssignedValues
 * pick the source of each value: InternalGetKind and InternalGetNativeStyle resolve it, and
 * FCurrentState caches the resolved pair for the public getters. Setters take a SaveState
 * snapshot, change data, then call CheckStateChanges or Changed. That refreshes the cache and
 * notifies the listener list and OnChanged. Each instance listens to its master, so changes
 * cascade to dependants, and on Dispose every listener is told its master is going away.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace cxLookAndFeels 
{
	[TUnitName("cxLookAndFeels")]
	public partial class TcxLookAndFeel : cxClasses.TcxInterfacedPersistent, cxLookAndFeels.IcxLookAndFeelNotificationListener, IDisposable
	{
		
		#region Nested type: LookAndFeelFactory
		
		/// <summary>
		/// Class-reference object for TcxLookAndFeel: it records the type handle and parent class
		/// reference, and creates instances for a given owner.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class LookAndFeelFactory : cxClasses.TcxInterfacedPersistent.TcxInterfacedPersistentClass
		{
			public static LookAndFeelFactory Instance;
			public LookAndFeelFactory()
			{
				FInstanceTypeHandle = typeof(cxLookAndFeels.TcxLookAndFeel).TypeHandle;
				FClassParent = cxClasses.TcxInterfacedPersistent.TcxInterfacedPersistentClass.Instance;
			}
			
			/// <summary>
			/// Builds the singleton Instance, then forces TcxLookAndFeel's static constructor to
			/// run, which in turn runs the cxLookAndFeels unit's class constructor.
			/// </summary>
			static LookAndFeelFactory()
			{
				Instance = new cxLookAndFeels.TcxLookAndFeel.LookAndFeelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.TcxLookAndFeel).TypeHandle);
			}
			
			public override object CreateInstance(System.MarshalByRefObject AOwner)
			{
				object result = new cxLookAndFeels.TcxLookAndFeel(AOwner);
				return result;
			}
		}
		#endregion
		
		
		#region Fields
		/// <summary>
		/// Listeners told about changes by Changed and about destruction by Dispose; duplicates are
		/// kept out by AddChangeListener.
		/// </summary>
		internal Borland.Vcl.TList FChangeListenerList;
		/// <summary>
		/// Locally stored values; a field takes effect only while its bit is set in
		/// FAssignedValues.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeelData FData;
		/// <summary>
		/// Resolved values returned by Kind and NativeStyle; refreshed in the constructor and at
		/// the start of Changed.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeelData FCurrentState;
		/// <summary>
		/// Snapshot written by SaveState and compared against the resolved values by
		/// CheckStateChanges.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeelData FPrevState;
		internal cxLookAndFeels.TcxSystemPaletteChangedNotifier FSystemPaletteChangedNotifier;
		/// <summary>
		/// True while Dispose notifies listeners: Changed then returns at once, and
		/// RemoveChangeListener leaves the list untouched so its count stays fixed during the loop.
		/// </summary>
		internal bool FIsDestruction;
		/// <summary>
		/// Bit set of lfvKind and lfvNativeStyle; a set bit means FData overrides the inherited
		/// value.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeelValues FAssignedValues;
		internal cxLookAndFeels.TcxLookAndFeel FMasterLookAndFeel;
		/// <summary>
		/// Marks the global root, which has no master, ignores SetMasterLookAndFeel and defaults to
		/// lfUltraFlat and non-native.
		/// </summary>
		internal bool FIsRootLookAndFeel;
		/// <summary>
		/// Explicit painter override; while null, GetPainter derives a painter from the current
		/// style.
		/// </summary>
		internal cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass FPainter;
		internal cxLookAndFeels.TcxLookAndFeelChangedEvent FOnChanged;
		protected internal bool Disposed_ = false;
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Starts as lfUltraFlat, non-native, nothing assigned. If a root exists, the new instance
		/// subscribes to it and resolves its current state from it; otherwise that default state
		/// stands.
		/// </summary>
		public TcxLookAndFeel(System.MarshalByRefObject AOwner): base(AOwner)
		{
			FChangeListenerList = new Borland.Vcl.TList();
			FData.Kind = cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat;
			FData.NativeStyle = false;
			FCurrentState = FData;
			FSystemPaletteChangedNotifier = new cxLookAndFeels.TcxSystemPaletteChangedNotifier(false);
			FSystemPaletteChangedNotifier.set_OnSystemPaletteChanged(new cxLookAndFeels.TcxSystemPaletteChangedEvent(SystemPaletteChanged));
			if (cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel != null)
			{
				cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel.AddChangeListener(this);
				FCurrentState.Kind = InternalGetKind();
				FCurrentState.NativeStyle = InternalGetNativeStyle();
			}
		}
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The palette notifier is freed first, then
		/// every listener is notified, then the list is freed, the instance detaches from its own
		/// master and clears the global root if it was the root.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				object NotifierObj = FSystemPaletteChangedNotifier;
				SysUtils.FreeAndNil(ref NotifierObj);
				FSystemPaletteChangedNotifier = NotifierObj as cxLookAndFeels.TcxSystemPaletteChangedNotifier;
				FIsDestruction = true;
				{
					// LastIndex is read once; this matches the list because removals are
					// suppressed while FIsDestruction is set.
					int I = 0, LastIndex = FChangeListenerList.Count - 1;
					while (I <= LastIndex)
					{
						object Listener;
						if (SysUtils.Supports(FChangeListenerList.get_Items(I), typeof(cxLookAndFeels.IcxLookAndFeelNotificationListener).TypeHandle, out Listener))
						(Listener as cxLookAndFeels.IcxLookAndFeelNotificationListener).MasterLookAndFeelDestroying(this);
						I++;
					}
				}
				FIsDestruction = false;
				object ListObj = FChangeListenerList;
				SysUtils.FreeAndNil(ref ListObj);
				FChangeListenerList = ListObj as Borland.Vcl.TList;
				if (MasterLookAndFeel != null)
				{
					MasterLookAndFeel.RemoveChangeListener(this);
				}
				if (FIsRootLookAndFeel)
				{
					cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel = null;
					FIsRootLookAndFeel = false;
				}
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Copies local data, assigned flags and master between SaveState and CheckStateChanges.
		/// Kind and NativeStyle read the cached FCurrentState, so the snapshot holds the values
		/// last published even though FData changes next.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is cxLookAndFeels.TcxLookAndFeel)
			{
				cxLookAndFeels.TcxLookAndFeel SourceLookAndFeel = (cxLookAndFeels.TcxLookAndFeel)Source;
				SaveState();
				FData = SourceLookAndFeel.FData;
				FAssignedValues = SourceLookAndFeel.FAssignedValues;
				MasterLookAndFeel = SourceLookAndFeel.MasterLookAndFeel;
				CheckStateChanges();
			}
			else
			{
				base.Assign(Source);
			}
		}
		
		/// <summary>
		/// Null and already-listed listeners are ignored. A controller is accepted only by the
		/// root, which counts it in the global FLookAndFeelControllerCount; other instances
		/// silently reject controllers.
		/// </summary>
		public void AddChangeListener(cxLookAndFeels.IcxLookAndFeelNotificationListener AListener)
		{
			if (AListener != null)
			{
				bool IsController = AListener.GetObject() is cxLookAndFeels.TcxLookAndFeelController;
				if (!(!FIsRootLookAndFeel & IsController) && FChangeListenerList.IndexOf(AListener) < 0)
				{
					if (FIsRootLookAndFeel & IsController)
					{
						++cxLookAndFeels.Units.cxLookAndFeels.FLookAndFeelControllerCount;
					}
					FChangeListenerList.Add(AListener);
				}
			}
		}
		
		/// <summary>
		/// Uses the WinXP painter when native style is on and the themed object type can be drawn
		/// with visual styles; otherwise it picks the painter mapped to Kind.
		/// </summary>
		public cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass GetAvailablePainter(dxThemeManager.TdxThemedObjectType ANeededThemedObjectType)
		{
			cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result;
			if (NativeStyle && dxThemeManager.Units.dxThemeManager.AreVisualStylesAvailable(ANeededThemedObjectType))
			{
				result = cxLookAndFeelPainters.TcxWinXPLookAndFeelPainter.WinXPPainterClassInfo.Instance;
			}
			else
			{
				result = cxLookAndFeels.Units.cxLookAndFeels.LookAndFeelPainterMap[(int)Kind];
			}
			return result;
		}
		
		/// <summary>
		/// Same choice as the single-type overload, checked against a set of themed object types.
		/// </summary>
		public cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass GetAvailablePainter(
			[DefaultParameterValue(default(dxThemeManager.TdxThemedObjectTypes))] dxThemeManager.TdxThemedObjectTypes ANeededThemedObjectTypes)
		{
			cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result;
			if (NativeStyle && dxThemeManager.Units.dxThemeManager.AreVisualStylesAvailable(ANeededThemedObjectTypes))
			{
				result = cxLookAndFeelPainters.TcxWinXPLookAndFeelPainter.WinXPPainterClassInfo.Instance;
			}
			else
			{
				result = cxLookAndFeels.Units.cxLookAndFeels.LookAndFeelPainterMap[(int)Kind];
			}
			return result;
		}
		
		/// <summary>
		/// During destruction the listener stays in the list, but the root's controller count is
		/// still decremented. When that count reaches zero, Reset drops the root's assigned values,
		/// so it returns to its defaults.
		/// </summary>
		public void RemoveChangeListener(cxLookAndFeels.IcxLookAndFeelNotificationListener AListener)
		{
			if (AListener != null)
			{
				bool IsController = AListener.GetObject() is cxLookAndFeels.TcxLookAndFeelController;
				if (FChangeListenerList.IndexOf(AListener) >= 0)
				{
					if (!FIsDestruction)
					{
						FChangeListenerList.Remove(AListener);
					}
					if (FIsRootLookAndFeel & IsController)
					{
						--cxLookAndFeels.Units.cxLookAndFeels.FLookAndFeelControllerCount;
						if (cxLookAndFeels.Units.cxLookAndFeels.FLookAndFeelControllerCount == 0)
						{
							Reset();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Goes through the AssignedValues setter, so a notification fires if the resolved values
		/// differ afterwards.
		/// </summary>
		public void Reset()
		{
			AssignedValues = (cxLookAndFeels.TcxLookAndFeelValues)0;
		}
		
		/// <summary>
		/// lfsNative only sets NativeStyle and leaves Kind as is. Any other style clears
		/// NativeStyle and maps the style to a kind through LookAndFeelKindMap. Each assignment
		/// marks its value as assigned.
		/// </summary>
		public void SetStyle(cxLookAndFeelPainters.TcxLookAndFeelStyle Value)
		{
			NativeStyle = Value == cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsNative;
			if (!NativeStyle)
			{
				Kind = cxLookAndFeels.Units.cxLookAndFeels.LookAndFeelKindMap[(int)Value];
			}
		}
		
		/// <summary>
		/// Reports lfsNative only when native style is on and visual styles are available;
		/// otherwise it maps Kind through LookAndFeelStyleMap.
		/// </summary>
		internal cxLookAndFeelPainters.TcxLookAndFeelStyle GetActiveStyle()
		{
			cxLookAndFeelPainters.TcxLookAndFeelStyle result;
			if (NativeStyle && dxThemeManager.Units.dxThemeManager.AreVisualStylesAvailable(default(dxThemeManager.TdxThemedObjectTypes)))
			{
				result = cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsNative;
			}
			else
			{
				result = cxLookAndFeels.Units.cxLookAndFeels.LookAndFeelStyleMap[(int)Kind];
			}
			return result;
		}
		
		internal cxLookAndFeels.TcxLookAndFeelKind GetKind()
		{
			cxLookAndFeels.TcxLookAndFeelKind result = FCurrentState.Kind;
			return result;
		}
		
		/// <summary>
		/// The root has no master; an instance without an explicit master resolves to the global
		/// root, which may be null.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeel GetMasterLookAndFeel()
		{
			cxLookAndFeels.TcxLookAndFeel result;
			if (FIsRootLookAndFeel)
			{
				result = null;
			}
			else if (FMasterLookAndFeel == null)
			{
				result = cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel;
			}
			else
			{
				result = FMasterLookAndFeel;
			}
			return result;
		}
		
		internal bool GetNativeStyle()
		{
			return FCurrentState.NativeStyle;
		}
		
		/// <summary>
		/// An explicit painter wins; otherwise one is derived on every call using the default
		/// themed object types.
		/// </summary>
		internal cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass GetPainter()
		{
			cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result;
			if (FPainter == null)
			{
				result = GetAvailablePainter(default(dxThemeManager.TdxThemedObjectTypes));
			}
			else
			{
				result = FPainter;
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing when the flags are unchanged.
		/// </summary>
		internal void SetAssignedValues(cxLookAndFeels.TcxLookAndFeelValues Value)
		{
			if (Value != FAssignedValues)
			{
				SaveState();
				FAssignedValues = Value;
				CheckStateChanges();
			}
		}
		
		/// <summary>
		/// PrevKind comes from the cache. The kind is marked assigned even when the value matches,
		/// and listeners hear only of a change in the resolved kind: with an inherited lfUltraFlat,
		/// setting lfUltraFlat sets the flag but calls no Changed.
		/// </summary>
		internal void SetKind(cxLookAndFeels.TcxLookAndFeelKind Value)
		{
			cxLookAndFeels.TcxLookAndFeelKind PrevKind = Kind;
			FAssignedValues |= cxLookAndFeels.TcxLookAndFeelValues.lfvKind;
			FData.Kind = Value;
			if (PrevKind != InternalGetKind())
			{
				Changed(cxLookAndFeels.TcxLookAndFeelValues.lfvKind);
			}
		}
		
		/// <summary>
		/// The comparison uses the resolved master. With no explicit master, assigning the root is
		/// a no-op. Assigning null over an explicit master unsubscribes from it and then subscribes
		/// to the global root, if any.
		/// </summary>
		internal void SetMasterLookAndFeel(cxLookAndFeels.TcxLookAndFeel Value)
		{
			if (FIsRootLookAndFeel || object.Equals(Value, this))
			{
				return;
			}
			if (!object.Equals(Value, MasterLookAndFeel))
			{
				SaveState();
				if (MasterLookAndFeel != null)
				{
					MasterLookAndFeel.RemoveChangeListener(this);
				}
				FMasterLookAndFeel = Value;
				if (MasterLookAndFeel != null)
				{
					MasterLookAndFeel.AddChangeListener(this);
				}
				CheckStateChanges();
			}
		}
		
		/// <summary>
		/// Same pattern as SetKind: the flag is always set, and a notification is sent only if the
		/// resolved value differs.
		/// </summary>
		internal void SetNativeStyle(bool Value)
		{
			bool PrevNativeStyle = NativeStyle;
			FAssignedValues |= cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle;
			FData.NativeStyle = Value;
			if (PrevNativeStyle != InternalGetNativeStyle())
			{
				Changed(cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle);
			}
		}
		
		/// <summary>
		/// Compares with the resolved painter and reports both values as changed, because the
		/// painter stands for the whole style.
		/// </summary>
		internal void SetPainter(cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass Value)
		{
			if (!object.Equals(Painter, Value))
			{
				FPainter = Value;
				Changed(cxLookAndFeels.TcxLookAndFeelValues.lfvKind | cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public cxLookAndFeels.TcxLookAndFeelChangedEvent get_OnChanged()
		{
			cxLookAndFeels.TcxLookAndFeelChangedEvent result = FOnChanged;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChanged(cxLookAndFeels.TcxLookAndFeelChangedEvent Value)
		{
			FOnChanged = Value;
		}
		
		/// <summary>
		/// Holds one handler: add replaces any existing handler, and remove clears it only when the
		/// same delegate is given.
		/// </summary>
		[Browsable(false)]
		public event cxLookAndFeels.TcxLookAndFeelChangedEvent OnChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChanged(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnChanged == value)
				{
					set_OnChanged(null);
				}
			}
		}

		/// <summary>
		/// An empty mask or a destruction in progress does nothing. The cache is refreshed before
		/// notifying, so listeners that read Kind or NativeStyle see the new values.
		/// </summary>
		internal void Changed(cxLookAndFeels.TcxLookAndFeelValues AChangedValues)
		{
			if (AChangedValues == (cxLookAndFeels.TcxLookAndFeelValues)0 || FIsDestruction)
			{
				return;
			}
			FCurrentState.Kind = InternalGetKind();
			FCurrentState.NativeStyle = InternalGetNativeStyle();
			{
				int I = 0;
				while (I < FChangeListenerList.Count)
				{
					int PrevCount = FChangeListenerList.Count;
					object Listener;
					if (SysUtils.Supports(FChangeListenerList.get_Items(I), typeof(cxLookAndFeels.IcxLookAndFeelNotificationListener).TypeHandle, out Listener))
					{
						(Listener as cxLookAndFeels.IcxLookAndFeelNotificationListener).MasterLookAndFeelChanged(this, AChangedValues);
					}
					if (PrevCount == FChangeListenerList.Count)
					{
						++I;
					}
				}
			}
			if (FOnChanged != null)
			{
				FOnChanged(this, AChangedValues);
			}
		}

		public cxLookAndFeels.TcxLookAndFeelKind Kind
		{
			get
			{
				cxLookAndFeels.TcxLookAndFeelKind result = GetKind();
				return result;
			}
			set
			{
				SetKind(value);
			}
		}
		
		public bool stored_Kind()
		{
			bool result = IsKindStored();
			return result;
		}
		

		
		[Browsable(false)]
		public cxLookAndFeelPainters.TcxLookAndFeelStyle ActiveStyle
		{
			get
			{
				cxLookAndFeelPainters.TcxLookAndFeelStyle result = GetActiveStyle();
				return result;
			}
		}
		
		[Browsable(false)]
		public cxLookAndFeels.TcxLookAndFeel MasterLookAndFeel
		{
			get
			{
				cxLookAndFeels.TcxLookAndFeel result = GetMasterLookAndFeel();
				return result;
			}
			
			set
			{
				SetMasterLookAndFeel(value);
			}
		}
		
		[Browsable(false)]
		public cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass Painter
		{
			get
			{
				cxLookAndFeelPainters.TcxCustomLookAndFeelPainter.PainterClass result = GetPainter();
				return result;
			}
			
			set
			{
				SetPainter(value);
			}
		}
		
		/// <summary>
		/// Resolves the inherited flag: the root and an instance with no master and no root give
		/// false; otherwise the explicit master's value is used, or the root's.
		/// </summary>
		internal bool GetDefaultNativeStyle()
		{
			bool result;
			if (FIsRootLookAndFeel)
			{
				result = false;
			}
			else if (FMasterLookAndFeel == null)
			{
				if (cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel == null)
				{
					result = false;
				}
				else
				{
					result = cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel.NativeStyle;
				}
			}
			else
			{
				result = FMasterLookAndFeel.NativeStyle;
			}
			return result;
		}
		
		/// <summary>
		/// Same chain as GetDefaultNativeStyle, with lfUltraFlat as the fallback kind.
		/// </summary>
		internal cxLookAndFeels.TcxLookAndFeelKind GetDefaultKind()
		{
			cxLookAndFeels.TcxLookAndFeelKind result;
			if (FIsRootLookAndFeel)
			{
				result = cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat;
			}
			else if (FMasterLookAndFeel == null)
			{
				if (cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel == null)
				{
					result = cxLookAndFeels.TcxLookAndFeelKind.lfUltraFlat;
				}
				else
				{
					result = cxLookAndFeels.Units.cxLookAndFeels.FRootLookAndFeel.Kind;
				}
			}
			else
			{
				result = FMasterLookAndFeel.Kind;
			}
			return result;
		}
		
		/// <summary>
		/// Backs stored_Kind: the kind is streamed only when set locally.
		/// </summary>
		internal bool IsKindStored()
		{
			return (FAssignedValues & cxLookAndFeels.TcxLookAndFeelValues.lfvKind) != 0;
		}
		
		internal bool IsNativeStyleStored()
		{
			return (FAssignedValues & cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle) != 0;
		}
		
		/// <summary>
		/// Reads the cached values, not FData, so the snapshot is what listeners last saw.
		/// </summary>
		internal void SaveState()
		{
			FPrevState.Kind = Kind;
			FPrevState.NativeStyle = NativeStyle;
		}
		
		/// <summary>
		/// AssignedValues is never streamed.
		/// </summary>
		public bool stored_AssignedValues()
		{
			bool result = false;
			return result;
		}
		
		internal object GetObject()
		{
			object result = this;
			return result;
		}
		
		/// <summary>
		/// Compares the snapshot with freshly resolved values and reports only the fields that
		/// differ; for example, previous lfUltraFlat/false against resolved lfUltraFlat/true
		/// reports lfvNativeStyle alone.
		/// </summary>
		internal void CheckStateChanges()
		{
			cxLookAndFeels.TcxLookAndFeelValues ChangedValues = (cxLookAndFeels.TcxLookAndFeelValues)0;
			if (FPrevState.Kind != InternalGetKind())
			{
				ChangedValues |= cxLookAndFeels.TcxLookAndFeelValues.lfvKind;
			}
			if (FPrevState.NativeStyle != InternalGetNativeStyle())
			{
				ChangedValues |= cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle;
			}
			Changed(ChangedValues);
		}
		#endregion
		
		#region IcxLookAndFeelNotificationListener implementation
		/// <summary>
		/// Clearing the master detaches from the one being destroyed, whose RemoveChangeListener
		/// leaves its list intact while it iterates.
		/// </summary>
		internal void MasterLookAndFeelDestroying(cxLookAndFeels.TcxLookAndFeel Sender)
		{
			MasterLookAndFeel = null;
		}
		
		void cxLookAndFeels.IcxLookAndFeelNotificationListener.MasterLookAndFeelDestroying(cxLookAndFeels.TcxLookAndFeel Sender)
		{
			this.MasterLookAndFeelDestroying(Sender);
		}
		
		object cxLookAndFeels.IcxLookAndFeelNotificationListener.GetObject()
		{
			return this.GetObject();
		}
		#endregion
		
		
		#region Properties and indexers
		public cxLookAndFeels.TcxLookAndFeelValues AssignedValues
		{
			get
			{
				cxLookAndFeels.TcxLookAndFeelValues result = FAssignedValues;
				return result;
			}
			set
			{
				SetAssignedValues(value);
			}
		}
		
		public bool NativeStyle
		{
			get
			{
				return GetNativeStyle();
			}
			set
			{
				SetNativeStyle(value);
			}
		}
		/// <summary>
		/// The lfvNativeStyle bit selects the local value; otherwise the value is inherited through
		/// GetDefaultNativeStyle.
		/// </summary>
		protected internal virtual bool InternalGetNativeStyle()
		{
			bool result;
			if ((FAssignedValues & cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle) != 0)
			{
				result = FData.NativeStyle;
			}
			else
			{
				result = GetDefaultNativeStyle();
			}
			return result;
		}
		public bool stored_NativeStyle()
		{
			bool result = IsNativeStyleStored();
			return result;
		}
		/// <summary>
		/// The lfvKind bit selects the local value; otherwise the value is inherited through
		/// GetDefaultKind.
		/// </summary>
		protected internal virtual cxLookAndFeels.TcxLookAndFeelKind InternalGetKind()
		{
			cxLookAndFeels.TcxLookAndFeelKind result;
			if ((FAssignedValues & cxLookAndFeels.TcxLookAndFeelValues.lfvKind) != 0)
			{
				result = FData.Kind;
			}
			else
			{
				result = GetDefaultKind();
			}
			return result;
		}
		#endregion
		
		
		/// <summary>
		/// Passes on only the master's changes that this instance does not override. For example,
		/// the master reports Kind|NativeStyle and lfvKind is assigned here, so only lfvNativeStyle
		/// is forwarded. An empty result stops the cascade in Changed.
		/// </summary>
		protected internal void MasterLookAndFeelChanged(cxLookAndFeels.TcxLookAndFeel Sender, cxLookAndFeels.TcxLookAndFeelValues AChangedValues)
		{
			cxLookAndFeels.TcxLookAndFeelValues ChangedValues = (cxLookAndFeels.TcxLookAndFeelValues.lfvKind | cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle) & ~FAssignedValues & AChangedValues;
			Changed(ChangedValues);
		}
		
		void cxLookAndFeels.IcxLookAndFeelNotificationListener.MasterLookAndFeelChanged(cxLookAndFeels.TcxLookAndFeel Sender, cxLookAndFeels.TcxLookAndFeelValues AChangedValues)
		{
			this.MasterLookAndFeelChanged(Sender, AChangedValues);
		}

		/// <summary>
		/// A system palette change is reported to all listeners as a native-style change.
		/// </summary>
		protected internal virtual void SystemPaletteChanged()
		{
			Changed(cxLookAndFeels.TcxLookAndFeelValues.lfvNativeStyle);
		}
		
		
		#region Constructor/destructor
		/// <summary>
		/// Makes the cxLookAndFeels unit's class constructor run before this type is used.
		/// </summary>
		static TcxLookAndFeel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels.Units.cxLookAndFeels).TypeHandle);
		}
		#endregion
	}
}
