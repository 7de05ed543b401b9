// Stand-in for Windows.Storage: the app's settings containers keep their values, with their types, in a
// file each (read when first used, written on each change) and its local and roaming folders are real
// directories, all under one root (WINDOWS_APPDATA_ROOT, or the temp folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    public enum CreationCollisionOption
    {
        ReplaceExisting = 1,
        FailIfExists = 2,
        OpenIfExists = 3,
    }

    public enum FileAccessMode
    {
        Read = 0,
    }

    public interface IStorageItem
    {
        string Path { get; }
    }

    public interface IStorageFile : IStorageItem
    {
        Task<BasicProperties> GetBasicPropertiesAsync();
    }

    /// <summary>The values of a settings container: a missing key reads as null, Add throws on a duplicate.</summary>
    public sealed class ApplicationDataContainerSettings : Dictionary<string, object>
    {
        private readonly string file;

        internal ApplicationDataContainerSettings(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (KeyValuePair<string, string[]> entry in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                    base[entry.Key] = Read(entry.Value[0], entry.Value[1]);
            }
        }

        public new object this[string key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            // No size check is made, so a key of any length and a value of any size is kept,
            // whereas the real settings reject oversized keys and values.
            set
            {
                lock (this)
                {
                    Write(value);
                    base[key] = value;
                    Save();
                }
            }
        }

        public new void Add(string key, object value)
        {
            lock (this)
            {
                Write(value);
                base.Add(key, value);
                Save();
            }
        }

        public new bool Remove(string key)
        {
            lock (this)
            {
                bool removed = base.Remove(key);
                Save();
                return removed;
            }
        }

        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
                Save();
            }
        }

        private void Save()
        {
            Dictionary<string, string[]> entries = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> entry in this)
                entries[entry.Key] = Write(entry.Value);
            File.WriteAllText(file, JsonSerializer.Serialize(entries));
        }

        /// <summary>A value as its type and text: the int, float, string and byte array the SDK stores; other types throw, before a change.</summary>
        private static string[] Write(object value)
        {
            if (value is int)
                return new[] { "Int32", ((int)value).ToString(CultureInfo.InvariantCulture) };
            if (value is float)
                return new[] { "Single", ((float)value).ToString("R", CultureInfo.InvariantCulture) };
            if (value is byte[])
                return new[] { "Byte[]", Convert.ToBase64String((byte[])value) };
            if (value == null || value is string)
                return new[] { "String", (string)value };
            // Bool, double, DateTimeOffset and the other types that the real settings accept throw
            // NotSupportedException here, before anything is stored.
            throw new NotSupportedException("Data of this type is not supported: " + value.GetType().Name);
        }

        private static object Read(string type, string text)
        {
            switch (type)
            {
                case "Int32": return int.Parse(text, CultureInfo.InvariantCulture);
                case "Single": return float.Parse(text, CultureInfo.InvariantCulture);
                case "Byte[]": return Convert.FromBase64String(text);
                default: return text;
            }
        }
    }

    /// <summary>
    /// Has no Name, child containers or CreateContainer, all of which the real container offers.
    /// </summary>
    public sealed class ApplicationDataContainer
    {
        private readonly Lazy<ApplicationDataContainerSettings> values;

        internal ApplicationDataContainer(string file)
        {
            values = new Lazy<ApplicationDataContainerSettings>(() => new ApplicationDataContainerSettings(file));
        }

        /// <summary>Read from the container's file when first used.</summary>
        public ApplicationDataContainerSettings Values { get { return values.Value; } }
    }

    public sealed class ApplicationData
    {
        private static ApplicationData _current;

        public static ApplicationData Current
        {
            get { return _current ?? (_current = new ApplicationData()); }
        }

        /// <summary>
        /// There is no TemporaryFolder, LocalCacheFolder or settings version, which the real
        /// ApplicationData offers.
        /// </summary>
        private ApplicationData()
        {
            string root = Environment.GetEnvironmentVariable("WINDOWS_APPDATA_ROOT");
            if (string.IsNullOrWhiteSpace(root))
            {
                string app = (Assembly.GetEntryAssembly()?.GetName().Name) ?? "app";
                root = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), "ApplicationData", app);
            }
            LocalFolder = new StorageFolder(Directory.CreateDirectory(global::System.IO.Path.Combine(root, "LocalState")).FullName);
            RoamingFolder = new StorageFolder(Directory.CreateDirectory(global::System.IO.Path.Combine(root, "RoamingState")).FullName);
            LocalSettings = new ApplicationDataContainer(global::System.IO.Path.Combine(root, "LocalSettings.json"));
            RoamingSettings = new ApplicationDataContainer(global::System.IO.Path.Combine(root, "RoamingSettings.json"));
        }

        public ApplicationDataContainer LocalSettings { get; }
        public ApplicationDataContainer RoamingSettings { get; }
        public StorageFolder LocalFolder { get; }
        public StorageFolder RoamingFolder { get; }
    }

    public sealed class StorageFolder : IStorageItem
    {
        public StorageFolder(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Task<StorageFolder> GetFolderAsync(string name)
        {
            return Task.Run(() =>
            {
                string path = global::System.IO.Path.Combine(Path, name);
                if (!Directory.Exists(path))
                    throw new FileNotFoundException("The system cannot find the file specified.", path);
                return new StorageFolder(path);
            });
        }

        public Task<StorageFile> GetFileAsync(string name)
        {
            return Task.Run(() =>
            {
                string path = global::System.IO.Path.Combine(Path, name);
                if (!File.Exists(path))
                    throw new FileNotFoundException("The system cannot find the file specified.", path);
                return new StorageFile(path);
            });
        }

        /// <summary>Only OpenIfExists and FailIfExists are kept; the other options open the folder too.</summary>
        public Task<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options)
        {
            return Task.Run(() =>
            {
                string path = global::System.IO.Path.Combine(Path, desiredName);
                if (options == CreationCollisionOption.FailIfExists && Directory.Exists(path))
                    throw new IOException("Cannot create a file when that file already exists.");
                return new StorageFolder(Directory.CreateDirectory(path).FullName);
            });
        }

        public Task DeleteAsync()
        {
            return Task.Run(() => Directory.Delete(Path, true));
        }

        public Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options)
        {
            return Task.Run(() =>
            {
                string path = global::System.IO.Path.Combine(Path, desiredName);
                if (File.Exists(path))
                {
                    switch (options)
                    {
                        case CreationCollisionOption.FailIfExists:
                            throw new IOException("Cannot create a file when that file already exists.");
                        case CreationCollisionOption.ReplaceExisting:
                            File.WriteAllBytes(path, new byte[0]);
                            break;
                    }
                }
                else
                {
                    File.WriteAllBytes(path, new byte[0]);
                }
                return new StorageFile(path);
            });
        }
    }

    public sealed class StorageFile : IStorageFile
    {
        public StorageFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public string Name { get { return global::System.IO.Path.GetFileName(Path); } }

        /// <summary>The MIME type of the file's extension, from the few types the parts handle.</summary>
        public string ContentType
        {
            get
            {
                // Other extensions, such as .png or .txt, give application/octet-stream here,
                // whereas the real ContentType reports the type the system has registered for the
                // extension.
                switch (global::System.IO.Path.GetExtension(Path).ToLowerInvariant())
                {
                    case ".mp4": return "video/mp4";
                    case ".wmv": return "video/x-ms-wmv";
                    default: return "application/octet-stream";
                }
            }
        }

        /// <summary>Opens the file for reading, the only access the parts ask for.</summary>
        public Task<IRandomAccessStream> OpenAsync(FileAccessMode accessMode)
        {
            return Task.Run(() => (IRandomAccessStream)new FileRandomAccessStream(new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)));
        }

        public Task<BasicProperties> GetBasicPropertiesAsync()
        {
            return Task.Run(() => new BasicProperties((ulong)new FileInfo(Path).Length));
        }
    }

    public static class FileIO
    {
        public static Task WriteBytesAsync(IStorageItem file, byte[] buffer)
        {
            return Task.Run(() => File.WriteAllBytes(file.Path, buffer));
        }

        public static Task WriteTextAsync(IStorageItem file, string contents)
        {
            return Task.Run(() => File.WriteAllText(file.Path, contents));
        }

        public static Task<string> ReadTextAsync(IStorageItem file)
        {
            return Task.Run(() => File.ReadAllText(file.Path));
        }
    }
}

namespace System.IO
{
    using global::Windows.Storage;

    /// <summary>Stand-in for the stream extensions of StorageFile that .NET 10 no longer has.</summary>
    public static class WindowsRuntimeStorageExtensions
    {
        public static Task<Stream> OpenStreamForReadAsync(this StorageFile file)
        {
            return Task.Run(() => (Stream)new FileStream(file.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        }

        public static Task<Stream> OpenStreamForWriteAsync(this StorageFile file)
        {
            return Task.Run(() => (Stream)new FileStream(file.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read));
        }
    }
}

namespace System
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>Stand-in for the AsTask extensions: the stand-in's operations already are tasks.</summary>
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task<TResult> AsTask<TResult>(this Task<TResult> source)
        {
            return source;
        }

        /// <summary>The operation's task; the token cancels the operation.</summary>
        public static Task<TResult> AsTask<TResult, TProgress>(this global::Windows.Foundation.IAsyncOperationWithProgress<TResult, TProgress> source, CancellationToken cancellationToken)
        {
            cancellationToken.Register(source.Cancel);
            return ((global::Windows.Foundation.AsyncOperationWithProgress<TResult, TProgress>)source).Task;
        }
    }
}
