using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A category of master characters.
	/// </summary>
	[Serializable]
	public class CharacterCategory : BaseBizClass
	{
		public CharacterCategory()
		{
		}
	}
}
