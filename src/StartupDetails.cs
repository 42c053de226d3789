/*
 * Records a startup value's identifier, name, data and type, each kept as text except the ID.
 */
using System;
using System.Runtime.InteropServices.Automation;

namespace wifiProtSL
{
    public class StartupDetails
    {
        public long ID { get; set; }
        public string ValueName { get; set; }        
        public string ValueData { get; set; }
        public string ValueType { get; set; }
    }
}
