/*
 * Starts Host.exe processes, writes script commands to their standard input and reads their
 * output, with or without the service running. The checks cover the main page's start, the message
 * and exit when no service is running, and a second instance closing while the first runs.
 * Afterwards the app log and the service's files must show the start's records.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The start: main page, no service, second instance.</summary>
    public class StartTests : HostProcesses
    {
        [Fact]
        public void StartShowsTheMainPage()
        {
            StartService();
            Process host = Start("Host.exe", "");
            host.StandardInput.WriteLine("show");
            host.StandardInput.WriteLine("quit");
            // Reading all output before WaitForExit ensures the host cannot stall on a full output
            // pipe.
            string screen = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(30000));

            Assert.StartsWith("MainPageWifiProt", screen);
            Assert.Contains("WP Start", AppLog);
            Assert.Contains("WP End", AppLog);
            Assert.Contains("DB.Gui.LoadedBefore=True", ServiceFile("settings.txt"));
            Assert.Contains("applicationInitialize=4.0.1.000", ServiceFile("events.log"));
        }

        [Fact]
        public void WithoutTheServiceTheAppSaysSoAndCloses()
        {
            // No service is started, so the host must print its message and exit on its own.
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
            // Waits for the first screen line, so the first instance is up before the second
            // starts.
            first.StandardOutput.ReadLine();
            Process second = Start("Host.exe", "");
            Assert.True(second.WaitForExit(30000));
            first.StandardInput.WriteLine("quit");
            Assert.True(first.WaitForExit(30000));
            Assert.Contains("Application is already running", AppLog);
        }
    }
}
