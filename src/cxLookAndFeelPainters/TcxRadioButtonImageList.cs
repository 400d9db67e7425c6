/*
 * Gives TcxRadioButtonImageList a metaclass object. Its static constructor creates the single
 * Instance, then forces the outer class's static initialisation, and CreateInstance builds a fresh
 * list on each call.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxLookAndFeelPainters {
    internal partial class TcxRadioButtonImageList : IDisposable {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class RadioButtonImageListClassRef : Borland.Delphi.ClassReference {
            /// <summary>The metaclass singleton; every reader uses this one name.</summary>
            public static RadioButtonImageListClassRef Instance;
            public RadioButtonImageListClassRef() : base() {
              // Ties this metaclass to the outer class's type handle, held in the inherited field.
              FInstanceTypeHandle = typeof(TcxRadioButtonImageList).TypeHandle;
            }
            static RadioButtonImageListClassRef() {
              Instance = new TcxRadioButtonImageList.RadioButtonImageListClassRef();
              // Runs after Instance is assigned, so static code of the outer class already finds
              // Instance set.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxRadioButtonImageList).TypeHandle);
            }
            public virtual Object CreateInstance() {
               return new TcxRadioButtonImageList();
            }
        }
        #endregion
    } // TcxRadioButtonImageList
}
