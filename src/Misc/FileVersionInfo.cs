using System;
using System.Linq;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// gets file version information
    /// </summary>
    public class FileVersionInfo
    {
        private string filePath;
        private string comments;
        private string companyName;
        private int fileBuildPart;
        private string fileDescription;
        private int fileMajorPart;
        private int fileMinorPart;
        private int filePrivatePart;
        private string fileVersion;
        private string internalName;
        private bool isDebug;
        private bool isPatched;
        private bool isPreRelease;
        private bool isPrivateBuild;
        private bool isSpecialBuild;
        private string language;
        private string legalCopyright;
        private string legalTrademarks;
        private string originalFilename;
        private string privatebuild;
        private int productBuildPart;
        private int productMajorPart;
        private int productMinorPart;
        private string productName;
        private int productPrivatePart;
        private string productVersion;
        private string specialBuild;

        /// <summary>
        /// inits an instance of file version information using the path to the file
        /// </summary>
        /// <param name="filePath">the file path</param>
        private FileVersionInfo(string filePath)
        {
            // Construction only happens through GetVersionInfo, which passes the path unchanged.
            this.filePath = filePath;
            init();
        }
        /// <summary>
        /// gets the comments from the file version info
        /// </summary>
        public string Comments { get { return comments; } }
        /// <summary>
        /// gets the company name from the file version info
        /// </summary>
        public string CompanyName { get { return companyName; } }
        /// <summary>
        /// gets the file build part from the file version info
        /// </summary>
        public int FileBuildPart { get { return fileBuildPart; } }
        /// <summary>
        /// gets the file description from the file version info
        /// </summary>
        public string FileDescription { get { return fileDescription; } }
        /// <summary>
        /// gets the file major part from the file version info
        /// </summary>
        public int FileMajorPart { get { return fileMajorPart; } }

        /// <summary>
        /// gets the file minor part from the file version info
        /// </summary>
        public int FileMinorPart { get { return fileMinorPart; } }
        /// <summary>
        /// gets the file name from the file info
        /// </summary>
        public string FileName { get { return filePath; } }
        /// <summary>
        /// gets the file private part from the file version info
        /// </summary>
        public int FilePrivatePart { get { return filePrivatePart; } }
        /// <summary>
        /// gets the file version from the file version info
        /// </summary>
        public string FileVersion { get { return fileVersion; } }

        /// <summary>
        /// gets the internal name from the file version info
        /// </summary>
        public string InternalName { get { return internalName; } }
        
        /// <summary>
        /// gets whether the file is debug version
        /// </summary>
        public bool IsDebug { get { return isDebug; } }
        /// <summary>
        /// gets whether the file is a patched version
        /// </summary>
        public bool IsPatched { get { return isPatched; } }
        /// <summary>
        /// gets whether the file is a prerelease version
        /// </summary>
        public bool IsPreRelease { get { return isPreRelease; } }
        /// <summary>
        /// gets whether the file is a private build version
        /// </summary>
        public bool IsPrivateBuild { get { return isPrivateBuild; } }
        /// <summary>
        /// gets whether the file is a special build version
        /// </summary>
        public bool IsSpecialBuild { get { return isSpecialBuild; } }
        /// <summary>
        /// gets the language version of the file
        /// </summary>
        public string Language { get { return language; } }
        /// <summary>
        /// gets the legal copyright for the file
        /// </summary>
        public string LegalCopyright { get { return legalCopyright; } }
        /// <summary>
        /// gets the legal trademarks for the file
        /// </summary>
        public string LegalTrademarks { get { return legalTrademarks; } }
        /// <summary>
        /// gets the original file name from the file version info
        /// </summary>
        public string OriginalFilename { get { return originalFilename; } }
        /// <summary>
        /// gets the private build version
        /// </summary>
        public string PrivateBuild { get { return privatebuild; } }
        /// <summary>
        /// gets the product build part
        /// </summary>
        public int ProductBuildPart { get { return productBuildPart; } }
        /// <summary>
        /// gets the product major part
        /// </summary>
        public int ProductMajorPart { get { return productMajorPart; } }
        /// <summary>
        /// gets the product minor part
        /// </summary>
        public int ProductMinorPart { get { return productMinorPart; } }
        /// <summary>
        /// gets the product name
        /// </summary>
        public string ProductName { get { return productName; } }
        /// <summary>
        /// gets the product private part
        /// </summary>
        public int ProductPrivatePart { get { return productPrivatePart; } }
        /// <summary>
        /// gets the product version
        /// </summary>
        public string ProductVersion { get { return productVersion; } }
        /// <summary>
        /// gets the special build version
        /// </summary>
        public string SpecialBuild { get { return specialBuild; } }
        /// <summary>
        /// inits the member properties using the file path
        /// </summary>
        private void init()
		{
			// The helper returns fields joined by "^^^" in a fixed order: language, file version,
			// description, product name, product version, company, comments.
			string stInfo = COMHelper.SysUtils.GetFileVersionInfo(filePath);
			
			// On an empty or whitespace reply every field keeps its default, null or 0, and no
			// exception is thrown.
			if (!string.IsNullOrWhiteSpace(stInfo))
			{
				// Indexes 0 to 6 are read without checking the count, so a reply with fewer than
				// six separators throws IndexOutOfRangeException.
				string[] lines = stInfo.Split(new string[] { "^^^" }, StringSplitOptions.None);
				
				// Only these seven fields are filled; the numeric parts and build flags are never
				// set here and always read as 0 or false.
				this.language = lines[0];
				this.fileVersion = lines[1];
				this.fileDescription = lines[2];
				this.productName = lines[3];
				this.productVersion = lines[4];
				this.companyName = lines[5];
				this.comments = lines[6];
			}
		}
        /// <summary>
        /// gets the version info of a file
        /// </summary>
        /// <param name="fileName">the path to the file</param>
        /// <returns>the version info of the file</returns>
        public static FileVersionInfo GetVersionInfo(string fileName)
        {
            return new FileVersionInfo(fileName);
        }
        /// <summary>
        /// prints the version of the file in a more readable way
        /// </summary>
        /// <returns>a printable string</returns>
        public override string ToString()
        {
            // Fields are printed in the same order they are parsed, so a null field shows as an
            // empty slot between commas.
            return string.Format("{0},{1},{2},{3},{4},{5},{6}", this.language, this.fileVersion, this.fileDescription, this.productName, this.productVersion, this.companyName, this.comments);
        }
    }
}
