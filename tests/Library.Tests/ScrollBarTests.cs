/*
 * Drives a horizontal TcxScrollBar on a real, shown form by posting mouse messages and pumping the
 * message loop, then checks the OnScroll codes, OnChange counts, positions and painted pixels that
 * result. BarFixture owns the form and the bar, and records every scroll event as "code position"
 * text so that whole sequences can be compared. Each test builds a fixture, acts, and frees it in
 * a finally block, because the form owns the bar and must not outlive the test. Timing-sensitive
 * checks loop on the message pump with a deadline instead of sleeping for a fixed time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xunit;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxLookAndFeels;
using cxScrollBar;

namespace Library.Tests
{
    public class ScrollBarTests
    {
        /// <summary>A 200×16 horizontal bar on a shown form, recording its OnScroll codes and OnChange calls.</summary>
        private sealed class BarFixture
        {
            /// <summary>
            /// Owns the bar through the constructor below, so freeing the form frees the bar too.
            /// </summary>
            public readonly TForm Form = new TForm(null, 0, default(TCustomForm.__n0be0df517a220723ab663310));
            public readonly TcxScrollBar Bar;
            public readonly List<string> Scrolls = new List<string>();
            public int Changes;

            public BarFixture()
            {
                Form.SetBounds(0, 0, 300, 100);
                Bar = new TcxScrollBar(Form);
                Bar.Parent = Form;
                Bar.SetBounds(10, 10, 200, 16);
                // Each event is recorded as its code name and position, for example "scPageUp 35",
                // so tests can compare whole event sequences.
                Bar.set_OnScroll((object Sender, TScrollCode Code, ref int Pos) => Scrolls.Add(Code + " " + Pos));
                Bar.set_OnChange(Sender => Changes++);
                // The form is shown and its messages are pumped so the bar has a window handle and
                // has painted before any test posts input or reads pixels.
                Form.Show();
                Forms.Application.ProcessMessages();
            }

            public void Mouse(int Msg, int X, int Y)
            {
                // The message is posted rather than sent, and then pumped, so it passes through
                // the normal queue and is handled before this returns. wParam reports the left
                // button as held on every message except button-up, and lParam packs the client X
                // and Y.
                Windows.PostMessage(Bar.Handle, (uint)Msg, (IntPtr)(Msg == Messages.WM_LBUTTONUP ? 0 : Windows.MK_LBUTTON), Windows.MakeLParam(X, Y));
                Forms.Application.ProcessMessages();
            }

            public void Click(int X, int Y)
            {
                Mouse(Messages.WM_LBUTTONDOWN, X, Y);
                Mouse(Messages.WM_LBUTTONUP, X, Y);
            }

            /// <summary>
            /// Keeps the loop running for a fixed time, so timers still fire, and sleeps 5 ms per
            /// turn instead of spinning.
            /// </summary>
            public void Pump(int Milliseconds)
            {
                Stopwatch Watch = Stopwatch.StartNew();
                while (Watch.ElapsedMilliseconds < Milliseconds)
                {
                    Forms.Application.ProcessMessages();
                    System.Threading.Thread.Sleep(5);
                }
            }

            /// <summary>Runs the message loop until the condition holds; a slow machine only makes it take longer.</summary>
            public void PumpUntil(Func<bool> Condition)
            {
                Stopwatch Watch = Stopwatch.StartNew();
                // The 10-second cap only stops a condition that never becomes true. The assertion
                // after the loop then fails the test, instead of letting it hang.
                while (!Condition() && Watch.ElapsedMilliseconds < 10000)
                {
                    Forms.Application.ProcessMessages();
                    System.Threading.Thread.Sleep(5);
                }
                Assert.True(Condition());
            }

            public int Pixel(int X, int Y)
            {
                // The device context belongs to the bar's own window, so X and Y are in the bar's
                // client coordinates. It is released in finally even if the read throws.
                IntPtr DC = Windows.GetDC(Bar.Handle);
                try { return (int)Windows.GetPixel(DC, X, Y); }
                finally { Windows.ReleaseDC(Bar.Handle, DC); }
            }

            public void Free() { Form.Free(); }
        }

        [Fact]
        public void B1_ScrollBarScrollsByArrowPageThumbAndMessage()
        {
            BarFixture F = new BarFixture();
            try
            {
                // Arrows 16 px, track 168 px: the thumb is 17 px (10 of 100 values) at MulDiv(151, 45, 90) = 76.
                F.Bar.SetScrollParams(0, 99, 45, 10);
                Assert.Equal((45, 1), (F.Bar.Position, F.Changes));
                // Min 5 above Max 1 is refused with an exception.
                Assert.Throws<EInvalidOperation>(() => F.Bar.SetScrollParams(5, 1, 0, 0));
                F.Bar.LargeChange = (TScrollBarInc)10;

                // X 91 is just left of the thumb (92 to 108), so this click pages up by
                // LargeChange: 45 becomes 35. X 193 lies in the right arrow (184 to 199), so the
                // next click steps one line down to 36.
                F.Click(91, 8);
                F.Click(193, 8);
                Assert.Equal(new[] { "scPageUp 35", "scEndScroll 35", "scLineDown 36", "scEndScroll 36" }, F.Scrolls);
                Assert.Equal((36, 3), (F.Bar.Position, F.Changes));

                // The thumb of position 36: 16 + MulDiv(151, 36, 90) = 76 to 93; dragged 30 px right to MulDiv(90, 90, 151) = 54.
                F.Scrolls.Clear();
                // X 80 falls inside the thumb, which spans 76 to 93. The drag emits scTrack events
                // and then scPosition. Changes stays at 3, so the drag adds no OnChange calls.
                F.Mouse(Messages.WM_LBUTTONDOWN, 80, 8);
                F.Mouse(Messages.WM_MOUSEMOVE, 110, 8);
                F.Mouse(Messages.WM_LBUTTONUP, 110, 8);
                Assert.Equal(new[] { "scTrack 36", "scTrack 54", "scPosition 54", "scEndScroll 54" }, F.Scrolls);
                Assert.Equal((54, 3), (F.Bar.Position, F.Changes));

                F.Scrolls.Clear();
                // The scroll code is sent directly, with no mouse, and the recorded event shows it
                // handled as scBottom, which moves the bar to Max 99.
                F.Bar.Perform(Controls.CN_HSCROLL, 7, 0);
                Assert.Equal(new[] { "scBottom 99" }, F.Scrolls);
                Assert.Equal(99, F.Bar.Position);

                // Switching to vertical swaps width and height: 200×16 becomes 16×200.
                F.Bar.Kind = TScrollBarKind.sbVertical;
                Assert.Equal((16, 200), (F.Bar.Width, F.Bar.Height));
            }
            finally { F.Free(); }
        }

        [Fact]
        public void ArrowHeldDownRepeatsOnTheTimerUntilReleased()
        {
            BarFixture F = new BarFixture();
            try
            {
                Stopwatch Held = Stopwatch.StartNew();
                // The press on the right arrow steps one line at once, from 0 to 1, before any
                // timer fires.
                F.Mouse(Messages.WM_LBUTTONDOWN, 193, 8);
                Assert.Equal(1, F.Bar.Position);
                // The first repeat comes 400 ms after the press, then one every 60 ms: never sooner,
                // only later on a slow machine, so only the lower bounds are checked (less the
                // host clock's rounding, a millisecond a timer).
                F.PumpUntil(() => F.Bar.Position >= 2);
                // The lower bounds are 400 − 1 for the first repeat and 400 + 60 − 2 for the
                // second, allowing one millisecond of rounding per timer.
                Assert.True(Held.ElapsedMilliseconds >= 399);
                F.PumpUntil(() => F.Bar.Position >= 3);
                Assert.True(Held.ElapsedMilliseconds >= 458);
                int Repeated = F.Bar.Position;
                F.Mouse(Messages.WM_LBUTTONUP, 193, 8);
                // Waits well beyond the 60 ms repeat interval, so any repeat still pending after
                // release would have changed the position.
                F.Pump(200);
                Assert.Equal(Repeated, F.Bar.Position);
                Assert.Equal("scEndScroll " + Repeated, F.Scrolls[F.Scrolls.Count - 1]);
            }
            finally { F.Free(); }
        }

        [Fact]
        public void ThumbDraggedFarOffTheBarReturnsToItsStartPosition()
        {
            BarFixture F = new BarFixture();
            try
            {
                F.Bar.SetScrollParams(0, 99, 45, 10);
                // X 100 is on the thumb at position 45 (92 to 108), and the move 30 px to the
                // right drags it away from 45.
                F.Mouse(Messages.WM_LBUTTONDOWN, 100, 8);
                F.Mouse(Messages.WM_MOUSEMOVE, 130, 8);
                Assert.NotEqual(45, F.Bar.Position);
                // The move keeps X but puts Y 8 + 16 + 137 px down, far below the 16 px bar. There
                // the thumb snaps back to where the drag began, and releasing the button keeps it
                // there.
                F.Mouse(Messages.WM_MOUSEMOVE, 130, 8 + 16 + 137);
                Assert.Equal(45, F.Bar.Position);
                F.Mouse(Messages.WM_LBUTTONUP, 130, 8 + 16 + 137);
                Assert.Equal(45, F.Bar.Position);
            }
            finally { F.Free(); }
        }

        [Fact]
        public void DisabledBarHasNoThumbSoOnlyTheArrowsAnswer()
        {
            BarFixture F = new BarFixture();
            try
            {
                F.Bar.SetScrollParams(0, 99, 45, 10);
                F.Bar.Enabled = false;
                // X 100 is where the thumb stands at position 45. On the disabled bar the click
                // produces no scroll event at all.
                F.Click(100, 8);
                Assert.Empty(F.Scrolls);
            }
            finally { F.Free(); }
        }

        [Fact]
        public void PaintsThroughTheLookAndFeelPainterAndClearsTheHotPartOnLeave()
        {
            BarFixture F = new BarFixture();
            try
            {
                F.Bar.SetScrollParams(0, 99, 45, 10);
                // The thumb spans 92..108: the standard painter gives it a raised edge, the ultra flat one a shadow frame.
                F.Bar.LookAndFeel.Kind = TcxLookAndFeelKind.lfStandard;
                Forms.Application.ProcessMessages();
                // Under the standard painter, the pixel one column inside the thumb's left edge
                // (93) has the highlight colour. Under ultra flat, the edge column itself (92) has
                // the shadow colour.
                Assert.Equal(Graphics.ColorToRGB(TColor.clBtnHighlight), F.Pixel(93, 1));
                F.Bar.LookAndFeel.Kind = TcxLookAndFeelKind.lfUltraFlat;
                Forms.Application.ProcessMessages();
                Assert.Equal(Graphics.ColorToRGB(TColor.clBtnShadow), F.Pixel(92, 1));

                int NormalArrow = F.Pixel(193, 1);
                // Hovering over the right arrow repaints it in a hot state. The mouse-leave
                // message must restore the exact pixel seen before.
                F.Mouse(Messages.WM_MOUSEMOVE, 193, 8);
                Assert.NotEqual(NormalArrow, F.Pixel(193, 1));
                F.Bar.Perform(Controls.CM_MOUSELEAVE, 0, 0);
                Forms.Application.ProcessMessages();
                Assert.Equal(NormalArrow, F.Pixel(193, 1));

                // A system colour change reaches the bar through its form and renews the page pattern.
                F.Bar.LookAndFeel.Kind = TcxLookAndFeelKind.lfStandard;
                // The current highlight colour is saved so that the finally block can write it
                // back to system colour index 20 even if the assertion fails.
                uint OldHighlight = (uint)Graphics.ColorToRGB(TColor.clBtnHighlight);
                try
                {
                    Windows.SetSysColors(1, new[] { 20 }, new uint[] { 0x00336699 });
                    F.Bar.Invalidate();
                    Forms.Application.ProcessMessages();
                    // Both pixels lie in the track between the left arrow and the thumb. Either
                    // may hold the new colour, since the page pattern only shows it on some
                    // pixels.
                    Assert.Contains(0x00336699, new[] { F.Pixel(50, 4), F.Pixel(51, 4) });
                }
                finally { Windows.SetSysColors(1, new[] { 20 }, new uint[] { OldHighlight }); }
            }
            finally { F.Free(); }
        }
    }
}
