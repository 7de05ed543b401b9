// Stand-in for the Microsoft Advertising SDK (Microsoft.Advertising.WinRT.UI): no ad server is
// reached. An ad is Ready after a request; once shown, it raises Completed or Cancelled when a test
// calls Finish on it.
using System;

namespace Microsoft.Advertising.WinRT.UI
{
    public enum AdType
    {
        Video = 1,
    }

    public enum InterstitialAdState
    {
        Ready = 1,
        Showing = 2,
        Closed = 3,
    }

    public enum ErrorCode
    {
    }

    public sealed class AdErrorEventArgs : EventArgs
    {
        public ErrorCode ErrorCode { get; internal set; }
        public string ErrorMessage { get; internal set; }
    }

    public sealed class InterstitialAd
    {
        /// <summary>The ad shown last.</summary>
        public static InterstitialAd LastShown { get; private set; }

        public event EventHandler<object> AdReady;
#pragma warning disable CS0067 // no ad server, so no request fails
        public event EventHandler<AdErrorEventArgs> ErrorOccurred;
#pragma warning restore CS0067
        public event EventHandler<object> Cancelled;
        public event EventHandler<object> Completed;

        public InterstitialAdState State { get; private set; }
        public AdType RequestedType { get; private set; }

        public void RequestAd(AdType adType, string applicationId, string adUnitId)
        {
            RequestedType = adType;
            State = InterstitialAdState.Ready;
            AdReady?.Invoke(this, null);
        }

        public void Show()
        {
            State = InterstitialAdState.Showing;
            LastShown = this;
        }

        /// <summary>The viewer watches the video to its end (Completed) or closes it early (Cancelled).</summary>
        public void Finish(bool completed)
        {
            State = InterstitialAdState.Closed;
            if (completed)
                Completed?.Invoke(this, null);
            else
                Cancelled?.Invoke(this, null);
        }
    }
}
