/*
 * Round-trips objects through TcxStorage in its INI, registry and stream forms, and checks both
 * the restored state and what is written. Sample builds a TStoreComponent with simple, enum, set,
 * nested-object and collection properties. Text flattens that state into one string, so a restore
 * is checked by comparing two strings. TStoreCustom stores itself through the IcxStoredObject and
 * IcxStoredParent interfaces, and TStoreLink holds a component reference, which together exercise
 * interface-driven and by-name storage. The Modes flags decide whether collection children are
 * created or deleted on restore and whether class-typed properties are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using cxStorage;
using Xunit;
using static cxStorage.TcxStorageModes;

namespace Library.Tests
{
    public enum TStoreColor { scRed, scGreen, scBlue }
    [Flags] public enum TStoreStyles { ssBold = 1, ssItalic = 2, ssUnderline = 4 }

    /// <summary>
    /// A plain class-typed property value; its Width and Text are stored nested under the owner.
    /// </summary>
    public class TStoreChild
    {
        public int Width { get; set; }
        public string Text { get; set; }
    }

    public class TStoreItem : TCollectionItem
    {
        public TStoreItem(TCollection Collection) : base(Collection) { }
        public int Value { get; set; }
    }

    public class TStoreComponent : Component
    {
        public object Data { get; set; }
        public int Count { get; set; }
        public string Caption { get; set; }
        public TStoreColor Color { get; set; }
        public bool Active { get; set; }
        public double Ratio { get; set; }
        public TStoreStyles Styles { get; set; }
        public TStoreChild Child { get; } = new TStoreChild();
        /// <summary>
        /// The collection's item class is TStoreItem, so each Add creates a TStoreItem whose Value
        /// starts at 0.
        /// </summary>
        public TCollection Items { get; } = new TCollection(ClassReference.Of(typeof(TStoreItem)));
    }

    public class TStoreLink : Component
    {
        public Component Target { get; set; }
        public TStoreChild Child { get; } = new TStoreChild();
    }

    /// <summary>Stores its field Foo and its children itself.</summary>
    public class TStoreCustom : IcxStoredObject, IcxStoredParent
    {
        public string Name = "Custom";
        public int Foo;
        public List<TStoreCustom> Children = new();
        public string GetObjectName() { return Name; }
        /// <summary>
        /// Reports Foo as its only stored property, and returns true.
        /// </summary>
        public bool GetProperties(TStrings AProperties) { AProperties.Add("Foo"); return true; }
        public void GetPropertyValue(string AName, ref object AValue) { if (AName == "Foo") AValue = Foo; }
        public void SetPropertyValue(string AName, object AValue) { if (AName == "Foo") Foo = Convert.ToInt32(AValue); }
        /// <summary>
        /// Creates children by name and keeps them in Children, so a restore that meets a stored
        /// child rebuilds it here. GetChildren reports the same list back when storing.
        /// </summary>
        public object CreateChild(string AObjectName, string AClassName) { TStoreCustom C = new() { Name = AObjectName }; Children.Add(C); return C; }
        public void DeleteChild(string AObjectName, object AObject) { Children.Remove((TStoreCustom)AObject); }
        public void GetChildren(TStringList AChildren) { foreach (TStoreCustom C in Children) AChildren.AddObject(C.Name, C); }
    }

    public class StorageTests
    {
        /// <summary>
        /// Children may be both created and deleted, and class-typed properties are saved, so every
        /// part of Sample round-trips.
        /// </summary>
        private const TcxStorageModes All = smChildrenCreating | smChildrenDeleting | smSavePublishedClassProperties;

        /// <summary>
        /// Items empty TStoreItem entries are pre-filled, so restore tests can start with more or
        /// fewer children than were stored.
        /// </summary>
        private static TStoreComponent Make(int Items, string Name = "Form1")
        {
            TStoreComponent C = new();
            TComponentHelper.SetName(C, Name);
            for (int I = 0; I < Items; I++) C.Items.Add();
            return C;
        }

        private static TStoreComponent Sample()
        {
            TStoreComponent C = Make(3);
            (C.Count, C.Caption, C.Color, C.Active, C.Ratio, C.Styles) = (42, "Hello", TStoreColor.scBlue, true, 1.5, TStoreStyles.ssBold | TStoreStyles.ssUnderline);
            (C.Child.Width, C.Child.Text) = (7, "kid");
            // The three items get the values 10, 20 and 30.
            for (int I = 0; I < 3; I++) ((TStoreItem)C.Items.get_Items(I)).Value = 10 * (I + 1);
            return C;
        }

        private static string Items(TStoreComponent C)
        {
            string S = "";
            for (int I = 0; I < C.Items.Count; I++) S += " " + ((TStoreItem)C.Items.get_Items(I)).Value;
            return S;
        }

        private static string Text(TStoreComponent C)
        {
            // Builds one line for comparison, for example "42 Hello scBlue True 1.5 ssBold,
            // ssUnderline 7 kid | 10 20 30".
            return $"{C.Count} {C.Caption} {C.Color} {C.Active} {C.Ratio} {C.Styles} {C.Child.Width} {C.Child.Text} |" + Items(C);
        }

        private static string TempFile()
        {
            // GetTempFileName creates the file; deleting it leaves a unique path with nothing at
            // it, so storage starts from no file.
            string F = Path.GetTempFileName();
            File.Delete(F);
            return F;
        }

        private static void WithRegistry(Action A)
        {
            string F = TempFile();
            // A is run with LIBRARY_REGISTRY_FILE naming a fresh temp path. The file is deleted
            // and the variable cleared afterwards, even if A throws.
            Environment.SetEnvironmentVariable("LIBRARY_REGISTRY_FILE", F);
            try { A(); }
            finally { File.Delete(F); Environment.SetEnvironmentVariable("LIBRARY_REGISTRY_FILE", null); }
        }

        [Fact]
        public void S1_IniFileRestoresComponentWithChildren()
        {
            string F = TempFile();
            try
            {
                TcxStorage S = new(F) { Modes = All };
                S.StoreToIni(Sample());
                // A target with no items forces every restored item to be created, which
                // smChildrenCreating in All allows.
                TStoreComponent R = Make(0);
                S.RestoreFromIni(R);
                Assert.Equal(Text(Sample()), Text(R));
            }
            finally { File.Delete(F); }
        }

        [Fact]
        public void S2_RegistryRestoresComponentWithChildren()
        {
            WithRegistry(() =>
            {
                TcxStorage S = new(@"Software\Test\cx") { Modes = All };
                S.StoreToRegistry(Sample());
                TStoreComponent R = Make(0);
                S.RestoreFromRegistry(R);
                Assert.Equal(Text(Sample()), Text(R));
            });
        }

        [Fact]
        public void S3_StreamRestoresComponentWithChildren()
        {
            TMemoryStream M = new();
            TcxStorage S = new(M) { Modes = All };
            S.StoreToStream(Sample());
            // The same stream is read back, so it must be rewound to the start first.
            M.Position = 0;
            TStoreComponent R = Make(0);
            S.RestoreFromStream(R);
            Assert.Equal(Text(Sample()), Text(R));
        }

        [Fact]
        public void S4_StoredObjectsAndComponentReferencesShareOneIniFile()
        {
            string F = TempFile();
            try
            {
                TStoreCustom Custom = new() { Foo = 5 };
                ((TStoreCustom)Custom.CreateChild("Kid", "")).Foo = 6;
                TStoreComponent Target = Make(0, "Target");
                TStoreLink Link = new() { Target = Target };
                TComponentHelper.SetName(Link, "Link");
                Link.Child.Width = 3;
                // Component-typed properties are saved by name, and the handler below excludes
                // Target from class-property storage. Link therefore stores Target as a name
                // instead of as a nested section.
                TcxStorage S = new(F) { Modes = All, SaveComponentPropertiesByName = true };
                S.OnTestClassProperty += (Name, Obj) => Name != "Target";
                // One writer receives both objects, so they share one INI file. It is freed before
                // reading, and the freeing, not the Store calls, is assumed here to complete the
                // file on disk.
                TcxIniFileWriter W = new(F, true);
                S.StoreWithExistingWriter(Custom, W);
                S.StoreWithExistingWriter(Link, W);
                W.Free();

                TStoreCustom Custom2 = new();
                TStoreLink Link2 = new();
                TComponentHelper.SetName(Link2, "Link");
                // On restore, the stored name "Target" is turned back into the same object.
                // Unknown names give null.
                S.OnGetComponentByName += Name => Name == "Target" ? Target : null;
                TcxIniFileReader R = new(F);
                S.RestoreWithExistingReader(Custom2, R);
                S.RestoreWithExistingReader(Link2, R);
                R.Free();
                // Custom2 began with no children, so "Kid" had to be rebuilt through CreateChild.
                Assert.Equal((5, "Kid", 6), (Custom2.Foo, Custom2.Children[0].Name, Custom2.Children[0].Foo));
                Assert.Same(Target, Link2.Target);
                Assert.Equal(3, Link2.Child.Width);
                Assert.DoesNotContain("Link/Target", File.ReadAllText(F));
            }
            finally { File.Delete(F); }
        }

        [Fact]
        public void ChildrenAreCreatedAndDeletedOnlyByMode()
        {
            TMemoryStream M = new();
            new TcxStorage(M) { Modes = All }.StoreToStream(Sample());
            // The stream always holds 10 20 30. With 5 existing items, deleting removes the extra
            // two, while creating alone leaves them at 0. With 1 existing item, creating adds the
            // missing two, while deleting alone only fills the one present with 10.
            foreach ((int Had, TcxStorageModes Modes, string Has) in new[] { (5, smChildrenDeleting, " 10 20 30"),
                (5, smChildrenCreating, " 10 20 30 0 0"), (1, smChildrenCreating, " 10 20 30"), (1, smChildrenDeleting, " 10") })
            {
                M.Position = 0;
                TStoreComponent R = Make(Had);
                // smSavePublishedClassProperties is kept in every case, so only the two child
                // modes vary between rows.
                new TcxStorage(M) { Modes = Modes | smSavePublishedClassProperties }.RestoreFromStream(R);
                Assert.Equal(Has, Items(R));
            }
        }

        [Fact]
        public void RegistryHoldsOneKeyPerObjectWithItsClassNameAndReplacesTheOldTree()
        {
            WithRegistry(() =>
            {
                TRegistry Reg = new();
                Reg.CreateKey(@"\Software\Test\cx\Stale");
                Reg.Free();
                // Storing replaces the whole old tree, so the Stale key made beforehand must be
                // gone.
                new TcxStorage(@"Software\Test\cx") { Modes = All }.StoreToRegistry(Sample());
                Reg = new TRegistry();
                Assert.False(Reg.KeyExists(@"\Software\Test\cx\Stale"));
                Assert.True(Reg.OpenKey(@"\Software\Test\cx\Form1", false));
                // CurrentPath reports the key without the leading backslash that was used to open
                // it.
                Assert.Equal(@"Software\Test\cx\Form1", Reg.CurrentPath);
                // Strings are kept with their quotes, and the double Ratio is written as binary
                // data.
                Assert.Equal((42, "\"Hello\"", TRegDataType.rdBinary), (Reg.ReadInteger("Count"), Reg.ReadString("Caption"), Reg.GetDataType("Ratio")));
                TStringList Keys = new();
                Reg.GetKeyNames(Keys);
                // The object's key has exactly three subkeys: the class-name marker and one each
                // for the two class-typed properties.
                Assert.Equal((3, true), (Keys.Count, Keys.IndexOf("[ClassName]") >= 0 && Keys.IndexOf("Child") >= 0 && Keys.IndexOf("Items") >= 0));
                Assert.True(Reg.OpenKey(@"Items\2\[ClassName]", false));
                Assert.Equal("TStoreItem", Reg.ReadString("ClassName"));
                Reg.Free();
            });
        }

        [Fact]
        public void OneStreamHoldsTwoObjectsOfTheSameName()
        {
            TMemoryStream M = new();
            // The writer is given the stream directly through SetStream, so its file name is left
            // empty.
            TcxStreamWriter W = new("", true);
            W.SetStream(M);
            TcxStorage S = new(M);
            S.StoreWithExistingWriter(new TStoreChild { Width = 1, Text = "one" }, W);
            // Both objects go out under the same empty name. The reader must take them back in the
            // order written, not match them by name.
            S.StoreWithExistingWriter(new TStoreChild { Width = 2 }, W);
            W.Free();
            M.Position = 0;
            TcxStreamReader R = new("");
            R.SetStream(M);
            TStoreChild A = new(), B = new();
            S.RestoreWithExistingReader(A, R);
            S.RestoreWithExistingReader(B, R);
            R.Free();
            // B was stored with a null Text and comes back with "".
            Assert.Equal((1, "one", 2, ""), (A.Width, A.Text, B.Width, B.Text));
            // Two reads must consume the stream exactly to its end.
            Assert.Equal(M.Size, M.Position);
            // A reader that never read anything is freed without error.
            new TcxStreamReader("").Free();
        }

        [Fact]
        public void SetsEnumsAndBooleansAreNamesInTextAndStreamsAreHex()
        {
            string F = TempFile();
            try
            {
                new TcxStorage(F).StoreToIni(Sample());
                string Ini = File.ReadAllText(F);
                // Sets are written as a bracketed list of member names and enums by name, each in
                // quotes, with every line ending in a bare "\n".
                Assert.Contains("Styles=\"[ssBold,ssUnderline]\"\n", Ini);
                Assert.Contains("Color=\"scBlue\"\n", Ini);
                Assert.Contains("Active=\"True\"\n", Ini);
                // The file is replaced by hand with mixed-case names, to show that reading matches
                // set and enum names without regard to case.
                File.WriteAllText(F, "[Form1: TStoreComponent]\nStyles=\"[SSITALIC,ssUnderline]\"\nColor=\"scgreen\"\n");
                TStoreComponent R = Make(0);
                new TcxStorage(F).RestoreFromIni(R);
                Assert.Equal((TStoreStyles.ssItalic | TStoreStyles.ssUnderline, TStoreColor.scGreen), (R.Styles, R.Color));
            }
            finally { File.Delete(F); }
            TMemoryStream M = new(), N = new();
            M.Write(new byte[] { 0x41, 0x00, 0xFF }, 0, 3);
            // The stream becomes "Hex:" followed by two digits per byte, so 3 bytes give 6 digits.
            // StringToStream rebuilds the same 3 bytes.
            string Hex = cxStorage.Units.cxStorage.StreamToString(M);
            cxStorage.Units.cxStorage.StringToStream(Hex, N);
            Assert.Equal(("Hex:4100FF", 3L), (Hex, N.Size));
            Assert.Equal(M.Memory, N.Memory);
        }
    }
}
