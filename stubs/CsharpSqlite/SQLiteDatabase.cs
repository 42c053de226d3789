// Stand-in for Community.CsharpSqlite's SQLiteDatabase wrapper: an in-memory database through
// Mono.Data.Sqlite (the system's libsqlite3), with the members src/ calls.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Community.CsharpSqlite
{
    public class SQLiteDatabase
    {
        SqliteConnection connection;

        /// <summary>The connection is opened on first use.</summary>
        SqliteCommand Command(string sql)
        {
            if (connection == null)
            {
                // Each SQLiteDatabase opens its own in-memory database, so the data lasts only as
                // long as this object and no other instance shares it; the library's
                // SQLiteDatabase opens the database file named to its constructor instead.
                connection = new SqliteConnection("Data Source=:memory:");
                connection.Open();
            }
            return new SqliteCommand(sql, connection);
        }

        public void ExecuteNonQuery(string sql)
        {
            using (var command = Command(sql)) command.ExecuteNonQuery();
        }

        public string ExecuteScalar(string sql)
        {
            using (var command = Command(sql))
            {
                object value = command.ExecuteScalar();
                return value == null || value is DBNull ? null : Convert.ToString(value);
            }
        }

        public SQLiteResultSet ExecuteReader(string sql)
        {
            var result = new SQLiteResultSet();
            using (var command = Command(sql))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i));
                    result.Rows.Add(row);
                }
            }
            return result;
        }
    }

    public class SQLiteResultSet
    {
        internal readonly List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();
        public int RowCount { get { return Rows.Count; } }
        public Dictionary<string, string> GetRow(int index) { return Rows[index]; }
    }

    /// <summary>The library's own result table (Silverlight has no System.Data).</summary>
    public class DataTable
    {
        public List<DataRow> Rows { get; } = new List<DataRow>();
        public List<DataColumn> Columns { get; } = new List<DataColumn>();
    }

    public class DataColumn
    {
        public string Name { get; set; }
        public Type DataType { get; set; }
        public int SqlType { get; set; }
    }

    public class DataRow
    {
        readonly object[] values;
        public DataRow(object[] values) { this.values = values; }
        public object GetValue(int index) { return values[index]; }
    }
}
