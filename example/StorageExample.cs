/*
 * Saves a component's published properties, including the nested Origin object, to a temporary INI
 * file through TcxStorage and prints the file. It then restores those values into a fresh
 * component carrying the same name, prints the restored values and deletes the file.
 */
using System;
using System.ComponentModel;
using System.IO;
using Borland.Vcl;
using cxStorage;

namespace Example
{
    internal static class StorageExample
    {
        internal sealed class TOrigin
        {
            public int X { get; set; }
            public int Y { get; set; }
        }

        internal sealed class TShape : Component
        {
            public string Caption { get; set; }
            public int Width { get; set; }
            public bool Visible { get; set; }
            public TOrigin Origin { get; } = new TOrigin();
        }

        internal static void Run()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "storage-example.ini");
            TShape Shape = new TShape { Caption = "Box", Width = 120, Visible = true };
            (Shape.Origin.X, Shape.Origin.Y) = (10, 20);
            TComponentHelper.SetName(Shape, "Shape1");
            // The mode flag selects saving of published class-typed properties, which is the
            // category Origin falls into.
            TcxStorage Storage = new TcxStorage(FileName) { Modes = TcxStorageModes.smSavePublishedClassProperties };
            Storage.StoreToIni(Shape);
            Console.WriteLine(File.ReadAllText(FileName));

            TShape Restored = new TShape();
            // Restored gets the same name as Shape so that the restore runs against the same
            // component name the save used.
            TComponentHelper.SetName(Restored, "Shape1");
            Storage.RestoreFromIni(Restored);
            Console.WriteLine($"Restored: Caption={Restored.Caption}, Width={Restored.Width}, Origin=({Restored.Origin.X}, {Restored.Origin.Y})");
            File.Delete(FileName);
        }
    }
}
