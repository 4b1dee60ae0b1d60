/*
 * Shows the how-to-play page over a panel background and moves between pages using a numeric page
 * counter. The constructor sets the starting page. HandleInput raises or lowers the counter from
 * menu-select, A, D-pad right, the back button or taps on the on-screen arrows. When the counter
 * leaves its range, the screen closes, or on a first run it reloads the main menu with the first
 * stage select. Draw reads the same counter to decide whether the page image and the next arrow
 * appear, and picks the touch or D-pad instruction picture from hasJoyP.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;

// ReSharper disable once CheckNamespace
namespace platformHero
{
    internal class ControlsScreen : GameScreen
    {


        /// <summary>
        /// Drawn only while pageNumber equals 1, centred 37 pixels above the viewport centre.
        /// </summary>
        private Texture2D page1;
        private Texture2D dpadinstr;
        private Texture2D touchInstr;

        private SpriteFont font;

        private Texture2D page2;

        private Texture2D bgWall;
        private Texture2D table;

        private readonly string title = "How to Play";
        private readonly string pMsg = "All gems must be collected to complete level ";
        private readonly string MoMsg = "Movment";
        private readonly string dMsg = "Obstacles";
 

        /// <summary>
        /// Page counter shared by HandleInput, GotoNextScreen and Draw. It only changes in steps of
        /// one, so the exact comparisons with 0 and 1 hold. Starting from 1, one back press reaches
        /// 0 and one forward press reaches 2, and either ends the screen.
        /// </summary>
        public float pageNumber;

        private Texture2D backButton;
        /// <summary>
        /// Hit area in layout coordinates with the button texture's own size; taps are scaled into
        /// this space before the Contains test.
        /// </summary>
        private Rectangle backPosition;

        private Texture2D nextButton;
        private Rectangle nextPosition;

        public ControlsScreen(float pageNumber)
        {
            // Tap is the only gesture type the input loop below reacts to.
            EnabledGestures = GestureType.Tap;

            // Zero transition times make the screen appear and leave without a fade.
            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.0);
            this.pageNumber = pageNumber;

        }

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            page1 = content.Load<Texture2D>("ui/how");
            dpadinstr = content.Load<Texture2D>("ui/instrDpad");
            touchInstr = content.Load<Texture2D>("ui/instrTouch");
            font = content.Load<SpriteFont>("fnt/score16");
  
            bgWall = content.Load<Texture2D>("ui/fpanel");
            table = content.Load<Texture2D>("ui/table");

            backButton = content.Load<Texture2D>("ui/back");
            backPosition = new Rectangle(27, 405, backButton.Width, backButton.Height);

            nextButton = content.Load<Texture2D>("ui/fwd");
            nextPosition = new Rectangle(645, 405, nextButton.Width, nextButton.Height);
        }


        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);

            PlayerIndex playerIndex;
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {
                // Backing out of the first page drops the counter to 0, which ends the screen. If
                // both the first-play and first-start flags are set, it loads the main menu with
                // stage select 0 underneath instead of simply exiting.
                pageNumber--;
                if (pageNumber == 0)
                {
                    if (PRIROVEX.Storage.DataStore.IsFirstPlay() && PRIROVEX.Storage.DataStore.IsFirstStart())
                        ScreenLoader.Load(
                              ScreenManager, true, ControllingPlayer,
                              new MainMenuScreen(),
                              new StageSelect(0)
                              );
                    else
                        ExitScreen();
                }
            }
            // Menu select, A and D-pad right all advance, the same as tapping the next arrow.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex) || input.IsNewButtonPress(Buttons.A) || input.IsNewButtonPress(Buttons.DPadRight))
            {
                GotoNextScreen();
            }

            // Taps on the arrows are only processed while ShowCtrl is set.
            if (ShowCtrl)
            {
                foreach (var gesture in input.Gestures)
                {
                    if (gesture.GestureType == GestureType.Tap)
                    {
                        // Touch positions are rescaled by TouchPortScaler so they can be compared
                        // with the fixed layout rectangles at 27,405 and 645,405.
                        var pos = TouchPortScaler.InputLocationScale(gesture.ToPoint());
                        if (nextPosition.Contains(pos))
                        {
                            GotoNextScreen();
                        }
                        // The two rectangles sit at opposite edges, so one tap hits at most one of
                        // them. This branch repeats the back-button handling above and also plays
                        // the beep.
                        if (backPosition.Contains(pos))
                        {
                            AudioManager.PlaySound("MenuBeep");
                            pageNumber--;

                            if (pageNumber == 0)
                            {
                                if (PRIROVEX.Storage.DataStore.IsFirstPlay() && PRIROVEX.Storage.DataStore.IsFirstStart())
                                    ScreenLoader.Load(
                                          ScreenManager, true, ControllingPlayer,
                                          new MainMenuScreen(),
                                          new StageSelect(0)
                                          );
                                else
                                    ExitScreen();
                            }
                        }
                    }
                }
            }
        }
        private void GotoNextScreen()
        {
            AudioManager.PlaySound("MenuBeep");
            pageNumber++;

            // Any counter of 2 or more closes the screen, so from page 1 a single forward step
            // exits.
            if (pageNumber >= 2)
            {
                ExitScreen();
            }
        }
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            var viewportRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();
            spriteBatch.Draw(bgWall, viewportRect, Color.White);
            spriteBatch.Draw(table, viewportRect, Color.White);


            if (pageNumber == 1)
            {
                spriteBatch.Draw(page1, new Vector2(viewportRect.Center.X, viewportRect.Center.Y - 37),
                  null, Color.White, 0f, new Vector2(page1.Width / 2f, page1.Height / 2f),
                  1.0f, SpriteEffects.None, 0f);
            }

            // The two halves of each condition differ only in ShowCtrl, so the choice depends on
            // hasJoyP alone. Without it the touch picture is drawn, with it the D-pad picture;
            // both are centred at 200,300.
            if ((!ShowCtrl && !hasJoyP) || (ShowCtrl && !hasJoyP))
            {
                spriteBatch.Draw(touchInstr, new Vector2(200, 300),
                    null, Color.White, 0f, new Vector2(touchInstr.Width / 2f, touchInstr.Height / 2f),
                    1.0f, SpriteEffects.None, 0f);
            }
            else if (ShowCtrl && hasJoyP || !ShowCtrl && hasJoyP)
            {
                spriteBatch.Draw(dpadinstr, new Vector2(200, 300),
                    null, Color.White, 0f, new Vector2(dpadinstr.Width / 2f, dpadinstr.Height / 2f),
                    1.0f, SpriteEffects.None, 0f);
            }

            spriteBatch.Draw(backButton, backPosition, Color.White);
            // The next arrow shows on page 1, and past page 1 only when both the first-play and
            // first-start flags are set.
            if (pageNumber == 1 || (pageNumber >= 2 && PRIROVEX.Storage.DataStore.IsFirstPlay() && PRIROVEX.Storage.DataStore.IsFirstStart()))
            {
                spriteBatch.Draw(nextButton, nextPosition, Color.White);
            }

            // Text positions are fixed pixel coordinates and don't follow the viewport size,
            // unlike the stretched background and table.
            spriteBatch.DrawString(font, title, new Vector2(320, 90), Color.Black);
            spriteBatch.DrawString(font, pMsg, new Vector2(40, 120), Color.Black);
            spriteBatch.DrawString(font, MoMsg, new Vector2(40, 160), Color.Black);
            spriteBatch.DrawString(font, dMsg, new Vector2(440, 160), Color.Black);
    
            spriteBatch.End();

        }

        

    }
}
