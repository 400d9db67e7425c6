/*
 * Supplies a class-reference object for each of three classes, so code that holds only the
 * reference can create instances of that class. Each reference stores its class's type handle,
 * exists as one static Instance built in its own static constructor, and makes a new object of its
 * class through CreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxClasses {
    [Borland.Delphi.TUnitName("cxClasses")]
    public partial class TcxMRUItems : IDisposable {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class MRUItemsClass : Borland.Delphi.ClassReference {
            public static MRUItemsClass Instance;
            public MRUItemsClass() : base() {
              // Records which runtime type this reference stands for, so every MRUItemsClass
              // object describes TcxMRUItems.
              FInstanceTypeHandle = typeof(TcxMRUItems).TypeHandle;
            }
            static MRUItemsClass() {
              Instance = new TcxMRUItems.MRUItemsClass();
              // Runs TcxMRUItems' static constructor right after Instance is assigned, so that
              // class's static setup is done by the first use of the reference.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxMRUItems).TypeHandle);
            }
            public virtual Object CreateInstance() {
               return new TcxMRUItems();
            }
        }
        #endregion
    } // TcxMRUItems

    [Borland.Delphi.TUnitName("cxClasses")]
    public partial class TcxOpenList : Borland.Vcl.TList {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class OpenListFactory : Borland.Vcl.TList.__n0e4d4525bb9617f3d90c531d {
            public static OpenListFactory Instance;
            public OpenListFactory() : base() {
              FInstanceTypeHandle = typeof(TcxOpenList).TypeHandle;
              // Links this reference to the parent reference held in __nb235c1e93c71e7796b98d39c,
              // matching TcxOpenList's descent from TList; the other two references set no parent
              // here.
              FClassParent = Borland.Vcl.TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c;
            }
            static OpenListFactory() {
              Instance = new TcxOpenList.OpenListFactory();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxOpenList).TypeHandle);
            }
            public virtual Object CreateInstance() {
               return new TcxOpenList();
            }
        }
        #endregion
    } // TcxOpenList

    [Borland.Delphi.TUnitName("cxClasses")]
    public partial class TcxComponentAccess {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class ComponentAccessClass : Borland.Delphi.ClassReference {
            public static ComponentAccessClass Instance;
            public ComponentAccessClass() : base() {
              FInstanceTypeHandle = typeof(TcxComponentAccess).TypeHandle;
            }
            static ComponentAccessClass() {
              Instance = new TcxComponentAccess.ComponentAccessClass();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxComponentAccess).TypeHandle);
            }
            public virtual Object CreateInstance() {
               // Returns a new object on every call; nothing is cached or shared between calls.
               return new TcxComponentAccess();
            }
        }
        #endregion
    } // TcxComponentAccess
}
