namespace cxGraphics
{
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Types;
  
  
  /// <summary>
  /// Marker type with no members; it exists only as a distinct TUniqueTypeModifier subclass.
  /// </summary>
  public class GraphicsUniqueType : TUniqueTypeModifier
  {
  }
}
