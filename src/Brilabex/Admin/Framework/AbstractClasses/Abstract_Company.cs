namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// A company record; the browse controls only declare it.
	/// </summary>
	public class Abstract_Company
	{
	}
}
