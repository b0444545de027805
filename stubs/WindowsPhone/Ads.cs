// Stand-in for the ad controls (Microsoft.Advertising.Mobile.UI, AdDuplex). There is no ad server
// here: a Microsoft AdControl, once created, reports AdControlError through the dispatcher.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Advertising.Mobile.UI
{
    public class ErrorEventArgs : EventArgs
    {
    }

    public class AdControl : Control
    {
        public static bool TestMode { get; set; }

        public event EventHandler<ErrorEventArgs> AdControlError;
#pragma warning disable 67 // no ad server sends a new ad
        public event EventHandler NewAd;
#pragma warning restore 67

        public AdControl()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => AdControlError?.Invoke(this, new ErrorEventArgs()));
        }
    }
}

namespace AdDuplex
{
    public class AdControl : Control
    {
    }
}
