using System.Web;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Framework;
using BrilaBex.CommonClasses;
using BrilaBex.DBUtils;

namespace Admin.Common
{
	/// <summary>
	/// Summary description for CommonFunctions.
	/// </summary>
	public class CommonFunctions
	{
        #region constants



        #endregion

        #region variables



        #endregion

        #region properties



        #endregion

        #region events



        #endregion

        #region Class Methods

        /// <summary>
        /// Returns the company user that the login page stored under "AdminUser", or null when the
        /// session holds none. The cast throws if another type is stored under that key.
        /// </summary>
        public CompanyUsers GetAdminUser()
        {
            object obj = Utility.GetCompanyItem("AdminUser", HttpContext.Current.Session);

            if (null == obj)
                return null;
            else
                return (CompanyUsers)obj;
        }

        #endregion
    }

    /// <summary>
    /// Holds the four parts of a phone number. Country code and number are fixed after
    /// construction, while area code and extension can still change.
    /// </summary>
    public class Telephone
    {



        #region variables

        string countryCode;
        string areaCode;
        string phoneNumber;
        string phoneExt;

        #endregion

        #region properties

        public string CountryCode
        {
            get { return countryCode; }
        }

        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
        }

        public string PhoneExt
        {
            get {return phoneExt; }
            set { phoneExt = value; }
        }

        #endregion

        #region constructor

        public Telephone(string countryCode, string areaCode, string phoneNumber, 
            string phoneExt)
        {
            this.countryCode = countryCode;
            this.areaCode = areaCode;
            this.phoneNumber = phoneNumber;
            this.phoneExt = phoneExt;
        }

        /// <summary>
        /// Leaves area code and extension empty, so ToString leaves them out.
        /// </summary>
        public Telephone(string countryCode, string phoneNumber)
        {
            this.countryCode = countryCode;
            this.areaCode = "";
            this.phoneNumber = phoneNumber;
            this.phoneExt = "";
        }

        #endregion

        /// <summary>
        /// Example: ("44", "20", "1234567", "12") gives "44-20-1234567(12)". With empty area code
        /// and extension it gives "44-1234567".
        /// </summary>
        public override string ToString( )
		{
            string str = countryCode;

            if ( null != areaCode  &&  areaCode.Length > 0 )
            {
				str += "-" + areaCode;
            }
			
			str += "-" + phoneNumber;

            if ( null != phoneExt  &&  phoneExt.Length > 0 )
            {
                str += "(" + phoneExt + ")";
            }
        
			return str;
		}

    }

}
