using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace wifiProtSL.Misc
{
    public static class FileHelper
    {
        /// <summary>
        /// Returns every possible path contained in a command line string, shortest first.
        /// The string is split at each space that is not within quotes.
        /// The whole string, trimmed of quotes and spaces, is always the last entry.
        /// </summary>
        public static string[] GetPossiblePaths(string path)
        {
            // Both quotes and spaces are stripped from each candidate, so a quoted prefix such as
            // "C:\Program Files\a.exe" yields the bare path.
            char[] trim = new char[] { '"', ' ' };

            // Each prefix is inserted at the front while scanning leftwards, so entries run from
            // the shortest prefix to the full string. For "a b c" the result is "a", "a b", "a b
            // c".
            List<string> possiblePaths = new List<string>();

            // First add the entire trimmmed arguments string.
            possiblePaths.Add(path.Trim(trim));

            // Candidates collected before an exception are still returned, with the full string
            // always present because it was added first.
            try
            {
                // Scanning from the right toggles this flag at each quote, so a space is treated
                // as quoted only when an odd number of quotes lies to its right; unbalanced quotes
                // shift which spaces count as separators.
                bool inQuotes = false;

                // Go right to left...
                for (int index = (path.Length - 1); index > 0; index--)
                {
                    // Are we inside quotes?
                    if (path[index] == '"') inQuotes = !inQuotes;

                    // An unquoted space is a possible separator.
                    if ((path[index] == ' ') && !inQuotes)
                        possiblePaths.Insert(0, path.Substring(0, index).Trim(trim));
                }
            }
            catch (Exception ex) { Logger.Instance.LogAndReportException(ex); }

            // A null argument throws at the first Trim, outside this try, so the caller receives
            // the exception.
            return possiblePaths.ToArray();
        }

        /// <summary>
        /// Checks whether the path exists on the filesystem.
        /// Retries after stripping outer quotes, applying 64-bit folder substitutions, expanding environment variables
        /// and searching the folders of the user and machine PATH.
        /// Returns the path that was found, or an empty string.
        /// </summary>
        public static string FileExists(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return "";

            // Path is clean and fully-qualified, or relative and in current folder.
            if (COMHelper.SysUtils.FileExists(path))
                return path;

            // Only whitespace is trimmed here; inner quotes survive and are removed only when the
            // string both starts and ends with one.
            string newPath = path.Trim();

            // Strip outer quotes if any.
            if (newPath.StartsWith("\"") && newPath.EndsWith("\""))
                newPath = newPath.Trim(new char[] { '"' });

            // ...Otherwise retry with stripped quotes.
            if (COMHelper.SysUtils.FileExists(newPath))
                return newPath;

            try
            {
                if (Utils.Is64BitOS)
                {
                    // The substitutions below are matched against the lowercased string, so any
                    // path returned from this block is lowercased as well.
                    string lowerNewPath = newPath.ToLower();

                    if (lowerNewPath.Contains("%programfiles%"))
                    {
                        // Replacing the variable before expansion points the check at the native
                        // 64-bit folder rather than the one a 32-bit process is redirected to.
                        string w6432NewPath = Environment.ExpandEnvironmentVariables(lowerNewPath.Replace("%programfiles%", "%programw6432%"));

                        if (COMHelper.SysUtils.FileExists(w6432NewPath))
                            return w6432NewPath;
                    }
                    if (lowerNewPath.Contains("%windir%\\system32"))
                    {
                        // Sysnative reaches the real System32 from a 32-bit process; without it
                        // the check would land in the redirected folder.
                        string windirNewPath = Environment.ExpandEnvironmentVariables(lowerNewPath.Replace("%windir%\\system32", "%windir%\\sysnative"));

                        if (COMHelper.SysUtils.FileExists(windirNewPath))
                            return windirNewPath;
                    }
                    if (lowerNewPath.Contains("%systemroot%\\system32"))
                    {
                        string systemRootNewPath = Environment.ExpandEnvironmentVariables(lowerNewPath.Replace("%systemroot%\\system32", "%systemroot%\\sysnative"));

                        if (COMHelper.SysUtils.FileExists(systemRootNewPath))
                            return systemRootNewPath;
                    }
                    if (lowerNewPath.Contains("%commonprogramfiles%"))
                    {
                        string commonPFW6432Path = Environment.ExpandEnvironmentVariables(lowerNewPath.Replace("%commonprogramfiles%", "%commonprogramw6432%"));

                        if (COMHelper.SysUtils.FileExists(commonPFW6432Path))
                            return commonPFW6432Path;
                    }
                }

                // Expand environment variables...
                path = Environment.ExpandEnvironmentVariables(newPath);

                // ...and try again
                if (COMHelper.SysUtils.FileExists(path))
                    return path;

                // Now the really annoying case, when Windows finds it via the search path.
                if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1)
                {
                    // User PATH entries are tried before machine ones, so a user folder wins when
                    // both contain the file.
                    string[] envPaths =
                    {
                        Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.User),
                        Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine),
                    };

                    foreach (string envPath in envPaths)
                    {
                        if (!string.IsNullOrEmpty(envPath))
                        {
                            foreach (string subString in envPath.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                // Quotes are removed from each PATH entry because Path.Combine
                                // does not accept them.
                                string testPath = subString.Replace("\"", "");

                                // If path is already rooted, Path.Combine returns it unchanged, so
                                // this repeats the plain check above.
                                string combinedPath = Path.Combine(Environment.ExpandEnvironmentVariables(testPath), path);

                                if (COMHelper.SysUtils.FileExists(combinedPath))
                                    return combinedPath;

                                // 64-bit backup checks
                                if (Utils.Is64BitOS)
                                {
                                    // Substitute the 64-bit special folders, else they redirect to the WOW64 version.
                                    string programFilesExpanded = Path.Combine(Environment.ExpandEnvironmentVariables(testPath.ToLower().Replace("%programfiles%", "%programw6432%")), path);

                                    if (COMHelper.SysUtils.FileExists(programFilesExpanded))
                                        return programFilesExpanded;

                                    string windirExpanded = Path.Combine(Environment.ExpandEnvironmentVariables(testPath.ToLower().Replace("%windir%\\system32", "%windir%\\sysnative")), path);

                                    if (COMHelper.SysUtils.FileExists(windirExpanded))
                                        return windirExpanded;

                                    string systemRootExpanded = Path.Combine(Environment.ExpandEnvironmentVariables(testPath.ToLower().Replace("%systemroot%\\system32", "%systemroot%\\sysnative")), path);

                                    if (COMHelper.SysUtils.FileExists(systemRootExpanded))
                                        return systemRootExpanded;

                                    string commonPFExpanded = Path.Combine(Environment.ExpandEnvironmentVariables(testPath.ToLower().Replace("%commonprogramfiles%", "%commonprogramw6432%")), path);

                                    if (COMHelper.SysUtils.FileExists(commonPFExpanded))
                                        return commonPFExpanded;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { Logger.Instance.LogException(ex); }

            // An empty string, never null, signals that nothing was found, including after a
            // logged exception.
            return "";
        }

        public static List<string> ReadLines(string filePath)
        {
            string content = COMHelper.SysUtils.ReadLines(filePath);
            // Both '\r' and '\n' split, so lines ending in "\r\n" keep no trailing '\r'. Blank
            // lines are dropped, which means line positions do not match those in the file.
            string[] lines = content.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            return lines.ToList();
        }
    }
}
