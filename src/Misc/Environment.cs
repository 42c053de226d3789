/*
 * Provides static helpers in the shape of System.Environment. Folder lookups and variable
 * expansion go to COMHelper.SysUtils, and variable reads go through a WScript.Shell COM automation
 * object. GetFolderPath and the variable read log their errors and return an empty string.
 */
using System;
using System.Runtime.InteropServices.Automation;

namespace wifiProtSL.Misc
{
	public static class Environment
	{
        public enum SpecialFolder
        {
            Fonts = 0,
            InternetCache = 1,
            LocalApplicationData = 2,
            Recent = 3,
            Startup = 4
        }

        public static string GetFolderPath(SpecialFolder folder)
        {
            string path = "";
            try
            {
                // The name of the enum member, such as "Fonts", is passed rather than its number.
                path = COMHelper.SysUtils.GetFolderPath(folder.ToString());
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }
            return path;
        }
        
        public static string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target)
        {
            string result = string.Empty;

            // CreateObject is outside the try, so a failure to create the shell propagates to the
            // caller.
            using (dynamic shell = AutomationFactory.CreateObject("WScript.Shell"))
            {
                string strTarget = string.Empty;
                // Maps the target to the environment type name that WScript.Shell expects. Any
                // other value leaves the name empty.
                switch (target)
                {
                    case EnvironmentVariableTarget.Machine: strTarget = "System"; break;
                    case EnvironmentVariableTarget.User: strTarget = "User"; break;
                    case EnvironmentVariableTarget.Process: strTarget = "Process"; break;
                }
                try
                {
                    using (dynamic env = shell.Environment(strTarget))
                    {
                        result = env[variable];
                    }
                }
                catch (Exception e)
                {
                    // Trap and continue
                    string message = string.Format("Error GetEnvironmentVariable(variable=[{0}], target=[{1}]); ", 
                        variable, target.ToString());
                    Logger.Instance.LogAndReportException(message, e);
                }
            }
            return result;
        }

        /// <summary>
        /// Expands the environment variables.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public static string ExpandEnvironmentVariables(string name)
        {
            // There is no error handling here, so exceptions reach the caller.
            return COMHelper.SysUtils.ExpandEnvironmentVariables(name);
        }
	}
}
