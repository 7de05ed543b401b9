using System;

namespace TorriVio.Network
{
    /// <summary>
    /// Describes the ad to show: the address of the ad's page.
    /// </summary>
    public class AdConfiguration
    {
        public Uri AdUri { get; set; }
    }
}
