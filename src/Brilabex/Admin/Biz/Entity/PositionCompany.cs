using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The organisation a posting sits in; the codes are those the summary pages spell out.
	/// </summary>
	[Serializable]
	public class PositionCompany
	{
		/// <summary>
		/// Null until set, not an empty list, so readers must check for null. ArrayList items are
		/// untyped and need a cast.
		/// </summary>
		private ArrayList provinceList = null;
		private ArrayList industryList = null;
		/// <summary>
		/// Each int is a code that the summary pages spell out. All are 0 until set.
		/// </summary>
		private int size = 0;
		private int environment = 0;
		private int stage = 0;
		private int style = 0;
		private int coverage = 0;
		private int typeOfIndustry = 0;
		private int marketSector = 0;
		private int numOfEmployees = 0;

		public PositionCompany()
		{
		}

		public ArrayList ProvinceList
		{
			get { return provinceList; }
			set { provinceList = value; }
		}

		public ArrayList IndustryList
		{
			get { return industryList; }
			set { industryList = value; }
		}

		public int Size
		{
			get { return size; }
			set { size = value; }
		}

		public int Environment
		{
			get { return environment; }
			set { environment = value; }
		}

		public int Stage
		{
			get { return stage; }
			set { stage = value; }
		}

		public int Style
		{
			get { return style; }
			set { style = value; }
		}

		public int Coverage
		{
			get { return coverage; }
			set { coverage = value; }
		}

		public int TypeOfIndustry
		{
			get { return typeOfIndustry; }
			set { typeOfIndustry = value; }
		}

		public int MarketSector
		{
			get { return marketSector; }
			set { marketSector = value; }
		}

		public int NumOfEmployees
		{
			get { return numOfEmployees; }
			set { numOfEmployees = value; }
		}
	}
}
