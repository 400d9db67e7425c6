/*
 * Tests how look-and-feel objects take values from a master chain, how controllers drive the
 * shared root, and how system colour changes are broadcast. Look-and-feels made by NewLookAndFeel
 * record every OnChanged value set in a list, so the tests can compare the exact sequence of
 * notifications. Several tests change process-wide state, namely the root look-and-feel and the
 * system window colour. They put it back with SetSysColors in finally blocks or by freeing the
 * controllers that set it.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxGraphics;
using cxLookAndFeels;
using cxLookAndFeelPainters;
using LF = cxLookAndFeels.Units.cxLookAndFeels;

namespace Library.Tests
{
    public class LookAndFeelTests
    {
        /// <summary>
        /// Index of the window colour as taken by the Win32 SetSysColors call.
        /// </summary>
        private const int COLOR_WINDOW = 5;

        private static TcxLookAndFeel NewLookAndFeel(List<TcxLookAndFeelValues> AChanges)
        {
            TcxLookAndFeel Result = new TcxLookAndFeel(null);
            // One entry per notification, holding the set of values changed in it; a change of
            // Kind and NativeStyle together is one combined entry.
            Result.OnChanged += (Sender, AValues) => AChanges.Add(AValues);
            return Result;
        }

        /// <summary>A listener that counts notifications and may detach itself from its master.</summary>
        private sealed class LfListener : IcxLookAndFeelNotificationListener
        {
            /// <summary>
            /// Counts of MasterLookAndFeelChanged and MasterLookAndFeelDestroying calls received.
            /// </summary>
            public int Changes, Destroyings;
            public bool DetachOnChange;
            public object GetObject() { return this; }
            public void MasterLookAndFeelChanged(TcxLookAndFeel Sender, TcxLookAndFeelValues AChangedValues)
            {
                Changes++;
                // Removing itself during the notification checks that the notifying look-and-feel
                // copes with its listener list shrinking mid-iteration.
                if (DetachOnChange) Sender.RemoveChangeListener(this);
            }
            public void MasterLookAndFeelDestroying(TcxLookAndFeel Sender) { Destroyings++; }
        }

        [Fact]
        public void L1_KindAndNativeStyleFollowTheMasterUnlessAssigned()
        {
            List<TcxLookAndFeelValues> Changes = new List<TcxLookAndFeelValues>();
            TcxLookAndFeel Master = new TcxLookAndFeel(null);
            TcxLookAndFeel A = NewLookAndFeel(Changes);
            // A has no values of its own yet, so every property it reports follows Master.
            A.MasterLookAndFeel = Master;
            Master.Kind = TcxLookAndFeelKind.lfFlat;
            Assert.Equal(TcxLookAndFeelKind.lfFlat, A.Kind);
            Assert.Same(TcxFlatLookAndFeelPainter.FlatPainterClass.Instance, A.Painter);
            Assert.Equal(TcxLookAndFeelStyle.lfsFlat, A.ActiveStyle);
            // Assigning Kind here marks it as A's own. Master's switch to lfStandard below
            // therefore does not reach A, and it adds no entry to Changes.
            A.Kind = TcxLookAndFeelKind.lfOffice11;
            Master.Kind = TcxLookAndFeelKind.lfStandard;
            Master.NativeStyle = true;
            // No visual styles on this host: native style falls back to the painter of the kind.
            Assert.True(A.NativeStyle);
            Assert.Equal(TcxLookAndFeelStyle.lfsOffice11, A.ActiveStyle);
            Assert.Same(TcxOffice11LookAndFeelPainter.Office11PainterFactory.Instance, A.Painter);
            // The entries are Master going flat (kind), A's own kind, and Master's native style;
            // A's NativeStyle is still unassigned.
            Assert.Equal(new[] { TcxLookAndFeelValues.lfvKind, TcxLookAndFeelValues.lfvKind, TcxLookAndFeelValues.lfvNativeStyle }, Changes);
            TcxLookAndFeel B = new TcxLookAndFeel(null);
            // Assign copies the kind, the master and the set of assigned values.
            B.Assign(A);
            Assert.Equal(TcxLookAndFeelKind.lfOffice11, B.Kind);
            Assert.Same(Master, B.MasterLookAndFeel);
            Assert.Equal(TcxLookAndFeelValues.lfvKind, B.AssignedValues);
            // Assigning from a persistent that is not a look-and-feel raises EConvertError.
            Assert.Throws<EConvertError>(() => B.Assign(new cxClasses.TcxInterfacedPersistent(null)));
            Changes.Clear();
            // Reset clears the assigned values, so Kind reverts to Master's lfStandard and one
            // lfvKind change is reported.
            A.Reset();
            Assert.Equal(TcxLookAndFeelKind.lfStandard, A.Kind);
            Assert.Same(TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance, A.Painter);
            Assert.Equal(new[] { TcxLookAndFeelValues.lfvKind }, Changes);
            A.Free(); B.Free(); Master.Free();
        }

        [Fact]
        public void L2_ControllersSetTheRootAndTheLastOneResetsIt()
        {
            TcxLookAndFeelController C1 = new TcxLookAndFeelController(null);
            TcxLookAndFeelController C2 = new TcxLookAndFeelController(null);
            // Controllers write their values into the shared root look-and-feel that new
            // look-and-feels follow.
            C1.Kind = TcxLookAndFeelKind.lfFlat;
            C2.NativeStyle = true;
            Assert.Equal(TcxLookAndFeelKind.lfFlat, LF.RootLookAndFeel().Kind);
            List<TcxLookAndFeelValues> Changes = new List<TcxLookAndFeelValues>();
            TcxLookAndFeel A = NewLookAndFeel(Changes);
            Assert.Equal(TcxLookAndFeelKind.lfFlat, A.Kind);
            Assert.True(A.NativeStyle);
            // The root keeps its values while any controller remains, so A is still flat after C1
            // goes.
            C1.Free();
            Assert.Equal(TcxLookAndFeelKind.lfFlat, A.Kind);
            // Freeing the last controller resets the root to cxDefaultLookAndFeelKind, which the
            // next asserts expect to be lfUltraFlat, with NativeStyle false.
            C2.Free();
            Assert.Equal(LF.cxDefaultLookAndFeelKind, LF.RootLookAndFeel().Kind);
            Assert.Equal(TcxLookAndFeelKind.lfUltraFlat, A.Kind);
            Assert.False(A.NativeStyle);
            // The reset arrives as a single notification with both values, and nothing from before
            // A was created appears.
            Assert.Equal(new[] { TcxLookAndFeelValues.lfvKind | TcxLookAndFeelValues.lfvNativeStyle }, Changes);
            A.Free();
        }

        [Fact]
        public void L3_SystemColourChangeReachesNotifiersLookAndFeelsRadioImagesAndOffice11Colours()
        {
            uint OldWindow = (uint)Graphics.ColorToRGB(TColor.clWindow);
            TcxCustomLookAndFeelPainter.PainterClass Painter = TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance;
            TSize Size = Painter.RadioButtonSize();
            TBitmap B = new TBitmap();
            B.Width = Size.cx;
            B.Height = Size.cy;
            TcxCanvas C = new TcxCanvas(B.Canvas);
            // Before the change the normal radio button's centre shows the current window colour.
            Painter.DrawRadioButton(C, 0, 0, TcxButtonState.cxbsNormal, false, false, TColor.clDefault, false);
            Assert.Equal((int)OldWindow, (int)B.Canvas.get_Pixels(Size.cx / 2, Size.cy / 2));
            int Notified = 0;
            // false makes this a plain, non-primary notifier.
            TcxSystemPaletteChangedNotifier N = new TcxSystemPaletteChangedNotifier(false);
            N.OnSystemPaletteChanged += () => Notified++;
            List<TcxLookAndFeelValues> Changes = new List<TcxLookAndFeelValues>();
            TcxLookAndFeel A = NewLookAndFeel(Changes);
            // Assigned here, so the root's own report of the change is not passed on as well.
            A.NativeStyle = false;
            TColor OldSelected = dxOffice11.Units.dxOffice11.dxOffice11SelectedColor1;
            try
            {
                // SetSysColors triggers one palette notification, one lfvNativeStyle change on A
                // and recomputed Office 11 colours. A redraw then shows 0x336699 at the centre, so
                // the radio images were rebuilt.
                Windows.SetSysColors(1, new[] { COLOR_WINDOW }, new uint[] { 0x00336699 });
                Assert.Equal(1, Notified);
                Assert.Equal(new[] { TcxLookAndFeelValues.lfvNativeStyle }, Changes);
                Assert.NotEqual(OldSelected, dxOffice11.Units.dxOffice11.dxOffice11SelectedColor1);
                Painter.DrawRadioButton(C, 0, 0, TcxButtonState.cxbsNormal, false, false, TColor.clDefault, false);
                Assert.Equal(0x00336699, (int)B.Canvas.get_Pixels(Size.cx / 2, Size.cy / 2));
            }
            finally
            {
                // Restores the window colour saved before the test and frees everything made here.
                Windows.SetSysColors(1, new[] { COLOR_WINDOW }, new uint[] { OldWindow });
                N.Free(); A.Free(); B.Free();
            }
        }

        [Fact]
        public void PrimaryNotifierRunsFirstAndAFreedNotifierIsNoLongerCalled()
        {
            List<string> Calls = new List<string>();
            TcxSystemPaletteChangedNotifier Plain = new TcxSystemPaletteChangedNotifier(false);
            Plain.OnSystemPaletteChanged += () => Calls.Add("plain");
            // Created after Plain but marked primary, so it is expected to be called first.
            TcxSystemPaletteChangedNotifier Primary = new TcxSystemPaletteChangedNotifier(true);
            Primary.OnSystemPaletteChanged += () => Calls.Add("primary");
            TcxSystemPaletteChangedNotifier Gone = new TcxSystemPaletteChangedNotifier(false);
            Gone.OnSystemPaletteChanged += () => Calls.Add("gone");
            // A freed notifier must no longer be called.
            Gone.Free();
            uint Old = (uint)Graphics.ColorToRGB(TColor.clWindow);
            try
            {
                // Writing the unchanged colour back still fires the notifiers without altering the
                // system scheme.
                Windows.SetSysColors(1, new[] { COLOR_WINDOW }, new uint[] { Old });
                Assert.Equal(new[] { "primary", "plain" }, Calls);
            }
            finally
            {
                Plain.Free(); Primary.Free();
            }
        }

        [Fact]
        public void MasterChainRules_RootAndSelfRefused_DestroyedMasterFallsBackToRoot()
        {
            TcxLookAndFeel Root = LF.RootLookAndFeel();
            TcxLookAndFeel A = new TcxLookAndFeel(null);
            // The root refuses any master and keeps it null.
            Root.MasterLookAndFeel = A;
            Assert.Null(Root.MasterLookAndFeel);
            // Making a look-and-feel its own master is refused and leaves the root as its master.
            A.MasterLookAndFeel = A;
            Assert.Same(Root, A.MasterLookAndFeel);
            TcxLookAndFeel Master = new TcxLookAndFeel(null);
            Master.Kind = TcxLookAndFeelKind.lfStandard;
            A.MasterLookAndFeel = Master;
            Assert.Equal(TcxLookAndFeelKind.lfStandard, A.Kind);
            // When its master is destroyed, A falls back to the root and takes the root's kind.
            Master.Free();
            Assert.Same(Root, A.MasterLookAndFeel);
            Assert.Equal(Root.Kind, A.Kind);
            A.Free();
        }

        [Fact]
        public void ChangeListeners_SelfRemovalSkipsNoOneAndControllersOnlyListenToTheRoot()
        {
            TcxLookAndFeel A = new TcxLookAndFeel(null);
            LfListener First = new LfListener { DetachOnChange = true };
            LfListener Second = new LfListener();
            A.AddChangeListener(First);
            A.AddChangeListener(Second);
            // Second is added twice but receives one call per change, as the count of 2 for two
            // changes shows.
            A.AddChangeListener(Second);
            A.Kind = TcxLookAndFeelKind.lfFlat;
            A.Kind = TcxLookAndFeelKind.lfStandard;
            // First detaches during the first change and counts 1, while Second still gets both
            // changes.
            Assert.Equal(new[] { 1, 2 }, new[] { First.Changes, Second.Changes });
            TcxLookAndFeelController C = new TcxLookAndFeelController(null);
            A.AddChangeListener(C);
            A.RemoveChangeListener(C);
            // Removing the controller from a plain look and feel must not count it off the root.
            C.Kind = TcxLookAndFeelKind.lfOffice11;
            Assert.Equal(TcxLookAndFeelKind.lfOffice11, LF.RootLookAndFeel().Kind);
            A.Free();
            // Freeing A sends one destroying notification to the remaining listener.
            Assert.Equal(1, Second.Destroyings);
            C.Free();
            // Freeing the only controller resets the root kind to lfUltraFlat.
            Assert.Equal(TcxLookAndFeelKind.lfUltraFlat, LF.RootLookAndFeel().Kind);
        }
    }
}
