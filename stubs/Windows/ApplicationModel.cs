// Stand-in for Windows.ApplicationModel (Package) and Windows.ApplicationModel.Resources: the
// package is the running program's folder, and resources are read from Strings/<name>.resw there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Windows.Storage;

namespace Windows.ApplicationModel
{
    public struct PackageVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;
    }

    public sealed class PackageId
    {
        public PackageVersion Version { get; internal set; }
    }

    public sealed class Package
    {
        private static Package _current;

        public static Package Current
        {
            get { return _current ?? (_current = new Package()); }
        }

        private Package()
        {
            Version v = (Assembly.GetEntryAssembly() ?? typeof(Package).Assembly).GetName().Version ?? new Version(1, 0, 0, 0);
            Id = new PackageId { Version = new PackageVersion { Major = (ushort)v.Major, Minor = (ushort)v.Minor, Build = (ushort)Math.Max(v.Build, 0), Revision = (ushort)Math.Max(v.Revision, 0) } };
            InstalledLocation = new StorageFolder(AppContext.BaseDirectory);
        }

        public PackageId Id { get; }
        public StorageFolder InstalledLocation { get; }
    }
}

namespace Windows.ApplicationModel.Resources
{
    public sealed class ResourceLoader
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        private ResourceLoader(string path)
        {
            foreach (XElement data in XDocument.Load(path).Root.Elements("data"))
            {
                strings[(string)data.Attribute("name")] = (string)data.Element("value") ?? "";
            }
        }

        /// <summary>Throws when Strings/&lt;name&gt;.resw is not beside the running program.</summary>
        public static ResourceLoader GetForCurrentView(string name)
        {
            // No language subfolder is searched, unlike the real loader.
            string path = Path.Combine(AppContext.BaseDirectory, "Strings", name + ".resw");
            if (!File.Exists(path))
                throw new FileNotFoundException("ResourceMap Not Found.", path);
            return new ResourceLoader(path);
        }

        /// <summary>A missing key gives "".</summary>
        public string GetString(string resource)
        {
            string value;
            return strings.TryGetValue(resource, out value) ? value : "";
        }
    }
}
