/*
 * A Drive pairs a drive letter with its volume name as plain settable properties.
 */
namespace wifiProtSL
{
    #region Using namespaces


    #endregion


    public class Drive
    {
        public string DriveLetter { get; set; }

        public string VolumeName { get; set; }
    }
}
