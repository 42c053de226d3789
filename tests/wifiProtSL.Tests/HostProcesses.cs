using System;
using System.Diagnostics;
using System.IO;

namespace wifiProtSL.Tests
{
    /// <summary>The app as a user starts it: the host process, against the service process, both with their state under a temp home.</summary>
    public abstract class HostProcesses : IDisposable
    {
        protected readonly string home = Path.Combine(Path.GetTempPath(), "wifiProt-start-" + Guid.NewGuid().ToString("N"));
        Process service;

        protected HostProcesses() { Directory.CreateDirectory(home); }

        public void Dispose()
        {
            if (service != null && !service.HasExited) service.Kill();
        }

        protected Process Start(string exe, string arguments)
        {
            var info = new ProcessStartInfo("mono", exe + " " + arguments)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        /// <summary>The service with its state, neighbour table and Wi-Fi profiles under the temp home.</summary>
        protected void StartService()
        {
            service = Start("wifiProtSvc.exe", string.Format("--state \"{0}\" --install \"{1}\" --arp \"{2}\" --profiles \"{3}\"",
                Path.Combine(home, "svc"), AppDomain.CurrentDomain.BaseDirectory, Path.Combine(home, "arp"), Path.Combine(home, "profiles")));
            service.StandardOutput.ReadLine();
        }

        protected string AppLog { get { return File.ReadAllText(Path.Combine(home, "Wifi Protector", "App.log")); } }

        protected string ServiceFile(string name) { return File.ReadAllText(Path.Combine(home, "svc", name)); }
    }
}
