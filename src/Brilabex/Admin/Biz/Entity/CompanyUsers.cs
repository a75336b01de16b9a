using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A company user; admins sign in to this site with it and keep it in the session.
	/// </summary>
	[Serializable]
	public class CompanyUsers
	{
		private int sid = 0;
		private string emailAddress = "";
		private string firstName = "";
		private string lastName = "";
		private bool isAdmin = false;
		private bool seniorAdmin = false;
		private int adminUserType = 0;

		public CompanyUsers()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string EmailAddress
		{
			get { return emailAddress; }
			set { emailAddress = value; }
		}

		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}

		public string LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}

		public bool IsAdmin
		{
			get { return isAdmin; }
			set { isAdmin = value; }
		}

		public bool SeniorAdmin
		{
			get { return seniorAdmin; }
			set { seniorAdmin = value; }
		}

		/// <summary>
		/// 0 = admin, 1 = senior admin, 2 = mass mail, 3 = mass mail status.
		/// </summary>
		public int AdminUserType
		{
			get { return adminUserType; }
			set { adminUserType = value; }
		}
	}
}
