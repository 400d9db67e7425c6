/*
 * Palette-change notifier for the painters unit. When the base notifier reports a change,
 * DoChanged resets the cached radio-button image list, but only if that list exists. Its factory
 * registers the parent notifier factory as its class parent and creates instances with the
 * AIsPrimary flag passed through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
namespace cxLookAndFeelPainters {
    internal partial class TSystemPaletteChangedNotifier : cxLookAndFeels.TcxSystemPaletteChangedNotifier {
        [ComVisible(false),CLSCompliant(false)]
        public partial class SystemPaletteChangedNotifierPainterFactory : cxLookAndFeels.TcxSystemPaletteChangedNotifier.NotifierClassRef {
            /// <summary>The metaclass singleton; every reader uses this one name.</summary>
            public static new SystemPaletteChangedNotifierPainterFactory Instance;
            public SystemPaletteChangedNotifierPainterFactory() : base() {
              FInstanceTypeHandle = typeof(TSystemPaletteChangedNotifier).TypeHandle;
              // Links this metaclass to the parent's factory Instance, so the factory chain
              // mirrors the class hierarchy.
              FClassParent = cxLookAndFeels.TcxSystemPaletteChangedNotifier.NotifierClassRef.Instance;
            }
            static SystemPaletteChangedNotifierPainterFactory() {
              Instance = new TSystemPaletteChangedNotifier.SystemPaletteChangedNotifierPainterFactory();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSystemPaletteChangedNotifier).TypeHandle);
            }
            /// <summary>
            /// AIsPrimary defaults to false and goes straight to the base notifier constructor.
            /// </summary>
            public override Object CreateInstance([DefaultParameterValue(false)] bool AIsPrimary) {
               return new TSystemPaletteChangedNotifier(AIsPrimary);
            }
        }
    } //  TSystemPaletteChangedNotifier
} // cxLookAndFeelPainters

namespace cxLookAndFeelPainters
{
	internal partial class TSystemPaletteChangedNotifier : cxLookAndFeels.TcxSystemPaletteChangedNotifier
	{
		protected internal override void DoChanged()
		{
			// The image list may not have been created yet; when it is null there is nothing
			// cached to reset.
			if (Units.cxLookAndFeelPainters.FRadioButtonImageList != null)
			{
				Units.cxLookAndFeelPainters.FRadioButtonImageList.Reset();
			}
		}
		static TSystemPaletteChangedNotifier()
		{
			// Forces the painters unit's static initialisation before this type is first used, so
			// the unit's fields exist when DoChanged reads them.
			RuntimeHelpers.RunClassConstructor(typeof(Units.cxLookAndFeelPainters).TypeHandle);
		}
		public TSystemPaletteChangedNotifier([DefaultParameterValue(false)] bool AIsPrimary) : base(AIsPrimary)
		{
		}
	} //type
} //namespace
