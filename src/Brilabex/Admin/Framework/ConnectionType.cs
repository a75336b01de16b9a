namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// How a data control reaches the database: not yet set (NotSet or None), through a connection
	/// string, or through a SqlConnection object (SqlConnnectionObject or SqlConnection).
	/// </summary>
	public enum ConnectionType
	{
		NotSet,
		None,
		ConnectionString,
		SqlConnnectionObject,
		SqlConnection
	}
}
