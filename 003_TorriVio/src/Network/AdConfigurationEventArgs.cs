/*
 * Carries an AdConfiguration object to the handlers of an event.
 */
using System;

namespace TorriVio.Network
{
    internal class AdConfigurationEventArgs : EventArgs
    {
        public AdConfiguration Configuration { get; set; }
    }
}
