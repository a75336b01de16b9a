namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// A company record; the browse controls only declare a field of this type.
	/// </summary>
	public class Abstract_Company
	{
	}
}
