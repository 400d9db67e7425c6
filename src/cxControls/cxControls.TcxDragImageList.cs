/*
 * Two thin VCL subclasses used by TcxControl for VCL dragging, an image list and a drag control
 * object, each with a metaclass factory. Each factory's static constructor creates its single
 * Instance. Its creation method builds a new object with the given owner or control and passes
 * that argument straight to the base constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace cxControls
{
    /// <summary>The drag image list a TcxControl fills from DrawDragImage for a VCL drag.</summary>
    [TUnitName("cxControls")]
    public partial class TcxDragImageList : TDragImageList
    {
        #region Metaclass
        [CLSCompliant(false), ComVisible(false)]
        public partial class DragImageListFactory : ClassReference
        {
            /// <summary>
            /// Singleton set once by the static constructor; callers use this instead of
            /// constructing a factory.
            /// </summary>
            public static DragImageListFactory Instance;

            public DragImageListFactory() : base()
            {
                FInstanceTypeHandle = typeof(TcxDragImageList).TypeHandle;
            }

            static DragImageListFactory()
            {
                Instance = new TcxDragImageList.DragImageListFactory();
            }

            /// <summary>
            /// AOwner goes unchanged to the TDragImageList constructor, so ownership follows the
            /// VCL component rules.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TcxDragImageList(AOwner);
            }
        }
        #endregion

        public TcxDragImageList(Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>The drag object a TcxControl starts a VCL drag with.</summary>
    [TUnitName("cxControls")]
    public partial class TcxDragControlObject : TDragControlObject
    {
        #region Metaclass
        [CLSCompliant(false), ComVisible(false)]
        public partial class DragControlObjectFactory : TDragControlObject.__n73db837562f393c6dbeb8a59
        {
            public static DragControlObjectFactory Instance;

            public DragControlObjectFactory() : base()
            {
                FInstanceTypeHandle = typeof(TcxDragControlObject).TypeHandle;
            }

            static DragControlObjectFactory()
            {
                Instance = new TcxDragControlObject.DragControlObjectFactory();
            }

            /// <summary>
            /// Overrides the base factory's creation method, so code that creates drag objects
            /// through the factory gets this subclass.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TControl AControl)
            {
                return new TcxDragControlObject(AControl);
            }
        }
        #endregion

        /// <summary>
        /// Adds no state; AControl goes to TDragControlObject as the dragged control.
        /// </summary>
        public TcxDragControlObject(TControl AControl) : base(AControl)
        {
        }
    }
}
