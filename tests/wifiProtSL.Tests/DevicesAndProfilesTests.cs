using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The rules under the devices and networks lists: the service's records and their decoding.</summary>
    [Collection("Services")]
    public class DevicesAndProfilesTests
    {
        readonly ServicesFixture services;

        public DevicesAndProfilesTests(ServicesFixture services) { this.services = services; }

        [Fact]
        public void ConnectedDevicesComeAsSixFieldRecords()
        {
            File.WriteAllLines(services.Service.ArpFile, new[]
            {
                "IP address       HW type     Flags       HW address            Mask     Device",
                "10.0.0.1         0x1         0x2         aa:bb:cc:dd:ee:01     *        wlan0",
                "10.0.0.9         0x1         0x2         aa:bb:cc:dd:ee:09     *        eth1",
            });
            var devices = new ObservableCollection<Device>();
            Assert.Equal(wifiProtAppController.ConnectedDevicesResults.Scan_OK, wifiProtAppController.GetWifiConnectedDevices(devices));
            Assert.Equal(2, devices.Count);
            Assert.Equal("AA:BB:CC:DD:EE:09", devices[1].Mac);
            Assert.Equal("10.0.0.9", devices[1].IP);
            Assert.Equal("eth1", devices[1].Description);
            Assert.False(devices[1].IsTrusted);

            File.WriteAllLines(services.Service.ArpFile, new[] { "IP address       HW type     Flags       HW address            Mask     Device" });
            devices.Clear();
            Assert.Equal(wifiProtAppController.ConnectedDevicesResults.Scan_OK, wifiProtAppController.GetWifiConnectedDevices(devices));
            Assert.Empty(devices);
        }

        [Fact]
        public void WifiProfilesAreDecodedWithTheirDefaults()
        {
            Directory.CreateDirectory(services.Service.ProfilesFolder);
            File.WriteAllText(Path.Combine(services.Service.ProfilesFolder, "a.xml"),
                "<?xml version=\"1.0\"?><WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\"><name>Home</name>" +
                "<authentication>WPA2PSK</authentication><keyMaterial>s3cret</keyMaterial><isConnected>TRUE</isConnected>" +
                "<passwordcomplexity>0.75</passwordcomplexity><knownpassword>true</knownpassword></WLANProfile>");
            File.WriteAllText(Path.Combine(services.Service.ProfilesFolder, "b.xml"), "<WLANProfile><name>Open</name></WLANProfile>");

            var profiles = new List<wifiProtAppController.WiFiProfileInfo>();
            Assert.True(wifiProtAppController.GetWifiProfiles(profiles));
            Assert.Equal(2, profiles.Count);
            Assert.Equal("Home", profiles[0].sName);
            Assert.Equal("WPA2PSK", profiles[0].sAuthentication);
            Assert.Equal("s3cret", profiles[0].sKeyMaterial);
            Assert.True(profiles[0].isConnected);
            Assert.True(profiles[0].isKnownPassword);
            Assert.Equal(0.75, profiles[0].fPasswordComplexity);
            Assert.Equal("Open", profiles[1].sName);
            Assert.Equal("", profiles[1].sKeyMaterial);
            Assert.False(profiles[1].isConnected);
            Assert.Equal(0, profiles[1].fPasswordComplexity);
        }

        [Fact]
        public void FriendlyNameIsBuiltFromDescriptionNameAndIp()
        {
            Assert.Equal("Printer (laser)", new Device("m", "10.0.0.2", "laser", "Printer", false, false).FriendlyName);
            Assert.Equal("laser, 10.0.0.2", new Device("m", "10.0.0.2", "laser", "", false, false).FriendlyName);
            Assert.Equal("Printer (10.0.0.2)", new Device("m", "10.0.0.2", "", "Printer", false, false).FriendlyName);
            Assert.Equal("10.0.0.2", new Device("m", "10.0.0.2", null, null, false, false).FriendlyName);
            Device named = new Device("m", "10.0.0.2", "laser", "Printer", false, false) { FriendlyName = "Office" };
            Assert.Equal("Office", named.FriendlyName);
        }
    }
}
