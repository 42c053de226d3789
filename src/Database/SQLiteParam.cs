/*
 * Parameter, transaction and collection types shaped like their ADO.NET counterparts.
 * SQLiteParameter records the runtime type of its value. For a string, it stores the value already
 * passed through Utils.DoubleQuoteForSql, so Value holds the escaped text rather than the
 * original. SQLiteTransaction's methods have empty bodies, so Commit and Rollback change nothing.
 * SQLiteParameterCollection forwards every IList member to an inner List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using wifiProtSL.Misc;

namespace wifiProtSL.Database {
    public class SQLiteParameter {
        private string name;
        private object value;
        private Type type;

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public object Value {
            get { return value; }
            set { this.value = value; }
        }

        public Type Type {
            get { return type; }
            set { type = value; }
        }

        public SQLiteParameter(string parameterName, object value) {
            this.name = parameterName;
            this.value = value;

            // A null value leaves type null as well, since there is nothing to call GetType on.
            if (value != null) {
                this.type = this.value.GetType();

                //We want to make sure strings are properly escaped
                if (this.type == typeof(string)) {
                    // Escaping happens only here, at construction. Assigning Value later through
                    // the setter skips it and leaves Type as it was.
                    this.value = Utils.DoubleQuoteForSql((string)this.value);
                }
            }
        }
    }

    public sealed class SQLiteTransaction : IDisposable {
        public void Commit() {
        }
        void IDisposable.Dispose() {
        }
        public void Rollback() {
        }
    }

    public class SQLiteParameterCollection : IList<SQLiteParameter> {
        /// <summary>
        /// The capacity of 3 only presizes the list; it grows as items are added.
        /// </summary>
        private List<SQLiteParameter> parameters = new List<SQLiteParameter>(3);

        public int IndexOf(SQLiteParameter item) {
            return parameters.IndexOf(item);
        }

        public void Insert(int index, SQLiteParameter item) {
            parameters.Insert(index, item);
        }

        public void RemoveAt(int index) {
            parameters.RemoveAt(index);
        }

        public SQLiteParameter this[int index] {
            get { return parameters[index]; }
            set { parameters[index] = value; }
        }

        public void Add(SQLiteParameter item) {
            parameters.Add(item);
        }

        public void Clear() {
            parameters.Clear();
        }

        public bool Contains(SQLiteParameter item) {
            return parameters.Contains(item);
        }

        public void CopyTo(SQLiteParameter[] array, int arrayIndex) {
            parameters.CopyTo(array, arrayIndex);
        }

        public int Count {
            get { return parameters.Count; }
        }

        public bool IsReadOnly {
            // The collection is always writable.
            get { return false; }
        }

        public bool Remove(SQLiteParameter item) {
            return parameters.Remove(item);
        }

        public IEnumerator<SQLiteParameter> GetEnumerator() {
            return parameters.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return parameters.GetEnumerator();
        }


    }
}
