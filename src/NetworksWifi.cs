/*
 * Holds one Wi-Fi network's name, interface, key, security and connection details as a data
 * object. Only Description, ExtendedDescription and IsSecured raise PropertyChanged when set, so
 * bindings refresh for those three alone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace wifiProtSL
{
    public class NetworksWifi : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes the caller's event args to every subscriber; when none are attached, the null
        /// check makes it do nothing.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set
            {
                description = value;

                // Raised on every assignment, even when the new text equals the old.
                OnPropertyChanged(new PropertyChangedEventArgs("Description"));
            }
        }
        private string extendedDescription;

        public string ExtendedDescription
        {
            get { return extendedDescription; }
            set
            {
                extendedDescription = value;

                OnPropertyChanged(new PropertyChangedEventArgs("ExtendedDescription"));
            }
        }

        /// <summary>
        /// These auto-properties raise no notification, so a bound view keeps showing a changed
        /// value until it reads the property again.
        /// </summary>
        public string NetworkName { get; set; }
        public string InterfaceUuid { get; set; }
        public string KeyMaterial { get; set; }
        public string ConnectionType { get; set; }
        public string Action { get; set; }
        public bool IsConnected { get; set; }
        public bool IsPasswordSecured { get; set; }
        public string SAuthentication { get; set; }
        public string SEncryption { get; set; }
        public bool isKnownPassword { get; set; }

        public bool IsCurrentSecured { get; set; }

        /// <summary>
        /// Starts false, so a network counts as unsecured until something sets it.
        /// </summary>
        private bool isSecured = false;
        public bool IsSecured
        {
            get { return isSecured; }
            set
            {
                isSecured = value;

                OnPropertyChanged(new PropertyChangedEventArgs("IsSecured"));
            }

        }

    }
}
