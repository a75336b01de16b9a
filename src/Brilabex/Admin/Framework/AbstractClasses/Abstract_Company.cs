namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// The base of the company objects the browse controls keep.
	/// </summary>
	public abstract class Abstract_Company
	{
	}
}
