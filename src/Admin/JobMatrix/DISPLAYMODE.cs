namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for DISPLAYMODE.
	/// </summary>
	public enum DISPLAYMODE
	{
		GOALS,
		RESPONSIBILITIES,
		WINNINGATTRIBUTES,
		/// <summary>
		/// RequestPageInfo starts its displayMode field at this value.
		/// </summary>
		UNKNOWN
	}
}
