using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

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

        /// <summary>Sends the commands (a number pauses for that many ms, an action runs here) and returns what each `show` printed.</summary>
        protected List<string> Screens(params object[] steps)
        {
            StartService();
            var host = Start("Host.exe", "");
            host.StandardInput.WriteLine("show");
            host.StandardOutput.ReadLine();
            foreach (object step in steps)
            {
                if (step is int) Thread.Sleep((int)step);
                else if (step is Action) ((Action)step)();
                else host.StandardInput.WriteLine(step);
            }
            host.StandardInput.WriteLine("quit");
            string output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(30000));
            return output.Split(new[] { "\nMainPageWifiProt\n" }, StringSplitOptions.None).Skip(1).ToList();
        }

        /// <summary>The lines of the element NAME and of what it holds.</summary>
        protected static string Element(string screen, string name)
        {
            string[] lines = screen.Split('\n');
            int first = Array.FindIndex(lines, l => l.Contains("#" + name + " ") || l.EndsWith("#" + name));
            int indent = lines[first].Length - lines[first].TrimStart().Length;
            return string.Join("\n", lines.Skip(first).TakeWhile((l, i) => i == 0 || l.Length - l.TrimStart().Length > indent));
        }
    }
}
