// Stand-in for Borland VCL for .NET's Controls unit, drag part: drag objects, the drag image list
// and the drag manager (a drag started by BeginDrag follows the mouse messages: moves ask the
// control under the cursor through CM_DRAG, the button going up drops, Esc cancels).
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>What is being dragged, where it is and over which control.</summary>
    public partial class TDragObject : IDisposable
    {
        public object DragTarget;
        public TPoint DragPos;
        public bool Cancelling;

        public TDragObject() { }

        public virtual TDragImageList GetDragImages() { return null; }

        public virtual TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            return Accepted ? TCursor.crDrag : TCursor.crNoDrop;
        }

        /// <summary>Headless, no drag image is drawn.</summary>
        public virtual void ShowDragImage() { }

        public virtual void HideDragImage() { }

        /// <summary>The end of the drag (Target is null when it was not accepted).</summary>
        protected internal virtual void Finished(object Target, int X, int Y, bool Accepted) { }

        public virtual void Dispose() { }

        public void Free() { Dispose(); }
    }

    public partial class TDragDockObject : TDragObject { }

    /// <summary>A drag of a control: its drag cursor and images, its OnEndDrag at the end.</summary>
    public partial class TDragControlObject : TDragObject
    {
        public partial class __n73db837562f393c6dbeb8a59 : ClassReference
        {
            public static __n73db837562f393c6dbeb8a59 __nb235c1e93c71e7796b98d39c = new();
            public __n73db837562f393c6dbeb8a59() { FInstanceTypeHandle = typeof(TDragControlObject).TypeHandle; }

            /// <summary>The class's constructor Create(AControl).</summary>
            public virtual object __n44d8890f883820620ec58307(TControl AControl) { return new TDragControlObject(AControl); }
        }

        internal TControl FControl;

        public TDragControlObject(TControl AControl) { FControl = AControl; }

        public TControl Control { get => FControl; set => FControl = value; }

        public override TDragImageList GetDragImages() { return FControl?.GetDragImages(); }

        public override TCursor GetDragCursor(bool Accepted, int X, int Y)
        {
            return Accepted ? FControl.DragCursor : TCursor.crNoDrop;
        }

        protected internal override void Finished(object Target, int X, int Y, bool Accepted)
        {
            // This stub has no DragCanceled, so an unaccepted drop goes straight to DoEndDrag with
            // a null target, unlike VCL, whose Finished first calls the control's DragCanceled.
            if (!Accepted) Target = null;
            FControl.DoEndDrag(Target, X, Y);
        }
    }

    /// <summary>The image list a drag asks its control for (headless, the image is not drawn).</summary>
    public partial class TDragImageList : TCustomImageList
    {
        public TDragImageList(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Controls
    {
        /// <summary>What a CM_DRAG message carries.</summary>
        internal sealed class TDragRec
        {
            public TDragObject Source;
            public TControl Target;
            public TPoint Pos;
        }

        internal static TControl FDragControl;
        internal static TDragObject FDragObject;
        internal static bool FDragInternalObject;
        internal static TDragRec FDragRec;
        internal static TPoint FDragStartPos;
        internal static int FDragThreshold;
        internal static bool FDragActive;

        public static TDragObject DragObject => FDragObject;

        internal static void DragInitControl(TControl Control, bool Immediate, int Threshold)
        {
            FDragControl = Control;
            FDragInternalObject = false;
            TDragObject D = null;
            try
            {
                Control.DoStartDrag(ref D);
                if (FDragControl == null) return;
                if (D == null)
                {
                    D = new TDragControlObject(Control);
                    FDragInternalObject = true;
                }
                DragInit(D, Immediate, Threshold);
            }
            catch
            {
                FDragControl = null;
                throw;
            }
        }

        internal static void DragInit(TDragObject ADragObject, bool Immediate, int Threshold)
        {
            FDragObject = ADragObject;
            FDragObject.DragTarget = null;
            FDragStartPos = Mouse.CursorPos;
            FDragObject.DragPos = FDragStartPos;
            FDragThreshold = Threshold;
            if (FDragControl != null) SetCaptureControl(FDragControl);
            FDragObject.GetDragImages();   // the control makes its drag images as the drag starts
            FDragActive = Immediate;
            if (Immediate)
            {
                FDragObject.ShowDragImage();
                DragTo(FDragStartPos);
            }
        }

        /// <summary>A mouse message that reaches a control while a drag runs drives the drag.</summary>
        internal static bool DragMouseMessage(TControl Control, ref TMessage Message)
        {
            // This stub drives the drag from the mouse messages of whichever control receives
            // them, unlike VCL, where the drag object makes a hidden window that holds the mouse
            // capture and reads the mouse and Esc messages itself.
            if (FDragControl == null || FDragObject == null) return false;
            TWMMouse M = Message as TWMMouse ?? new TWMMouse(Message);
            TPoint P = Control.ClientToScreen(Types.Point(M.XPos, M.YPos));
            switch (Message.Msg)
            {
                case Messages.WM_MOUSEMOVE:
                    if (!FDragActive)
                    {
                        if (global::System.Math.Abs(P.X - FDragStartPos.X) < FDragThreshold && global::System.Math.Abs(P.Y - FDragStartPos.Y) < FDragThreshold) return true;
                        FDragActive = true;
                        FDragObject.ShowDragImage();
                    }
                    DragTo(P);
                    return true;
                case Messages.WM_LBUTTONUP:
                case Messages.WM_RBUTTONUP:
                    FDragObject.DragPos = P;
                    DragDone(FDragActive);
                    return true;
                case Messages.WM_MOUSEWHEEL:
                    return false;
            }
            return true;
        }

        internal static void DragTo(TPoint Pos)
        {
            TDragObject D = FDragObject;
            if (D == null) return;
            TControl Target = FindDragTarget(Pos, false);
            if (!ReferenceEquals(Target, D.DragTarget))
            {
                DoDragOver(TDragMessage.dmDragLeave);
                if (FDragObject == null) return;
                D.DragTarget = Target;
                D.DragPos = Pos;
                DoDragOver(TDragMessage.dmDragEnter);
                if (FDragObject == null) return;
            }
            D.DragPos = Pos;
            bool Accepted = DoDragOver(TDragMessage.dmDragMove);
            if (FDragObject == null) return;
            Windows.SetCursor(Forms.Screen.Cursors[(int)D.GetDragCursor(Accepted, Pos.X, Pos.Y)]);
        }

        internal static bool DoDragOver(TDragMessage DragMsg)
        {
            TDragObject D = FDragObject;
            if (D == null || !(D.DragTarget is TControl Target)) return false;
            FDragRec = new TDragRec { Source = D, Target = Target, Pos = D.DragPos };
            try
            {
                return Target.Perform(Messages.CM_DRAG, (IntPtr)(int)DragMsg, IntPtr.Zero) != IntPtr.Zero;
            }
            finally
            {
                FDragRec = null;
            }
        }

        /// <summary>Ends the drag: the target is asked once more (dsDragLeave) and, if it accepts, gets the drop.</summary>
        internal static void DragDone(bool Drop)
        {
            TDragObject D = FDragObject;
            if (D == null || D.Cancelling)
            {
                if (D == null) FDragControl = null;
                return;
            }
            bool Accepted = false;
            try
            {
                D.Cancelling = true;
                D.HideDragImage();
                if (FDragControl != null && GetCaptureControl() == FDragControl) SetCaptureControl(null);
                TPoint TargetPos = Types.Point(0, 0);
                object Target = D.DragTarget;
                if (Target is TControl T)
                {
                    TargetPos = T.ScreenToClient(D.DragPos);
                    Accepted = DoDragOver(TDragMessage.dmDragLeave) && Drop;
                    if (Accepted)
                    {
                        FDragRec = new TDragRec { Source = D, Target = T, Pos = D.DragPos };
                        try { T.Perform(Messages.CM_DRAG, (IntPtr)(int)TDragMessage.dmDragDrop, IntPtr.Zero); }
                        finally { FDragRec = null; }
                    }
                }
                D.DragTarget = null;
                FDragObject = null;
                D.Finished(Accepted ? Target : null, TargetPos.X, TargetPos.Y, Accepted);
            }
            finally
            {
                FDragObject = null;
                FDragControl = null;
                FDragActive = false;
                if (FDragInternalObject) D.Dispose();
                FDragInternalObject = false;
            }
        }

        public static void CancelDrag()
        {
            if (FDragObject != null) DragDone(false);
            FDragControl = null;
        }
    }
}
