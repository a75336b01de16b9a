/*
 * Renders one candidate's professional experience entry as HTML in the proExperience cell and
 * binds its responsibilities, achievements and winning attributes to three repeaters. The host
 * sets objCandidateProExp and BackGroundColorStyle before Load; with no entry Page_Load does
 * nothing. Each text value passes through Encode before it is added. The lines go in a fixed
 * order: dates, parent company, hiring department and its location, position, direct supervisor,
 * then the first-line reports.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
using SciRec.CommonClasses;
using SciRec.CommonClasses.SciRecCommonSession;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for ProExperience.
	/// </summary>
	public class ProExperience : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlTableCell proExperience;
		protected System.Web.UI.HtmlControls.HtmlTableCell totalNumbers;
		protected System.Web.UI.HtmlControls.HtmlTable proExpTable;
		protected System.Web.UI.WebControls.Repeater rptProExpResponsibilites;
		protected System.Web.UI.WebControls.Repeater rptProExpAchievements;
		protected System.Web.UI.WebControls.Repeater rptProExpWinningAttributes ;

		public Brilabex.Admin.Biz.Entity.CandidateProExperience objCandidateProExp=null;
		/// <summary>
		/// A value of 1 shades the table grey; any other value keeps the markup's color.
		/// </summary>
		public int BackGroundColorStyle=0;

		

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Populate the table cell
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (objCandidateProExp != null ) 
			{
				//Serch Result Matching needed style in a table
				
				if ( BackGroundColorStyle == 1 )
				{
					proExpTable.BgColor="#EEEEEE";
				}
			
				
				//Binding start
				ArrayList arrResponsibilities = null; 
				ArrayList arrAchievements = null;
				ArrayList arrWinningAttributes = null;
					//dates
				if( objCandidateProExp.toMonth.Equals("01") && objCandidateProExp.toYear.Equals("0001")  )
				{					
					// A to date of month 01 and year 0001 is read as no end date, e.g. a from date
					// of 03/2005 gives "03/2005 to present".
					proExperience.InnerHtml+=Encode(objCandidateProExp.fromMonth)+"/"+Encode(objCandidateProExp.fromYear)+" to present<BR>";
				}
				else
				{
					// Otherwise both dates are shown, e.g. "03/2005 to 11/2009".
					proExperience.InnerHtml+=Encode(objCandidateProExp.fromMonth)+"/"+Encode(objCandidateProExp.fromYear)+
						" to "+Encode(objCandidateProExp.toMonth)+"/"+Encode(objCandidateProExp.toYear)+"<BR>";
				}
				//parent and heiring dept nems
				
				if (objCandidateProExp.parentCompanyName.Length > 0) 
				{
					//parentCompanyName
					proExperience.InnerHtml += Encode(objCandidateProExp.parentCompanyName)+"<BR>";
					// Empty parts still keep their separators, so a missing province gives e.g.
					// "Lyon, , France".
					proExperience.InnerHtml += Encode(objCandidateProExp.parentCompanyCity)+", "+Encode(objCandidateProExp.parentCompanyProvince)+", "+Encode(objCandidateProExp.parentCompanyCountry)+"<BR>"; 
				} 
				else 
				{
					// Two blank lines stand in for the parent company, so the block has the same
					// number of lines with or without one.
					proExperience.InnerHtml += "&nbsp;<BR>";
					proExperience.InnerHtml += "&nbsp;<BR>";
				}

				//this is always there

				proExperience.InnerHtml += Encode(objCandidateProExp.hiringDeptName)+"<BR>";
				
				//heiring company city province country
				proExperience.InnerHtml+=GetHiringCompanyInfo();
			
				//position
				proExperience.InnerHtml += "<B>"+Encode(objCandidateProExp.positionName)+"</B><BR>";
				
				//direct supervisor
				proExperience.InnerHtml += Encode(objCandidateProExp.directSupervisor)+"<BR>";
				
				//first line supervisor 
				if(string.Empty != objCandidateProExp.firstLineReports)
				{
					// Each report line is added only when it is not equal to string.Empty; a null
					// value passes this test and Encode turns it into an empty line.
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReports)+"<BR>";
				}					
				if( string.Empty != objCandidateProExp.firstLineReport2 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport2)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport3 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport3)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport4 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport4)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport5 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport5)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport6 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport6)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport7 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport7)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport8 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport8)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport9 ) 
				{
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport9)+"<BR>";
				}
					
				if( string.Empty != objCandidateProExp.firstLineReport10 ) 
				{
					// The tenth report is the last line, so it gets no trailing line break.
					proExperience.InnerHtml+=Encode(objCandidateProExp.firstLineReport10);
				}

				if( string.Empty != objCandidateProExp.totalNumberOfReports ) 
				{
					// The total replaces the cell's content rather than appending to it.
					totalNumbers.InnerHtml=Encode(objCandidateProExp.totalNumberOfReports);
				}

				//Binding Responsibilities
				arrResponsibilities = objCandidateProExp.responsibilities; 
				arrAchievements = objCandidateProExp.achievements; 
				arrWinningAttributes =objCandidateProExp.winningAttributes ; 

				if(arrResponsibilities !=null)
				{
					if(arrResponsibilities.Count > 0)
					{
						// Each repeater is bound only to a non-empty list; otherwise it stays
						// unbound and shows no items.
						rptProExpResponsibilites.DataSource = arrResponsibilities;
						rptProExpResponsibilites.DataBind();
					}	
				}	

				//Binding Achievement
				if(arrAchievements !=null)
				{
					if(arrAchievements.Count>0)
					{
						rptProExpAchievements.DataSource = arrAchievements;
						rptProExpAchievements.DataBind();
					}	
				}	

				//Bind winning attribute
				if(arrWinningAttributes !=null)
				{
					if(arrWinningAttributes.Count > 0)
					{
						rptProExpWinningAttributes.DataSource = arrWinningAttributes;
						rptProExpWinningAttributes.DataBind();
					}	
				}			
			}
		}

		/// <summary>
		/// Joins the non-empty city, province and country with ", " and ends with a paragraph tag.
		/// For city Lyon, an empty province and country France, the city is added and a separator
		/// follows because the country is non-empty. The province is then skipped and the country
		/// added, giving "Lyon, France&lt;p&gt;".
		/// </summary>
		private string GetHiringCompanyInfo()
		{
			StringBuilder sb = new StringBuilder();
			if (objCandidateProExp.hiringDeptCity.Length > 0)
			{
				sb.Append(Encode(objCandidateProExp.hiringDeptCity));
				// A separator is added only when a later part will follow, so the string never
				// ends in a comma.
				if (objCandidateProExp.hiringDeptProvince.Length > 0 || objCandidateProExp.hiringDeptCounrty.Length > 0) sb.Append(", ");
			}
			if (objCandidateProExp.hiringDeptProvince.Length > 0)
			{
				sb.Append(Encode(objCandidateProExp.hiringDeptProvince));
				if (objCandidateProExp.hiringDeptCounrty.Length > 0) sb.Append(", ");
			}
			if (objCandidateProExp.hiringDeptCounrty.Length > 0)
			{
				sb.Append(Encode(objCandidateProExp.hiringDeptCounrty));
			}
			sb.Append("<p>");

			return sb.ToString();
		}

		private static string Encode(object value)
		{
			// Convert.ToString turns null into an empty string, and HtmlEncode escapes characters
			// such as < and &, so candidate text is shown as text and not read as markup.
			return HttpUtility.HtmlEncode(Convert.ToString(value));
		}

	}
}
