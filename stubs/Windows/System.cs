// Stand-in for Windows.System: the launcher keeps the addresses it was asked to open; globalization
// preferences come from the machine's culture; the hardware token is a hash of this machine and package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.System
{
    public static class Launcher
    {
        /// <summary>The addresses asked for, in order.</summary>
        public static List<Uri> LaunchedUris { get; } = new List<Uri>();

        /// <summary>
        /// No app is opened: the address is only recorded and true is returned, whereas Windows
        /// hands it to the default app and can report false.
        /// </summary>
        public static Task<bool> LaunchUriAsync(Uri uri)
        {
            LaunchedUris.Add(uri);
            return Task.FromResult(true);
        }
    }
}

namespace Windows.System.UserProfile
{
    public static class GlobalizationPreferences
    {
        public static string HomeGeographicRegion
        {
            get { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
        }

        public static IReadOnlyList<string> Languages
        {
            // Only the current UI culture's name is given, whereas Windows lists all of the user's
            // preferred languages.
            get { return new[] { CultureInfo.CurrentUICulture.Name }; }
        }
    }
}

namespace Windows.System.Profile
{
    public sealed class HardwareToken
    {
        internal HardwareToken(IBuffer id)
        {
            Id = id;
        }

        public IBuffer Id { get; }
    }

    public static class HardwareIdentification
    {
        public static HardwareToken GetPackageSpecificToken(IBuffer nonce)
        {
            string package = (Assembly.GetEntryAssembly() ?? typeof(HardwareIdentification).Assembly).GetName().Name;
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + package));
            return new HardwareToken(new ByteBuffer(hash));
        }
    }
}

namespace Windows.Networking.Connectivity
{
    using global::System.Linq;
    using global::System.Net.NetworkInformation;

    public enum NetworkConnectivityLevel
    {
        LocalAccess = 1,
        InternetAccess = 3,
    }

    public sealed class ConnectionProfile
    {
        private readonly NetworkConnectivityLevel level;

        internal ConnectionProfile(NetworkConnectivityLevel level)
        {
            this.level = level;
        }

        public NetworkConnectivityLevel GetNetworkConnectivityLevel()
        {
            return level;
        }
    }

    public static class NetworkInformation
    {
        /// <summary>Null when no interface but loopback is up; internet access when an interface up has a gateway.</summary>
        public static ConnectionProfile GetInternetConnectionProfile()
        {
            var up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .ToList();
            if (up.Count == 0)
                return null;
            bool gateway = up.Any(n => n.GetIPProperties().GatewayAddresses.Count > 0);
            return new ConnectionProfile(gateway ? NetworkConnectivityLevel.InternetAccess : NetworkConnectivityLevel.LocalAccess);
        }
    }
}

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
