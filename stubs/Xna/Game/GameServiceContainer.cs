// Stand-in for XNA 4.0's Microsoft.Xna.Framework.GameServiceContainer: a dictionary of services by type; see README.md.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Unlike XNA's container, this stub has no RemoveService, so a service that has been added
    /// stays in the container for its whole life.
    /// </summary>
    public class GameServiceContainer : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(Type type, object provider)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }
            if (services.ContainsKey(type))
            {
                throw new ArgumentException("A service of type " + type + " is already present.");
            }
            if (!type.IsAssignableFrom(provider.GetType()))
            {
                throw new ArgumentException("The provider does not implement " + type + ".");
            }
            services.Add(type, provider);
        }

        public object GetService(Type type)
        {
            object provider;
            services.TryGetValue(type, out provider);
            return provider;
        }
    }
}
