/*
 * Exercises the cxContainer styles, style controllers, container controls and popup windows
 * through xUnit facts. Shared helpers build a shown borderless form, panels, popups that log their
 * show and close events, and a click that is posted to a control and then pumped. The style facts
 * check defaults, values inherited from the base style or a controller, batched change
 * notification, cycle refusal and font scaling. The popup facts place and close real windows, so
 * they depend on the message loop run by `Click` and `Application.ProcessMessages`. Several facts
 * change the process-wide default style controller and restore it in `finally`.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using Borland.Vcl.Units;
using Xunit;
using cxContainer;
using cxControls;
using cxLookAndFeelPainters;
using TcxContainerUnit = cxContainer.Units.cxContainer;

namespace Library.Tests
{
    /// <summary>
    /// Controller subclass that makes the protected `ChangeFontScale` callable from tests through
    /// `Scale`.
    /// </summary>
    public class ContainerTestController : TcxStyleController
    {
        public ContainerTestController() : base(null) { }
        public void Scale(int M, int D) { ChangeFontScale(M, D); }
    }

    public class ContainerTests
    {
        /// <summary>
        /// Creates container styles with no owner, using the container-style factory for each
        /// state.
        /// </summary>
        private static TcxContainerStyles NewStyles()
        {
            return new TcxContainerStyles(null, TcxContainerStyle.TcxContainerStyleFactory.Instance);
        }

        /// <summary>A shown borderless form at (0,0), so that its client and screen points agree.</summary>
        private static TForm NewForm(int W, int H)
        {
            TForm Form = new TForm(null);
            Form.BorderStyle = TFormBorderStyle.bsNone;
            Form.SetBounds(0, 0, W, H);
            Form.Show();
            return Form;
        }

        private static TPanel NewPanel(TWinControl Parent, int X, int Y, int W, int H)
        {
            TPanel Panel = new TPanel(Parent);
            Panel.Parent = Parent;
            Panel.SetBounds(X, Y, W, H);
            return Panel;
        }

        private static TcxCustomPopupWindow NewPopup(TWinControl Owner, List<string> Log)
        {
            // Non-modal, non-adjustable popup placed against the owner control's bounds within its
            // parent; when a log is given, each show and close event appends its name.
            TcxCustomPopupWindow P = new TcxCustomPopupWindow(Owner);
            P.ModalMode = false;
            P.Adjustable = false;
            P.SetBounds(0, 0, 120, 60);
            P.OwnerParent = Owner.Parent;
            P.OwnerBounds = Owner.BoundsRect;
            if (Log != null)
            {
                P.set_OnShowing(delegate { Log.Add("showing"); });
                P.set_OnShowed(delegate { Log.Add("showed"); });
                P.set_OnClosing(delegate { Log.Add("closing"); });
                P.set_OnClosed(delegate { Log.Add("closed"); });
            }
            return P;
        }

        private static void Click(TWinControl Control)
        {
            // The message is posted and not sent, so the popup's mouse handling runs only during
            // the `ProcessMessages` pump that follows.
            Windows.PostMessage(Control.Handle, Messages.WM_LBUTTONDOWN, IntPtr.Zero, (IntPtr)0x00050005);
            Forms.Application.ProcessMessages();
        }

        [Fact]
        public void N1_StatesHaveDefaultsFollowTheBaseStyleAndBatchChanges()
        {
            TcxContainerStyles S = NewStyles();
            try
            {
                Assert.Equal(TColor.clBtnFace, S.Style.Color);
                Assert.Equal(TColor.clWindowFrame, S.Style.BorderColor);
                Assert.Equal(TColor.clBtnShadow, S.StyleDisabled.TextColor);
                Assert.Equal(TColor.clBtnShadow, S.StyleDisabled.BorderColor);
                // The hot state shares the base style's font object instead of holding a copy.
                Assert.Same(S.Style.Font, S.StyleHot.Font);
                S.Style.Color = TColor.clRed;
                // An unassigned value in a state style follows the base style, and only the style
                // actually written records it in `AssignedValues`.
                Assert.Equal(TColor.clRed, S.StyleHot.Color);
                Assert.Equal(TcxContainerStyleValues.svColor, S.Style.AssignedValues);
                Assert.Equal(TcxContainerStyleValues.svNone, S.StyleHot.AssignedValues);
                int Changes = 0;
                S.OnChanged = delegate { Changes++; };
                // Writes made between `BeginUpdate` and `EndUpdate` raise a single `OnChanged`.
                S.Style.BeginUpdate();
                S.Style.BorderColor = TColor.clBlue;
                S.Style.TextColor = TColor.clGreen;
                S.Style.EndUpdate();
                Assert.Equal(1, Changes);
                Assert.True(S.StyleHot.HasBorder());
                S.Style.BorderStyle = TcxContainerBorderStyle.cbsNone;
                // Removing the base style's border also removes the border of the hot state, which
                // inherits it.
                Assert.Equal((false, false), (S.Style.HasBorder(), S.StyleHot.HasBorder()));
                S.RestoreDefaults();
                Assert.Equal(TColor.clBtnFace, S.Style.Color);
                Assert.Equal(TcxContainerStyleValues.svNone, S.Style.AssignedValues);
                TcxContainerStyleValue V;
                // Value names match without regard to case, and the reverse lookup returns the
                // name without its "sv" prefix.
                Assert.True(S.Style.GetStyleValue("textcolor", out V));
                Assert.Equal(TcxContainerStyleValue.svTextColor, V);
                string Name;
                Assert.True(S.Style.GetStyleValueName(TcxContainerStyleValue.svTransparentBorder, out Name));
                Assert.Equal("TransparentBorder", Name);
            }
            finally { S.Free(); }
        }

        [Fact]
        public void N2_ControllerSharesItsValuesAndItsFreeingDetachesTheStyles()
        {
            TcxStyleController C = new TcxStyleController(null);
            TcxContainerStyles S = NewStyles();
            // The process-wide default controller is changed below and reset in `finally` so that
            // other facts see its defaults again.
            TcxStyleController Default = TcxContainerUnit.DefaultContainerStyleController();
            try
            {
                // With no controller assigned, the default controller is the active one.
                Assert.Same(Default, S.Style.ActiveStyleController);
                Assert.Null(S.Style.StyleController);
                S.Style.StyleController = C;
                int Changes = 0;
                S.OnChanged = delegate { Changes++; };
                C[TcxContainerStateItem.csNormal].Color = TColor.clRed;
                Assert.Equal(1, Changes);
                Assert.Equal(TColor.clRed, S.StyleHot.Color);
                Assert.True(S.Style.IsValueAssigned(TcxContainerStyleValue.svColor));
                // A value supplied by the controller counts as assigned, but `AssignedValues`
                // lists only values set on the style itself.
                Assert.Equal(TcxContainerStyleValues.svNone, S.Style.AssignedValues);
                // Freeing the controller detaches it from the styles, which fall back to the
                // default controller's values.
                C.Free();
                Assert.Null(S.Style.StyleController);
                Assert.Equal(TColor.clBtnFace, S.Style.Color);
                Default[TcxContainerStateItem.csNormal].Color = TColor.clYellow;
                Assert.Equal(TColor.clYellow, S.Style.Color);
            }
            finally
            {
                Default.RestoreStyles();
                S.Free();
            }
        }

        [Fact]
        public void StyleControllerThatWouldCloseACycleIsRefused()
        {
            TcxStyleController C1 = new TcxStyleController(null);
            TcxStyleController C2 = new TcxStyleController(null);
            // The second assignment would form the loop C1 → C2 → C1, so it is ignored and C2
            // keeps no controller.
            C1[TcxContainerStateItem.csNormal].StyleController = C2;
            C2[TcxContainerStateItem.csNormal].StyleController = C1;
            Assert.Same(C2, C1[TcxContainerStateItem.csNormal].StyleController);
            Assert.Null(C2[TcxContainerStateItem.csNormal].StyleController);
            C1.Free();
            C2.Free();
        }

        [Fact]
        public void ChangeFontScaleScalesAnAssignedFontOnceAndPassesOnWithoutOne()
        {
            ContainerTestController C = new ContainerTestController();
            ContainerTestController Plain = new ContainerTestController();
            C[TcxContainerStateItem.csNormal].Font.Size = 9;
            // Worked case: 9 × 120 / 96 = 11.25 → 11; scaling by the same factor again leaves 11,
            // so the font is scaled only once.
            C.Scale(120, 96);
            Assert.Equal(11, C[TcxContainerStateItem.csNormal].Font.Size);
            C.Scale(120, 96);
            Assert.Equal(11, C[TcxContainerStateItem.csNormal].Font.Size);
            TFont DefaultFont = TcxContainerUnit.DefaultContainerStyleController()[TcxContainerStateItem.csNormal].Font;
            int Size = DefaultFont.Size;
            // A controller with no font of its own leaves the default controller's font size
            // unchanged.
            Plain.Scale(120, 96);
            Assert.Equal(Size, DefaultFont.Size);
            C.Free();
            Plain.Free();
        }

        [Fact]
        public void StateStyleTakesAnAssignedStyleWithoutAFontOfItsOwn()
        {
            TcxContainerStyles S = NewStyles();
            TcxContainerStyle Source = new TcxContainerStyle(null, false);
            Source.Color = TColor.clRed;
            Source.Font.Size = 20;
            // Assigning a whole style copies its values, such as the colour, but leaves the shared
            // font at its own size.
            S.StyleHot = Source;
            Assert.Equal(TColor.clRed, S.StyleHot.Color);
            Assert.NotEqual(20, S.Style.Font.Size);
            Source.Free();
            S.Free();
        }

        [Fact]
        public void StylesHandlerReachesEveryState()
        {
            TcxContainerStyles S = NewStyles();
            int Changes = 0;
            S.OnChanged = delegate { Changes++; };
            // One change in each of the three states gives three `OnChanged` calls.
            S.StyleFocused.TextColor = TColor.clRed;
            S.StyleDisabled.TextColor = TColor.clRed;
            S.StyleHot.TextColor = TColor.clRed;
            Assert.Equal(3, Changes);
            S.Free();
        }

        [Fact]
        public void ContainerStyleTakesItsParentsColourUntilItHasItsOwn()
        {
            TForm Form = new TForm(null);
            Form.Color = TColor.clYellow;
            TcxContainer C = new TcxContainer(Form);
            C.Parent = Form;
            // Without `ParentColor` the style colour is `clWindow`; after it is turned on, the
            // colour follows the form.
            Assert.Equal(TColor.clWindow, C.Style.Color);
            C.ParentColor = true;
            Assert.Equal(TColor.clYellow, C.Style.Color);
            // Setting the style's own colour turns `ParentColor` off.
            C.Style.Color = TColor.clRed;
            Assert.False(C.ParentColor);
            Assert.Equal(TColor.clRed, C.Style.Color);
            // "Edges" counts as published for the normal style but not for the hot-state style.
            Assert.True(C.IsStylePropertyPublished("Edges", false));
            Assert.False(C.IsStylePropertyPublished("Edges", true));
            Form.Free();
        }

        [Fact]
        public void K5_PopupGoesBelowItsOwnerFlipsAboveIsClampedAndClosesOnDeactivation()
        {
            TForm Form = NewForm(1024, 740);
            TcxPopupWindow P = new TcxPopupWindow();
            try
            {
                P.Adjustable = false;
                P.SetBounds(0, 0, 150, 80);
                P.OwnerParent = Form;
                P.OwnerBounds = Types.Rect(100, 100, 200, 120);
                P.Popup();
                Assert.True(P.Visible);
                // Below the owner, the popup is left-aligned with it: x = 100 and y = the owner's
                // bottom, 120.
                Assert.Equal(Types.Point(100, 120), Types.Point(P.Left, P.Top));
                P.CloseUp();
                P.OwnerBounds = Types.Rect(100, 680, 200, 700);
                P.Popup();
                // Below would end at 700 + 80 = 780, past the 740-pixel form, so the popup flips
                // above: 680 − 80 = 600.
                Assert.Equal(Types.Point(100, 600), Types.Point(P.Left, P.Top));
                P.CloseUp();
                P.OwnerBounds = Types.Rect(950, 100, 1010, 120);
                P.Popup();
                // At x = 950 the 150-wide popup would end at 1100 > 1024, so it is pushed back to
                // 1024 − 150 = 874.
                Assert.Equal(Types.Point(874, 120), Types.Point(P.Left, P.Top));
                // Activating the popup and then the form deactivates the popup, which closes it.
                Windows.SetActiveWindow(P.Handle);
                Windows.SetActiveWindow(Form.Handle);
                Assert.False(P.Visible);
            }
            finally
            {
                P.Free();
                Form.Free();
            }
        }

        [Fact]
        public void AdjustablePopupFitsItsControlsInsideTheFrameOnce()
        {
            TForm Form = NewForm(400, 300);
            TcxPopupWindow P = new TcxPopupWindow();
            try
            {
                P.BorderStyle = TcxPopupBorderStyle.pbsFlat;
                P.BorderSpace = 2;
                TPanel Child = NewPanel(P, 0, 0, 100, 50);
                P.OwnerParent = Form;
                P.OwnerBounds = Types.Rect(10, 10, 50, 30);
                P.Popup();
                // The 100 × 50 child gains 3 pixels on each side, giving 106 × 56, and the child
                // is offset to x = 3.
                Assert.Equal(Types.Rect(0, 0, 106, 56), Types.Rect(0, 0, P.Width, P.Height));
                Assert.Equal(3, Child.Left);
                P.CloseUp();
                // Opening the popup again does not add the offset a second time.
                P.Popup();
                Assert.Equal(3, Child.Left);
                Assert.Equal(106, P.Width);
                // Changing `BorderSpace` moves the child at once; with 0 it sits at x = 0.
                P.BorderSpace = 0;
                Assert.Equal(0, Child.Left);
            }
            finally
            {
                P.Free();
                Form.Free();
            }
        }

        [Fact]
        public void N3_CustomPopupShowsAndClosesByCloseUpPostedMessageOutsideClickAndModally()
        {
            TForm Form = NewForm(400, 300);
            TPanel Owner = NewPanel(Form, 10, 10, 100, 20);
            List<string> Log = new List<string>();
            TcxCustomPopupWindow P = NewPopup(Owner, Log);
            try
            {
                P.Popup(null);
                Assert.True(P.IsVisible());
                // Showing the popup gives it focus and fires "showing" and then "showed".
                Assert.True(P.Focused());
                Assert.Equal(new[] { "showing", "showed" }, Log);
                P.CloseUp();
                Assert.False(P.IsVisible());
                // `CloseUp` on a popup that is already closed fires no more events, so "closing"
                // and "closed" appear once.
                P.CloseUp();
                Assert.Equal(new[] { "showing", "showed", "closing", "closed" }, Log);
                P.Popup(null);
                // `ClosePopup` closes through a posted message, so the popup stays visible until
                // messages are processed.
                P.ClosePopup();
                Forms.Application.ProcessMessages();
                Assert.False(P.IsVisible());
                TPanel Other = NewPanel(Form, 10, 100, 100, 20);
                int Downs = 0;
                Other.OnMouseDown = delegate { Downs++; };
                P.Popup(null);
                // A click outside the popup closes it and is consumed, so the panel's
                // `OnMouseDown` does not run until the second click.
                Click(Other);
                Assert.False(P.IsVisible());
                Assert.Equal(0, Downs);
                Click(Other);
                Assert.Equal(1, Downs);
                P.ModalMode = true;
                // In modal mode `Popup` returns only after the popup closes, here closed at once
                // from `OnShowed`.
                P.set_OnShowed(delegate { P.ClosePopup(); });
                P.Popup(null);
                Assert.False(P.IsVisible());
                Assert.False(P.Visible);
            }
            finally
            {
                P.Free();
                Form.Free();
            }
        }

        [Fact]
        public void ClickInsideAPopupClosesOnlyThePopupsAboveIt()
        {
            TForm Form = NewForm(400, 300);
            TcxCustomPopupWindow P1 = NewPopup(NewPanel(Form, 10, 10, 100, 20), null);
            P1.Popup(null);
            // P2's owner panel sits inside P1, making P2 a popup stacked on P1.
            TcxCustomPopupWindow P2 = NewPopup(NewPanel(P1, 5, 5, 50, 20), null);
            try
            {
                P2.Popup(null);
                // Clicking in P1 closes only P2, which lies above it, and P1 stays open.
                Click(P1);
                Assert.True(P1.IsVisible());
                Assert.False(P2.IsVisible());
            }
            finally
            {
                P2.Free();
                P1.Free();
                Form.Free();
            }
        }

        [Fact]
        public void EachPopupMetaclassCreatesItsOwnClassOnEveryConstructorPath()
        {
            TForm Form = NewForm(100, 100);
            // Each factory must create its own class both through `CreateInstance` and through
            // `CreateInstanceWithOwner`.
            object Custom = TcxCustomPopupWindow.PopupWindowFactory.Instance.CreateInstance(Form);
            object Plain = TcxPopupWindow.PopupWindowFactory.Instance.CreateInstance(Form);
            object CreatedNew = TcxCustomPopupWindow.PopupWindowFactory.Instance.CreateInstanceWithOwner(null, 0, default(TCustomForm.__n0be0df517a220723ab663310));
            Assert.IsType<TcxCustomPopupWindow>(Custom);
            Assert.IsType<TcxPopupWindow>(Plain);
            Assert.IsType<TcxCustomPopupWindow>(CreatedNew);
            ((TForm)Custom).Free();
            ((TForm)Plain).Free();
            ((TForm)CreatedNew).Free();
            Form.Free();
        }
    }
}
