// Stand-in for Borland VCL for .NET's Classes unit: the interface list (IInterfaceList /
// TInterfaceList) that the controls keep their font listeners in, the component state items, and
// the root designer of a persistent seen through its interface.
using System.Collections.Generic;

namespace Borland.Vcl
{
    /// <summary>The items of TComponentState by ordinal: each flag is 1 shifted by its item.</summary>
    public enum TComponentStateItem
    {
        csLoading, csReading, csWriting, csDestroying, csDesigning, csAncestor, csUpdating, csFixups,
        csFreeNotification, csInline, csDesignInstance
    }

    public interface IInterfaceList
    {
        object Get(int Index);
        int GetCount();
        int Add(object Item);
        int Remove(object Item);
    }

    /// <summary>A list of interface references, each held once per Add; Remove takes the first.</summary>
    public class TInterfaceList : IInterfaceList
    {
        private readonly List<object> FItems = new List<object>();

        public object Get(int Index)
        {
            if (Index < 0 || Index >= FItems.Count) throw new EListError("Borland.Vcl.Consts:SListIndexError");
            return FItems[Index];
        }

        public int GetCount() { return FItems.Count; }

        public int Add(object Item) { FItems.Add(Item); return FItems.Count - 1; }

        public int Remove(object Item)
        {
            int I = FItems.FindIndex(X => ReferenceEquals(X, Item));
            if (I >= 0) FItems.RemoveAt(I);
            return I;
        }
    }

    public static class IPersistentHelper
    {
        public static IDesignerNotify GetRootDesigner(this IPersistent Self)
        {
            return TPersistentHelper.GetRootDesigner(Self as global::System.MarshalByRefObject);
        }
    }
}
