// Stand-in for XNA 4.0's GamerServicesDispatcher, Gamer and SignedInGamer: a sign-in stand-in with one signed-in local gamer; see README.md.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class GamerServicesDispatcher
    {
        public static IntPtr WindowHandle { get; set; }

        public static void Initialize(IServiceProvider serviceProvider)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException(nameof(serviceProvider));
            }
        }

        public static void Update()
        {
        }
    }

    public abstract class Gamer
    {
        /// <summary>
        /// XNA's SignedInGamers holds only the gamers who have actually signed in, and it changes
        /// as they sign in or out. In this stub it always holds one gamer named Player on
        /// PlayerIndex.One.
        /// </summary>
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection(new List<SignedInGamer> { new SignedInGamer("Player", PlayerIndex.One) });

        internal Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; private set; }

        public override string ToString()
        {
            return Gamertag;
        }
    }

    public sealed class SignedInGamer : Gamer
    {
        internal SignedInGamer(string gamertag, PlayerIndex playerIndex)
            : base(gamertag)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }

    public sealed class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> gamers)
            : base(gamers)
        {
        }
    }
}
