namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// Constants shared by the pages.
	/// </summary>
	public class GlobalDefinedConstants
	{
		public const int ZERO = 0;

		private GlobalDefinedConstants()
		{
		}
	}
}
