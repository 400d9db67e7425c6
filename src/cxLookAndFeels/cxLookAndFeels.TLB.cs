/*
 * Gives each of the two classes a nested metaclass. A single metaclass object is made once and
 * kept in the static Instance field. The static constructor that makes it also forces the
 * described class's own static constructor. CreateInstance builds a new object of the described
 * class: the notifier's metaclass passes AIsPrimary on, and the listener's takes no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxLookAndFeels {
    [Borland.Delphi.TUnitName("cxLookAndFeels")]
    public partial class TcxSystemPaletteChangedNotifier : IDisposable {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class NotifierClassRef : Borland.Delphi.ClassReference {
            public static NotifierClassRef Instance;
            public NotifierClassRef() : base() {
              FInstanceTypeHandle = typeof(TcxSystemPaletteChangedNotifier).TypeHandle;
            }
            static NotifierClassRef() {
              Instance = new TcxSystemPaletteChangedNotifier.NotifierClassRef();
              // This runs the notifier's static constructor as soon as its metaclass is first
              // touched, so the class is set up even before any instance exists.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxSystemPaletteChangedNotifier).TypeHandle);
            }
            /// <summary>
            /// The default of false is only a marker on the parameter, so C# callers still have to
            /// pass AIsPrimary.
            /// </summary>
            public virtual Object CreateInstance([DefaultParameterValue(false)] bool AIsPrimary) {
               return new TcxSystemPaletteChangedNotifier(AIsPrimary);
            }
        }
        #endregion
    } // TcxSystemPaletteChangedNotifier

    internal partial class TcxSystemPaletteChangedListener : IDisposable {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class ListenerClassRef : Borland.Delphi.ClassReference {
            public static ListenerClassRef Instance;
            public ListenerClassRef() : base() {
              FInstanceTypeHandle = typeof(TcxSystemPaletteChangedListener).TypeHandle;
            }
            static ListenerClassRef() {
              Instance = new TcxSystemPaletteChangedListener.ListenerClassRef();
              // This has the same effect as in the notifier's metaclass: touching this metaclass
              // sets up the listener class first.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxSystemPaletteChangedListener).TypeHandle);
            }
            /// <summary>
            /// Unlike the notifier's metaclass, this creates the listener with no arguments.
            /// </summary>
            public virtual Object CreateInstance() {
               return new TcxSystemPaletteChangedListener();
            }
        }
        #endregion
    } //  TcxSystemPaletteChangedListener
} // cxLookAndFeels
