/*
 * Keeps one style per state in FStyles. Its metaclass singleton, made in a static constructor,
 * builds TcxContainerStyles from an owner and a style metaclass.
 */
using System;
using Borland.Delphi;

namespace cxContainer
{
    /// <summary>The stored part of TcxContainerStyles: one style per state, and its metaclass.</summary>
    public partial class TcxContainerStyles
    {
        internal TcxContainerStyle[] FStyles;

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ContainerStylesFactory : ClassReference
        {
            public static ContainerStylesFactory Instance;

            public ContainerStylesFactory()
            {
                FInstanceTypeHandle = typeof(TcxContainerStyles).TypeHandle;
            }

            static ContainerStylesFactory()
            {
                Instance = new ContainerStylesFactory();
            }

            /// <summary>
            /// Passes the owner and style metaclass unchanged to the constructor.
            /// </summary>
            public virtual object CreateInstance(MarshalByRefObject AOwner, TcxContainerStyle.TcxContainerStyleFactory AStyleClass)
            {
                return new TcxContainerStyles(AOwner, AStyleClass);
            }
        }
    }
}
