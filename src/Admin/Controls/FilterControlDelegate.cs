namespace Admin.Controls
{
    ///<summary>
    /// Summary description for FilterDelegate.
    ///</summary>
	public delegate void FilterDelegate();

}
