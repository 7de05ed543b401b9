// Stand-in for the AppSizeHelper library: it names the distribution channel reported to Umeng; this
// build has one channel, given by the UMENG_CHANNEL environment variable or "Windows10".
using System;

namespace AppSizeHelper
{
    public static class CaptchaTools
    {
        public static string GetUmengChannelWin10()
        {
            return Environment.GetEnvironmentVariable("UMENG_CHANNEL") ?? "Windows10";
        }
    }
}
