using System;
using System.Threading;
using Xunit;

namespace FrontEnd.Tests
{
    static class Wait
    {
        /// <summary>Waits up to five seconds for what the code under test does in the background.</summary>
        public static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(25);
            Assert.True(condition());
        }
    }
}
