/*
 * Shows a get-ready card for a stage and counts four seconds down, after which it marks play as
 * begun and exits. Until play has begun, the back button or a tap on the back icon returns to the
 * main menu on the matching StageSelect page. On the very first start, leaving stage 1 this way
 * opens the controls screen instead. A tap on the play icon or on the card marks play as begun
 * through LetsParty, which on a first play also clears the first-play and first-start flags,
 * closing that controls-screen route. Draw lays the background, the card and both buttons over the
 * viewport.
 */
#region using statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Peripherals;
using PRIROVEX.Storage;
using PRIROVEX.Exts;
#endregion

namespace platformHero
{
    /// <summary>
    /// Prepare screen
    /// </summary>
    class GetReadyScreen : GameScreen
    {
        // Local variables
        public TimeSpan timer = TimeSpan.FromSeconds(4);
        Texture2D prepare;
        /// <summary>
        /// Hit area of the card, centred on (400, 240) in scaled touch space; Draw centres the card
        /// on the viewport, so the two line up when the viewport is 800 by 480.
        /// </summary>
        Rectangle tapBox;
        /// <summary>
        /// Set by LetsParty; once true, HandleInput ignores all back and tap input, and this class
        /// never clears it.
        /// </summary>
        public bool begin = false;

        Texture2D blank;
        SpriteFont font;
        /// <summary>
        /// Label set in the constructor; no branch matches an index above 69, which leaves it null.
        /// </summary>
        string stageNumber;

        Texture2D backButton;
        Rectangle backPosition;

        Texture2D playButton;
        Rectangle playPosition;
        int levelIndex;
        public GetReadyScreen(int levelIndex)
        {
            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.0);
            // levelIndex is the index before the stage's first level: -1 for stage 1, then 9, 19,
            // ... 69 for stages 2 to 8. The back handling below maps each of these to the stage's
            // StageSelect page, which counts from 0.
            this.levelIndex = levelIndex;
            // These are separate ifs, but their ranges do not overlap, so at most one label is
            // set: -1 gives STAGE 1, 19 gives STAGE 3, and 69 is the only index labelled DLC 1.
            if (levelIndex < 9)
            {
                stageNumber = "STAGE 1";
            }
            if (levelIndex >= 9 && levelIndex < 19)
            {
                stageNumber = "STAGE 2";
            }
            if (levelIndex >= 19 && levelIndex < 29)
            {
                stageNumber = "STAGE 3";
            }
            if (levelIndex >= 29 && levelIndex < 39)
            {
                stageNumber = "STAGE 4";
            }
            if (levelIndex >= 39 && levelIndex < 49)
            {
                stageNumber = "STAGE 5";
            }
            if (levelIndex >= 49 && levelIndex < 59)
            {
                stageNumber = "STAGE 6";
            }
            if (levelIndex >= 59 && levelIndex < 69)
            {
                stageNumber = "STAGE 7";
            }
            if (levelIndex == 69)
            {
                stageNumber = "DLC 1";
            }


        }

        public override void LoadContent()
        {
            // Uses the game's shared content manager, so this screen keeps no manager of its own.
            ContentManager content = ScreenManager.Game.Content;

            prepare = content.Load<Texture2D>("ui/gr");
            blank = content.Load<Texture2D>("ui/bg0");
            font = content.Load<SpriteFont>("fnt/score16");

            backButton = content.Load<Texture2D>("ui/back");
            // Both buttons sit at y 405 at their texture's own size, back near the left edge and
            // play at x 645.
            backPosition = new Rectangle(27, 405, (backButton).Width, (backButton).Height);

            playButton = content.Load<Texture2D>("ui/play");
            playPosition = new Rectangle(645, 405, (playButton).Width, (playButton).Height);

            // Offsets the card's top-left by half its size from (400, 240); for example, a 300 by
            // 100 card gives a box from (250, 190) to (550, 290).
            tapBox = new Rectangle(400 - prepare.Width / 2, 240 - prepare.Height / 2, prepare.Width, prepare.Height);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // The countdown runs whether or not play has begun, so a tap on play does not shorten
            // it. At zero, LetsParty runs again, which on a first play clears the flags even if no
            // tap came, and then the screen exits.
            timer -= gameTime.ElapsedGameTime;

            if (timer <= TimeSpan.Zero)
            {
                LetsParty();
                ExitScreen();
            }
        }

        /// <summary>
        /// Get the Touch Point on the screen, and confirm we are or aren't on getready screen
        /// </summary>
        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);
            // All input is ignored once play has begun.
            if (!begin)
            {
                // For 39 this loads the main menu with StageSelect(4); an index other than -1, 9,
                // 19, ... 69 matches no branch and the press does nothing.
                if (input.HandleBackButton(ControllingPlayer, out PlayerIndex playerIndex))
                {

                    if (levelIndex == -1)
                    {
                        // On stage 1, while both first-play and first-start are set, back adds
                        // ControlsScreen instead of loading the menus.
                        if (DataStore.IsFirstPlay() && DataStore.IsFirstStart())
                        {
                            ScreenManager.AddScreen(new ControlsScreen(2f), ControllingPlayer);
                        }
                        else
                        {
                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(0));
                        }
                    }
                    if (levelIndex == 9)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(1));
                    }
                    if (levelIndex == 19)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(2));
                    }
                    if (levelIndex == 29)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(3));
                    }
                    if (levelIndex == 39)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(4));
                    }
                    if (levelIndex == 49)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(5));
                    }
                    if (levelIndex == 59)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(6));
                    }
                    if (levelIndex == 69)
                    {
                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(7));
                    }

                }
                // Taps are scaled into the game's coordinate space before hit-testing the back
                // icon, the play icon and the card.
                foreach (GestureSample g in input.Gestures)
                {
                    if (g.GestureType == GestureType.Tap)
                    {
                        Point point = TouchPortScaler.InputLocationScale(g.ToPoint());
                        // Checked again for each gesture, so once a tap starts play, later taps in
                        // the same batch are skipped.
                        if (!begin)
                        {
                            // Routes exactly as the back button above.
                            if (backPosition.Contains(point))
                            {
                                if (levelIndex == -1)
                                {
                                    if (DataStore.IsFirstPlay() &&
                                        DataStore.IsFirstStart())
                                    {
                                        ScreenManager.AddScreen(new ControlsScreen(2f), ControllingPlayer);
                                    }
                                    else
                                    {
                            

                                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(0));
                                    }
                                }
                                if (levelIndex == 9)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(1));
                                }
                                if (levelIndex == 19)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(2));
                                }
                                if (levelIndex == 29)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(3));
                                }
                                if (levelIndex == 39)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(4));
                                }
                                if (levelIndex == 49)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(5));
                                }
                                if (levelIndex == 59)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(6));
                                }
                                if (levelIndex == 69)
                                {
                                    ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new MainMenuScreen(), new StageSelect(7));
                                }
                            }

                            // Both the play icon and the card start play.
                            if (playPosition.Contains(point) || tapBox.Contains(point))
                            {
                                LetsParty();
                            }

                        }




                    }
                }

            }
        }

        /// <summary>
        /// Starts play and clears the first play and first start flags
        /// </summary>
        private void LetsParty()
        {
            // begin is set first, so the remaining gestures in the current batch are ignored.
            begin = true;

            // FirstStart is cleared only together with FirstPlay; if FirstPlay is already false,
            // neither flag is touched.
            if (DataStore.IsFirstPlay())
            {
                DataStore.SetFirstPlay(false);
                DataStore.SetFirstStart(false);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Covers the whole viewport, so the background stretches to any screen size while the
            // buttons keep fixed positions.
            Rectangle viewportRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();
            spriteBatch.Draw(blank, viewportRect, Color.White);

            // ready
            spriteBatch.Draw(prepare, new Rectangle(viewportRect.Center.X - prepare.Width / 2, viewportRect.Center.Y - prepare.Height / 2, prepare.Width, prepare.Height), Color.White);
            // Drawn at the same rectangles that HandleInput hit-tests.
            spriteBatch.Draw(backButton, backPosition, Color.White);
            spriteBatch.Draw(playButton, playPosition, Color.White);

            spriteBatch.End();
        }
    }
}
