using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BridgeInterface;
using WinRTBridge;

namespace FrontEnd.Tests.WinRTBridge
{
    /// <summary>The engine player's part: it takes the bridge, hands it its exception handler, and owns its memory.</summary>
    static class Player
    {
        public static readonly List<string> Reports = new List<string>();
        public static readonly List<long> ReportedHandles = new List<long>();
        static readonly ExceptionHandler handler = (handle, text) => { ReportedHandles.Add(handle); Reports.Add(text); };

        public static Bridge Start()
        {
            var bridge = Bridge.GetInstance();
            bridge.ExceptionHandling.SetupExceptionHandler(handler);
            Reports.Clear();
            ReportedHandles.Clear();
            return bridge;
        }

        [DllImport("libc")]
        static extern nint mmap(nint address, nuint length, int protection, int flags, int fd, nint offset);

        [DllImport("libc")]
        public static extern int munmap(nint address, nuint length);

        /// <summary>Read-write pages below 2 GB, where the 32-bit player's memory was (asked for by address hint).</summary>
        public static nint AllocateLow(int size)
        {
            for (long hint = 0x10000000; hint < 0x80000000; hint += 0x10000000)
            {
                nint p = mmap((nint)hint, (nuint)size, 3 /* read, write */, 0x22 /* private, anonymous */, -1, 0);
                if (p != -1 && p < 0x80000000)
                    return p;
                if (p != -1)
                    munmap(p, (nuint)size);
            }
            throw new OutOfMemoryException("No pages below 2 GB.");
        }
    }
}
