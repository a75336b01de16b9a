using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of JobPostingStatus, bindable by Name and ID.
	/// </summary>
	[Serializable]
	public class JobPostingStatuses : ArrayList
	{
	}
}
