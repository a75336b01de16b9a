namespace BrilaBex.DBUtils
{
	/// <summary>
	/// The root words of a text, as SciRec.DBUtils.GRWCIndexingDBUtil gives them.
	/// </summary>
	public class GRWCIndexingDBUtil : SciRec.DBUtils.GRWCIndexingDBUtil
	{
	}
}
