/*
 * Drives the app through scripted UI commands and checks the antivirus part of the main page:
 * adding a file and a folder to the ignored list, removing a checked row, the select-all checkbox,
 * and the status boxes following settings the service reads. Each "show" in a script yields one
 * screen text, in order, so screens[0] belongs to the first "show". Element cuts one named
 * element's part out of a screen. The constructor gives each test a fresh temp folder holding one
 * file, so the add dialogs can be answered with real paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The antivirus part of the main page: its status boxes and the ignored-items panel.</summary>
    public class IgnoredItemsTests : HostProcesses
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder, named by a
        /// 32-digit Guid.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "wifiProt-files-" + Guid.NewGuid().ToString("N"));

        public IgnoredItemsTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "tool.exe"), "x");
        }

        [Fact]
        public void AddFileAndFolderThenRemoveTheCheckedRowAndClose()
        {
            string file = Path.Combine(folder, "tool.exe");
            // The first screen shows the file added as Id 1 and the folder as Id 2. Row 0 is
            // checked and removed, so the second screen keeps only Id 2. The cancelled add dialog
            // adds nothing, and the exit closes the panel.
            List<string> screens = Screens("click btnAddFile", "file " + file, 1000, "click btnAddFolder", "file " + file, 1000, "show",
                "check dgIgnoredAV 0", "click btnRemove", 1000, "show", "click btnAddFile", "cancel", "click btnExit", "show");

            string grid = Element(screens[0], "dgIgnoredAV");
            Assert.Contains("[0] CheckBox IsChecked=False Id=1 ", grid);
            Assert.Contains("FullPath=" + file + "\n", grid);
            // The folder row is the grid's last row, so the grid's text ends with its path.
            Assert.EndsWith("FullPath=" + folder, grid);
            Assert.Contains("[Collapsed]", Element(screens[0], "grdAction"));
            grid = Element(screens[1], "dgIgnoredAV");
            Assert.DoesNotContain("[1]", grid);
            Assert.Contains("Id=2 ", grid);
            // The service keeps one line per ignored item, so after the removal one line is left.
            Assert.Equal(1, File.ReadAllLines(Path.Combine(home, "svc", "ignored.txt")).Length);
            Assert.Contains("#ignoredControlBox [Collapsed]", screens[2]);
        }

        [Fact]
        public void TheCheckBoxesSelectOneRowOrAll()
        {
            Directory.CreateDirectory(Path.Combine(home, "svc"));
            // Seeds two ignored records as id, tab, 0, tab, path before Screens runs, so the grid
            // opens with rows 0 and 1.
            File.WriteAllLines(Path.Combine(home, "svc", "ignored.txt"), new[] { "1\t0\t/data/a", "2\t0\t/data/b" });
            // Select-all checks both rows. Unchecking row 1 clears chbxAll, and checking it again
            // sets chbxAll. Remove then deletes both rows, so no "[0]" is left.
            List<string> screens = Screens(1000, "click chbxAll", "show", "check dgIgnoredAV 1", "show",
                "check dgIgnoredAV 1", "show", "click btnRemove", 1000, "show");

            Assert.DoesNotContain("IsChecked=False", Element(screens[0], "dgIgnoredAV"));
            Assert.Contains("#chbxAll IsChecked=False", screens[1]);
            Assert.Contains("#chbxAll IsChecked=True", screens[2]);
            Assert.DoesNotContain("[0]", Element(screens[3], "dgIgnoredAV"));
        }

        [Fact]
        public void AvBoxesFollowTheService()
        {
            // The cast is needed because a lambda has no type of its own inside the object list.
            // The action appends to settings.txt between the two shows.
            List<string> screens = Screens(1000, "show", (Action)(() => File.AppendAllLines(Path.Combine(home, "svc", "settings.txt"),
                new[] { "AV.OnAccess=0", "AV.DefinitionsExpired=1" })), 6500, "show");

            Assert.Contains("#txtSecureStatus \"Enabled\"", Element(screens[0], "avStatusBox"));
            Assert.Contains("#txtSecureStatus \"Up-To-Date\"", Element(screens[0], "definitionBox"));
            Assert.Contains("#txtSecureStatus \"Disabled\"", Element(screens[1], "avStatusBox"));
            Assert.DoesNotContain("Up-To-Date", Element(screens[1], "definitionBox"));
        }
    }
}
