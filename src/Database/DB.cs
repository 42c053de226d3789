/*
 * Static access layer over one shared SQLiteDatabase that is created in the static constructor.
 * Most methods first run the command text through Utils.ParseSqlCommand with the given parameters,
 * and only then hand the finished SQL string to the engine. ExecuteReader is the exception and
 * passes its text unchanged. Every failure is caught and logged, and reportException decides
 * whether it is also reported. Callers therefore never see an exception: they get nothing back,
 * false, or null. The setting methods do not touch db at all and forward to wifiProtAppController.
 */
using System;
using wifiProtSL.Misc;
using Community.CsharpSqlite;
using System.Collections.Generic;

namespace wifiProtSL.Database{

    /// <summary>
    /// Database access class using the CsharpSqlite (pure c# C sqlite clone) library
    /// </summary>
    public class DB{
        #region Attributes
        /// <summary>
        /// The single connection every method here runs against. It is assigned once in the static
        /// constructor.
        /// </summary>
        private static SQLiteDatabase db = null;
        #endregion

        #region Constructors
        static DB()
        {
            DB.db = new SQLiteDatabase();
        }
        #endregion

        public static void ExecuteNonQuery(string commandText, bool reportException){
            DB.ExecuteNonQuery(commandText, null, reportException);
        }
        public static void ExecuteNonQuery(String commandText, SQLiteParameter[] parameters, bool reportException){
            // With a null db the call returns silently and logs nothing.
            if(DB.db != null){
                try{
                    // Parameters are merged into the text here, so the engine receives one
                    // complete SQL string rather than bound parameters.
                    commandText = Utils.ParseSqlCommand(commandText, parameters);
                    DB.db.ExecuteNonQuery(commandText);
                }
                catch(Exception e){
                    // Either branch swallows the exception, and the caller cannot tell that the
                    // statement failed.
                    if(reportException)
                        Logger.Instance.LogAndReportException(e);
                    else
                        Logger.Instance.LogException(e);
                }
            }
        }

        /// <summary>
        /// Added Method to get True or False
        /// </summary>
        public static Boolean bExecuteNonQuery(String commandText, SQLiteParameter[] parameters, bool reportException){
            // Same steps as ExecuteNonQuery, but the result shows the outcome: true only when the
            // statement ran without throwing, and false on a null db or any exception.
            Boolean ret = false;

            if (DB.db != null) {
                try {
                    commandText = Utils.ParseSqlCommand(commandText, parameters);
                    DB.db.ExecuteNonQuery(commandText);
                    ret = true;
                }
                catch (Exception e) {
                    if (reportException)
                        Logger.Instance.LogAndReportException(e);
                    else
                        Logger.Instance.LogException(e);
                    ret = false;
                }
            }
            else {
                ret = false;
            }

            return ret;
        }

        public static string ExecuteScalar(string commandText, bool reportException){
            return DB.ExecuteScalar(commandText, null, reportException);
        }

        public static string ExecuteScalar(string commandText){
            return DB.ExecuteScalar(commandText, null, true);
        }

        public static string ExecuteScalar(string commandText, SQLiteParameter[] parameters){
            return DB.ExecuteScalar(commandText, parameters, true);
        }

        /// <summary>
        /// This overload has no null check on db. A null db throws inside the try, is caught like
        /// any other failure, and yields null.
        /// </summary>
        public static string ExecuteScalar(string commandText, SQLiteParameter[] parameters, bool reportException){
            try {
                commandText = Utils.ParseSqlCommand(commandText, parameters);
                return DB.db.ExecuteScalar(commandText);
            }
            catch(Exception e) {
                if (reportException)
                    Logger.Instance.LogAndReportException(e);
                else
                    Logger.Instance.LogException(e);
                return null;
            }
        }


        /// <summary>
        /// Runs the text unparsed, with no parameters, and calls action once per row in row order,
        /// passing that row's column-to-value dictionary.
        /// </summary>
        public static void ExecuteReader(string commandText, Action<Dictionary<string, string>> action) {
            if(DB.db == null)
                return;

            try {
                SQLiteResultSet rs = DB.db.ExecuteReader(commandText);
                for (int i = 0; i < rs.RowCount; i++) {
                    var row = rs.GetRow(i);
                    action.Invoke(row);
                }
            }
            catch (Exception e) {
                // Always reported. An exception thrown by action stops the loop, so the remaining
                // rows are skipped.
                Logger.Instance.LogAndReportException(e);
            }
        }

        public static string GetSettingValue(string name){
            // An empty string goes to the controller as the second argument.
            return wifiProtAppController.GetSettingValue(name, "");
        }

        public static void SetSettingValue(string name, string value){
            wifiProtAppController.SetSettingValue(name, value);
        }

        /// <summary>
        /// Added Method to get True or False
        /// </summary>
        public static Boolean bSetSettingValue(string name, string value) {
            // Returns the controller's own boolean result for the write.
            return wifiProtAppController.SetSettingValue(name, value);
        }
    }
}
