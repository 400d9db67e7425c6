using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace cxContainer
{
    /// <summary>
    /// The container control: a TcxControl that owns and publishes one style per state. Its styles
    /// see it as their Container (ParentColor, ParentFont, the published style properties).
    /// </summary>
    [TUnitName("cxContainer")]
    public partial class TcxContainer : cxControls.TcxControl
    {
        private TcxContainerStyles FStyles;

        /// <summary>
        /// The container takes its parent's colour only when that is its default (as RestoreDefaults
        /// leaves it); otherwise its styles' colours show.
        /// </summary>
        public TcxContainer(Component AOwner) : base(AOwner)
        {
            FStyles = new TcxContainerStyles(this, GetStyleClass());
            ParentColor = DefaultParentColor();
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                object AStyles = FStyles;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref AStyles);
                FStyles = AStyles as TcxContainerStyles;
                base.Destroy();
            }
        }

        protected internal virtual TcxContainerStyle.TcxContainerStyleFactory GetStyleClass()
        {
            return TcxContainerStyle.TcxContainerStyleFactory.Instance;
        }

        /// <summary>True when the container by default takes its parent's colour.</summary>
        public virtual bool DefaultParentColor()
        {
            return false;
        }

        public virtual bool HasPopupWindow()
        {
            return false;
        }

        public virtual bool IsInplace()
        {
            return false;
        }

        /// <summary>
        /// Every property of the normal style is published; a state style publishes what its
        /// extended style properties allow.
        /// </summary>
        public virtual bool IsStylePropertyPublished(string APropertyName, bool AExtended)
        {
            return !AExtended || Style.IsExtendedStylePropertyPublished(APropertyName);
        }

        public TcxContainerStyle Style
        {
            get { return FStyles.Style; }
            set { FStyles.Style = value; }
        }

        public TcxContainerStyle StyleDisabled
        {
            get { return FStyles.StyleDisabled; }
            set { FStyles.StyleDisabled = value; }
        }

        public TcxContainerStyle StyleFocused
        {
            get { return FStyles.StyleFocused; }
            set { FStyles.StyleFocused = value; }
        }

        public TcxContainerStyle StyleHot
        {
            get { return FStyles.StyleHot; }
            set { FStyles.StyleHot = value; }
        }

        static TcxContainer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
        }
    }

    /// <summary>
    /// What a container or popup shows: the client rectangle left for its controls, and the
    /// painting, which descendants provide.
    /// </summary>
    [TUnitName("cxContainer")]
    public class TcxContainerViewInfo
    {
        public TRect ClientRect;

        public virtual void Paint(cxGraphics.TcxCanvas ACanvas)
        {
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ViewInfoClass : ClassReference
        {
            public static ViewInfoClass Instance;

            public ViewInfoClass()
            {
                FInstanceTypeHandle = typeof(TcxContainerViewInfo).TypeHandle;
            }

            static ViewInfoClass()
            {
                Instance = new ViewInfoClass();
            }

            public virtual object CreateInstance()
            {
                return new TcxContainerViewInfo();
            }
        }
    }
}
