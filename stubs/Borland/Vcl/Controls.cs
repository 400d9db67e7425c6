// Stand-in for Borland VCL for .NET's Controls unit: TControl as the class group of components.
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TControl : Component
    {
        public partial class __n4ca8c4fc9c8d6b046098b255 : ClassReference
        {
            public static __n4ca8c4fc9c8d6b046098b255 __nb235c1e93c71e7796b98d39c = new();
            public __n4ca8c4fc9c8d6b046098b255() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
        }
    }
}
