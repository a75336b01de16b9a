using System;

namespace Brilabex.Admin.Biz.Entity.Common
{
	/// <summary>
	/// A candidate's answer about a language (PlaceInList 0-2), or, with DirectSupervisorSid set,
	/// about the direct supervisor.
	/// </summary>
	[Serializable]
	public class LanguageRelatedCriteriaEntity
	{
		/// <summary>
		/// Starts at 0, the first place in the list.
		/// </summary>
		private int placeInList = 0;
		private string language = "";
		/// <summary>
		/// WriteReport and MakePresentation are strings, not flags or numbers.
		/// </summary>
		private string writeReport = "";
		private string makePresentation = "";
		/// <summary>
		/// 0 until set, which marks a language answer rather than one about the supervisor.
		/// </summary>
		private int directSupervisorSid = 0;
		private string directSupervisor = "";

		public LanguageRelatedCriteriaEntity()
		{
		}

		public int PlaceInList
		{
			get { return placeInList; }
			set { placeInList = value; }
		}

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

		public string WriteReport
		{
			get { return writeReport; }
			set { writeReport = value; }
		}

		public string MakePresentation
		{
			get { return makePresentation; }
			set { makePresentation = value; }
		}

		public int DirectSupervisorSid
		{
			get { return directSupervisorSid; }
			set { directSupervisorSid = value; }
		}

		public string DirectSupervisor
		{
			get { return directSupervisor; }
			set { directSupervisor = value; }
		}
	}
}
