/*
 * Sets up the shared look-and-feel state: tables that link painters, styles and kinds by position,
 * a single root TcxLookAndFeel, and a reference-counted listener for system palette changes. The
 * static constructor fills the tables, runs the class constructors of the units it relies on,
 * registers Finalization, and creates the root last. SetControlLookAndFeel walks a window control
 * tree and points every look-and-feel container at one master.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using cxControls;
using cxGraphics;
using cxLookAndFeelPainters;
using cxLookAndFeels;
using dxThemeManager;
using dxThemeConsts;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxLookAndFeels
{
    namespace Units
    {
        public sealed partial class cxLookAndFeels
        {
            public const TcxLookAndFeelKind cxDefaultLookAndFeelKind = TcxLookAndFeelKind.lfUltraFlat;
            public const bool cxDefaultLookAndFeelNativeStyle = false;
            /// <summary>
            /// Entry i here matches entry i of LookAndFeelPainterMap: 0 is flat, 1 is standard, 2
            /// is ultra flat and 3 is Office 11.
            /// </summary>
            internal static cxLookAndFeelPainters.TcxLookAndFeelStyle[] LookAndFeelStyleMap;
            /// <summary>
            /// This map has five entries, not four, and lfStandard appears twice, at positions 1
            /// and 3.
            /// </summary>
            internal static TcxLookAndFeelKind[] LookAndFeelKindMap;
            internal static int FLookAndFeelControllerCount;
            internal static TcxSystemPaletteChangedListener FSystemPaletteChangedListener;
            /// <summary>
            /// Counts the holders of FSystemPaletteChangedListener; the listener exists only while
            /// this count is above zero.
            /// </summary>
            internal static int FSystemPaletteChangedListenerRefCount;
            internal static TcxLookAndFeel FRootLookAndFeel;
            internal static TcxCustomLookAndFeelPainter.PainterClass[] LookAndFeelPainterMap;
            static cxLookAndFeels() {
                RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeels).TypeHandle);
                // The painter, style and kind maps are filled before the dependent units are
                // initialised and before the root look and feel is created.
                LookAndFeelPainterMap = new TcxCustomLookAndFeelPainter.PainterClass[] { TcxFlatLookAndFeelPainter.FlatPainterClass.Instance, TcxStandardLookAndFeelPainter.StandardPainterClassInfo.Instance, TcxUltraFlatLookAndFeelPainter.PainterDescriptor.Instance, TcxOffice11LookAndFeelPainter.Office11PainterFactory.Instance };
                LookAndFeelStyleMap = new cxLookAndFeelPainters.TcxLookAndFeelStyle[] { cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsFlat, cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsStandard, cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsUltraFlat, cxLookAndFeelPainters.TcxLookAndFeelStyle.lfsOffice11 };
                LookAndFeelKindMap = new TcxLookAndFeelKind[] { TcxLookAndFeelKind.lfFlat, TcxLookAndFeelKind.lfStandard, TcxLookAndFeelKind.lfUltraFlat, TcxLookAndFeelKind.lfStandard, TcxLookAndFeelKind.lfOffice11 };
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(dxThemeConsts.Units.dxThemeConsts).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(dxThemeManager.Units.dxThemeManager).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(dxOffice11.Units.dxOffice11).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(cxLookAndFeelPainters.Units.cxLookAndFeelPainters).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
                // Passes Finalization, wrapped in a _FinalizeHandler, to a System unit routine so
                // that the root look and feel can be freed later.
                Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
                // The root is created last, after every unit it uses has run its class
                // constructor.
                InitializeRootLookAndFeel();
            }
            
            public static void SetControlLookAndFeel(TWinControl AControl, TcxLookAndFeel AMasterLookAndFeel) {
                int I = 0;
                // The child count is read once, before any recursion starts.
                int LastIndex = AControl.ControlCount - 1;
                object LookAndFeelContainer;
                // The control's own container, if it has one, gets the master before any of its
                // children.
                if (SysUtils.Supports(AControl, typeof(IcxLookAndFeelContainer).TypeHandle, out LookAndFeelContainer)) {
                    (LookAndFeelContainer as IcxLookAndFeelContainer).GetLookAndFeel().MasterLookAndFeel = AMasterLookAndFeel;
                }
                for (I = 0; I <= LastIndex; I++) {
                    // Only windowed children are visited, because only they can hold further
                    // children; other controls are skipped without a check.
                    if (AControl.get_Controls(I) is TWinControl) {
                        SetControlLookAndFeel((AControl.get_Controls(I) as TWinControl), AMasterLookAndFeel);
                    }
                }
            }
            
            internal static void AddRefSystemPaletteChangedListener() {
                // The first caller creates the listener. With two AddRef calls, only the first
                // creates it, and the count ends at 2.
                if (FSystemPaletteChangedListenerRefCount == 0) {
                    FSystemPaletteChangedListener = new TcxSystemPaletteChangedListener();
                }
                FSystemPaletteChangedListenerRefCount = FSystemPaletteChangedListenerRefCount + 1;
            }
            
            internal static void ReleaseRefSystemPaletteChangedListener() {
                FSystemPaletteChangedListenerRefCount = FSystemPaletteChangedListenerRefCount - 1;
                // Only the release that brings the count back to zero frees the listener; going
                // from 2 to 1 leaves it in place.
                if (FSystemPaletteChangedListenerRefCount == 0) {
                    object TempObj = FSystemPaletteChangedListener;
                    SysUtils.FreeAndNil(ref TempObj);
                    // FreeAndNil leaves TempObj null, so the field becomes null here and the next
                    // AddRef builds a new listener.
                    FSystemPaletteChangedListener = (TempObj as TcxSystemPaletteChangedListener);
                }
            }
            
            public static TcxLookAndFeel RootLookAndFeel() {
                // Returns null once Finalization has run.
                TcxLookAndFeel Result = FRootLookAndFeel;
                return Result;
            }
            
            public static void Finalization() {
                object TempObj = FRootLookAndFeel;
                SysUtils.FreeAndNil(ref TempObj);
                // The root is freed and the field is set to null, so later calls to
                // RootLookAndFeel get null.
                FRootLookAndFeel = (TempObj as TcxLookAndFeel);
            }
            
            public static void InitializeRootLookAndFeel() {
                Classes.GroupDescendentsWith(TcxLookAndFeelController.ControllerMetaclass.Instance, TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c);
                // The root has no owner, which is why its lifetime depends on Finalization;
                // FIsRootLookAndFeel marks it apart from other instances.
                FRootLookAndFeel = new TcxLookAndFeel(null);
                FRootLookAndFeel.FIsRootLookAndFeel = true;
            }
        }
    }
}
