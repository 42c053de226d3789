/*
 * Writes timestamped entries and exception dumps to the file at App.AppLogPath through
 * COMHelper.SysUtils.FileAppendLine, and can hand errors to Utils.CallErrorLog on a new thread. A
 * lazily created single instance serializes every write with the same static lock used for its
 * creation, so entries from different threads are not interleaved. Each report method writes the
 * local log entry first and then starts the reporting thread. If LogMessage fails, it falls back
 * to LogAndReportException, which writes through LogException. LogException swallows its own
 * failures, so the chain ends there.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;
using System.Text;
using System.Windows;
using System.Threading;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// This class serves for the application logging purpose.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Private constructor for the singleton Logger instance.
        /// </summary>
        private Logger()
        {
            instance = null;
        }

        /// <summary>
        /// The first letter of each name becomes the entry tag in LogMessage, for example Warning
        /// gives &lt;W&gt;...&lt;/W&gt;. All five first letters differ, so each type keeps its own
        /// tag.
        /// </summary>
        public enum MessageType
        {
            Info,
            Warning,
            Error,
            Boottimer,
            UserLog
        };
        private static Logger instance = null;
        /// <summary>
        /// Guards both the creation of the instance and every file write.
        /// </summary>
        private static Object loggerLock = new Object();

        /// <summary>
        /// Singleton method for Logger instance.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both passed the outer check from creating two instances.
                if (instance == null)
                {
                    lock (loggerLock)
                    {
                        if (instance == null)
                        {
                            instance = new Logger();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Helper method for outputing degug into the file.
        /// </summary>
        /// <param name="e">The exception.</param>
        public void LogException(Exception e)
        {
            // Any failure here is swallowed, including a null e or a failed file write, so logging
            // an exception never throws back to the caller.
            try
            {
                lock (loggerLock)
                {
                    //Create mesasage.
                    StringBuilder message = new StringBuilder(1024);
                    message.AppendLine();
                    message.AppendLine("<EXCEPTION_DUMP_BEGIN>");
                    message.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") +
                        "; Version: " + App.Version + "; Unique ID: " + App.UniqueID + 
                        "; OS version: " + App.OSVersion);
                    message.AppendLine(e.Message);
                    message.AppendLine(e.GetType().ToString());
                    message.AppendLine(e.StackTrace);

                    // Add inner exception info.
                    for (Exception innerException = e.InnerException; innerException != null;
                        innerException = innerException.InnerException)
                    {
                        // Each inner exception, outermost first, gets its own block with message
                        // and stack trace but no type name. For example, e wrapping A wrapping B
                        // yields a block for A, then one for B.
                        message.AppendLine();
                        message.AppendLine("InnerException data:");
                        message.AppendLine(innerException.Message);
                        message.AppendLine(innerException.StackTrace);
                        message.AppendLine();
                    }

                    message.AppendLine("<EXCEPTION_DUMP_END>");
                    message.AppendLine();

                    // The whole dump is built first and appended in a single call.
                    COMHelper.SysUtils.FileAppendLine(App.AppLogPath, message.ToString());
                }
            }
            catch (Exception)
            {
                //just do nothing here
            }
        }

        /// <summary>
        /// Helper method for writing log messages to the log file.
        /// </summary>
        /// <param name="message"></param>
        public void LogMessage(string message, MessageType msgType)
        {
            try
            {
                lock (loggerLock)
                {
                    StringBuilder sb = new StringBuilder(1024);
                    // For example, MessageType.Boottimer gives "B".
                    string msgTypeBegin = msgType.ToString().Substring(0, 1);
                    // Info and UserLog entries stay on one line: tag, timestamp, message, closing
                    // tag. Version details are added only when the message starts with
                    // UserLogEvent.ApplicationStart.
                    if (msgType == MessageType.UserLog || msgType == MessageType.Info)
                    {
                        sb.Append("<" + msgTypeBegin + ">" +
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "; " + message);
                        if (message.StartsWith(UserLogEvent.ApplicationStart))
                        {
                            sb.Append("; Version" + App.AppVersion + ": " + App.Version +
                                "; Unique ID: " + App.UniqueID + "; OS version: " + App.OSVersion);
                        }
                        sb.AppendLine("</" + msgTypeBegin + ">");
                    }
                    else
                    {
                        // Warning, Error and Boottimer entries get a header line with timestamp
                        // and version data, then the message on its own line, then the closing
                        // tag.
                        sb.AppendLine("<" + msgTypeBegin + ">" +
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "; Version: " + App.Version +
                            "; Unique ID: " + App.UniqueID + "; OS version: " + App.OSVersion);
                        sb.AppendLine(message);
                        sb.AppendLine("</" + msgTypeBegin + ">");
                    }

                    COMHelper.SysUtils.FileAppendLine(App.AppLogPath, sb.ToString());
                }
            }
            catch (Exception e)
            {
                // This path writes through LogException, never LogMessage, so a failing log file
                // cannot loop back here.
                LogAndReportException(e);
            }
        }

        /// <summary>
        /// Logs and reports the error.
        /// </summary>
        /// <param name="e">The exception.</param>
        public void LogAndReportException(Exception e)
        {
            LogAndReportException(String.Empty, e);
        }
        
        /// <summary>
        /// Logs and reports the error.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="stack">The stack.</param>
        public void LogAndReportError(string message, string stack)
        {
            // For example, "Load failed" and "at Init" give "Load failed. at Init.".
            string msg = string.Format("{0}. {1}.", message, stack);
            LogMessage(msg, MessageType.Error);
            try
            {
                //Report error in separate thread.
                Thread errorReportThread = new Thread(new ParameterizedThreadStart(Utils.CallErrorLog));
                // The report carries no exception object. If the thread cannot be created or
                // started, the failure is only dumped to the log file and not reported.
                errorReportThread.Start(new Utils.ErrorData { msg = msg, ex = null, OSVersion = App.OSVersion });
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Logs and reports the exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The exception.</param>
        public void LogAndReportException(String message, Exception e)
        {
            // Do not report ThreadAbortException
            if (e.GetType().ToString() == "System.Threading.ThreadAbortException" ||
                e.GetType().ToString() == "System.AppDomainUnloadedException")
            {
                // The comparison matches only these exact types, not subclasses. Matching
                // exceptions are neither logged nor reported. A null e throws here, outside any
                // try.
                return;
            }

            LogException(e);

            try
            {
                Thread errorReportThread = new Thread(new ParameterizedThreadStart(Utils.CallErrorLog));
                // The report runs on its own thread, so the caller does not wait for it.
                errorReportThread.Start(new Utils.ErrorData { msg = message, ex = e, OSVersion = App.OSVersion });
            }
            catch (Exception ex)
            {
                LogException(ex);
            }                        
        }

    }

}
