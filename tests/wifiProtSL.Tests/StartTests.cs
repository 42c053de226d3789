using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The app started as a user starts it: the host process, against the service process.</summary>
    public class StartTests : IDisposable
    {
        readonly string home = Path.Combine(Path.GetTempPath(), "wifiProt-start-" + Guid.NewGuid().ToString("N"));
        Process service;

        public StartTests() { Directory.CreateDirectory(home); }

        public void Dispose()
        {
            if (service != null && !service.HasExited) service.Kill();
        }

        Process Start(string exe, string arguments)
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

        void StartService()
        {
            service = Start("wifiProtSvc.exe", "--state \"" + Path.Combine(home, "svc") + "\" --install \"" + AppDomain.CurrentDomain.BaseDirectory + "\"");
            service.StandardOutput.ReadLine();
        }

        string AppLog { get { return File.ReadAllText(Path.Combine(home, "Wifi Protector", "App.log")); } }

        [Fact]
        public void StartShowsTheMainPage()
        {
            StartService();
            Process host = Start("Host.exe", "");
            host.StandardInput.WriteLine("show");
            host.StandardInput.WriteLine("quit");
            string screen = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(30000));

            Assert.StartsWith("MainPageWifiProt", screen);
            Assert.Contains("WP Start", AppLog);
            Assert.Contains("WP End", AppLog);
            Assert.Contains("DB.Gui.LoadedBefore=True", File.ReadAllText(Path.Combine(home, "svc", "settings.txt")));
            Assert.Contains("applicationInitialize=4.0.1.000", File.ReadAllText(Path.Combine(home, "svc", "events.log")));
        }

        [Fact]
        public void WithoutTheServiceTheAppSaysSoAndCloses()
        {
            Process host = Start("Host.exe", "");
            Assert.True(host.WaitForExit(30000));
            Assert.Contains("Could not connect to WiFi Protector service", host.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void ASecondInstanceCloses()
        {
            StartService();
            Process first = Start("Host.exe", "");
            first.StandardInput.WriteLine("show");
            first.StandardOutput.ReadLine();
            Process second = Start("Host.exe", "");
            Assert.True(second.WaitForExit(30000));
            first.StandardInput.WriteLine("quit");
            Assert.True(first.WaitForExit(30000));
            Assert.Contains("Application is already running", AppLog);
        }
    }
}
