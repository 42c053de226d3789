using System;
using System.IO;
using System.Threading;
using wifiProtSL.Database;
using wifiProtSL.Misc;
using Environment = System.Environment;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>Settings, configuration, registry and error reports, as the start uses them.</summary>
    [Collection("Services")]
    public class SettingsTests
    {
        readonly ServicesFixture services;

        public SettingsTests(ServicesFixture services) { this.services = services; }

        [Fact]
        public void DbSettingsRoundTripThroughTheService()
        {
            // A setting that was never stored reads as an empty string, and the default overload
            // returns its fallback.
            Assert.Equal("", DB.GetSettingValue("FreeModeBox"));
            DB.SetSettingValue("FreeModeBox", "1");
            Assert.Equal("1", DB.GetSettingValue("FreeModeBox"));
            Assert.Equal("fallback", wifiProtAppController.GetSettingValue("Missing", "fallback"));
        }

        [Fact]
        public void AppConfigIsReadFromTheInstallFolder()
        {
            Assert.Equal("4", App.GetAppConfigSetting("ProductID"));
            Assert.Equal("http://www.product-site.example", App.GetAppConfigSetting("MainWebsiteURL"));
            Assert.Equal("", App.GetAppConfigSetting("NoSuchKey"));
        }

        [Fact]
        public void RegistryValuesAreDecodedByKind()
        {
            // Each line holds a hive, key path, value name, kind and Base64 data, split by tabs.
            // Kind 1 is a UTF-16 string whose trailing NUL must be dropped, and kind 4 is a
            // four-byte integer, here 42.
            File.WriteAllLines(Environment.GetEnvironmentVariable("WIFIPROT_REGISTRY"), new[]
            {
                "HKEY_CURRENT_USER\tSoftware\\Test\tName\t1\t" + Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes("value\0")),
                "HKEY_CURRENT_USER\tSoftware\\Test\tCount\t4\t" + Convert.ToBase64String(BitConverter.GetBytes(42)),
            });
            Assert.Equal("value", RegistryHelper.GetValue("HKEY_CURRENT_USER\\Software\\Test", "Name"));
            Assert.Equal(42, RegistryHelper.GetValue("HKEY_CURRENT_USER\\Software\\Test", "Count"));
            Assert.Equal("none", RegistryHelper.GetValue("HKEY_CURRENT_USER\\Software\\Test", "Missing", "none"));
            // HOMEPATH is not in the file but must still come back as the user's profile folder.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                RegistryHelper.GetValue("HKEY_CURRENT_USER\\Volatile Environment", "HOMEPATH"));
        }

        [Fact]
        public void ARepeatedErrorIsReportedOnce()
        {
            string reports = services.Reports.ReportsFile;
            // Resets the static time of the last sent report, so earlier reports don't affect this
            // test.
            App.lastSentException = DateTime.MinValue;
            Logger.Instance.LogAndReportException(new Exception("first failure"));
            Thread.Sleep(500);
            Logger.Instance.LogAndReportException(new Exception("first failure"));
            // Apps that other tests start report to the same port, so only this test's reports are counted.
            for (int i = 0; i < 100 && !(File.Exists(reports) && File.ReadAllText(reports).Contains("errorMessage=first failure")); i++) Thread.Sleep(100);
            Thread.Sleep(1000);

            string text = File.ReadAllText(reports);
            // Each report is expected to begin with the current UTC year.
            Assert.StartsWith(DateTime.UtcNow.Year + "", text);
            // n occurrences split the text into n + 1 pieces, so exactly one report must match.
            Assert.Equal(1, text.Split(new[] { "errorMessage=first failure" }, StringSplitOptions.None).Length - 1);
        }
    }
}
