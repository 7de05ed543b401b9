/*
 * Carries an error message string to the handlers of an event.
 */
using System;

namespace TorriVio.Utility
{
    public class ErrorEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
    }
}
