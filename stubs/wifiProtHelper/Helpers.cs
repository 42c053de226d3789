// Stand-in for the COM helper objects that the app creates through AutomationFactory. Each does
// the real thing on this machine, with only the members that the app's jobs call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace wifiProtHelper
{
    /// <summary>Files, folders and environment of this machine.</summary>
    [ProgId("wifiProt.SysUtils")]
    public class SysUtils : IDisposable
    {
        public bool IsActive() { return true; }
        public void Dispose() { }

        public bool CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
            return true;
        }

        public void FileAppendLine(string path, string text) { File.AppendAllText(path, text + "\n"); }
        public string ReadLines(string path) { return File.ReadAllText(path); }
        public bool FileExists(string path) { return File.Exists(path); }
        public bool DirectoryExists(string path) { return Directory.Exists(path); }
        public long GetFileLength(string path) { return new FileInfo(path).Length; }

        /// <summary>The root of an absolute path ("/"), else an empty string.</summary>
        public string PathStripToRoot(string path) { return Path.IsPathRooted(path) ? Path.GetPathRoot(path) : string.Empty; }

        /// <summary>3 (fixed) for an existing root folder, 1 (no root directory) otherwise.</summary>
        public int GetDriveType(string root) { return Directory.Exists(root) ? 3 : 1; }

        /// <summary>%NAME% from the process environment; unknown names stay as they are.</summary>
        public string ExpandEnvironmentVariables(string s)
        {
            return Regex.Replace(s, "%([^%]+)%", m => Environment.GetEnvironmentVariable(m.Groups[1].Value) ?? m.Value);
        }
    }

    /// <summary>
    /// The registry, kept in a plain file under the user's home: one value a line, "base key, sub
    /// key, value name, kind, base64 data" separated by tabs. HOMEPATH and the documents folder
    /// are answered from this machine, as Windows holds them.
    /// </summary>
    [ProgId("wifiProt.Registry")]
    public class Registry : IDisposable
    {
        const int KindString = 1;

        public static string StorePath
        {
            get { return Environment.GetEnvironmentVariable("WIFIPROT_REGISTRY") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wifiProt-registry"); }
        }

        public bool IsActive() { return true; }
        public void Dispose() { }

        /// <summary>"0\r\nkind\r\nbase64 data", or an empty string when there is no such value.</summary>
        public string GetValue(string baseKey, string subKey, string valueName)
        {
            string known = WellKnown(baseKey, subKey, valueName);
            if (known != null)
                return "0\r\n" + KindString + "\r\n" + Convert.ToBase64String(Encoding.Unicode.GetBytes(known + "\0"));
            if (!File.Exists(StorePath)) return string.Empty;
            foreach (string line in File.ReadAllLines(StorePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 5 && string.Equals(parts[0], baseKey, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(parts[1], subKey, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(parts[2], valueName, StringComparison.OrdinalIgnoreCase))
                    return "0\r\n" + parts[3] + "\r\n" + parts[4];
            }
            return string.Empty;
        }

        static string WellKnown(string baseKey, string subKey, string valueName)
        {
            if (baseKey != "HKEY_CURRENT_USER") return null;
            if (subKey == "Volatile Environment" && valueName == "HOMEPATH")
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (subKey == @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders" && valueName == "Personal")
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return null;
        }
    }

    /// <summary>Runs a command line; a URL goes to the command in $BROWSER.</summary>
    [ProgId("WScript.Shell")]
    public class Shell : IDisposable
    {
        public void Dispose() { }

        public int Run(string command)
        {
            string line = command.Trim();
            string unquoted = line.Trim('"');
            if (Regex.IsMatch(unquoted, "^[a-z]+://", RegexOptions.IgnoreCase))
            {
                string browser = Environment.GetEnvironmentVariable("BROWSER");
                if (string.IsNullOrEmpty(browser)) return 2;
                line = browser + " " + line;
            }
            try
            {
                using (Process process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + line.Replace("\"", "\\\"") + "\"") { UseShellExecute = false }))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
