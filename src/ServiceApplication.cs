/*
 * Groups the location, service and file details gathered for one service entry.
 */
namespace wifiProtSL
{
    public class ServiceApplication
    {
        public LocationDetails LocationDetails { get; set; }
        public ServiceDetails ServiceDetails { get; set; }
        public ApplicationDetails ApplicationDetails { get; set; }
    }
}
