using System;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// Class for starting third party av installers
    /// </summary>
    public class AvInstaller
    {
        /// <summary>
        /// Starts the installer.
        /// </summary>
        /// <param name="strExePath">The <c>exe path.</c></param>
        /// <returns></returns>
		public static int StartInstaller(string strExePath)
		{
            byte[] retBuff = null;
            
            // A false return from the service call becomes an exception, so callers never see a
            // partial id.
            if (!wifiProtSvcProxy.Instance.Execute("AvInstaller.Start",
                out retBuff,
                strExePath))
            {
                throw new Exception("ERROR: AvInstaller.Start(): Execute()");
            }

            // The service replies with at least four bytes; the first four are read as a
            // little-endian Int32 id for later GetExitCode calls.
            int id = BitConverter.ToInt32(retBuff, 0);

            string message = string.Format("AvInstaller {0} started, id returned={1}.", strExePath, id); 
            Logger.Instance.LogMessage(message, Logger.MessageType.Info);

            return id;
		}
        /// <summary>
        /// Gets the exit code of the installer.
        /// </summary>
        /// <param name="id">The <c>ID</c>.</param>
        /// <returns></returns>
        public static int GetExitCode(int id)
        {
            byte[] retBuff = null;

            // Failure of the service call is thrown rather than mapped to an exit code, so any int
            // returned came from the service.
            if (!wifiProtSvcProxy.Instance.Execute("AvInstaller.GetExitCode",
                out retBuff,
                id))
            {
                throw new Exception("ERROR: AvInstaller.GetExitCode: Execute()");
            }

            // Only the first four bytes of the reply are used; a shorter reply makes BitConverter
            // throw.
            int exitCode = BitConverter.ToInt32(retBuff, 0);

            return exitCode;
        }
    }
}
