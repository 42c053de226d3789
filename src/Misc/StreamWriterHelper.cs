using System;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// Helper class for writing to a file through the system utilities helper.
    /// </summary>
    public class StreamWriterHelper
    {
        private string filePath = string.Empty;

        /// <summary>
        /// Initializes a new instance of StreamWriterHelper object.
        /// </summary>
        /// <param name="filePath">Full path to the file</param>
        /// <param name="append">True, to append to the file.</param>
        public StreamWriterHelper(string filePath, bool append)
        {
            this.filePath = filePath;
            // The file is opened by path, and every later call passes the same path, so the native
            // helper keys the open file on it; Close must be called to release it.
            COMHelper.SysUtils.FileOpen(this.filePath, append);
        }

        /// <summary>
        /// Writes a line to the file.
        /// </summary>
        /// <param name="line">Contents of the file.</param>
        public int WriteLine(Object line)
        {
            int ret = 0;
            if (line != null)
            {
                // A null line writes nothing and returns 0. The "\n" is added here, so the native
                // call gets no line ending of its own.
                ret = COMHelper.SysUtils.FileWriteLine(filePath, string.Format("{0}{1}", line.ToString(), "\n"));
            }
            return ret;
        } 

        /// <summary>
        /// Writes empty line to the file.
        /// </summary>
        public int WriteLine()
        {
            return COMHelper.SysUtils.FileWriteLine(filePath, "\n");
        }

        /// <summary>
        /// Writes specified object to the file.
        /// </summary>
        public int Write(Object obj)
        {
            int ret = 0;
            if (obj != null)
            {
                // Uses the line-writing call without adding "\n", so successive writes stay on one
                // line.
                ret = COMHelper.SysUtils.FileWriteLine(filePath, obj.ToString());
            }
            return ret;
        }

        /// <summary>
        ///  Flushes data written.
        /// </summary>
        public int Flush()
        {
            return COMHelper.SysUtils.FileFlush(filePath);
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public int Close()
        {
            return COMHelper.SysUtils.FileClose(filePath);
        }
    }
}
