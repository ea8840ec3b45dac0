// Stand-in for XNA 4.0's game components (IGameComponent, IUpdateable, IDrawable, GameComponent, DrawableGameComponent, GameComponentCollection); see README.md.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public interface IGameComponent
    {
        void Initialize();
    }

    public interface IUpdateable
    {
        bool Enabled { get; }

        int UpdateOrder { get; }

        void Update(GameTime gameTime);
    }

    public interface IDrawable
    {
        bool Visible { get; }

        int DrawOrder { get; }

        void Draw(GameTime gameTime);
    }

    /// <summary>
    /// Unlike XNA's GameComponent, this one does not implement IDisposable. It also raises no
    /// EnabledChanged or UpdateOrderChanged events, because Enabled and UpdateOrder are plain
    /// auto-properties.
    /// </summary>
    public class GameComponent : IGameComponent, IUpdateable
    {
        public GameComponent(Game game)
        {
            Game = game;
            Enabled = true;
        }

        public Game Game { get; private set; }

        public bool Enabled { get; set; }

        public int UpdateOrder { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }

    public class DrawableGameComponent : GameComponent, IDrawable
    {
        private bool contentLoaded;

        public DrawableGameComponent(Game game)
            : base(game)
        {
            Visible = true;
        }

        public bool Visible { get; set; }

        public int DrawOrder { get; set; }

        public GraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public override void Initialize()
        {
            base.Initialize();
            if (!contentLoaded && Game.Services.GetService(typeof(IGraphicsDeviceService)) is IGraphicsDeviceService service && service.GraphicsDevice != null)
            {
                contentLoaded = true;
                LoadContent();
            }
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        internal void UnloadContentInternal()
        {
            if (contentLoaded)
            {
                contentLoaded = false;
                UnloadContent();
            }
        }
    }

    internal class GameComponentCollectionEventArgs : EventArgs
    {
        public GameComponentCollectionEventArgs(IGameComponent gameComponent)
        {
            GameComponent = gameComponent;
        }

        public IGameComponent GameComponent { get; private set; }
    }

    /// <summary>
    /// XNA's collection exposes public ComponentAdded and ComponentRemoved events. This stub has
    /// only an internal ComponentAdded, and removing a component raises nothing.
    /// </summary>
    public sealed class GameComponentCollection : Collection<IGameComponent>
    {
        internal event EventHandler<GameComponentCollectionEventArgs> ComponentAdded;

        internal IEnumerable<IUpdateable> InUpdateOrder()
        {
            return this.OfType<IUpdateable>().OrderBy(c => c.UpdateOrder).ToList();
        }

        internal IEnumerable<IDrawable> InDrawOrder()
        {
            return this.OfType<IDrawable>().OrderBy(c => c.DrawOrder).ToList();
        }

        protected override void InsertItem(int index, IGameComponent item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (IndexOf(item) != -1)
            {
                throw new ArgumentException("Cannot add the same game component to a game component collection multiple times.");
            }
            base.InsertItem(index, item);
            ComponentAdded?.Invoke(this, new GameComponentCollectionEventArgs(item));
        }
    }
}
