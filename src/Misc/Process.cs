/*
 * Stands in for a local process by forwarding start, stop and exit checks to the service proxy,
 * which answers with byte arrays. Start stores the id the service returns, and HasExited and Stop
 * send that id back; before Start runs, id is -1. Each reply begins with a 4-byte integer, and the
 * replies to Start and HasExited then hold a byte count and UTF-16 text that replaces
 * StandardOutput.
 */
using System;
using System.Text;

namespace wifiProtSL.Misc
{
	#region class Process

	/// <summary>
	/// mimics the real .NET class, the calls are forwarded to the service
	/// </summary>
	public class Process
	{
		#region members
		private ProcessStartInfo startInfo;
		private int exitCode;
		private bool hasExited;
		private int id;
		private string stdOutput;
		#endregion members

		#region constructor
		public Process ()
		{
			startInfo = new ProcessStartInfo ();
			exitCode = 0;
			// Only a cached copy, because the HasExited getter asks the service on every read.
			hasExited = true;
			id = -1;
			stdOutput = String.Empty;
		}
		#endregion constructor


		#region properties
		public int Id {
			get { return id; }
            set { id = value; }
		}

		public int ExitCode {
			get { return exitCode; }
			set { exitCode = value; }
		}

		public bool HasExited {
			get {
				byte[] arrReturn = null;
				if (!wifiProtSvcProxy.Instance.Execute("Process.HasExited", out arrReturn, new object[] { id })) {
					throw new Exception("ERROR: Process.HasExisted: Execute()");
				}

				int offset = 0;
				int retVal = BitConverter.ToInt32(arrReturn, offset);
				// Any nonzero value counts as exited.
				hasExited = retVal != 0;
				offset += 4;

				int nLength = BitConverter.ToInt32(arrReturn, offset);
				// Each poll overwrites StandardOutput with the text from this reply.
				stdOutput = Encoding.Unicode.GetString(arrReturn, offset+4, nLength);

				return hasExited;
			}
		}

		/// <summary>
		/// StartInfo
		/// Contains all arguments for the processes that shall be started.
		/// </summary>
		public ProcessStartInfo StartInfo {
			get { return startInfo; }
		}

		/// <summary>
		/// StdOutput
		/// </summary>
		public string StandardOutput {
			get { return stdOutput; }
		}
		#endregion properties

		#region methods
		public void Stop()
		{
			byte[] arrReturn = null;
			if (!wifiProtSvcProxy.Instance.Execute("Process.Stop", out arrReturn, new object[] { id })) {
				throw new Exception("ERROR: Process.Stop: Execute()");
			}

			// Here 0 means success; other values are logged as errors but not thrown.
			int retVal = BitConverter.ToInt32(arrReturn, 0);
			if (retVal != 0)
			{
				Logger.Instance.LogMessage("Process.Stop: RetVal="+retVal, Logger.MessageType.Error);
			}
		}

		/// <summary>
		/// Start the process specified by filename in StartInfo
		/// </summary>
		/// <param name="milliseconds">Milliseconds to wait for return (-1 = none)</param>
		public void Start (int milliseconds)
		{
			byte[] arrReturn = null;
			// The values are sent by position, so their order is part of the call format.
			if (!wifiProtSvcProxy.Instance.Execute("Process.Start", out arrReturn,
				new object[] { startInfo.FileName, startInfo.Arguments, startInfo.CreateNoWindow, 
						startInfo.RedirectStandardOutput, startInfo.UseShellExecute, milliseconds })) {
				throw new Exception("ERROR: Process.Start(): Execute()");
			}

			// This reply has no status field: its first integer is the process id itself.
			id = BitConverter.ToInt32(arrReturn, 0);

			int nLength = BitConverter.ToInt32(arrReturn, 4);
			stdOutput = Encoding.Unicode.GetString(arrReturn, 8, nLength);

			String sMessage = String.Format("Process {0} started, id returned={1}.", startInfo.FileName, id);
			Logger.Instance.LogMessage(sMessage, Logger.MessageType.Info);
		}
		#endregion methods



	}
	#endregion class Process

}
