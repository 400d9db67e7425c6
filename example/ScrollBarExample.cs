using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxScrollBar;

namespace Example
{
    internal static class ScrollBarExample
    {
        /// <summary>A scroll bar on a form: its down arrow clicked through the host's mouse messages.</summary>
        internal static void Run()
        {
            TForm Form = new TForm(null, 0, default(TCustomForm.__n0be0df517a220723ab663310));
            TcxScrollBar Bar = new TcxScrollBar(Form);
            Bar.Parent = Form;
            Bar.Kind = TScrollBarKind.sbVertical;
            Bar.SetBounds(10, 10, 16, 200);
            Bar.SetScrollParams(0, 99, 0, 10);
            Bar.set_OnScroll((object Sender, TScrollCode Code, ref int Pos) => Console.WriteLine("OnScroll: {0} {1}", Code, Pos));
            Form.Show();

            // The down arrow is the bottom square of the bar.
            Windows.PostMessage(Bar.Handle, Messages.WM_LBUTTONDOWN, (IntPtr)Windows.MK_LBUTTON, Windows.MakeLParam(8, 192));
            Windows.PostMessage(Bar.Handle, Messages.WM_LBUTTONUP, IntPtr.Zero, Windows.MakeLParam(8, 192));
            Forms.Application.ProcessMessages();
            Console.WriteLine("Position: {0}", Bar.Position);
            Form.Free();
        }
    }
}
