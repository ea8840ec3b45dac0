// Stand-in for Nuclex.Input's InputManager: a game component that polls XNA's keyboard, mouse and pads each update; see README.md.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Nuclex.Input
{
    public sealed class InputManager : IGameComponent, IUpdateable
    {
        private const int PadCount = 4;

        private readonly GamePadState[] gamePadStates = new GamePadState[PadCount];

        public InputManager(GameServiceContainer services)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }
            services.AddService(typeof(InputManager), this);
        }

        public bool Enabled
        {
            get { return true; }
        }

        public int UpdateOrder
        {
            get { return 0; }
        }

        public KeyboardState KeyboardState { get; private set; }

        public MouseState MouseState { get; private set; }

        public GamePadState GetGamePadState(ExtendedPlayerIndex index)
        {
            int slot = (int)index;
            if (slot < 0 || slot >= PadCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Only the first four players have XNA game pads.");
            }
            return this.gamePadStates[slot];
        }

        public void Initialize()
        {
            this.Poll();
        }

        public void Update(GameTime gameTime)
        {
            this.Poll();
        }

        private void Poll()
        {
            this.KeyboardState = Keyboard.GetState();
            this.MouseState = Mouse.GetState();
            for (int slot = 0; slot < PadCount; slot++)
            {
                this.gamePadStates[slot] = GamePad.GetState((PlayerIndex)slot);
            }
        }
    }
}
