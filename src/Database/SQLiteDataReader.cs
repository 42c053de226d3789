/*
 * Forward-only reader over a DataTable that is already filled. The constructor records the last
 * row index and maps each column name to its position. Read then advances a cursor, and the two
 * indexers fetch values from the current row. Read must return true before either indexer is used,
 * because the cursor starts at -1. Close and Dispose have empty bodies, so they release nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Community.CsharpSqlite;
using wifiProtSL.Misc;

namespace wifiProtSL.Database {
    public class SQLiteDataReader : IDisposable {
        private DataTable dt;
        /// <summary>
        /// maxRowsIndex stays -1 for a null or empty table, so Read then returns false at once. For
        /// example, 3 rows give maxRowsIndex 2, and Read returns true three times.
        /// </summary>
        private int maxRowsIndex = -1, curRowsIndex = -1;
        private Dictionary<string, int> columnIndexes = new Dictionary<string, int>(10);

        public SQLiteDataReader(DataTable dt, string commandText) {
            this.dt = dt;

            // Columns are mapped only when at least one row exists. With zero rows the map stays
            // empty and every name lookup returns null.
            if(this.dt != null && this.dt.Rows != null && this.dt.Rows.Count > 0 && this.dt.Columns != null) {
                this.maxRowsIndex = this.dt.Rows.Count - 1;
                int colsIndex = 0;
                foreach(DataColumn column in this.dt.Columns) {
                    // A repeated column name gets the key name + DataType + SqlType. For example,
                    // a second "id" column would only be found under that longer key; a third
                    // "id" of the same type gets its column position added to that key. Indexes
                    // follow column position either way.
                    if(!this.columnIndexes.ContainsKey(column.Name))
                        this.columnIndexes.Add(column.Name, colsIndex++);
                    else {
                        string newName = column.Name + column.DataType.ToString() + column.SqlType;
                        if(this.columnIndexes.ContainsKey(newName))
                            newName += colsIndex;
                        // Logged as an error, but the reader is still built and the renamed column
                        // stays readable.
                        Logger.Instance.LogMessage($"Duplicate column name {column.Name}, reading the result from query [{commandText}], renaming the column as {newName}.",
                                                   Logger.MessageType.Error);
                        this.columnIndexes.Add(newName, colsIndex++);
                    }
                }
            }
        }

        public void Close() {
            
        }

        public bool Read() {
            if(this.curRowsIndex < this.maxRowsIndex) {
                this.curRowsIndex++;
                return true;
            }
            return false;
        }

        public object this[int i] {
            get {
                // Valid only after Read has returned true. i is a column position, so duplicate
                // names do not affect it.
                return this.dt.Rows[curRowsIndex].GetValue(i);
            }
        }

        public object this[string name] {
            get {
                int colIndex = GetColumnIndex(name);
                // An unknown name returns null instead of throwing, which makes it look the same
                // as a stored null.
                if(colIndex >= 0)
                    return this.dt.Rows[this.curRowsIndex].GetValue(colIndex);
                else
                    return null;
            }
        }

        private int GetColumnIndex(string name) {
            if(this.columnIndexes.Keys.Contains(name))
                return this.columnIndexes[name];
            else
                return -1;
        }

        void IDisposable.Dispose() {
            
        }
    }
}
