/*
 * Groups the location, startup entry and file details for one startup program.
 */
namespace wifiProtSL
{
    public class StartupApplication
    {
        public LocationDetails LocationDetails { get; set; }        
        public StartupDetails StartupDetails { get; set; }
        public ApplicationDetails ApplicationDetails { get; set; }        
    }
}
