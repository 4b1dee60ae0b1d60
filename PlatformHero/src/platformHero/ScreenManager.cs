/*
 * Runs a stack of game screens as one game component. Each frame it refreshes the shared
 * InputHelper, updates the screens from top to bottom, and gives input only to the top-most screen
 * that is on or coming on. It then draws the screens that are not hidden, from bottom to top.
 * Added or removed screens get their manager set and their content loaded or unloaded here, and
 * the touch gestures follow the newest or top screen.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace platformHero
{
    /// <summary>
    /// Keeps the stack of screens: updates them all, hands the input to the top active one only,
    /// and draws every screen that is not hidden, bottom first.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        readonly List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// A copy of the stack is taken each Update, so a screen that adds or removes screens while
        /// updating does not change the loop it runs in. RemoveScreen also drops the screen from
        /// this copy, so it is not updated later that frame.
        /// </summary>
        readonly List<GameScreen> screensToUpdate = new List<GameScreen>();
        readonly InputHelper input = new InputHelper();
        bool isInitialized;

        public SpriteBatch SpriteBatch { get; private set; }
        public SpriteFont Font { get; private set; }
        public Texture2D blankTexture;

        public ScreenManager(Game game) : base(game) { }

        internal GameScreen TopScreen
        {
            get { return screens.Count > 0 ? screens[screens.Count - 1] : null; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // This is set after base.Initialize, which has already called LoadContent for the
            // screens added so far. Screens added from now on load at once in AddScreen.
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("fnt/score16");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            // A 1x1 white pixel that FadeBackBufferToBlack stretches over the viewport and tints.
            blankTexture.SetData(new[] { Color.White });

            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update(gameTime, GraphicsDevice.Viewport);

            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                // Taking from the end walks the stack from the top screen down.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    // Only the top-most active screen reads this frame's input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }
                    // Once a screen that is on or coming on is met, every screen below it is
                    // updated as covered and without focus. With [menu, pause], the pause screen
                    // gets the input and the menu is told it is covered.
                    coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Each screen opens its own sprite batch.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;
                screen.Draw(gameTime);
            }
        }

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
                screen.LoadContent();

            screens.Add(screen);
            TouchPanel.EnabledGestures = screen.EnabledGestures;
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
                screen.UnloadContent();

            screens.Remove(screen);
            screensToUpdate.Remove(screen);

            // With no screens left, the gestures of the removed screen stay enabled.
            if (screens.Count > 0)
                TouchPanel.EnabledGestures = TopScreen.EnabledGestures;
        }

        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>Darkens the whole screen by alpha (0 = unchanged, 1 = black).</summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;
            SpriteBatch.Begin();
            // Color.Black times alpha scales all four channels, so 0.5 draws black at half
            // opacity.
            SpriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.Black * alpha);
            SpriteBatch.End();
        }
    }
}
