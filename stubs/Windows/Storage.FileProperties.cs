// Stand-in for Windows.Storage.FileProperties: a file's size, read from the file system.
namespace Windows.Storage.FileProperties
{
    public sealed class BasicProperties
    {
        internal BasicProperties(ulong size)
        {
            Size = size;
        }

        public ulong Size { get; }
    }
}
