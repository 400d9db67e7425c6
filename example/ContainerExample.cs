using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxContainer;

namespace Example
{
    internal static class ContainerExample
    {
        /// <summary>
        /// A container whose style takes its colour from a style controller, and a drop-down popup
        /// below a panel that an outside click closes.
        /// </summary>
        internal static void Run()
        {
            TForm Form = new TForm(null, 0, default(TCustomForm.__n0be0df517a220723ab663310));
            Form.SetBounds(0, 0, 400, 300);
            TcxStyleController Controller = new TcxStyleController(Form);
            Controller.Style.Color = TColor.clInfoBk;
            TcxContainer Container = new TcxContainer(Form);
            Container.Parent = Form;
            Container.Style.StyleController = Controller;
            Console.WriteLine("Container colour from the controller: {0}", Container.Style.Color == TColor.clInfoBk);

            TPanel Owner = new TPanel(Form);
            Owner.Parent = Form;
            Owner.SetBounds(10, 10, 120, 20);
            Form.Show();
            TcxCustomPopupWindow Popup = new TcxCustomPopupWindow(Owner);
            Popup.ModalMode = false;
            Popup.Adjustable = false;
            Popup.SetBounds(0, 0, 120, 80);
            Popup.OwnerParent = Form;
            Popup.OwnerBounds = Owner.BoundsRect;
            Popup.set_OnClosed(delegate { Console.WriteLine("Popup closed"); });
            Popup.Popup(null);
            Console.WriteLine("Popup at ({0}, {1}), visible: {2}", Popup.Left, Popup.Top, Popup.IsVisible());
            Windows.PostMessage(Form.Handle, Messages.WM_LBUTTONDOWN, (IntPtr)Windows.MK_LBUTTON, Windows.MakeLParam(300, 200));
            Forms.Application.ProcessMessages();
            Console.WriteLine("Visible after a click outside: {0}", Popup.IsVisible());
            Popup.Free();
            Form.Free();
        }
    }
}
