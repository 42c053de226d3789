/*
 * Wraps a directory path and lists its subdirectories and files through COMHelper.SysUtils, whose
 * '|'-separated path strings are split into new DirInfo or FileInformation objects. The
 * constructor trims the path, and Init derives a display name from it once; FullName and Name can
 * later be overwritten independently. Each enumeration method maps SearchOption to an int, logs
 * any exception through Logger and returns whatever it had collected. The BackgroundWorker
 * overloads poll CancellationPending between steps and set the Cancel flag on the DoWorkEventArgs
 * before returning early.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.IO;
using System.ComponentModel;
using System.Text;

namespace wifiProtSL.Misc
{
    public class DirInfo
    {
        /// <summary>
        /// The trimmed path, used as the search root for every enumeration call; the setters never
        /// change it.
        /// </summary>
        string dirPath;
        String name;
        String fullName;
        public DirInfo(String dirPath)
        {
            // A null path throws here, since Trim is called on it directly.
            this.dirPath = dirPath.Trim();
            Init();
        }
        private void Init()
        {
            // Both values start as the whole path, so a path with no usable slash keeps the full
            // string as its name.
            this.name = this.fullName = this.dirPath;
            String temp = dirPath;
            if (temp.EndsWith("\\") || temp.EndsWith("/"))
            {
                // Trailing separators are stripped only for the name; for example "C:\Data\Logs\"
                // becomes "C:\Data\Logs", while fullName keeps the slash.
                temp = temp.TrimEnd(new char[]{'\\', '/'});
            }
            // remove anything before the last slash
            int backslash = temp.LastIndexOf('\\');
            int forwardslash = temp.LastIndexOf('/');
            // The later of the two separator kinds wins, so mixed '\' and '/' paths still yield
            // the last segment: in "C:\Data\Logs" the index is 7 and the name is "Logs".
            int slashIndex = backslash > forwardslash ? backslash : forwardslash;
            // An index of 0, as in "/foo", is not greater than 0, so the name stays "/foo".
            if (slashIndex > 0)
            {
                this.name = temp.Substring(slashIndex + 1);
            }
        }

        public string FullName
        {
            get { return this.fullName; }
            set { this.fullName = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public IEnumerable<DirInfo> EnumerateDirectories()
        {
            return EnumerateDirectories("*", SearchOption.TopDirectoryOnly);
        }

        public IList<DirInfo> EnumerateDirectories(String pattern, SearchOption options)
        {
            List<DirInfo> result = new List<DirInfo>(10);
            try
            {
                String dirs = String.Empty;
                int searchOption = 0;
                // TopDirectoryOnly maps to 0 and AllDirectories to 1; any other value keeps the
                // default of 0.
                switch(options)
                {
                    case SearchOption.TopDirectoryOnly:
                        searchOption = 0;
                        break;
                    case SearchOption.AllDirectories:
                        searchOption = 1;
                        break;
                }

                dirs = COMHelper.SysUtils.EnumerateDirectories(
                                    this.dirPath,
                                    pattern,
                                    searchOption);

                // Blank pieces, such as the one after a trailing '|', are skipped before each path
                // is wrapped in a DirInfo, which derives its own name.
                string[] dirArr = dirs.Split('|');
                foreach (var s in dirArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        result.Add(new DirInfo(s));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns 0 if cancellation is seen or an exception is logged, so a zero count alone does
        /// not show that the folder is empty.
        /// </summary>
        public int CountDirectories(String pattern, SearchOption options,DoWorkEventArgs dwea, BackgroundWorker worker)
        {
            int result = 0;
            try
            {
                String dirs = String.Empty;
                int searchOption = 0;
                switch (options)
                {
                    case SearchOption.TopDirectoryOnly:
                        searchOption = 0;
                        break;
                    case SearchOption.AllDirectories:
                        searchOption = 1;
                        break;
                }

                // Checked before and after the enumeration call, since the call itself cannot be
                // interrupted.
                if (worker.CancellationPending)
                {
                    dwea.Cancel = true;
                    return result;
                }
                dirs = COMHelper.SysUtils.EnumerateDirectories(
                                this.dirPath,
                                pattern,
                                searchOption);
                if (worker.CancellationPending)
                {
                    dwea.Cancel = true;
                    return result;
                }
                string[] dirArr = dirs.Split('|');
                // Counts one less than the number of pieces, so "a|b|" gives 3 pieces and a count
                // of 2, and an empty string gives 0.
                result = dirArr.Length - 1;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }
            return result;
        }

        public IEnumerable<FileInformation> EnumerateFiles()
        {
            return EnumerateFiles("*", SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<FileInformation> EnumeratePatternFiles(String[] patterns, DoWorkEventArgs dwea, BackgroundWorker worker)
        {
            // This is gonna find all files that match each pattern.  no worries about dups
            return EnumerateExtensionFiles(patterns, SearchOption.TopDirectoryOnly, dwea, worker);
        }
        /// <summary>
        /// Results for all patterns are concatenated into one string and split once; a cancel
        /// returns the files collected so far.
        /// </summary>
        public IList<FileInformation>  EnumerateExtensionFiles(String[] patterns, SearchOption options, DoWorkEventArgs dwea, BackgroundWorker worker)
        {
            List<FileInformation> result = new List<FileInformation>(10);
            try
            {
                StringBuilder sbFninfo = new StringBuilder();
                int searchOption = 0;
                switch (options)
                {
                    case SearchOption.TopDirectoryOnly:
                        searchOption = 0;
                        break;
                    case SearchOption.AllDirectories:
                        searchOption = 1;
                        break;
                }
                for (int i=0;i<patterns.Length;i++)
                {
                    sbFninfo.Append(COMHelper.SysUtils.EnumerateFiles(
                                    this.dirPath,
                                    patterns[i],
                                    searchOption));
                    // Polled after each pattern so that a long list of patterns can stop between
                    // calls.
                    if (worker.CancellationPending)
                    {
                        dwea.Cancel = true;
                        return result;
                    }

                }
                if (sbFninfo.Length != 0)
                {
                    // Drops the final character of the combined text before splitting, so "a|b|"
                    // becomes "a|b" and yields two entries.
                    sbFninfo.Remove(sbFninfo.Length - 1, 1);
                    string[] fileArr = sbFninfo.ToString().Split('|');
                    foreach (var s in fileArr)
                    {
                        // Polled per file, because building a FileInformation may take time on
                        // large results.
                        if (worker.CancellationPending)
                        {
                            dwea.Cancel = true;
                            return result;
                        }
                        FileInformation finfo = new FileInformation(s);
                        result.Add(finfo);
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }
            return result;
        }

        /// <summary>
        /// Non-cancellable variant; unlike the pattern version, it filters out blank pieces rather
        /// than trimming the last character.
        /// </summary>
        public IList<FileInformation> EnumerateFiles(string pattern, SearchOption options)
        {
            List<FileInformation> result = new List<FileInformation>(10);
            try
            {
                String files = String.Empty;
                int searchOption = 0;
                switch (options)
                {
                    case SearchOption.TopDirectoryOnly:
                        searchOption = 0;
                        break;
                    case SearchOption.AllDirectories:
                        searchOption = 1;
                        break;
                }

                files = COMHelper.SysUtils.EnumerateFiles(
							            this.dirPath,
							            pattern,
							            searchOption);

                // Each non-blank piece becomes one FileInformation, and the list keeps the order
                // in which the pieces appear.
                string[] fileArr = files.Split('|');
                foreach (var s in fileArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        result.Add(new FileInformation(s));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }
            return result;
        }
    }
}
