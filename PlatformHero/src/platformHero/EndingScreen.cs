/*
 * Plays a final level after the game is won and hands over to the closing screen once the player
 * dies. Constructing the screen marks the game as completed in DataStore; LoadContent then loads
 * the pause icon and the single ending level. HandleInput captures the keyboard, gamepad and raw
 * touch state that Update later feeds to the level. It also opens the pause menu from a tap on the
 * icon or from the pause input. Update adds a FinalScreen once the player has been dead long
 * enough.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;
using PRIROVEX.Storage;

// ReSharper disable once CheckNamespace
namespace platformHero
{
    /// <summary>
    /// This screen plays the closing level shown once the game is completed.
    /// </summary>
    internal class EndingScreen : GameScreen
    {

        /// <summary>
        /// Starts at -1 so the first LoadNextLevel call advances it to 0.
        /// </summary>
        private int levelIndex = -1;
        /// <summary>
        /// With one level, the modulo in LoadNextLevel always yields 0.
        /// </summary>
        private const int numberOfLevels = 1;
        private SpriteFont endFont;

        private Song endingSong;

        private Level level;
        private Color color = new Color(120, 120, 120);

        /// <summary>
        /// Passed to every level update; it is set to zero in the constructor and not changed
        /// anywhere else in this class.
        /// </summary>
        private TimeSpan stageTime;
        private Texture2D pause;

        private Rectangle pauseRect;

        /// <summary>
        /// Filled by HandleInput and read by Update, so each level update uses the input captured
        /// in the latest HandleInput call.
        /// </summary>
        private KeyboardState keyboardState;
        private GamePadState gamePadState;
        private TouchCollection touchState;

        /// <summary>
        /// Constructs a new EndingScreen
        /// </summary>
        public EndingScreen()
        {
            EnabledGestures = GestureType.Tap;

            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            TransitionOffTime = TimeSpan.FromSeconds(.5);
            stageTime = TimeSpan.Zero;

            // Set as soon as the screen is constructed, before any content loads.
            DataStore.GameCompleted = true;


        }

        // Loads graphics content for this screen and the closing level.
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            pause = content.Load<Texture2D>("ui/pause");
            pauseRect = new Rectangle(0, 120, 70, 70);
            endFont = content.Load<SpriteFont>("fnt/score16");
            LoadNextLevel();
        }

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                    bool coveredByOtherScreen)
        {
            // false is passed instead of coveredByOtherScreen, so the base update is never told
            // this screen is covered.
            base.Update(gameTime, otherScreenHasFocus, false);

            if (AudioManager.restartSong)
            {
                AudioManager.restartSong = false;
            }
            if (IsActive)
            {
                level.Update(gameTime, gamePadState, keyboardState, stageTime, touchState, ScreenManager.Game.Window.CurrentOrientation);


                // deathTimer must have fallen to -1.5 seconds or below, which leaves the death on
                // screen for a moment before FinalScreen is added.
                if (!level.Player.IsAlive && level.deathTimer <= TimeSpan.FromSeconds(-1.5))
                {
                    ScreenManager.AddScreen(new FinalScreen(), ControllingPlayer);
                }

            }


        }
        public override void HandleInput(InputHelper input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // ControllingPlayer must have a value here; reading Value on an empty nullable throws.
            int playerIndex = (int)ControllingPlayer.Value;

            keyboardState = input.KbInput.CurrentKeyState;
            gamePadState = input.GPad[playerIndex].CurrentGamePadState;
            touchState = TouchPanel.GetState();


            foreach (var gesture in input.Gestures)
            {
                // Tap positions are rescaled before the hit test against pauseRect, a 70-pixel
                // square at 0,120.
                var pos = TouchPortScaler.InputLocationScale(new Point((int)gesture.Position.X, (int)gesture.Position.Y));

                if (gesture.GestureType == GestureType.Tap && pauseRect.Contains(pos))
                {
                    ScreenManager.AddScreen(new PauseMenuScreen(levelIndex), ControllingPlayer);
                    // Returning skips base.HandleInput and the IsPauseGame check, so the same call
                    // cannot also open the pause menu a second time.
                    return;
                }
            }


            base.HandleInput(input);
            if (input.IsPauseGame(ControllingPlayer))
            {
                ScreenManager.AddScreen(new PauseMenuScreen(levelIndex), ControllingPlayer);
            }
        }

        private void LoadNextLevel()
        {
            // Find the path of the next level.
            levelIndex = (levelIndex + 1) % numberOfLevels;

            // Example: -1 becomes (-1 + 1) % 1 = 0, giving CasualEnd/0.txt and CasualEndBG/0.txt.
            // Both streams close when the using blocks end, so the Level constructor has to finish
            // reading them.
            string levelPath = string.Format("Content/CasualEnd/{0}.txt", levelIndex);
            string bgPath = string.Format("Content/CasualEndBG/{0}.txt", levelIndex);

            // Load the level.
            using (Stream fileStream = TitleContainer.OpenStream(levelPath))
            using (Stream BGFileStream = TitleContainer.OpenStream(bgPath))
                level = new Level(ScreenManager.Game.Services, fileStream, BGFileStream, levelIndex);
        }

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {		
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,Color.CornflowerBlue, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // The level draws before the pause icon's own Begin/End pair, so the icon lands on
            // top.
            level.Draw(gameTime, spriteBatch);

            spriteBatch.Begin();

            spriteBatch.Draw(pause, pauseRect, Color.White);

            spriteBatch.End();

            // Lerp with amount 0 returns its first argument, so the fade amount is 1 -
            // TransitionAlpha. For example, a TransitionAlpha of 0.25 fades the back buffer by
            // 0.75.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(MathHelper.Lerp(1f - TransitionAlpha, 1f, 0f));
        }
    }
}
