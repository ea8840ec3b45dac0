// Stand-in for XNA 4.0's StorageDevice and StorageContainer: one always-connected device whose containers are folders under the working directory; see README.md.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private const string RootFolder = "Storage";

        private StorageDevice()
        {
        }

        /// <summary>
        /// This is fixed to true, unlike XNA, where the property turns false once the chosen device
        /// is removed.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return CompletedAsyncResult.Start(() => new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return CompletedAsyncResult.End<StorageDevice>(result);
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentNullException(nameof(displayName));
            }
            return CompletedAsyncResult.Start(() => new StorageContainer(displayName, Path.Combine(Directory.GetCurrentDirectory(), RootFolder, displayName)), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return CompletedAsyncResult.End<StorageContainer>(result);
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        internal StorageContainer(string displayName, string folder)
        {
            DisplayName = displayName;
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        internal string DisplayName { get; private set; }

        internal bool IsDisposed { get; private set; }

        public bool FileExists(string file)
        {
            return File.Exists(PathOf(file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(PathOf(file), fileMode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(PathOf(file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(PathOf(file));
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        private string PathOf(string file)
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(DisplayName);
            }
            if (string.IsNullOrEmpty(file))
            {
                throw new ArgumentNullException(nameof(file));
            }
            return Path.Combine(folder, file.Replace('\\', '/'));
        }
    }
}
