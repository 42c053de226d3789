using System;

namespace wifiProtSL.Misc
{
	/// <summary>
	/// Gets or sets file information.
	/// </summary>
	public class FileInformation
	{
		#region Variables
		#region Protected
		/// <summary>
		/// File path.
		/// </summary>
		private string filePath;

		#region Calculated variable
		/// <summary>
		/// Length of the file in bytes.
		/// </summary>
		private long length;

		/// <summary>
		/// Name of the file.
		/// </summary>
		private string name;

		/// <summary>
		/// Extension of the file.
		/// </summary>
		private string extension;

		/// <summary>
		/// Full path of the file.
		/// </summary>
		private string fullName;
		#endregion Calculated variable
		#endregion Protected
		#endregion Variables

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the FileInformation class.
		/// </summary>
		/// <param name="filePath">Path of the file whose information need to be fetched.</param>
		public FileInformation(string filePath)
		{
			this.Initialize(filePath);
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets or sets the full name of the file.
		/// </summary>
		public string FullName
		{
			set
			{
				this.fullName = value;
			}
			get
			{
				return fullName;
			}
		}
		/// <summary>
		/// Gets or sets extension of the file.
		/// </summary>
		public string Extension
		{
			set
			{
				this.extension = value;
			}
			get
			{
				return this.extension;
			}
		}
		/// <summary>
		/// Gets or sets the name of the file excluding path.
		/// </summary>
		public string Name
		{
			set
			{
				this.name = value;
			}
			get
			{
				return this.name;
			}
		}
		/// <summary>
		/// Gets or sets length of the file in bytes.
		/// </summary>
		public long Length
		{
			set
			{
				this.length = value;
			}
			get
			{
				return this.length;
			}
		}
		#endregion Properties

		#region Private Functions
		/// <summary>
		/// Initialize variables from attributes of the file.
		/// </summary>
		private void Initialize(string filePath)
		{
			// Leading and trailing spaces and trailing slashes are removed before any index is
			// taken, so "\\dir\\a.txt\\" becomes "\\dir\\a.txt" and a rooted or network path
			// keeps its root.
			this.filePath = fullName = filePath.Trim().TrimEnd('\\').TrimEnd('/');
			int backslashIndex, slashIndex, separatorIndex, dotIndex;

			backslashIndex = fullName.LastIndexOf('\\');
			slashIndex = fullName.LastIndexOf('/');
			// The later of the two separators wins, so mixed paths such as "a/b\\c.txt" yield
			// "c.txt".
			separatorIndex = backslashIndex > slashIndex ? backslashIndex : slashIndex;

			// A separator at index 0 is a root, as in "/a.txt", and is split off the name too.
			if (separatorIndex >= 0)
				this.name = fullName.Substring(separatorIndex + 1);
			else
				this.name = fullName;

			// The last dot in the whole path is used when it lies in the name, so "dir.v2\\file"
			// has no extension.
			dotIndex = fullName.LastIndexOf('.');

			// With no dot in the name, or a dot only at the name's start, extension stays null
			// rather than empty.
			if (dotIndex > separatorIndex + 1)
				this.extension = fullName.Substring(dotIndex + 1);

            // The length is fetched once at construction and does not follow later changes to the
            // file or to FullName.
            this.length = COMHelper.SysUtils.GetFileLength(this.fullName);
		}
		#endregion Private Functions
	}
}
