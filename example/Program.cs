using System;
using Borland.Delphi;
using cxClasses;

namespace Example
{
    internal static class Program
    {
        private static void Main()
        {
            // A class catalogue, sorted by description.
            TcxRegisteredClasses Catalogue = new TcxRegisteredClasses();
            Catalogue.Register(TcxOpenList.OpenListFactory.Instance, "Open list|A list that grows on write");
            Catalogue.Register(TcxMRUItems.MRUItemsClass.Instance, "MRU list|Most recently used items");
            Catalogue.Sorted = true;
            for (int I = 0; I < Catalogue.Count; I++)
                Console.WriteLine("{0}: {1} ({2})", Catalogue[I], Catalogue.get_Items(I).ClassName(), Catalogue.get_Hints(I));

            // 100 pixels shared among three columns of widths 10, 20 and 30.
            TcxAutoWidthObject Split = new TcxAutoWidthObject(3);
            foreach (int W in new[] { 10, 20, 30 }) Split.AddItem().Width = W;
            Split.AvailableWidth = 100;
            Split.Calculate();
            Console.WriteLine("Split: {0} {1} {2}", Split[0].AutoWidth, Split[1].AutoWidth, Split[2].AutoWidth);

            // A component with a child object stored to an INI file and restored.
            StorageExample.Run();

            // A style sheet with one coloured style saved to an INI file.
            StylesExample.Run();

            // A scroll bar on a form, clicked on its down arrow.
            ScrollBarExample.Run();

            // The style sheet editor, run headless: the user colours the sheet's style and presses OK.
            EditorExample.Run();
        }
    }
}
