namespace dxThemeConsts.Units
{
	/// <summary>
	/// The dxThemeConsts unit: other units import its namespace and force its class constructor;
	/// the painters write the theme part, state and property ids as numbers, so none of its
	/// constants is read.
	/// </summary>
	public sealed class dxThemeConsts
	{
	}
}
