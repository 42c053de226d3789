/*
 * Gives each thread lazily created COM automation objects for registry access and system
 * utilities, made through AutomationFactory only when it reports automation available. Both
 * objects are cached in thread-static fields, so each thread creates its own on first use and
 * later reads reuse it. A new object must answer true to IsActive; otherwise the field is reset
 * and the failure is reported, logged for Registry and shown in a message box for SysUtils, and
 * the property returns null.
 */
using System;
using System.Runtime.InteropServices.Automation;
using System.Windows.Threading;

namespace wifiProtSL.Misc
{
    public class COMHelper: IDisposable
    {
        private COMHelper()
        {
        }

        /// <summary>
        /// ThreadStatic gives every thread its own copy starting as null, so an object created on
        /// one thread is not returned on another.
        /// </summary>
        [ThreadStatic]
        private static dynamic sysUtils;

        [ThreadStatic]
        private static dynamic registryHelper;

        public static dynamic Registry
        {
            get
            {
                if (registryHelper == null && AutomationFactory.IsAvailable)
                {
                    try
                    {
                        registryHelper = AutomationFactory.CreateObject("wifiProt.Registry");

                        //::Check if Registry is dead
                        if (!registryHelper.IsActive())
                        {
                            // Cleared before throwing so this read returns null and the next read
                            // tries to create the object again.
                            registryHelper = null;
                            throw new Exception("ERROR: wifiProtHelper.Registry.IsActive returned FALSE");
                        }
                    }
                    catch(Exception ex)
                    {
                        Logger.Instance.LogAndReportException(ex);
                    }
                }

                return registryHelper;
            }
        }

        public static dynamic SysUtils
        {
            get
            {
                if (sysUtils == null && AutomationFactory.IsAvailable)
                {
                    try
                    {
                        sysUtils = AutomationFactory.CreateObject("wifiProt.SysUtils");

                        //::Check if SysUtils is dead
                        if (!sysUtils.IsActive())
                        {
                            sysUtils = null;
                            throw new Exception("ERROR: wifiProtHelper.SysUtils.IsActive returned FALSE");
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox msb = new MessageBox("Wifi Protector", ex.Message, MainPageWifiProt.TypeMessage.Error);
                        msb.Show();
                    }
                }

                return sysUtils;
            }
        }

        void IDisposable.Dispose()
        {
            sysUtils.Dispose();
            registryHelper.Dispose();
        }
    }
}
