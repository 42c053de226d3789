/*
 * Unit checks of helpers, with no host or service running: finding a quoted file path that
 * contains spaces, reading file facts, reading lines without their CR, reading result columns that
 * share one name, picking a culture code for English, and a plural SecureBox text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using Community.CsharpSqlite;
using wifiProtSL.Database;
using wifiProtSL.Misc;
using Xunit;

namespace wifiProtSL.Tests
{
    /// <summary>The rules of the file, text, column and language helpers.</summary>
    public class MiscHelpersTests
    {
        /// <summary>
        /// The name contains spaces, so every path built on it has spaces too.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "wifiProt files " + Guid.NewGuid().ToString("N"));

        public MiscHelpersTests() { Directory.CreateDirectory(folder); }

        [Fact]
        public void AFilePathWithSpacesOrARootIsFound()
        {
            string file = Path.Combine(folder, "app setup.exe");
            File.WriteAllText(file, "12345");

            // The path is wrapped in double quotes, as on a command line, and must still be found.
            Assert.True(Utils.FileWithArgumentsExists("\"" + file + "\""));
            var info = new FileInformation(file);
            // "12345" is written as five one-byte UTF-8 characters, so the length is 5.
            Assert.Equal(5, info.Length);
            Assert.Equal("app setup.exe", info.Name);
        }

        [Fact]
        public void WindowsLineEndsAreNotKeptInTheLines()
        {
            string file = Path.Combine(folder, "boot.log");
            File.WriteAllText(file, "first\r\nsecond\r\n");

            // The CRLF ends are dropped, and the final line end yields no empty trailing line.
            Assert.Equal(new[] { "first", "second" }, FileHelper.ReadLines(file));
        }

        [Fact]
        public void ThreeColumnsOfOneNameAreEachRead()
        {
            var table = new DataTable();
            // Three columns share the name "id", as a join of three tables would return them.
            for (int i = 0; i < 3; i++) table.Columns.Add(new DataColumn { Name = "id", DataType = typeof(long), SqlType = 1 });
            table.Rows.Add(new DataRow(new object[] { 1L, 2L, 3L }));

            var reader = new SQLiteDataReader(table, "select a.id, b.id, c.id from a, b, c");
            Assert.True(reader.Read());
            Assert.Equal(1L, reader["id"]);
            // The later duplicates are expected under the keys "idSystem.Int641" and
            // "idSystem.Int6412".
            Assert.Equal(2L, reader["idSystem.Int641"]);
            Assert.Equal(3L, reader["idSystem.Int6412"]);
        }

        [Fact]
        public void ForcedEnglishKeepsOnlyAnEnglishCultureOfThePC()
        {
            // PCLang is static, so it is saved here and restored in finally for the tests that
            // follow.
            CultureInfo pcLang = App.PCLang;
            try
            {
                App.PCLang = new CultureInfo("de-DE");
                // A German PC gets en-US for "en", while an English PC keeps its own en-GB.
                Assert.Equal("en-US", Utils.ConvertLangToCultureCode("en"));
                App.PCLang = new CultureInfo("en-GB");
                Assert.Equal("en-GB", Utils.ConvertLangToCultureCode("en"));
            }
            finally { App.PCLang = pcLang; }
        }

        [Fact]
        public void APluralSecureBoxThatIsSecuredSaysSecured()
        {
            var box = new SecureBox { IsSecured = true };
            // IsPlural is set after IsSecured, so the text must stay "Secured" when plural is
            // turned on later.
            box.IsPlural = true;

            Assert.Equal("Secured", ((TextBlock)box.FindName("txtSecureStatus")).Text);
        }
    }
}
