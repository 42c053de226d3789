namespace wifiProtSL
{
    /// <summary>
    /// One antivirus item (found threat, quarantined or ignored item) as avController reads it from
    /// the service's records.
    /// </summary>
    public class AVThreat
    {
        public long Id { get; set; }
        public string FoundDateTime { get; set; }
        public int LastActionResult { get; set; }
        public string Importance { get; set; }
        public ThreatAction ActionTaken { get; set; }
        public string FullPath { get; set; }
    }
}
