// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Game and GameTime: a real fixed-step loop in a WinForms window; draws nothing. See README.md.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public GameTime()
        {
        }

        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
            : this(totalGameTime, elapsedGameTime, false)
        {
        }

        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime, bool isRunningSlowly)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
            IsRunningSlowly = isRunningSlowly;
        }

        public TimeSpan TotalGameTime { get; set; }

        public TimeSpan ElapsedGameTime { get; set; }

        public bool IsRunningSlowly { get; set; }
    }

    public class Game : IDisposable
    {
        private const int MaxUpdatesPerFrame = 5;

        private readonly GameServiceContainer services = new GameServiceContainer();
        private readonly GameComponentCollection components = new GameComponentCollection();
        private readonly List<IGameComponent> notYetInitialized = new List<IGameComponent>();
        private readonly GameWindow window = new GameWindow();
        private ContentManager content;
        private bool exitRequested;
        private bool running;
        private bool initialized;

        public Game()
        {
            content = new ContentManager(services);
            components.ComponentAdded += OnComponentAdded;
            IsFixedTimeStep = true;
            TargetElapsedTime = TimeSpan.FromTicks(166667);
        }

        public event EventHandler<EventArgs> Exiting;

        public GameServiceContainer Services
        {
            get { return services; }
        }

        public GameComponentCollection Components
        {
            get { return components; }
        }

        public ContentManager Content
        {
            get { return content; }
            set { content = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        public GameWindow Window
        {
            get { return window; }
        }

        public GraphicsDevice GraphicsDevice
        {
            get
            {
                IGraphicsDeviceService service = services.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
                if (service == null)
                {
                    throw new InvalidOperationException("No Graphics Device Service");
                }
                return service.GraphicsDevice;
            }
        }

        public bool IsFixedTimeStep { get; set; }

        public TimeSpan TargetElapsedTime { get; set; }

        /// <summary>
        /// IsMouseVisible only stores the value in this stub; in XNA, setting it shows or hides the
        /// mouse cursor over the game window.
        /// </summary>
        public bool IsMouseVisible { get; set; }

        public void Run()
        {
            if (running)
            {
                return;
            }
            running = true;
            exitRequested = false;
            try
            {
                window.Show();
                IGraphicsDeviceManager manager = services.GetService(typeof(IGraphicsDeviceManager)) as IGraphicsDeviceManager;
                if (manager != null)
                {
                    manager.CreateDevice();
                }
                Initialize();
                initialized = true;
                RunLoop();
                OnExiting(this, EventArgs.Empty);
                UnloadAllContent();
            }
            finally
            {
                running = false;
                window.Close();
            }
        }

        public void Exit()
        {
            exitRequested = true;
        }

        protected virtual void Initialize()
        {
            while (notYetInitialized.Count > 0)
            {
                IGameComponent component = notYetInitialized[0];
                notYetInitialized.RemoveAt(0);
                component.Initialize();
            }
            if (services.GetService(typeof(IGraphicsDeviceService)) is IGraphicsDeviceService service && service.GraphicsDevice != null)
            {
                LoadContent();
            }
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        protected virtual void Update(GameTime gameTime)
        {
            foreach (IUpdateable updateable in components.InUpdateOrder())
            {
                if (updateable.Enabled)
                {
                    updateable.Update(gameTime);
                }
            }
        }

        protected virtual void Draw(GameTime gameTime)
        {
            foreach (IDrawable drawable in components.InDrawOrder())
            {
                if (drawable.Visible)
                {
                    drawable.Draw(gameTime);
                }
            }
        }

        protected virtual void OnExiting(object sender, EventArgs args)
        {
            Exiting?.Invoke(sender, args);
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
                content.Dispose();
                window.Close();
            }
        }

        private void OnComponentAdded(object sender, GameComponentCollectionEventArgs e)
        {
            if (initialized)
            {
                e.GameComponent.Initialize();
            }
            else
            {
                notYetInitialized.Add(e.GameComponent);
            }
        }

        private void RunLoop()
        {
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan total = TimeSpan.Zero;
            TimeSpan accumulated = TimeSpan.Zero;
            TimeSpan last = clock.Elapsed;
            bool first = true;
            while (!exitRequested && !window.IsClosed)
            {
                Application.DoEvents();
                if (exitRequested || window.IsClosed)
                {
                    break;
                }
                TimeSpan now = clock.Elapsed;
                TimeSpan elapsed = now - last;
                last = now;
                if (!IsFixedTimeStep)
                {
                    total += elapsed;
                    Update(new GameTime(total, elapsed));
                    Draw(new GameTime(total, elapsed));
                    continue;
                }
                if (first)
                {
                    accumulated = TargetElapsedTime;
                    first = false;
                }
                else
                {
                    accumulated += elapsed;
                }
                if (accumulated < TargetElapsedTime)
                {
                    int wait = (int)(TargetElapsedTime - accumulated).TotalMilliseconds;
                    if (wait > 0)
                    {
                        Thread.Sleep(wait);
                    }
                    continue;
                }
                int updates = 0;
                bool slow = false;
                while (accumulated >= TargetElapsedTime && !exitRequested)
                {
                    if (updates == MaxUpdatesPerFrame)
                    {
                        accumulated = TimeSpan.Zero;
                        slow = true;
                        break;
                    }
                    accumulated -= TargetElapsedTime;
                    total += TargetElapsedTime;
                    Update(new GameTime(total, TargetElapsedTime, slow));
                    updates++;
                }
                if (!exitRequested)
                {
                    // Draw runs on every frame here with no BeginDraw or EndDraw around it, so
                    // nothing is presented. In XNA, the Game draws only when the graphics device
                    // manager's BeginDraw returns true, and then calls EndDraw to present the
                    // frame.
                    Draw(new GameTime(total, TargetElapsedTime, slow));
                }
            }
        }

        private void UnloadAllContent()
        {
            UnloadContent();
            foreach (IGameComponent component in components)
            {
                if (component is DrawableGameComponent drawable)
                {
                    drawable.UnloadContentInternal();
                }
            }
        }
    }
}
