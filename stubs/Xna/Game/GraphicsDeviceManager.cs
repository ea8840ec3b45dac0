// Stand-in for XNA 4.0's Microsoft.Xna.Framework.GraphicsDeviceManager (and its device-settings event types): creates the stand-in GraphicsDevice; see README.md.
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public interface IGraphicsDeviceManager
    {
        void CreateDevice();

        bool BeginDraw();

        void EndDraw();
    }

    public class GraphicsDeviceInformation
    {
        public GraphicsDeviceInformation()
        {
            PresentationParameters = new PresentationParameters();
        }

        public PresentationParameters PresentationParameters { get; set; }
    }

    public class PreparingDeviceSettingsEventArgs : EventArgs
    {
        public PreparingDeviceSettingsEventArgs(GraphicsDeviceInformation graphicsDeviceInformation)
        {
            GraphicsDeviceInformation = graphicsDeviceInformation;
        }

        public GraphicsDeviceInformation GraphicsDeviceInformation { get; private set; }
    }

    public class GraphicsDeviceManager : IGraphicsDeviceService, IGraphicsDeviceManager, IDisposable
    {
        private readonly Game game;
        private GraphicsDevice device;

        public GraphicsDeviceManager(Game game)
        {
            if (game == null)
            {
                throw new ArgumentNullException(nameof(game));
            }
            this.game = game;
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 480;
            // This flag is stored but never copied into the PresentationParameters in
            // PrepareSettings. In XNA it sets the device's presentation interval, which turns
            // vertical sync on or off.
            SynchronizeWithVerticalRetrace = true;
            game.Services.AddService(typeof(IGraphicsDeviceManager), this);
            game.Services.AddService(typeof(IGraphicsDeviceService), this);
        }

        public event EventHandler<EventArgs> DeviceReset;

        public event EventHandler<EventArgs> DeviceResetting;

        public event EventHandler<PreparingDeviceSettingsEventArgs> PreparingDeviceSettings;

        public GraphicsDevice GraphicsDevice
        {
            get { return device; }
        }

        public int PreferredBackBufferWidth { get; set; }

        public int PreferredBackBufferHeight { get; set; }

        public bool SynchronizeWithVerticalRetrace { get; set; }

        public bool IsFullScreen { get; set; }

        public bool PreferMultiSampling { get; set; }

        public void ApplyChanges()
        {
            if (device == null)
            {
                return;
            }
            DeviceResetting?.Invoke(this, EventArgs.Empty);
            device.Reset(PrepareSettings());
            game.Window.SetClientSize(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight);
            DeviceReset?.Invoke(this, EventArgs.Empty);
        }

        void IGraphicsDeviceManager.CreateDevice()
        {
            if (device != null)
            {
                return;
            }
            device = new GraphicsDevice(PrepareSettings());
            game.Window.SetClientSize(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight);
        }

        bool IGraphicsDeviceManager.BeginDraw()
        {
            return device != null;
        }

        /// <summary>
        /// EndDraw does nothing in this stub. In XNA it presents the back buffer to the window.
        /// </summary>
        void IGraphicsDeviceManager.EndDraw()
        {
        }

        public void Dispose()
        {
            if (device != null)
            {
                device.Dispose();
                device = null;
            }
        }

        private PresentationParameters PrepareSettings()
        {
            GraphicsDeviceInformation information = new GraphicsDeviceInformation();
            PresentationParameters parameters = information.PresentationParameters;
            parameters.BackBufferWidth = PreferredBackBufferWidth;
            parameters.BackBufferHeight = PreferredBackBufferHeight;
            parameters.BackBufferFormat = SurfaceFormat.Color;
            parameters.IsFullScreen = IsFullScreen;
            parameters.MultiSampleCount = PreferMultiSampling ? 4 : 0;
            PreparingDeviceSettings?.Invoke(this, new PreparingDeviceSettingsEventArgs(information));
            return information.PresentationParameters;
        }
    }
}
