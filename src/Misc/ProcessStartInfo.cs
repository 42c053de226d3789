using System;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// What Process.Start sends to the service to start a process.
    /// </summary>
    public class ProcessStartInfo
    {
        public String FileName { get; set; }
        public String Arguments { get; set; }
        public bool CreateNoWindow { get; set; }
        public bool RedirectStandardOutput { get; set; }
        public bool UseShellExecute { get; set; }
    }
}
