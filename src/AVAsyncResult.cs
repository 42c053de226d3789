/*
 * Holds an integer, a boolean defaulting to true, and a string defaulting to empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
    class AVAsyncResult
    {
        public int nResult;
        public bool bResult = true;
        public string strResult = string.Empty;
    }
}
