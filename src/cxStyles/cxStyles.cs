/*
 * Holds a plain pair of an integer index and a style in public fields, together with a metaclass
 * factory and Delphi object-model methods forwarded to TObjectHelper. The second namespace block
 * adds a type modifier with no members of its own.
 */
namespace cxStyles {

[Borland.Delphi.TUnitNameAttribute("cxStyles")]
public partial class TcxCustomStylesItem {
    /// <summary>
    /// Public and mutable; nothing here ties Index to Item's position in any collection or checks
    /// its range.
    /// </summary>
    public int Index;
    public TcxCustomStyle Item;
    /// <summary>
    /// Pairs a style with an index.
    /// </summary>
    public TcxCustomStylesItem(int AIndex, TcxCustomStyle AItem) {
        // Both values are stored as given, with no null check on the style and no range check on
        // the index.
        Index = AIndex;
        Item = AItem;
    }
    public void Free() {
        // Free and the instance members after it forward to TObjectHelper with this object, while
        // the static ones pass the factory instead.
        Borland.Delphi.TObjectHelper.Free(this);
    }
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public Borland.Delphi.ClassReference ClassType() {
        return Borland.Delphi.TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// Static class-level members take the factory as Self and forward it.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static string ClassName(CustomStylesItemFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassName(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static bool ClassNameIs(CustomStylesItemFactory Self, [System.Runtime.InteropServices.In] string Name) {
        return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public static Borland.Delphi.ClassReference ClassParent(CustomStylesItemFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static System.Type ClassInfo(CustomStylesItemFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static bool InheritsFrom(CustomStylesItemFactory Self, Borland.Delphi.ClassReference AClass) {
        return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static System.Reflection.MemberInfo MethodAddress(CustomStylesItemFactory Self, [System.Runtime.InteropServices.In] string AName) {
        return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static string MethodName(CustomStylesItemFactory Self, System.Reflection.MemberInfo ACode) {
        return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
        return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message) {
        Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    static TcxCustomStylesItem() {
        // Runs the cxStyles unit's class constructor before this class is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CustomStylesItemFactory : Borland.Delphi.ClassReference {
        /// <summary>
        /// Shared read-only factory instance whose type handle points at TcxCustomStylesItem;
        /// unlike the writer and preview factories, it declares no CreateInstance of its own.
        /// </summary>
        public static readonly CustomStylesItemFactory ItemInstance = new CustomStylesItemFactory();
        public CustomStylesItemFactory() {
            FInstanceTypeHandle = typeof(TcxCustomStylesItem).TypeHandle;
        }
    }
}
}
namespace cxStyles {

using Borland.Delphi;

/// <summary>
/// All behaviour comes from TUniqueTypeModifier; the parameterless constructor does nothing beyond
/// the base constructor.
/// </summary>
public class CxStyleTypeModifier : TUniqueTypeModifier {
    public CxStyleTypeModifier() {}
}
}
