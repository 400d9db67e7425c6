/*
 * Base object for a control's own drag and drop. Callers go through the public Do* methods, which
 * forward to protected virtual hooks that do nothing here, so a descendant overrides only the
 * steps it needs. DoDragAndDrop lets the hook settle Accepted, then sets the screen cursor from
 * the final value. The nested factory keeps one shared Instance and builds objects bound to the
 * control passed in, which every later call reads back through Control.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace cxControls
{
    /// <summary>
    /// The control's own drag and drop (not the VCL's): the control creates one object from its
    /// DragAndDropObjectClass when a drag starts and frees it when the drag ends. Descendants
    /// override BeginDragAndDrop, DragAndDrop and EndDragAndDrop.
    /// </summary>
    [TUnitName("cxControls")]
    public partial class TcxDragAndDropObject
    {
        #region Metaclass
        [CLSCompliant(false), ComVisible(false)]
        public partial class DragAndDropObjectFactory : ClassReference
        {
            /// <summary>
            /// Shared factory, created once by the static constructor below.
            /// </summary>
            public static DragAndDropObjectFactory Instance;

            public DragAndDropObjectFactory() : base()
            {
                FInstanceTypeHandle = typeof(TcxDragAndDropObject).TypeHandle;
            }

            static DragAndDropObjectFactory()
            {
                Instance = new TcxDragAndDropObject.DragAndDropObjectFactory();
            }

            /// <summary>
            /// Virtual, so a derived factory can build a different object type for the same
            /// control.
            /// </summary>
            public virtual object CreateInstance(TcxControl AControl)
            {
                return new TcxDragAndDropObject(AControl);
            }
        }
        #endregion

        internal TcxControl FControl;

        public TcxDragAndDropObject(TcxControl AControl)
        {
            FControl = AControl;
        }

        protected internal virtual void BeginDragAndDrop()
        {
        }

        /// <summary>
        /// Accepted is passed by reference; whatever value this hook leaves is what DoDragAndDrop
        /// uses to pick the cursor.
        /// </summary>
        protected internal virtual void DragAndDrop([In] TPoint P, ref bool Accepted)
        {
        }

        protected internal virtual void EndDragAndDrop(bool Accepted)
        {
        }

        /// <summary>The copy cursor while Ctrl is down, else the drag or no-drop cursor.</summary>
        protected internal virtual TCursor GetDragAndDropCursor(bool Accepted)
        {
            // The copy test comes first, so the copy cursor shows even when Accepted is false.
            if (Control.IsCopyDragDrop)
            {
                return (TCursor)global::cxControls.Units.cxControls.crDragCopy;
            }
            else if (Accepted)
            {
                return (TCursor)global::cxControls.Units.cxControls.crcxDrag;
            }
            else
            {
                return (TCursor)global::cxControls.Units.cxControls.crcxNoDrop;
            }
        }

        /// <summary>
        /// ImmediateStart reads this; false here, and descendants may return true.
        /// </summary>
        protected internal virtual bool GetImmediateStart()
        {
            return false;
        }

        public void DoBeginDragAndDrop()
        {
            BeginDragAndDrop();
        }

        public void DoDragAndDrop([In] TPoint P, ref bool Accepted)
        {
            DragAndDrop(P, ref Accepted);
            // Runs after the hook, so the cursor reflects the Accepted value the hook set, not the
            // one the caller passed in.
            Borland.Vcl.Units.Forms.Screen.Cursor = GetDragAndDropCursor(Accepted);
        }

        public void DoEndDragAndDrop(bool Accepted)
        {
            EndDragAndDrop(Accepted);
        }

        public TcxControl Control
        {
            get
            {
                return FControl;
            }
        }

        public bool ImmediateStart
        {
            get
            {
                return GetImmediateStart();
            }
        }
    }
}
