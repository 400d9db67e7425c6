/*
 * Metaclass factories for TcxCanvas and TcxRegion. Each static constructor first stores the single
 * Instance, then forces the class's own static constructor to run, so type initialisation is done
 * before any object is made through the factory. The CreateInstance overloads match the class
 * constructors one for one and only forward their arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace cxGraphics {
    [Borland.Delphi.TUnitName("cxGraphics")]
    public partial class TcxCanvas {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class CanvasClassRef : Borland.Delphi.ClassReference {
            /// <summary>
            /// Single shared factory, assigned in the static constructor below.
            /// </summary>
            public static CanvasClassRef Instance;
            public CanvasClassRef() : base() {
              FInstanceTypeHandle = typeof(TcxCanvas).TypeHandle;
            }
            static CanvasClassRef() {
              Instance = new TcxCanvas.CanvasClassRef();
              // Ensures TcxCanvas's static initialisation has run before the factory hands out
              // canvases.
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxCanvas).TypeHandle);
            }
            public virtual Object CreateInstance(TCanvas ACanvas) {
               // The canvas only wraps ACanvas; the caller still owns it.
               return new TcxCanvas(ACanvas);
            }
        }
        #endregion
    } // TcxCanvas

    [Borland.Delphi.TUnitName("cxGraphics")]
    public partial class TcxRegion : IDisposable {
        #region Metaclass
        [ComVisible(false),CLSCompliant(false)]
        public partial class RegionFactory : Borland.Delphi.ClassReference {
            public static RegionFactory Instance;
            public RegionFactory() : base() {
              FInstanceTypeHandle = typeof(TcxRegion).TypeHandle;
            }
            static RegionFactory() {
              // Assigned before the class constructor is forced, so Instance is already set if
              // that initialisation reads it.
              Instance = new TcxRegion.RegionFactory();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TcxRegion).TypeHandle);
            }
            public virtual Object CreateInstance([Borland.Vcl.THandle] IntPtr AHandle) {
               // The region takes over AHandle and deletes it when disposed.
               return new TcxRegion(AHandle);
            }
            public virtual Object CreateInstance([In] TRect ABounds) {
               return new TcxRegion(ABounds);
            }
            public virtual Object CreateInstance() {
               // Forwards to the (0, 0, 0, 0) constructor, so the result is an empty region.
               return new TcxRegion();
            }
            public virtual Object CreateInstance(int ALeft, int ATop, int ARight, int ABottom) {
               return new TcxRegion(ALeft,ATop,ARight,ABottom);
            }
        }
        #endregion
    } // TcxRegion
} // cxGraphics
