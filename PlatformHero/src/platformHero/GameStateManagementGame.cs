/*
 * Sets up a landscape window of the requested size, prepares saved defaults, audio and media, and
 * opens the main menu. Each frame the screens draw into an 800x480 render target, which is then
 * drawn into the cleared window.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using neonDesktopTest.Peripherals.OnScreen;
using PRIROVEX.Peripherals;
using PRIROVEX.Resoultion;

namespace platformHero
{
    /// <summary>
    /// The game: a stack of screens drawn into the 800x480 layout, which is then scaled to the
    /// window. It opens on the main menu.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        readonly GraphicsDeviceManager graphics;
        readonly ScreenManager screenManager;
        ViewPortScaler scaler;
        SpriteBatch spriteBatch;

        public GameStateManagementGame(int width, int height)
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = width;
            graphics.PreferredBackBufferHeight = height;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;

            screenManager = new ScreenManager(this);
            // As a game component, the screen manager is updated and drawn by the base Game's
            // update and draw.
            Components.Add(screenManager);
        }

        protected override void Initialize()
        {
            DataStore.setDefaults();
            AudioManager.Initialize(this);
            // Defaults and audio are set before base.Initialize, which goes on to call
            // LoadContent, so they are ready when the first screen loads.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            new MediaLoader(Content, GraphicsDevice);
            scaler = new ViewPortScaler(GraphicsDevice, 800, 480);
            new LRJumpPad();
            screenManager.AddScreen(new MainMenuScreen(), PlayerIndex.One);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.SetRenderTarget(scaler);
            GraphicsDevice.Clear(Color.White);
            base.Draw(gameTime);

            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);
            // The black clear shows wherever the scaled image does not cover the window.
            scaler.Draw(spriteBatch);
        }
    }
}
