/*
 * Holds a name, a type label and a path for one drive entry as plain settable properties.
 */
using System;

namespace wifiProtSL.Misc
{
    public class DriveContent
    {
        public DriveContent()
        {
        }

        public String DriveContentName
        {
            get;
            set;
        }

        public String DriveContentType
        {
            get;
            set;
        }

        public String Path
        {
            get;
            set;
        }
    }
}
