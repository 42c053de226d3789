/*
 * A Folder pairs a folder's display name with its path as plain settable properties.
 */
namespace wifiProtSL
{
    #region Using namespaces


    #endregion


    public class Folder
    {
        public string FolderName { get; set; }

        public string FolderPath { get; set; }
    }
}
