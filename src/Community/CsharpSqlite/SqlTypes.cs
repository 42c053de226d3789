/*
 * Integer type codes for result columns. TEXT has two names that share the code 3, so a test
 * against either constant matches the same columns.
 */
namespace Community.CsharpSqlite
{
	/// ****************************************************************
	/// SqlTypes values for the DataColumn
	/// ****************************************************************
	public class SqlTypes
	{
		/// Database.Columntype deprecated from ADO.Net
		public const int SQLITE_INTEGER = 1;
		public const int SQLITE_FLOAT = 2;
		public const int SQLITE_BLOB = 4;
		public const int SQLITE_NULL = 5;
		public const int SQLITE_TEXT = 3;
		/// <summary>
		/// Same value as SQLITE_TEXT on purpose of this listing: both names compare equal.
		/// </summary>
		public const int SQLITE3_TEXT = 3;
	}
}
