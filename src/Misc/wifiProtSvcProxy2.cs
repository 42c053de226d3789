using System.Net.Sockets;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// This class acts as a proxy to the Service
    /// </summary>
    public class wifiProtSvcProxy2 : wifiProtAvProxy
    {
        /// <summary>
        /// See wifiProtSvcProxy.port comments.
        /// </summary>
        public static wifiProtSvcProxy2 Instance { get { return instance; } }
        /// <summary>
        /// Connects on port 2552 but uses the inherited key-value Execute. Its lock and connection
        /// are separate from wifiProtSvcProxy.Instance.
        /// </summary>
        private static wifiProtSvcProxy2 instance = new wifiProtSvcProxy2(2552);

        /// <summary>
        /// Constructor. Shouldn't be called externally. Use the Instance property.
        /// </summary>
        /// <param name="nPort"></param>
        protected wifiProtSvcProxy2(int nPort = 2552) : base(3552)     // base class is a singleton so base ctor port irrelevant
        {
            port = nPort;
        }
    }   // public class wifiProtSvcProxy2 : wifiProtAvProxy
}
