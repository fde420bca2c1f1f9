// Stand-in for the ad SDK (assembly SmartMad.Ads.WindowsPhone7), for the phone build only: the ad
// service is not rebuilt. AdView is a plain control that shows no ad and raises no event.
using System;
using System.Windows.Controls;

namespace SmartMad.Ads.WindowsPhone7.WPF
{
    public class AdViewEventArgs : EventArgs
    {
    }

    public class AdViewFullscreenEventArgs : EventArgs
    {
    }

    public class AdView : Control
    {
#pragma warning disable 67 // never raised: the stand-in shows no ad
        public event EventHandler<AdViewEventArgs> AdViewEvent;
        public event EventHandler<AdViewFullscreenEventArgs> AdViewFullscreenEvent;
#pragma warning restore 67
    }
}
