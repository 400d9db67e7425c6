/*
 * Exercises a scrolling control built on TcxControl by posting real window messages to it on a
 * shown form, running the message loop, and then checking what its overrides logged. KControl
 * writes its focus, mouse-leave and scroll callbacks into its Log. Its Wants flags decide whether
 * it reports scroll bars, its own drag and drop, or drag images. KDragAndDrop, KPopupMenu and
 * KListener log the callbacks they receive into lists that the tests compare whole. Each test
 * builds its control through NewControl, which shows the form and clears the log so that only the
 * test's own messages count; Dispose frees the form afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Xunit;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxClasses;
using cxControls;
using cxGraphics;
using cxLookAndFeels;
using static cxControls.Units.cxControls;

namespace Library.Tests
{
    /// <summary>The control a caller writes: a vertical range of 200 rows, its own drag and drop, a drag image.</summary>
    public class KControl : TcxControl
    {
        /// <summary>
        /// Overrides and event handlers append one line each; tests compare the whole list, so both
        /// the count and the order of entries matter.
        /// </summary>
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// All false by default; InitScrollBarsParameters, StartDragAndDrop and HasDragImages
        /// return these, so each test turns on only the behaviour it checks.
        /// </summary>
        public bool WantsScrollBars, WantsDragAndDrop, WantsDragImages;
        /// <summary>
        /// Upper end of the horizontal range. With 99 the K1 test expects no horizontal bar, since
        /// the page (the client width) covers 0..99; BothBarsLeaveTheCornerToTheSizeGrip sets 399
        /// to make it show.
        /// </summary>
        public int HorzMax = 99;

        public KControl(Component AOwner) : base(AOwner)
        {
            // No border, so the client area starts at (0, 0) and the asserted client bounds are
            // reduced only by the scroll bars.
            BorderStyle = TcxControlBorderStyle.cxcbsNone;
            // Logged as "focus" and "leave", the entries K3 and the mouse tracking test look for.
            set_OnFocusChanged(Sender => Log.Add("focus"));
            set_OnMouseLeave(Sender => Log.Add("leave"));
        }

        /// <summary>
        /// Public views onto protected members, so tests can read the bars, size grip and drag
        /// images, and set the menu, click focusing and border from outside.
        /// </summary>
        public TcxControlScrollBar VBar => VScrollBar;
        public TcxControlScrollBar HBar => HScrollBar;
        public TcxSizeGrip Grip => SizeGrip;
        public TcxDragImageList Images => DragImages;
        public Component Menu { get => PopupMenu; set => PopupMenu = value; }
        public bool FocusesOnClick { set => FocusOnClick = value; }
        public TcxControlBorderStyle Border { set => BorderStyle = value; }

        protected override void InitScrollBarsParameters()
        {
            // Without scroll bars wanted, no range is set and no bar is shown.
            if (!WantsScrollBars) return;
            // Vertical range 0..199 (200 rows) with a page of 100 at position 0; K1 reads back Max
            // 199 and PageSize 100.
            SetScrollBarInfo(TScrollBarKind.sbVertical, 0, 199, 1, 100, 0, true, true);
            // The horizontal page is the current client width, so whether this bar is needed
            // depends on HorzMax against that width.
            SetScrollBarInfo(TScrollBarKind.sbHorizontal, 0, HorzMax, 1, ClientBounds.Right - ClientBounds.Left, 0, true, true);
        }

        protected override void Scroll(TScrollBarKind AScrollBarKind, TScrollCode AScrollCode, ref int AScrollPos)
        {
            // Logs kind and code, e.g. "sbVertical scLineDown", and leaves AScrollPos untouched,
            // so tests see each request without any real scrolling.
            Log.Add(AScrollBarKind + " " + AScrollCode);
        }

        /// <summary>
        /// True lets a mouse-down start the control's own drag and drop, carried out by the object
        /// that DragAndDropObjectClass creates.
        /// </summary>
        protected override bool StartDragAndDrop(TPoint P) { return WantsDragAndDrop; }
        protected override bool HasDragImages() { return WantsDragImages; }
        /// <summary>
        /// The 16×12 size that the VCL drag test reads back from the drag image list.
        /// </summary>
        protected override TPoint GetDragImagesSize() { return Types.Point(16, 12); }
    }

    /// <summary>
    /// Drag object that logs "begin", each move with its x coordinate, and the end with the
    /// accepted flag, into its control's Log.
    /// </summary>
    public class KDragAndDrop : TcxDragAndDropObject
    {
        public KDragAndDrop(TcxControl AControl) : base(AControl) { }
        /// <summary>
        /// Writes into the owning KControl's log, so it must be created for a KControl.
        /// </summary>
        private List<string> Log => (Control as KControl).Log;
        protected override void BeginDragAndDrop() { Log.Add("begin"); }
        /// <summary>
        /// Accepts every position, so an uncancelled drop ends with "end True".
        /// </summary>
        protected override void DragAndDrop(TPoint P, ref bool Accepted) { Accepted = true; Log.Add("drag " + P.X); }
        protected override void EndDragAndDrop(bool Accepted) { Log.Add("end " + Accepted); }

        public class Factory : DragAndDropObjectFactory
        {
            /// <summary>
            /// Shared instance assigned to DragAndDropObjectClass; CreateInstance makes a fresh
            /// KDragAndDrop for the control on each call.
            /// </summary>
            public static readonly Factory KInstance = new Factory();
            public override object CreateInstance(TcxControl AControl) { return new KDragAndDrop(AControl); }
        }
    }

    /// <summary>
    /// IcxPopupMenu that logs shortcut checks and popups instead of showing a menu.
    /// </summary>
    public class KPopupMenu : Component, IcxPopupMenu
    {
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Logs the char code in decimal and claims only 0x71 (113) as a shortcut, so the control's
        /// CN_KEYDOWN answer is 1 for it and 0 for other codes.
        /// </summary>
        public bool IsShortCutKey(ref TWMKey Message) { Log.Add("key " + Message.CharCode); return Message.CharCode == 0x71; }
        public void Popup(int X, int Y) { Log.Add("popup " + X + "," + Y); }
    }

    /// <summary>
    /// One object plays three listener roles, and each callback logs its own text.
    /// </summary>
    public class KListener : IcxMouseTrackingCaller, IcxMouseCaptureObject, IcxFontListener
    {
        public readonly List<string> Log = new List<string>();
        public void MouseLeave() { Log.Add("mouse leave"); }
        public void DoCancelMode() { Log.Add("cancel mode"); }
        public void Changed(object Sender, TFont AFont) { Log.Add("font " + AFont.Size); }
    }

    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates this class once per test and calls Dispose afterwards, so every test gets
        /// a new form, and the controls it owns are freed with it.
        /// </summary>
        private readonly TForm Form = new TForm(null, 0, default(TCustomForm.__n0be0df517a220723ab663310));

        public void Dispose() { Form.Free(); }

        /// <summary>A 200×100 control at (10, 10) on a shown 300×200 form.</summary>
        private KControl NewControl(bool AScrollBars = false, TWinControl AParent = null)
        {
            // The form is resized on every call, so tests that build a second control or a panel
            // first still get the same 300×200 layout.
            Form.SetBounds(0, 0, 300, 200);
            KControl C = new KControl(Form);
            C.WantsScrollBars = AScrollBars;
            C.Parent = AParent ?? Form;
            C.SetBounds(10, 10, 200, 100);
            // Showing the form and draining the queue creates the window handles and lays out the
            // scroll bars before the test asserts anything.
            Form.Show();
            Forms.Application.ProcessMessages();
            // Clears what setup logged (the control takes the focus as the form shows), so tests
            // compare only their own entries.
            C.Log.Clear();
            return C;
        }

        /// <summary>A second control below the first, which holds the focus since the form showed.</summary>
        private KControl NewOther()
        {
            // The log is not cleared here. K3 expects only "focus" after a click, so this control
            // gets no focus when it is created.
            KControl Other = new KControl(Form);
            Other.Parent = Form;
            Other.SetBounds(10, 120, 200, 50);
            Forms.Application.ProcessMessages();
            return Other;
        }

        private static void Post(TWinControl C, int Msg, int X, int Y, int WParam = 0)
        {
            // X and Y are packed into lParam and WParam carries key or button flags;
            // ProcessMessages then dispatches the message, so it has been handled when Post
            // returns.
            Windows.PostMessage(C.Handle, (uint)Msg, (IntPtr)WParam, Windows.MakeLParam(X, Y));
            Forms.Application.ProcessMessages();
        }

        /// <summary>
        /// Keeps the message loop running for a fixed time, for checks that nothing happens, such
        /// as a timer that must stay silent or a leave that must not come.
        /// </summary>
        private static void Pump(int Milliseconds)
        {
            Stopwatch Watch = Stopwatch.StartNew();
            while (Watch.ElapsedMilliseconds < Milliseconds)
            {
                Forms.Application.ProcessMessages();
                System.Threading.Thread.Sleep(2);
            }
        }

        /// <summary>Runs the message loop until the condition holds; a slow machine only makes it take longer.</summary>
        private static void PumpUntil(Func<bool> Condition)
        {
            Stopwatch Watch = Stopwatch.StartNew();
            // Gives up after 10 seconds, so the final assertion fails rather than the test
            // hanging.
            while (!Condition() && Watch.ElapsedMilliseconds < 10000)
            {
                Forms.Application.ProcessMessages();
                System.Threading.Thread.Sleep(2);
            }
            Assert.True(Condition());
        }

        [Fact]
        public void K1_BuiltInVerticalBarShowsWithItsRangeAndScrollsByWheelAndDirection()
        {
            KControl C = NewControl(true);
            Assert.True(C.VBar.Visible);
            Assert.Equal((199, 100), (C.VBar.Max, C.VBar.PageSize));
            Assert.False(C.HBar.Visible);
            Assert.False(C.Grip.Visible);
            // With only the vertical bar, the client area loses the bar's width on the right: x
            // from 0 to 200 minus the bar width, full height 100.
            Assert.Equal(Types.Rect(0, 0, 200 - C.VBar.Width, 100), C.ClientBounds);
            Assert.Equal(Types.Rect(200 - C.VBar.Width, 0, 200, 100), C.VBar.BoundsRect);

            TPoint P = C.ClientToScreen(Types.Point(50, 50));
            // One wheel notch downwards (delta -120 in the high word of wParam); the test expects
            // it to arrive as three scLineDown calls.
            Windows.PostMessage(C.Handle, Messages.WM_MOUSEWHEEL, Windows.MakeWParam(0, -120), Windows.MakeLParam(P.X, P.Y));
            Forms.Application.ProcessMessages();
            // A direct request to scroll up adds a single scLineUp at the end.
            C.ScrollContent(TcxDirection.dirUp);
            Assert.Equal(new[] { "sbVertical scLineDown", "sbVertical scLineDown", "sbVertical scLineDown", "sbVertical scLineUp" }, C.Log);
        }

        [Fact]
        public void BothBarsLeaveTheCornerToTheSizeGrip()
        {
            // Built by hand rather than through NewControl, because HorzMax must be 399 before the
            // form shows and the first layout runs.
            Form.SetBounds(0, 0, 300, 200);
            KControl C = new KControl(Form) { WantsScrollBars = true, HorzMax = 399 };
            C.Parent = Form;
            C.SetBounds(10, 10, 200, 100);
            Form.Show();
            Forms.Application.ProcessMessages();
            Assert.True(C.HBar.Visible && C.VBar.Visible && C.Grip.Visible);
            // Both bars are 16 px here: 200 - 16 = 184 and 100 - 16 = 84, which leaves a 16×16
            // corner at (184, 84) for the grip.
            Assert.Equal(Types.Rect(0, 0, 184, 84), C.ClientBounds);
            Assert.Equal(Types.Rect(184, 84, 200, 100), C.Grip.BoundsRect);
            // Reads the pixel in the middle of the 16×16 grip and expects the button face colour
            // there.
            IntPtr DC = Windows.GetDC(C.Grip.Handle);
            int Face = (int)Windows.GetPixel(DC, 8, 8);
            Windows.ReleaseDC(C.Grip.Handle, DC);
            Assert.Equal(Graphics.ColorToRGB(TColor.clBtnFace), Face);
        }

        [Fact]
        public void ClickOnTheBuiltInBarScrollsTheControlAndLeavesItFocused()
        {
            KControl C = NewControl(true);
            // Coordinates are the bar's own; a press near its bottom end gives a line down, and
            // the release adds scEndScroll.
            Post(C.VBar, Messages.WM_LBUTTONDOWN, 8, 95, Windows.MK_LBUTTON);
            Post(C.VBar, Messages.WM_LBUTTONUP, 8, 95);
            Assert.Equal(new[] { "sbVertical scLineDown", "sbVertical scEndScroll" }, C.Log);
            // Clicking the bar must leave the focus on the control itself.
            Assert.True(C.IsFocused);
        }

        [Fact]
        public void MiddleButtonPansTowardsTheMouseUntilAKeyGoesDown()
        {
            KControl C = NewControl(true);
            // Post does not return until panning ends, so this timer fires from the panning loop's
            // own message processing.
            TcxTimer User = new TcxTimer(null);
            try
            {
                TPoint Anchor = C.ClientToScreen(Types.Point(50, 50));
                // The cursor starts on the click point, so panning begins at zero distance.
                Windows.SetCursorPos(Anchor.X, Anchor.Y);
                Forms.Application.ProcessMessages();
                int Ticks = 0;
                // The user, while the panning loop runs: moves the mouse 60 px down, later presses a key.
                User.Interval = 40;
                User.set_OnTimer(Sender =>
                {
                    if (++Ticks == 1) Windows.SetCursorPos(Anchor.X, Anchor.Y + 60);
                    // On the fourth tick a key down ends the panning loop, which is what lets Post
                    // return.
                    if (Ticks == 4) Windows.PostMessage(C.Handle, Messages.WM_KEYDOWN, (IntPtr)Windows.VK_SPACE, IntPtr.Zero);
                });
                Post(C, Messages.WM_MBUTTONDOWN, 50, 50, Windows.MK_MBUTTON);
                // 60 px from a 16 px anchor: 1 + (60 - 8) / 5 = 11 lines a scroll tick.
                Assert.NotEmpty(C.Log);
                Assert.All(C.Log, Line => Assert.Equal("sbVertical scLineDown", Line));
                // Each scroll tick adds the same 11 lines, so the count is a multiple of 11
                // however many ticks ran.
                Assert.Equal(0, C.Log.Count % 11);
                // The capture taken for panning is released when it ends.
                Assert.False(C.MouseCapture);
            }
            finally { User.Free(); }
        }

        [Fact]
        public void K2_OwnDragAndDropStartsMovesAndEndsAccepted()
        {
            KControl C = NewControl();
            C.WantsDragAndDrop = true;
            // With this factory, a starting drag creates a KDragAndDrop that logs into C.Log.
            C.DragAndDropObjectClass = KDragAndDrop.Factory.KInstance;
            TCursor Cursor = Forms.Screen.Cursor;
            Post(C, Messages.WM_LBUTTONDOWN, 10, 10, Windows.MK_LBUTTON);
            // Mouse down only arms the drag: the state is starting and nothing has been logged
            // yet.
            Assert.Equal(TcxDragAndDropState.ddsStarting, C.DragAndDropState);
            Post(C, Messages.WM_MOUSEMOVE, 30, 10, Windows.MK_LBUTTON);
            // A 20 px move with the button down starts the drag: "begin", then "drag 30", and the
            // screen cursor switches to the drag cursor.
            Assert.Equal(TcxDragAndDropState.ddsInProcess, C.DragAndDropState);
            Assert.Equal((TCursor)crcxDrag, Forms.Screen.Cursor);
            Post(C, Messages.WM_LBUTTONUP, 30, 10);
            Assert.Equal(new[] { "begin", "drag 30", "end True" }, C.Log);
            Assert.Equal(TcxDragAndDropState.ddsNone, C.DragAndDropState);
            // Ending restores the cursor saved before the drag and returns the state to none.
            Assert.Equal(Cursor, Forms.Screen.Cursor);
            Assert.False(C.MouseCapture);
        }

        [Fact]
        public void EscapeCancelsTheOwnDragAndDrop()
        {
            KControl C = NewControl();
            C.WantsDragAndDrop = true;
            C.DragAndDropObjectClass = KDragAndDrop.Factory.KInstance;
            Post(C, Messages.WM_LBUTTONDOWN, 10, 10, Windows.MK_LBUTTON);
            Post(C, Messages.WM_MOUSEMOVE, 30, 10, Windows.MK_LBUTTON);
            // Escape goes in wParam (X and Y are 0); the drag ends unaccepted, so the last entry
            // is "end False".
            Post(C, Messages.WM_KEYDOWN, 0, 0, Windows.VK_ESCAPE);
            Assert.Equal("end False", C.Log[C.Log.Count - 1]);
            Assert.Equal(TcxDragAndDropState.ddsNone, C.DragAndDropState);
        }

        [Fact]
        public void VclDragCarriesADragImageOfTheGivenSizeUntilItEnds()
        {
            KControl C = NewControl();
            C.WantsDragImages = true;
            // Automatic mode lets the VCL start its own drag from the mouse-down and move, not the
            // control's drag and drop.
            C.DragMode = TDragMode.dmAutomatic;
            Windows.PostMessage(C.Handle, Messages.WM_LBUTTONDOWN, (IntPtr)Windows.MK_LBUTTON, Windows.MakeLParam(10, 10));
            Windows.PostMessage(C.Handle, Messages.WM_MOUSEMOVE, (IntPtr)Windows.MK_LBUTTON, Windows.MakeLParam(40, 10));
            Forms.Application.ProcessMessages();
            Assert.True(C.Dragging());
            // The image list holds one image of the size GetDragImagesSize returned.
            Assert.Equal((16, 12, 1), (C.Images.Width, C.Images.Height, C.Images.Count));
            Post(C, Messages.WM_LBUTTONUP, 40, 10);
            Assert.False(C.Dragging());
            // After the drop the control no longer holds a drag image list.
            Assert.Null(C.Images);
        }

        [Fact]
        public void K3_ClickFocusesCaptureObjectIsCancelledOnMouseUpAndMenuPopsUpAtTheClick()
        {
            // The first control takes the focus, so the click on the second produces a focus
            // change to log.
            NewControl();
            KControl C = NewOther();
            KListener L = new KListener();
            TPopupMenu Menu = new TPopupMenu(Form);
            int Popups = 0;
            Menu.OnPopup = Sender => Popups++;
            C.Menu = Menu;
            Post(C, Messages.WM_LBUTTONDOWN, 10, 10, Windows.MK_LBUTTON);
            Assert.True(C.IsFocused);
            Assert.Equal(new[] { "focus" }, C.Log);
            // Setting a capture object captures the mouse; the next button up cancels it through
            // DoCancelMode and releases the capture.
            C.MouseCaptureObject = L;
            Assert.True(C.MouseCapture);
            Post(C, Messages.WM_LBUTTONUP, 10, 10);
            Assert.Equal(new[] { "cancel mode" }, L.Log);
            Assert.False(C.MouseCapture);

            Post(C, Messages.WM_RBUTTONDOWN, 20, 30, Windows.MK_RBUTTON);
            Post(C, Messages.WM_RBUTTONUP, 20, 30);
            // The right click pops the menu once, at the click point in screen coordinates, with
            // the control as PopupComponent.
            Assert.Equal((1, C.ClientToScreen(Types.Point(20, 30))), (Popups, Menu.PopupPoint));
            Assert.Same(C, Menu.PopupComponent);
        }

        [Fact]
        public void ControlWithoutFocusOnClickLeavesTheFocusWhereItWas()
        {
            KControl C = NewControl();
            KControl Other = NewOther();
            // With click focusing off, the click must leave the focus on the first control.
            Other.FocusesOnClick = false;
            Post(Other, Messages.WM_LBUTTONDOWN, 10, 10, Windows.MK_LBUTTON);
            Post(Other, Messages.WM_LBUTTONUP, 10, 10);
            Assert.False(Other.IsFocused);
            Assert.True(C.IsFocused);
        }

        [Fact]
        public void PopupMenuIsATPopupMenuOrAnIcxPopupMenuThatAlsoAnswersShortcuts()
        {
            KControl C = NewControl();
            // A component that is neither a TPopupMenu nor an IcxPopupMenu is refused, so the
            // property reads back null.
            C.Menu = new Component();
            Assert.Null(C.Menu);
            KPopupMenu Menu = new KPopupMenu();
            C.Menu = Menu;
            // A context menu message at (-1, -1), the keyboard form, is expected to pop the menu
            // at the control's client origin.
            Windows.PostMessage(C.Handle, Messages.WM_CONTEXTMENU, C.Handle, Windows.MakeLParam(-1, -1));
            Forms.Application.ProcessMessages();
            TPoint P = C.ClientToScreen(Types.Point(0, 0));
            Assert.Equal("popup " + P.X + "," + P.Y, Menu.Log[0]);
            // CN_KEYDOWN is answered 1 when the menu claims the key and 0 otherwise; both checks
            // are logged after the popup entry.
            Assert.Equal((IntPtr)1, C.Perform(Controls.CN_KEYDOWN, 0x71, 0));
            Assert.Equal(IntPtr.Zero, C.Perform(Controls.CN_KEYDOWN, 0x72, 0));
            Assert.Equal(new[] { "key 113", "key 114" }, Menu.Log.GetRange(1, 2));
        }

        [Fact]
        public void MouseTrackingCallsMouseLeaveOnceTheCursorLeaves()
        {
            KControl C = NewControl();
            KListener L = new KListener();
            TPoint O = C.ClientToScreen(Types.Point(0, 0));
            // The cursor starts inside the tracked 50×50 rectangle, so 40 ms of pumping must
            // report no leave.
            Windows.SetCursorPos(O.X + 10, O.Y + 10);
            BeginMouseTracking(C, Types.Rect(0, 0, 50, 50), L);
            Pump(40);
            Assert.Empty(L.Log);
            // Off the form: no window gets a mouse move, only the tracking timer notices.
            Windows.SetCursorPos(O.X + 600, O.Y + 10);
            PumpUntil(() => L.Log.Count > 0);
            Assert.Equal(new[] { "mouse leave" }, L.Log);
            // The control also raises its own mouse-leave event.
            Assert.Equal(new[] { "leave" }, C.Log);
            // Once the leave is reported, tracking for the listener has stopped.
            Assert.False(IsMouseTracking(L));
        }

        [Fact]
        public void FontListenerIsToldAndTheBorderIsThePaintersOwn()
        {
            KControl C = NewControl();
            KListener L = new KListener();
            C.AddFontListener(L);
            // A font size change notifies each added listener with the new font.
            C.Font.Size = 12;
            Assert.Equal(new[] { "font 12" }, L.Log);

            ((IcxLookAndFeelContainer)C).GetLookAndFeel().Kind = TcxLookAndFeelKind.lfUltraFlat;
            C.Border = TcxControlBorderStyle.cxcbsDefault;
            Assert.Equal(Types.Rect(1, 1, 199, 99), C.ClientBounds);
            // Invalidate and pump, so the border is painted before the pixel is read.
            C.Invalidate();
            Forms.Application.ProcessMessages();
            IntPtr DC = Windows.GetDC(C.Handle);
            // A pixel on the left border, expected in the shadow colour that the look and feel
            // paints.
            int Corner = (int)Windows.GetPixel(DC, 0, 50);
            Windows.ReleaseDC(C.Handle, DC);
            Assert.Equal(Graphics.ColorToRGB(TColor.clBtnShadow), Corner);
        }

        [Fact]
        public void ChildComponentsAttachToTheControlAndDetachWhenFreed()
        {
            KControl C = NewControl();
            // Created for C with true: the child links itself to C and takes C's owner, the form,
            // as its own owner.
            TcxControlChildComponent Child = new TcxControlChildComponent(C, true, default(TcxControlChildComponent.ChildComponentOptions));
            Assert.Same(C, Child.Control);
            Assert.True(Child.HasParent());
            Assert.Same(Form, TComponentHelper.get_Owner(Child));
            Child.Free();
            // Freeing the child clears its link to the control.
            Assert.Null(Child.Control);

            // Created without a control, as when read from a stream; the parent is attached
            // afterwards through SetParentComponent.
            TcxControlChildComponent Streamed = new TcxControlChildComponent(null);
            Streamed.SetParentComponent(C);
            Assert.Same(C, Streamed.GetParentComponent());
        }

        [Fact]
        public void K4_TimerFiresWhileTheMessageLoopRunsAndStopsWhenDisabled()
        {
            TcxTimer Timer = new TcxTimer(null);
            try
            {
                int Ticks = 0;
                Stopwatch Watch = Stopwatch.StartNew();
                Timer.Interval = 20;
                Timer.set_OnTimer(Sender => Ticks++);
                // Three ticks take at least three intervals (less the host clock's rounding).
                PumpUntil(() => Ticks >= 3);
                // Three ticks at 20 ms make 60 ms; 57 leaves 3 ms of slack for clock rounding.
                Assert.True(Watch.ElapsedMilliseconds >= 57);
                Timer.Enabled = false;
                int Stopped = Ticks;
                // After disabling, 60 ms (three intervals) of pumping must add no tick.
                Pump(60);
                Assert.Equal(Stopped, Ticks);
            }
            finally { Timer.Free(); }
        }

        [Fact]
        public void SetControlLookAndFeelReachesTheControlInsideAPanel()
        {
            // The control sits in a panel, so SetControlLookAndFeel must reach it through the
            // panel.
            TPanel Panel = new TPanel(Form);
            Panel.Parent = Form;
            KControl C = NewControl(true, Panel);
            TcxLookAndFeel Master = new TcxLookAndFeel(null);
            Master.Kind = TcxLookAndFeelKind.lfOffice11;
            // Applied to the form; the control's own look and feel takes Master as its master, and
            // its scroll bar follows the same kind.
            cxLookAndFeels.Units.cxLookAndFeels.SetControlLookAndFeel(Form, Master);
            TcxLookAndFeel Own = ((IcxLookAndFeelContainer)C).GetLookAndFeel();
            Assert.Same(Master, Own.MasterLookAndFeel);
            Assert.Equal(TcxLookAndFeelKind.lfOffice11, Own.Kind);
            Assert.Equal(TcxLookAndFeelKind.lfOffice11, C.VBar.LookAndFeel.Kind);
        }
    }
}
