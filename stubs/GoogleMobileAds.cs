// Stand-in of the Google Mobile Ads service (GoogleMobileAds.Api), not the SDK: it calls no network and its ads are a printed line.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public readonly List<string> testDevices = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    // loading and closing end a moment after the call, on another thread, as the service calls back
    public class InterstitialAd
    {
        readonly string adUnitId;
        AdRequest request;
        volatile bool loaded, destroyed;

        public event EventHandler AdLoaded;
        public event EventHandler AdClosed;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            this.request = request;
            Later(() => { loaded = true; Console.WriteLine("ad loaded: " + adUnitId); AdLoaded?.Invoke(this, EventArgs.Empty); });
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("ad shown: " + adUnitId + (request.testDevices.Count > 0 ? " (test ad)" : ""));
            Later(() => { AdClosed?.Invoke(this, EventArgs.Empty); Console.WriteLine("ad closed: " + adUnitId); });
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }

        void Later(Action raise) => Task.Delay(50).ContinueWith(_ =>
        {
            if (!destroyed)
                raise();
        });
    }
}
