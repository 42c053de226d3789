/*
 * Records a service's identifier, subkey name, image path and its numeric Type and Start values.
 */
using System;
using System.Runtime.InteropServices.Automation;

namespace wifiProtSL
{
    public class ServiceDetails
    {
        public long ID { get; set; }
        public string SubKeyName { get; set; }
        public string ImagePath { get; set; }
        public int Type { get; set; }
        public int Start { get; set; }
    }
}
