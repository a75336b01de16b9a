using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The base of the entities the entity editors take.
	/// </summary>
	[Serializable]
	public class BaseBusinessObject
	{
		public BaseBusinessObject()
		{
		}
	}
}
