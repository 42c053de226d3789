/*
 * Holds a location's identifier, path and its LocationType.
 */
using wifiProtSL.Misc;

namespace wifiProtSL
{
    public class LocationDetails
    {
        public long ID { get; set; }
        public string Path { get; set; }
        public LocationType Type { get; set; }
    }
}
