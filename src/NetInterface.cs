/*
 * Holds the details of one network interface: names, descriptions, IP address, an index, a
 * percentage and a NetworkBucket category. Properties read and write their backing fields directly
 * with no checks, so any value, including null or a negative number, is stored as given.
 */
namespace wifiProtSL
{
    public class NetInterface
    {
        /// <summary>
        /// Starts as NetworkBucket.NotKnown until a caller assigns a category.
        /// </summary>
        public NetworkBucket Bucket
        {
            get
            {
                return this.bucket; 
            }
            set
            {
                this.bucket = value;
            }
        }

        public string Description1
        {
            get
            {
                return description1;
            }
            set
            {
                this.description1 = value;
            }
        }

        public string Description2
        {
            get
            {
                return description2;
            }
            set
            {
                this.description2 = value;
            }
        }

        public string InterfaceName
        {
            get
            {
                return interfaceName;
            }
            set
            {
                this.interfaceName = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return interfaceIP;
            }
            set
            {
                this.interfaceIP = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>
        /// The setter accepts any int without clamping.
        /// </summary>
        public int Percentage
        {
            get 
            {
                return percentage; 
            }
            set
            {
                percentage = value;
            }
        }

        /// <summary>
        /// Starts every string at empty rather than null, index and deviceID at -1, percentage and
        /// ipConnectionMetric at 0, and bucket at NotKnown, so reading a string property before it
        /// is set gives empty text, not null.
        /// </summary>
        public NetInterface()
        {
            this.interfaceIP = "";
            this.description1 = "";
            this.description2 = "";
            this.interfaceName = "";
            this.adapterType = "";
            this.gatewayIP = "";
            this.ipSubnet = "";
            this.macAddress = "";
            this.deviceID = -1;
            this.index = -1;
            this.ipConnectionMetric = 0;
            this.percentage = 0;
            this.bucket = NetworkBucket.NotKnown;
        }

        private string interfaceIP;
        private string description1;
        private string description2;
        private string interfaceName;
        private string adapterType;
        private string gatewayIP;
        private string ipSubnet;
        private string macAddress;
        private int deviceID;
        private int index;
        private int ipConnectionMetric;
        private int percentage;

        private NetworkBucket bucket;
    }
}
