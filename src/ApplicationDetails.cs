/*
 * Plain data holder describing one executable file: its identifier, version resource strings,
 * length and hash; it has no logic, so callers fill and read every property.
 */
namespace wifiProtSL
{
    public class ApplicationDetails
    {
        public long ID { get; set; }
        public string FileVersion { get; set; }
        public string FileDescription { get; set; }
        public long FileLength { get; set; }
        public string FileHash { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string CompanyName { get; set; }
        public string Language { get; set; }
    }
}
