// Stand-in for the phone's hardware: the back button is pressed by a call (PressBack), and the
// vibration device keeps what it was asked to do.
using System;
using System.Collections.Generic;

namespace Windows.Phone.UI.Input
{
    public sealed class BackPressedEventArgs
    {
        public bool Handled { get; set; }
    }

    public static class HardwareButtons
    {
        public static event EventHandler<BackPressedEventArgs> BackPressed;

        /// <summary>The user's press: raises BackPressed and tells whether a handler handled it.</summary>
        public static bool PressBack()
        {
            var args = new BackPressedEventArgs();
            BackPressed?.Invoke(null, args);
            return args.Handled;
        }
    }
}

namespace Windows.Phone.Devices.Notification
{
    public sealed class VibrationDevice
    {
        private static readonly VibrationDevice device = new VibrationDevice();

        public static VibrationDevice GetDefault()
        {
            return device;
        }

        /// <summary>The durations asked for, in order.</summary>
        public List<TimeSpan> Vibrations { get; } = new List<TimeSpan>();

        public void Vibrate(TimeSpan duration)
        {
            Vibrations.Add(duration);
        }
    }
}
