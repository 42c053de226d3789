/*
 * Describes a device seen on the network by MAC, IP, name and description, plus trust and newness
 * flags; only IsTrusted and FriendlyName can be changed after construction, and FriendlyName
 * builds a display label from the other fields on first read.
 */
using System;
using System.Windows;

namespace wifiProtSL
{
    public class Device
    {
        private string mac;
        private string ip;
        private string name;
        private string description;
        private string friendlyName;

        private bool isTrusted;
        private bool isNewDevice;

        /// <summary>
        /// Leaves all strings null, so FriendlyName on such a device ends as null and is rebuilt on
        /// every read.
        /// </summary>
        public Device()
        {
            isTrusted = false;
            isNewDevice = false;
        }
        public Device(String mac, String ip, String name, String description, bool isNewDevice, bool isTrusted)
        {
            this.description = description;
            this.name = name;
            this.ip = ip;
            this.mac = mac;
            this.isNewDevice = isNewDevice;
            this.isTrusted = isTrusted;
        }

        public string FriendlyName
        {
            get
            {
                // The label is built once and cached in friendlyName; a null or empty value,
                // including one passed to the setter, makes the next read rebuild it from
                // description, name and ip.
                if (String.IsNullOrEmpty(friendlyName))
                {
                    friendlyName = string.Empty;

                    if (!String.IsNullOrEmpty(description))
                    {
                        friendlyName = description;
                    }

                    if (!String.IsNullOrEmpty(name))
                    {
                        if (String.IsNullOrEmpty(friendlyName))
                        {
                            friendlyName = String.Format("{0}, {1}", name, ip);
                        }
                        else
                        {
                            friendlyName = friendlyName + String.Format(" ({0})", name);
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(friendlyName))
                        {
                            friendlyName = ip;
                        }
                        else
                        {
                            friendlyName = friendlyName + String.Format(" ({0})", ip);
                        }
                    }
                }

                return friendlyName;
            }
            set
            {
                friendlyName = value;
            }
        }

        public bool IsNewDevice
        {
            get
            {
                return isNewDevice;
            }
        }

        public bool IsTrusted
        {
            get
            {
                return isTrusted;
            }
            set
            {
                isTrusted = value;
            }
        }

        public string Mac
        {
            get { return mac; }
        }

        public string IP
        {
            get { return ip; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }
    }
}
