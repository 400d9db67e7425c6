namespace cxGeometry.Units
{
	/// <summary>
	/// The cxGeometry unit: other units import its namespace; none of its routines is called.
	/// </summary>
	public sealed class cxGeometry
	{
	}
}
