// Stand-in for the Umeng sharing SDK (UmengSocialSDK): no social network is reached; each client
// keeps what it was asked to share and answers with the status a test chose (Success unless set).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UmengSocialSDK
{
    public enum ShareStatus
    {
        Success = 0,
        Cancel = 1,
    }

    public sealed class ShareResult
    {
        internal ShareResult(ShareStatus status)
        {
            Status = status;
        }

        public ShareStatus Status { get; }
    }

    public class UmengText
    {
        public UmengText(string text)
        {
            Text = text;
        }

        public string Text { get; }
        public string Title { get; set; }
    }

    public class UmengPicture : UmengText
    {
        public UmengPicture(byte[] picture, string text) : base(text)
        {
        }
    }

    public abstract class UmengClient
    {
        /// <summary>What each client was asked to share, in order.</summary>
        public static List<UmengText> Shared { get; } = new List<UmengText>();

        /// <summary>The status every share answers with.</summary>
        public static ShareStatus Outcome { get; set; } = ShareStatus.Success;

        protected UmengClient(string appKey)
        {
        }

        public Task<ShareResult> ShareTextAsync(UmengText text, bool useClient)
        {
            Shared.Add(text);
            return Task.FromResult(new ShareResult(Outcome));
        }

        public Task<ShareResult> SharePictureAsync(UmengPicture picture, bool useClient)
        {
            Shared.Add(picture);
            return Task.FromResult(new ShareResult(Outcome));
        }
    }

    public sealed class SinaWeiboClient : UmengClient { public SinaWeiboClient(string appKey) : base(appKey) { } }
    public sealed class RenrenClient : UmengClient { public RenrenClient(string appKey) : base(appKey) { } }
    public sealed class TencentWeiboClient : UmengClient { public TencentWeiboClient(string appKey) : base(appKey) { } }
    public sealed class QzoneClient : UmengClient { public QzoneClient(string appKey) : base(appKey) { } }
    public sealed class DoubanClient : UmengClient { public DoubanClient(string appKey) : base(appKey) { } }
}
