using System;
using System.IO;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The service and error-report stand-ins in this process, with their state in a temp folder.</summary>
    public class ServicesFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "wifiProt-" + Guid.NewGuid().ToString("N"));
        public readonly wifiProtSvc.Service Service;
        public readonly WebServices.ErrorReports Reports;

        public ServicesFixture()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("WIFIPROT_REGISTRY", Path.Combine(Folder, "registry"));
            Service = new wifiProtSvc.Service
            {
                StateFolder = Path.Combine(Folder, "svc"), InstallFolder = AppDomain.CurrentDomain.BaseDirectory,
                ProfilesFolder = Path.Combine(Folder, "profiles"), ArpFile = Path.Combine(Folder, "arp")
            };
            Service.Start();
            Reports = new WebServices.ErrorReports { ReportsFile = Path.Combine(Folder, "reports") };
            Reports.Start();
        }

        public void Dispose()
        {
            Service.Stop();
            Reports.Stop();
        }
    }

    /// <summary>One service for every class that talks to it, as the app's connection to port 2552 stays open.</summary>
    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture> { }
}
