// Stand-in for the Borland Delphi for .NET runtime's System unit (part used by
// cxLookAndFeelPainters): the exception object of the handler that is running.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>The exception being handled: a handler sets it on entry and clears it on leaving.</summary>
        public static global::System.Exception __n27183e02080b4dd4d85181a9;
    }
}
