/*
 * Defines the abstract base for a preview shown in the style-sheet editor: a subclass supplies the
 * control that displays the preview and applies a given style sheet to it, and may override the
 * default size. A nested metaclass factory builds preview instances by reflection and reports
 * which style-sheet class a preview is for. The remaining instance and static members forward
 * Delphi object-model calls to TObjectHelper, with class-level calls taking the factory as Self.
 */
namespace cxStyleSheetEditor {

[Borland.Delphi.TUnitNameAttribute("cxStyleSheetEditor")]
public abstract partial class TcxStyleSheetEditorPreview {
    /// <summary>
    /// Returns the control that hosts the preview; each subclass decides how it is built.
    /// </summary>
    public abstract Borland.Vcl.TWinControl Control();
    /// <summary>
    /// Shows the given sheet's styles in the preview control.
    /// </summary>
    public abstract void SetStyleSheet(cxStyles.TcxCustomStyleSheet AStyleSheet);
    /// <summary>
    /// The owner argument is accepted but not stored by this base.
    /// </summary>
    public TcxStyleSheetEditorPreview(System.ComponentModel.Component AOwner) {
    }
    /// <summary>
    /// Returns X = 350 and Y = 250 by default; the method is virtual, so a subclass can ask for
    /// another size.
    /// </summary>
    public virtual Borland.Vcl.TPoint GetSize() {
        Borland.Vcl.TPoint Result = default(Borland.Vcl.TPoint);
        Result.X = 350;
        Result.Y = 250;
        return Result;
    }

    public void Free() {
        // Free, ClassType, FieldAddress and Dispatch forward to TObjectHelper with this instance.
        Borland.Delphi.TObjectHelper.Free(this);
    }
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public Borland.Delphi.ClassReference ClassType() {
        return Borland.Delphi.TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// Class-level calls take the preview factory as Self.
    /// </summary>
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static string ClassName(StyleSheetEditorPreviewFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassName(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static bool ClassNameIs(StyleSheetEditorPreviewFactory Self, [System.Runtime.InteropServices.In] string Name) {
        return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public static Borland.Delphi.ClassReference ClassParent(StyleSheetEditorPreviewFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static System.Type ClassInfo(StyleSheetEditorPreviewFactory Self) {
        return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static bool InheritsFrom(StyleSheetEditorPreviewFactory Self, Borland.Delphi.ClassReference AClass) {
        return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static System.Reflection.MemberInfo MethodAddress(StyleSheetEditorPreviewFactory Self, [System.Runtime.InteropServices.In] string AName) {
        return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    [Borland.Delphi.TMethodAttribute(Borland.Delphi.TMemberCodeKind.ClassMethod)]
    public static string MethodName(StyleSheetEditorPreviewFactory Self, System.Reflection.MemberInfo ACode) {
        return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
        return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message) {
        Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// The preview metaclass: the style-sheet class a preview shows, and the virtual constructor
    /// that makes a preview of the described class.
    /// </summary>
    public class StyleSheetEditorPreviewFactory : Borland.Delphi.ClassReference {
        public static StyleSheetEditorPreviewFactory Instance = new StyleSheetEditorPreviewFactory();
        public StyleSheetEditorPreviewFactory() {
            FInstanceTypeHandle = typeof(TcxStyleSheetEditorPreview).TypeHandle;
        }
        /// <summary>
        /// Returns null at this level, so the base factory names no style-sheet class; it is
        /// virtual so derived factories can return their own.
        /// </summary>
        public virtual cxStyles.TcxCustomStyleSheet.StyleSheetClass GetStyleSheetClass() {
            return null;
        }
        /// <summary>
        /// Calls, through reflection on InstanceType(), a constructor taking one Component; this
        /// works only for a concrete type with such a constructor, so for the abstract base itself
        /// Activator.CreateInstance throws.
        /// </summary>
        public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
            return System.Activator.CreateInstance(InstanceType(), AOwner);
        }
    }
    static TcxStyleSheetEditorPreview() {
        // Runs the cxStyleSheetEditor unit's class constructor before this class is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxStyleSheetEditor.Units.cxStyleSheetEditor).TypeHandle);
    }
}
}
