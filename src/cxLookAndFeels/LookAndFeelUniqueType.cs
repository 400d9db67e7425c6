/*
 * Declares LookAndFeelUniqueType, an empty TUniqueTypeModifier subclass with no members.
 */
namespace cxLookAndFeels
{
  using Borland.Delphi;
  using Borland.Vcl;
  
  
  public class LookAndFeelUniqueType : TUniqueTypeModifier
  {
  }
}
