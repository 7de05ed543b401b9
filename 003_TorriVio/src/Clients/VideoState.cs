/*
 * Upper-case constant strings for video states, from ready through buffering, playing and paused
 * to completed or broken.
 */
namespace TorriVio.Clients
{
    static class VideoState
    {
        public const string Ready = "READY";
        /// <summary>
        /// The value is COMPLETE, without a trailing D.
        /// </summary>
        public const string Completed = "COMPLETE";
        public const string Buffering = "BUFFERING";
        public const string Playing = "PLAYING";
        public const string Paused = "PAUSED";
        public const string Broken = "BROKEN";
    }
}
