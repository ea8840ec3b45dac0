// Stand-in for XNA 4.0's ContentManager and ContentLoadException: art comes back as blank placeholders, other types are read from <root>/<name>.xml with XmlSerializer; see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException()
        {
        }

        public ContentLoadException(string message)
            : base(message)
        {
        }

        public ContentLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ContentManager : IDisposable
    {
        private const int PlaceholderTextureSize = 64;
        private const int PlaceholderLineSpacing = 16;

        private readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>();
        private string rootDirectory = string.Empty;

        public ContentManager(IServiceProvider serviceProvider)
            : this(serviceProvider, string.Empty)
        {
        }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public IServiceProvider ServiceProvider { get; private set; }

        public string RootDirectory
        {
            get { return rootDirectory; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                if (loadedAssets.Count > 0)
                {
                    throw new InvalidOperationException("RootDirectory cannot be changed after content has been loaded.");
                }
                rootDirectory = value;
            }
        }

        public virtual T Load<T>(string assetName)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                throw new ArgumentNullException(nameof(assetName));
            }
            string key = Normalize(assetName);
            object asset;
            if (loadedAssets.TryGetValue(key, out asset))
            {
                if (!(asset is T))
                {
                    throw new ContentLoadException("Error loading \"" + assetName + "\". Asset does not match the requested type " + typeof(T).Name + ".");
                }
                return (T)asset;
            }
            T result = ReadAsset<T>(key);
            loadedAssets.Add(key, result);
            return result;
        }

        public virtual void Unload()
        {
            foreach (object asset in loadedAssets.Values)
            {
                IDisposable disposable = asset as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            loadedAssets.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unload();
            }
        }

        private static string Normalize(string assetName)
        {
            return assetName.Replace('\\', '/');
        }

        private T ReadAsset<T>(string assetName)
        {
            GraphicsDevice device = null;
            IGraphicsDeviceService service = ServiceProvider.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
            if (service != null)
            {
                device = service.GraphicsDevice;
            }
            Type type = typeof(T);
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                return (T)(object)new Texture2D(device, PlaceholderTextureSize, PlaceholderTextureSize) { Name = assetName };
            }
            if (type == typeof(SpriteFont))
            {
                return (T)(object)new SpriteFont(PlaceholderLineSpacing);
            }
            if (type == typeof(Effect))
            {
                return (T)(object)new Effect(device) { Name = assetName };
            }
            if (type == typeof(Model))
            {
                return (T)(object)Model.CreatePlaceholder();
            }
            string root = Normalize(rootDirectory);
            if (!Path.IsPathRooted(root))
            {
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
            }
            string path = Path.Combine(root, assetName + ".xml");
            if (!File.Exists(path))
            {
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found: " + path);
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(type).Deserialize(stream);
                }
            }
            catch (InvalidOperationException exception)
            {
                throw new ContentLoadException("Error loading \"" + assetName + "\". " + exception.Message, exception);
            }
        }
    }
}
