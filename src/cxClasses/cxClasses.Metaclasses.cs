/*
 * Pairs each class of the cxClasses unit with a nested metaclass object, so code can hold a class
 * as a value and build instances through it. Each metaclass has a public static Instance, filled
 * in by its static constructor. Its instance constructor records the described type's handle in
 * FInstanceTypeHandle, and its virtual CreateInstance calls the matching constructor, passing any
 * constructor arguments through unchanged. Most metaclasses derive from ClassReference. The two
 * list metaclasses derive from a metaclass nested in TList or TStringList, and they also set
 * FClassParent.
 */
namespace cxClasses
{
    using Borland.Delphi;
    using Borland.Vcl;
    using System;
    using System.CodeDom.Compiler;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;

    [TUnitName("cxClasses")]
    public partial class TcxObjectLink
    {
        /// <summary>
        /// Metaclass for TcxObjectLink: one shared object, reached through Instance, stands for the
        /// class itself, and the other metaclasses in this namespace follow the same shape.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ObjectLinkMeta : ClassReference
        {
            /// <summary>
            /// The static constructor below fills this in before any static member of the metaclass
            /// is first used, so the first read already sees the shared metaclass object.
            /// </summary>
            public static ObjectLinkMeta Instance;

            public ObjectLinkMeta()
            {
                // Records which runtime type this metaclass describes; every metaclass here sets
                // it to the handle of its own outer class.
                this.FInstanceTypeHandle = typeof(TcxObjectLink).TypeHandle;
            }

            static ObjectLinkMeta()
            {
                TcxObjectLink.ObjectLinkMeta.Instance = new TcxObjectLink.ObjectLinkMeta();
            }

            /// <summary>
            /// Builds a new TcxObjectLink through its parameterless constructor and returns it
            /// typed as object, so the caller casts it to the expected class.
            /// </summary>
            public virtual object CreateInstance()
            {
                return new TcxObjectLink();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxObjectLinkController : IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ObjectLinkControllerMeta : ClassReference
        {
            public static ObjectLinkControllerMeta Instance;

            public ObjectLinkControllerMeta()
            {
                this.FInstanceTypeHandle = typeof(TcxObjectLinkController).TypeHandle;
            }

            static ObjectLinkControllerMeta()
            {
                TcxObjectLinkController.ObjectLinkControllerMeta.Instance = new TcxObjectLinkController.ObjectLinkControllerMeta();
            }

            public virtual object CreateInstance()
            {
                return new TcxObjectLinkController();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxObjectList : TList
    {
        /// <summary>
        /// Derives from the metaclass nested in TList rather than from ClassReference, so the
        /// metaclass hierarchy runs parallel to TcxObjectList deriving from TList.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TcxObjectListClass : TList.__n0e4d4525bb9617f3d90c531d
        {
            public static TcxObjectListClass Instance;

            public TcxObjectListClass()
            {
                this.FInstanceTypeHandle = typeof(TcxObjectList).TypeHandle;
                // Besides the type handle, the list metaclasses set FClassParent to the static
                // __nb235c1e93c71e7796b98d39c member of their base metaclass; the
                // ClassReference-based metaclasses in this namespace leave it alone.
                this.FClassParent = TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c;
            }

            static TcxObjectListClass()
            {
                TcxObjectList.TcxObjectListClass.Instance = new TcxObjectList.TcxObjectListClass();
            }

            public virtual object CreateInstance()
            {
                return new TcxObjectList();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxRegisteredClassListItemData
    {
        [CLSCompliant(false), ComVisible(false)]
        public class RegisteredClassListItemDataMeta : ClassReference
        {
            public static RegisteredClassListItemDataMeta Instance;

            public RegisteredClassListItemDataMeta()
            {
                this.FInstanceTypeHandle = typeof(TcxRegisteredClassListItemData).TypeHandle;
            }

            static RegisteredClassListItemDataMeta()
            {
                TcxRegisteredClassListItemData.RegisteredClassListItemDataMeta.Instance = new TcxRegisteredClassListItemData.RegisteredClassListItemDataMeta();
            }

            public virtual object CreateInstance()
            {
                return new TcxRegisteredClassListItemData();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxRegisteredClassList : IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class RegisteredClassListMeta : ClassReference
        {
            public static RegisteredClassListMeta Instance;

            public RegisteredClassListMeta()
            {
                this.FInstanceTypeHandle = typeof(TcxRegisteredClassList).TypeHandle;
            }

            static RegisteredClassListMeta()
            {
                TcxRegisteredClassList.RegisteredClassListMeta.Instance = new TcxRegisteredClassList.RegisteredClassListMeta();
            }

            public virtual object CreateInstance()
            {
                return new TcxRegisteredClassList();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxRegisteredClasses : IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class RegisteredClassesMeta : ClassReference
        {
            public static RegisteredClassesMeta Instance;

            public RegisteredClassesMeta()
            {
                this.FInstanceTypeHandle = typeof(TcxRegisteredClasses).TypeHandle;
            }

            static RegisteredClassesMeta()
            {
                TcxRegisteredClasses.RegisteredClassesMeta.Instance = new TcxRegisteredClasses.RegisteredClassesMeta();
            }

            /// <summary>
            /// ARegisterClasses defaults to false and goes straight to the TcxRegisteredClasses
            /// constructor, so omitting it gives the same result as passing false.
            /// </summary>
            public virtual object CreateInstance(bool ARegisterClasses = false)
            {
                return new TcxRegisteredClasses(ARegisterClasses);
            }
        }
    }

    internal partial class TcxRegisteredClassesStringList : TStringList
    {
        /// <summary>
        /// Same pattern as TcxObjectListClass, mirroring TcxRegisteredClassesStringList deriving
        /// from TStringList and linking to TStringList's metaclass as its parent.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TcxRegisteredClassesStringListClass : TStringList.__nc06299aa81f37dc9f40982cd
        {
            public static TcxRegisteredClassesStringListClass Instance;

            public TcxRegisteredClassesStringListClass()
            {
                this.FInstanceTypeHandle = typeof(TcxRegisteredClassesStringList).TypeHandle;
                this.FClassParent = TStringList.__nc06299aa81f37dc9f40982cd.__nb235c1e93c71e7796b98d39c;
            }

            static TcxRegisteredClassesStringListClass()
            {
                TcxRegisteredClassesStringList.TcxRegisteredClassesStringListClass.Instance = new TcxRegisteredClassesStringList.TcxRegisteredClassesStringListClass();
            }

            public virtual object CreateInstance()
            {
                return new TcxRegisteredClassesStringList();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxAutoWidthItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class AutoWidthItemClass : ClassReference
        {
            public static AutoWidthItemClass Instance;

            public AutoWidthItemClass()
            {
                this.FInstanceTypeHandle = typeof(TcxAutoWidthItem).TypeHandle;
            }

            static AutoWidthItemClass()
            {
                TcxAutoWidthItem.AutoWidthItemClass.Instance = new TcxAutoWidthItem.AutoWidthItemClass();
            }

            public virtual object CreateInstance()
            {
                return new TcxAutoWidthItem();
            }
        }
    }

    [TUnitName("cxClasses")]
    public partial class TcxAutoWidthObject : IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class AutoWidthObjectClass : ClassReference
        {
            public static AutoWidthObjectClass Instance;

            public AutoWidthObjectClass()
            {
                this.FInstanceTypeHandle = typeof(TcxAutoWidthObject).TypeHandle;
            }

            static AutoWidthObjectClass()
            {
                TcxAutoWidthObject.AutoWidthObjectClass.Instance = new TcxAutoWidthObject.AutoWidthObjectClass();
            }

            /// <summary>
            /// ACount goes unchanged to the TcxAutoWidthObject constructor; this factory performs
            /// no check on its value.
            /// </summary>
            public virtual object CreateInstance(int ACount)
            {
                return new TcxAutoWidthObject(ACount);
            }
        }
    }

    [TUnitName("cxClasses")]
    public abstract partial class TcxMRUItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MRUItemClass : ClassReference
        {
            public static MRUItemClass Instance;

            public MRUItemClass()
            {
                this.FInstanceTypeHandle = typeof(TcxMRUItem).TypeHandle;
            }

            static MRUItemClass()
            {
                TcxMRUItem.MRUItemClass.Instance = new TcxMRUItem.MRUItemClass();
            }

            /// <summary>
            /// TcxMRUItem is abstract and cannot be constructed, so this factory returns null;
            /// obtaining an actual item takes the metaclass of a concrete subclass.
            /// </summary>
            public virtual object CreateInstance()
            {
                return null;
            }
        }
    }
}
