/*
 * Exercises the cxClasses support types through small test subclasses and xUnit facts. The
 * subclasses record what the library does to them: `TestCollection` counts update calls, and
 * `TestMRUItem` flags its own disposal. Each fact builds its objects, drives them through the
 * public API and asserts the results. The facts cover object links, resource-string overrides,
 * class registries, component naming, auto-width sharing, MRU lists, component collections,
 * alignment, free notification and the web-page opener. Parallel runs are turned off for the
 * assembly because several facts change process-wide state, such as resource strings, the global
 * class registry and an environment variable.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;
using Xunit;
using cxClasses;
using cxClasses.Units;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Library.Tests
{
    /// <summary>
    /// Collection item whose owning collection is found by casting its parent component to
    /// `TestHost`; it yields null when the parent is not a `TestHost`.
    /// </summary>
    public class TestItem : TcxComponentCollectionItem
    {
        public TestItem(Component AOwner) : base(AOwner) { }
        protected override TcxComponentCollection GetCollection() { return (GetParentComponent() as TestHost)?.Items; }
    }

    /// <summary>
    /// Metaclass handed to `TestCollection`, so that the collection creates `TestItem` instances;
    /// `Meta` is a single shared instance.
    /// </summary>
    public class TestItemClass : TcxComponentCollectionItem.ItemClass
    {
        public static readonly TestItemClass Meta = new TestItemClass();
        public TestItemClass() { FInstanceTypeHandle = typeof(TestItem).TypeHandle; }
    }

    /// <summary>
    /// Collection whose owner is the host component passed in; every `Update` call increments
    /// `Updates`, so C8 can count how many notifications a batch produces.
    /// </summary>
    public class TestCollection : TcxComponentCollection
    {
        public readonly Component Host;
        public int Updates;
        public TestCollection(Component AHost) : base(TestItemClass.Meta) { Host = AHost; }
        protected override MarshalByRefObject GetOwner() { return Host; }
        protected override void Update(TcxComponentCollectionItem AItem) { Updates++; }
    }

    /// <summary>
    /// Component that creates its own `TestCollection` in the constructor, which lets
    /// `TestItem.GetCollection` reach it through the parent component.
    /// </summary>
    public class TestHost : TcxComponent
    {
        public TestCollection Items;
        public TestHost(Component AOwner) : base(AOwner) { Items = new TestCollection(this); }
    }

    /// <summary>
    /// MRU entry compared by its string value, so two separate instances holding "b" count as the
    /// same item; `Dispose` only sets `Freed`, which lets tests see whether a list disposed the
    /// item.
    /// </summary>
    public class TestMRUItem : TcxMRUItem, IDisposable
    {
        public string Value;
        public bool Freed;
        public TestMRUItem(string AValue) { Value = AValue; }
        public override bool Equals(TcxMRUItem AItem) { return AItem is TestMRUItem I && I.Value == Value; }
        public void Dispose() { Freed = true; }
    }

    public class ClassesTests
    {
        [Fact]
        public void C1_ObjectLinkRefClearedWhenObjectDestroyed()
        {
            // Two links are made so the test can show that freeing one object clears only that
            // object's link and leaves the other's `Ref` in place.
            TcxComponent C = new TcxComponent(null);
            TcxComponent Other = new TcxComponent(null);
            TcxObjectLink L = cxClasses.Units.cxClasses.cxAddObjectLink(C);
            TcxObjectLink L2 = cxClasses.Units.cxClasses.cxAddObjectLink(Other);
            C.Free();
            Assert.Null(L.Ref);
            Assert.Same(Other, L2.Ref);
            // Links are removed explicitly after the asserts, because the library keeps them after
            // their target is gone.
            cxClasses.Units.cxClasses.cxRemoveObjectLink(L);
            cxClasses.Units.cxClasses.cxRemoveObjectLink(L2);
        }

        [Fact]
        public void C2_ResourceStringOverrideElseKey()
        {
            string Key = cxLibraryStrs.Units.cxLibraryStrs.scxInvalidPropertyElement;
            // A key with no override returns the key text itself.
            Assert.Equal(Key, cxClasses.Units.cxClasses.cxGetResourceString(Key));
            cxClasses.Units.cxClasses.cxSetResourceStringNet(Key, "first");
            // The second override replaces the first, so the last value set wins.
            cxClasses.Units.cxClasses.cxSetResourceStringNet(Key, "second");
            Assert.Equal("second", cxClasses.Units.cxClasses.cxGetResourceStringNet(Key));
            // Keys are matched with case.
            Assert.Equal(Key.ToUpper(), cxClasses.Units.cxClasses.cxGetResourceString(Key.ToUpper()));
        }

        [Fact]
        public void C3_RegisteredClassesSortFindAndStream()
        {
            TcxRegisteredClasses R = new TcxRegisteredClasses(true);
            ClassReference OpenList = TcxOpenList.OpenListFactory.Instance;
            ClassReference MRU = TcxMRUItems.MRUItemsClass.Instance;
            // Each description holds a display text and a hint separated by '|'; the registry
            // stores them apart, and the text sorts while the hint is read through `get_Hints`.
            R.Register(OpenList, "Open list|grows on write");
            R.Register(MRU, "MRU|recent items");
            // Turning on sorting orders the entries by display text, so "MRU" moves ahead of "Open
            // list" and the open list's index becomes 1.
            R.Sorted = true;
            Assert.Equal(new[] { "MRU", "Open list" }, new[] { R[0], R[1] });
            Assert.Equal("recent items", R.get_Hints(0));
            Assert.Equal("grows on write", R.GetHintByClass(OpenList));
            Assert.Equal("MRU", R.GetDescriptionByClass(MRU));
            Assert.Same(OpenList, R.FindByClassName("TcxOpenList"));
            Assert.Same(MRU, R.FindByDescription("MRU"));
            Assert.Equal(1, R.GetIndexByClass(OpenList));
            // Registering through this registry also makes the class findable by name through the
            // VCL `GetClass` lookup.
            Assert.Equal(OpenList, Borland.Vcl.Units.Classes.GetClass("TcxOpenList"));
            R.Unregister(MRU);
            Assert.Equal(1, R.Count);
            Assert.Null(R.FindByClassName("TcxMRUItems"));
        }

        [Fact]
        public void C4_RegisteredClassListMostDerivedWins()
        {
            // Lookup returns the registration made for the most derived registered ancestor of the
            // class asked about.
            TcxRegisteredClassList L = new TcxRegisteredClassList();
            ClassReference A = TcxMRUItems.MRUItemsClass.Instance, B = TcxAutoWidthItem.AutoWidthItemClass.Instance;
            L.Register(TList.__n0e4d4525bb9617f3d90c531d.__nb235c1e93c71e7796b98d39c, A);
            L.Register(TcxOpenList.OpenListFactory.Instance, B);
            // The open list's own registration (B) beats the more general one (A); the object list
            // has only A as an ancestor match, and the MRU list matches neither.
            Assert.Same(B, L.FindClass(TcxOpenList.OpenListFactory.Instance));
            Assert.Same(A, L.FindClass(TcxObjectList.TcxObjectListClass.Instance));
            Assert.Null(L.FindClass(TcxMRUItems.MRUItemsClass.Instance));
            L.Unregister(TcxOpenList.OpenListFactory.Instance, B);
            // Once B is unregistered, the open list falls back to the general registration A.
            Assert.Same(A, L.FindClass(TcxOpenList.OpenListFactory.Instance));
        }

        [Fact]
        public void C5_ComponentNaming()
        {
            TcxComponent Form = new TcxComponent(null);
            TcxComponent Grid = new TcxComponent(Form);
            Grid.set_Name("cxGrid1");
            TcxFreeNotificator N = new TcxFreeNotificator(Form);
            // The generated name joins the base component's name with the new component's class
            // name, minus the "Tcx" prefix, plus a counter starting at 1.
            Assert.Equal("cxGrid1FreeNotificator1", cxClasses.Units.cxClasses.CreateUniqueName(Form, Grid, N, "Tcx", ""));
            N.set_Name("cxGrid1FreeNotificator1");
            TcxComponent Other = new TcxComponent(Form);
            // With a non-empty suffix given, the suffix replaces the class-derived part, which
            // gives "cxGrid1Component".
            Assert.Equal("cxGrid1Component", cxClasses.Units.cxClasses.CreateUniqueName(Form, Grid, Other, "Tcx", "Component"));
            // "cxGrid1" is already taken in the owner, so the counter moves up to 2.
            Assert.Equal("cxGrid2", cxClasses.Units.cxClasses.GetValidName(Other, "cxGrid", true));

            TcxComponent Col = new TcxComponent(Form);
            Col.set_Name("cxGrid1Col");
            TcxComponent Clash = new TcxComponent(Form);
            Clash.set_Name("cxGrid2Row");
            TcxComponent Row = new TcxComponent(Form);
            Row.set_Name("cxGrid1Row");
            Component[] Children = { Col, Row };
            cxClasses.Units.cxClasses.RenameComponents(Grid, Form, "cxGrid2", "cxGrid1", 2, (Caller, I) => Children[I]);
            Assert.Equal("cxGrid2Col", Col.get_Name());
            // A clashing name is refused by the owner and the child keeps its name.
            Assert.Equal("cxGrid1Row", Row.get_Name());
            // A name that is not a valid identifier is rejected with `EComponentError`.
            Assert.Throws<EComponentError>(() => Row.set_Name("1st"));
        }

        [Fact]
        public void C6_AutoWidthSharesWidthInProportion()
        {
            // Worked case: the widths 10, 20 and 30 total 60, so 100 pixels split as 100*10/60 ≈
            // 16.7 → 17, 33.3 → 33 and 50, and the shares still add up to exactly 100.
            TcxAutoWidthObject A = new TcxAutoWidthObject(3);
            foreach (int W in new[] { 10, 20, 30 }) A.AddItem().Width = W;
            A.AvailableWidth = 100;
            A.Calculate();
            Assert.Equal(new[] { 17, 33, 50 }, new[] { A[0].AutoWidth, A[1].AutoWidth, A[2].AutoWidth });
        }

        [Fact]
        public void C6_AutoWidthHonoursMinimumAndFixedWidths()
        {
            TcxAutoWidthObject A = new TcxAutoWidthObject(3);
            foreach (int W in new[] { 10, 20, 30 }) A.AddItem().Width = W;
            // Item 0 is held at its minimum of 20, and the remaining 80 is split 20:30 between the
            // other two, giving 32 and 48.
            A[0].MinWidth = 20;
            A.AvailableWidth = 100;
            A.Calculate();
            Assert.Equal(new[] { 20, 32, 48 }, new[] { A[0].AutoWidth, A[1].AutoWidth, A[2].AutoWidth });

            TcxAutoWidthObject F = new TcxAutoWidthObject(3);
            foreach (int W in new[] { 10, 10, 10 }) F.AddItem().Width = W;
            // A fixed item keeps its width of 10, and the other two absorb the rest, so the total
            // is still 30.
            F[1].Fixed = true;
            F.AvailableWidth = 30;
            F.Calculate();
            Assert.Equal(10, F[1].AutoWidth);
            Assert.Equal(30, F[0].AutoWidth + F[1].AutoWidth + F[2].AutoWidth);
            Assert.Equal(30, F.Width);
        }

        [Fact]
        public void C7_MRUItemsKeepsRecentFirstWithinMaxCount()
        {
            TcxMRUItems M = new TcxMRUItems();
            // With a limit of 2, adding a, b and c puts the newest first and drops the oldest,
            // "a".
            M.MaxCount = 2;
            TestMRUItem A = new("a"), B = new("b"), C = new("c"), B2 = new("b");
            M.Add(A); M.Add(B); M.Add(C);
            Assert.Equal(2, M.Count);
            Assert.Same(C, M[0]);
            Assert.Same(B, M[1]);
            // Adding an item equal to an existing one disposes the new instance and moves the
            // existing "b" to the front, ahead of "c".
            M.Add(B2);
            Assert.True(B2.Freed);
            Assert.Equal(0, M.IndexOf(new TestMRUItem("b")));
            Assert.Equal(1, M.IndexOf(new TestMRUItem("c")));
            Assert.Equal(-1, M.IndexOf(new TestMRUItem("a")));
            // Lowering `MaxCount` trims the list at once.
            M.MaxCount = 1;
            Assert.Equal(1, M.Count);
        }

        [Fact]
        public void C8_ComponentCollectionIdsOrderAndBatchedUpdate()
        {
            TestHost Host = new TestHost(null);
            TestCollection Items = Host.Items;
            TcxComponentCollectionItem I0 = Items.Add(), I1 = Items.Add(), I2 = Items.Add();
            // IDs are handed out in sequence, and deleting an item does not free its ID for reuse,
            // so the next item added gets 3.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { I0.ID, I1.ID, I2.ID });
            Items.Delete(1);
            TcxComponentCollectionItem I3 = Items.Add();
            Assert.Equal(3, I3.ID);
            Assert.Same(I3, Items.FindItemByID(3));
            Assert.Null(Items.FindItemByID(1));
            // `Updates` is reset so that only the batch below is counted; adding two items between
            // `BeginUpdate` and `EndUpdate` produces a single update.
            Items.Updates = 0;
            Items.BeginUpdate();
            Items.Add(); Items.Add();
            Items.EndUpdate();
            Assert.Equal(1, Items.Updates);
            TcxComponentCollectionItem First = Items.Insert(0);
            Assert.Equal(0, First.Index);
            // The count is 3 − 1 + 1 + 2 + 1 = 6.
            Assert.Equal(6, Items.Count);
            Items.Clear();
            Assert.Equal(0, Items.Count);
        }

        [Fact]
        public void C9_AlignmentDefaultsAssignedResetAndChanged()
        {
            TcxAlignment A = new TcxAlignment(null, true, TAlignment.taLeftJustify, TcxAlignmentVert.vaTop);
            int Changes = 0;
            // The handler counts change notifications so the test can see which property writes
            // raise them.
            A.OnChanged += S => Changes++;
            A.Vert = TcxAlignmentVert.vaCenter;
            Assert.Equal(1, Changes);
            Assert.True(A.stored_Vert());
            Assert.False(A.stored_Horz());
            // Writing the default value raises no change, but the property is then marked as
            // stored.
            A.Horz = TAlignment.taLeftJustify;
            Assert.Equal(1, Changes);
            Assert.True(A.stored_Horz());
            TcxAlignment B = new TcxAlignment(null, false, TAlignment.taRightJustify, TcxAlignmentVert.vaBottom);
            B.Assign(A);
            Assert.Equal(TcxAlignmentVert.vaCenter, B.Vert);
            Assert.Equal(TAlignment.taLeftJustify, B.Horz);
            // `Reset` raises one change and clears both stored flags.
            A.Reset();
            Assert.Equal(2, Changes);
            Assert.False(A.stored_Horz() || A.stored_Vert());
            // Assigning from an unrelated persistent type throws `EConvertError`.
            Assert.Throws<EConvertError>(() => A.Assign(new TcxComponentCollection(TestItemClass.Meta)));
        }

        [Fact]
        public void C10_FreeNotificatorReportsDestroyedSenders()
        {
            TcxFreeNotificator N = new TcxFreeNotificator(null);
            System.Collections.Generic.List<Component> Freed = new();
            N.OnFreeNotification += C => Freed.Add(C);
            TcxComponent C1 = new TcxComponent(null), C2 = new TcxComponent(null);
            N.AddSender(C1);
            N.AddSender(C2);
            C1.Free();
            // Only senders still registered are reported; C2 was removed before being freed, so
            // the list keeps its single entry.
            Assert.Equal(new Component[] { C1 }, Freed);
            N.RemoveSender(C2);
            C2.Free();
            Assert.Single(Freed);
        }

        [Fact]
        public void C11_OpenWebPageHandsAddressToOpener()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            string Out = Path.Combine(Dir, "out.txt"), Script = Path.Combine(Dir, "open.sh");
            File.WriteAllText(Script, "#!/bin/sh\necho \"$1\" > '" + Out + "'\n");
            File.SetUnixFileMode(Script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // The previous value is saved and put back in `finally`, because the environment
            // variable is shared by the whole process.
            string Old = Environment.GetEnvironmentVariable("LIBRARY_OPENER");
            try
            {
                Environment.SetEnvironmentVariable("LIBRARY_OPENER", Script);
                cxClasses.Units.cxClasses.OpenWebPage("http://localhost/page");
                // Polls for up to 100 × 50 ms, because the opener runs as a separate process and
                // may not have written its output yet when the call returns.
                for (int I = 0; I < 100 && !File.Exists(Out); I++) Thread.Sleep(50);
                Assert.Equal("http://localhost/page", File.ReadAllText(Out).Trim());
                // When the opener path does not exist, the call produces no output file and does
                // not throw.
                Environment.SetEnvironmentVariable("LIBRARY_OPENER", Path.Combine(Dir, "missing"));
                File.Delete(Out);
                cxClasses.Units.cxClasses.OpenWebPage("http://localhost/other");
                Assert.False(File.Exists(Out));
            }
            finally
            {
                Environment.SetEnvironmentVariable("LIBRARY_OPENER", Old);
                Directory.Delete(Dir, true);
            }
        }

        [Fact]
        public void StringListSortsInPlaceAndHonoursCase()
        {
            TcxRegisteredClasses R = new TcxRegisteredClasses();
            string[] Names = { "delta", "Alpha", "charlie", "Bravo", "echo" };
            ClassReference[] Metas = { TcxMRUItems.MRUItemsClass.Instance, TcxOpenList.OpenListFactory.Instance,
                TcxAutoWidthItem.AutoWidthItemClass.Instance, TcxObjectList.TcxObjectListClass.Instance, TcxAlignment.AlignmentFactory.Instance };
            for (int I = 0; I < Names.Length; I++) R.Register(Metas[I], Names[I]);
            // Sorting moves each class together with its description, and the order ignores case:
            // "Alpha", "Bravo", "charlie"…
            R.Sorted = true;
            for (int I = 0; I < Names.Length; I++)
                Assert.Equal(Names[I], R.GetDescriptionByClass(Metas[I]));
            Assert.Equal(new[] { "Alpha", "Bravo", "charlie", "delta", "echo" }, new[] { R[0], R[1], R[2], R[3], R[4] });

            TStringList L = new TStringList();
            L.Add("abc");
            // `TStringList` compares without case by default, and setting `CaseSensitive` turns
            // that off.
            Assert.Equal(0, L.IndexOf("ABC"));
            L.CaseSensitive = true;
            Assert.Equal(-1, L.IndexOf("ABC"));
        }

        [Fact]
        public void OwnerFreesOwnedComponentsAndNotifies()
        {
            TcxComponent Owner = new TcxComponent(null);
            TcxFreeNotificator N = new TcxFreeNotificator(Owner);
            TcxComponent Child = new TcxComponent(Owner);
            TcxObjectLink L = cxClasses.Units.cxClasses.cxAddObjectLink(Child);
            Child.set_Name("Child");
            // Component names are looked up without regard to case, so "CHILD" finds "Child", and
            // a second "child" under the same owner is refused.
            Assert.Same(Child, Owner.FindComponent("CHILD"));
            Assert.Throws<EComponentError>(() => new TcxComponent(Owner).set_Name("child"));
            // Freeing the owner also frees every component it owns, which clears the child's link
            // and detaches the notificator from the owner.
            Owner.Free();
            Assert.Null(L.Ref);
            Assert.Null(Borland.Vcl.TComponentHelper.get_Owner(N));
            cxClasses.Units.cxClasses.cxRemoveObjectLink(L);
        }

        [Fact]
        public void ObjectListFreesItsItems()
        {
            TcxObjectList L = new TcxObjectList();
            TestMRUItem A = new("a");
            L.Add(A);
            TcxOpenList O = new TcxOpenList();
            // Writing past the end grows the open list to index + 1 items and fills the gap with
            // nulls.
            O[3] = A;
            Assert.Equal(4, O.Count);
            Assert.Null(O[0]);
            // Freeing the object list disposes each item it holds.
            L.Free();
            Assert.True(A.Freed);
        }
    }
}
