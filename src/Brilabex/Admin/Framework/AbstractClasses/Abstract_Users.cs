namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// A site user record; the user browse control only declares it.
	/// </summary>
	public class Abstract_Users
	{
	}
}
