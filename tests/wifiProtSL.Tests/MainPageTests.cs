/*
 * Runs the main page's jobs through the host's script and checks the status boxes, the device and
 * network lists, the upgrade form and its code field's context menu. Each "show" yields one screen
 * text, in order, and Element picks a named element's part out of it. One test plays a second
 * client of the service on port 2552 to change protection from outside the app. Other checks read
 * the app log (AppLog) and the service's files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The main page's jobs, done through the host's commands as the user does them.</summary>
    public class MainPageTests : HostProcesses
    {
        [Fact]
        public void ProtectThenStopProtectTurnsTheBoxes()
        {
            // Stop protect must also write its reason, userStopProtect, to the app log.
            List<string> screens = Screens("click btnProtect", "show", "click btnStopProtect", "show");

            Assert.Contains("#txtSecureStatus \"Enabled\"", Element(screens[0], "protectionBox"));
            Assert.Contains("#txtConnectionStatus \"Connected\"", screens[0]);
            Assert.Contains("#txtSecureStatus \"Secured\"", Element(screens[0], "secureBox"));
            Assert.Contains("#txtSecureStatus \"Enabled\"", Element(screens[0], "privacyProtectionStatus"));
            Assert.Contains("#txtSecureStatus \"Disabled\"", Element(screens[1], "protectionBox"));
            Assert.Contains("#txtConnectionStatus \"Not Connected\"", screens[1]);
            Assert.Contains("userAction: DisableProtection(userStopProtect)", AppLog);
        }

        [Fact]
        public void StatusBoxesFollowAProtectionChangeMadeElsewhere()
        {
            // Sends one request the way another client of the service would: an Int32 byte count
            // followed by UTF-16 text whose fields are split by "^^^". It then reads the service's
            // Int32 answer, so the request has been answered before the connection closes.
            Action enableFromTheService = () =>
            {
                using (var client = new TcpClient("127.0.0.1", 2552))
                {
                    // Encoding.Unicode is UTF-16, two bytes per character, so request.Length is
                    // twice the character count; "svc", for example, is 6 bytes.
                    byte[] request = Encoding.Unicode.GetBytes("EnableProtection^^^svc^^^automatic^^^0");
                    var writer = new BinaryWriter(client.GetStream());
                    writer.Write(request.Length);
                    writer.Write(request);
                    new BinaryReader(client.GetStream()).ReadInt32();
                }
            };
            // The first screen is taken before the outside change and the second after it, with
            // 6500 in the script between the change and the second show.
            List<string> screens = Screens(1000, "show", enableFromTheService, 6500, "show");

            // Protection starts off, so the box shows no "Enabled" before the change.
            Assert.DoesNotContain("Enabled", Element(screens[0], "protectionBox"));
            Assert.Contains("#txtSecureStatus \"Enabled\"", Element(screens[1], "protectionBox"));
            Assert.Contains("#txtConnectionStatus \"Connected\"", screens[1]);
        }

        [Fact]
        public void TheFirstStatusShowsInEveryBoxAlsoWhenItIsFalse()
        {
            Directory.CreateDirectory(Path.Combine(home, "svc"));
            // Seeds settings before the first status arrives. Several of them are off or expired,
            // and the checks below expect every box to show a state from that first status.
            File.WriteAllLines(Path.Combine(home, "svc", "settings.txt"),
                new[] { "HackerDetection.AttackId=7", "AV.DefinitionsExpired=1", "VpnCfg.AutomaticAlgorithm=0" });

            string screen = Screens(3000, "show")[0];

            Assert.Contains("#txtConnectionStatus \"Not Connected\"", screen);
            Assert.Contains("#txtSecureStatus \"Unsecured\"", Element(screen, "secureBox"));
            Assert.Contains("#txtSecureStatus \"Disabled\"", Element(screen, "privacyProtectionStatus"));
            Assert.Contains("#txtStatus \"HackerAttack\"", Element(screen, "statusControl"));
            Assert.Contains("#txtSecureStatus \"Disabled\"", Element(screen, "statusBox"));
            Assert.Contains("#txtSecureStatus \"Out of Date\"", Element(screen, "definitionBox"));
        }

        [Fact]
        public void DevicesAndNetworksAreListedAndANetworkOffersProtection()
        {
            File.WriteAllLines(Path.Combine(home, "arp"), new[]
            {
                "IP address       HW type     Flags       HW address            Mask     Device",
                "192.168.1.1      0x1         0x2         aa:bb:cc:dd:ee:01     *        wlan0",
                "192.168.1.7      0x1         0x2         aa:bb:cc:dd:ee:07     *        wlan0",
            });
            Directory.CreateDirectory(Path.Combine(home, "profiles"));
            // A WLAN profile in the v1 profile namespace; its name, Cafe, becomes row 0 of the
            // network list.
            File.WriteAllText(Path.Combine(home, "profiles", "cafe.xml"),
                "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\"><name>Cafe</name><isConnected>true</isConnected></WLANProfile>");

            // Opens devices, then networks (which collapses the devices list), selects Cafe and
            // enables protection from it. Enabling closes the device window and turns the
            // protection box on.
            List<string> screens = Screens("click hbViewDevice", "show", "click hbViewWifi", "show",
                "select lstNetworks 0", "show", "click hbEnableProtection", "show");

            Assert.Contains("[0] wlan0 (192.168.1.1)", Element(screens[0], "lstDevices"));
            Assert.Contains("[1] wlan0 (192.168.1.7)", Element(screens[0], "lstDevices"));
            Assert.Contains("[Collapsed]", Element(screens[1], "lstDevices"));
            Assert.Contains("[0] Cafe", Element(screens[1], "lstNetworks"));
            Assert.Contains("Your network protection is currently disabled.", Element(screens[2], "txtInfo"));
            Assert.DoesNotContain("DeviceModalWindow", screens[3]);
            Assert.Contains("#txtSecureStatus \"Enabled\"", Element(screens[3], "protectionBox"));
        }

        [Fact]
        public void UpgradeShowsTheFormWhichIgnoresAnEmptyCodeAndRefusesAMadeUpOne()
        {
            // The first Activate click has an empty code. The form stays open with no message box,
            // and it stays open when a code is typed. The second click sends a made-up code:
            // txtInfo shows an error, no ProductType is stored and the log records the refusal.
            List<string> screens = Screens("click btnUpgrade", "click btnActive", "show",
                "type txtCode ABCD-1234-EFGH", "click btnActive", "show");

            // Only the line naming the form is checked, since lines inside the form carry their
            // own markers.
            Assert.DoesNotContain("[Collapsed]", screens[0].Split('\n').First(l => l.Contains("#registerForm")));
            Assert.DoesNotContain("MessageBox", screens[0]);
            Assert.Contains("An error occured while executing your last action.", Element(screens[1], "txtInfo"));
            Assert.DoesNotContain("ProductType", ServiceFile("settings.txt"));
            Assert.Contains("Activation code refused", AppLog);
        }

        [Fact]
        public void CancelReturnsToTheDevicesAndExitToTheMainPage()
        {
            // Cancel from the form opened over the devices brings the devices list back. Exit from
            // the form opened over the networks brings back the main stack panel with the devices
            // list hidden.
            List<string> screens = Screens("click hbViewDevice", "click btnUpgrade", "click btnCancel", "show",
                "click hbViewWifi", "click btnUpgrade", "click btnExit", "show");

            Assert.Contains("[Collapsed]", screens[0].Split('\n').First(l => l.Contains("#registerForm")));
            // Only the list's own first line is checked, not the rows under it.
            Assert.DoesNotContain("[Collapsed]", Element(screens[0], "lstDevices").Split('\n')[0]);
            Assert.Contains("[Collapsed]", screens[1].Split('\n').First(l => l.Contains("#registerForm")));
            Assert.DoesNotContain("[Collapsed]", screens[1].Split('\n').First(l => l.Contains("#stcMain")));
            Assert.Contains("[Collapsed]", Element(screens[1], "lstDevices"));
        }

        [Fact]
        public void TheCodeFieldsMenuCutsCopiesAndPastes()
        {
            // Cutting the first 4 characters of "ABCD-1234" leaves "-1234". Copying the "-" leaves
            // the text as it is. After the paste the text is expected to be "-", and the menu must
            // be closed.
            List<string> screens = Screens("click btnUpgrade", "type txtCode ABCD-1234",
                "select txtCode 0 4", "rightclick txtCode", "click Cut", "show",
                "select txtCode 0 1", "rightclick txtCode", "click Copy", "show",
                "rightclick txtCode", "click Paste", "show");

            Assert.Contains("#txtCode \"-1234\"", screens[0]);
            Assert.Contains("#txtCode \"-1234\"", screens[1]);
            Assert.Contains("#txtCode \"-\"", screens[2]);
            Assert.DoesNotContain("ContextMenu", screens[2]);
        }
    }
}
