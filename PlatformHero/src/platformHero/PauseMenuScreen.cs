/*
 * Shows a pause overlay on top of gameplay with two image-only menu entries: resume, which closes
 * the overlay, and exit, which pushes an ExitBoxScreen carrying the level index. LoadContent gives
 * each entry its texture and position, and those same values are the tap hit boxes in HandleInput
 * and the draw spots in Draw. The screen also closes on the back button, on a tap in the top-left
 * corner region, or when Update finds DataStore.exitPause set, which it clears first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;
using PRIROVEX.Storage;

namespace platformHero
{
    /// <summary>
    /// The pause menu screen is brought up over the top of the game-play screen.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        /// <summary>
        /// Top-left 70x70 region in scaled touch coordinates; a tap here closes the screen unless
        /// the same tap lands on a menu entry checked before it.
        /// </summary>
        Rectangle pauseRect = new Rectangle(0, 0, 70, 70);
        Texture2D pauseBox;
        Vector2 pauseBoxPosition = new Vector2(0, 0);
        SpriteFont font;
        /// <summary>
        /// Held only to pass on to ExitBoxScreen.
        /// </summary>
        float levelIndex;

        public Texture2D pauseResume;
        public Texture2D pauseExit;
        string exitmsg = "Exit";
        string Resumemsg = "Back to Game";

        MenuEntry resumeMenuEntry;
        MenuEntry exitMenuEntry;

        public PauseMenuScreen(float levelIndex)
            : base("Paused")
        {
            // Only taps are enabled, and zero transition times make the overlay appear and vanish
            // at once.
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.Zero;
            TransitionOffTime = TimeSpan.Zero;
            // Entries have empty text because they are drawn as textures; the order of adding sets
            // the order of hit testing.
            resumeMenuEntry = new MenuEntry("");
            resumeMenuEntry.Selected += resumeMenuEntrySelected;
             MenuEntries.Add(resumeMenuEntry);

            exitMenuEntry = new MenuEntry("");
            exitMenuEntry.Selected += exitMenuEntrySelected;
            MenuEntries.Add(exitMenuEntry);
            this.levelIndex = levelIndex;
        }

        public override void LoadContent()
        {
           ContentManager content = ScreenManager.Game.Content;

            pauseBox = content.Load<Texture2D>("ui/overlay");
            font = content.Load<SpriteFont>(@"fnt/score16");

            // Half the overlay's size, so the resume icon is centred on the overlay drawn at the
            // origin; an 800x480 overlay and a 100x100 icon give (350, 190).
            Vector2 center = new Vector2(pauseBox.Bounds.Width / 2, pauseBox.Bounds.Height / 2);

            pauseResume = content.Load<Texture2D>("ui/play"); 
            resumeMenuEntry.Texture = pauseResume;
            resumeMenuEntry.Position = new Vector2(center.X - pauseResume.Width / 2, center.Y - pauseResume.Height / 2);

            pauseExit = content.Load<Texture2D>("ui/menu");
            exitMenuEntry.Texture = pauseExit;
            // Exit is centred on a fixed point.
            exitMenuEntry.Position = new Vector2(700 - pauseExit.Width / 2, 420 - pauseExit.Height / 2);
        }

        void resumeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
        }

        void musicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
        }

        void sfxMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            AudioManager.sfx = !AudioManager.sfx;
        }

        void exitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The pause screen stays underneath the exit box.
            ScreenManager.AddScreen(new ExitBoxScreen(levelIndex), ControllingPlayer);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (DataStore.exitPause)
            {
                // Cleared before exiting so the shared flag is acted on only once.
                DataStore.exitPause = false;
                ExitScreen();
            }
            // Always reports the screen as uncovered to the base, even when the exit box is on
            // top.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);
            PlayerIndex playerIndex;

            // Back cancels, but the method still goes on to the tap handling below.
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {

                OnCancel(playerIndex);
            }
            if(ShowCtrl)
            {
                foreach (var menuEntry in MenuEntries)
                {
                    // Hit box built from the entry's position and texture size, so LoadContent
                    // must have run first.
                    Rectangle rect = new Rectangle((int)menuEntry.Position.X, (int)menuEntry.Position.Y, menuEntry.Texture.Width, menuEntry.Texture.Height);
                    foreach (var item in input.Gestures)
                    {
                        if (item.GestureType == GestureType.Tap)
                        {
                            // Touch points are scaled into game coordinates before any hit test.
                            var point = TouchPortScaler.InputLocationScale(item.ToPoint());
                            if (rect.Contains(point))
                            {
                                // Returning here makes one tap trigger at most one action.
                                menuEntry.OnSelectEntry(playerIndex);
                                return;
                            }
                            if (pauseRect.Contains(point))
                            {
                                ExitScreen();
                                return;
                            }
                        }
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;


            spriteBatch.Begin();

            // Overlay first, then icons, then the label, so later draws sit on top.
            spriteBatch.Draw(pauseBox, pauseBoxPosition, Color.White);


            spriteBatch.Draw(pauseResume, resumeMenuEntry.Position, Color.White);

            spriteBatch.Draw(pauseExit, exitMenuEntry.Position, Color.White);

            // The "Exit" label sits 50 pixels left of the exit icon and one text line height below
            // its top.
            spriteBatch.DrawString(font, exitmsg, new Vector2(exitMenuEntry.Position.X-50, exitMenuEntry.Position.Y + font.MeasureString( exitmsg).Y), Color.Black);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
