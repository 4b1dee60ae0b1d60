/*
 * Asks whether to quit the current level and, on yes, reloads the main menu with the stage select
 * for the world the level index falls in. The constructor registers two untitled menu entries, yes
 * then no. LoadContent gives them their textures and positions them around the centre of the
 * overlay image. HandleInput hit-tests taps against those same textures and positions. Choosing
 * no, the back button, OnCancel or a tap in the top-left corner closes the box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;

// ReSharper disable once CheckNamespace
namespace platformHero
{
    internal class ExitBoxScreen : MenuScreen
    {


        private SpriteFont font;
        private Texture2D pauseBox;
        /// <summary>
        /// Level number used only to pick the stage-select world. It is a float, so ranges are
        /// tested with comparisons, and only the bonus value 100 with equality.
        /// </summary>
        private float levelIndex;

        /// <summary>
        /// Serves both as the 70-pixel icon size used to centre the entries and as the top-left tap
        /// area that closes the box.
        /// </summary>
        private Rectangle pauseRect = new Rectangle(0, 0, 70, 70);
        private Vector2 pauseBoxPosition = new Vector2(0, 0);
        private Vector2 msgPosition;


        // Menu Entry locations
        public Texture2D pauseaccept;
        public Texture2D pausecancel;

        private MenuEntry acceptMenuEntry;
        private MenuEntry cancelMenuEntry;

        private Vector2 YmsgPos;
        private Vector2 NmsgPos;

    





        /// <summary>
        /// These strings are measured in LoadContent, so changing them afterwards doesn't move
        /// their positions.
        /// </summary>
        public string msg = "Quit Game ?";
        public string Ymsg = "Yes";
        public string Nmsg = "No";



        public ExitBoxScreen(float levelIndex)

            : base("Exit to Main Menu")
        {
            // Tap is the only gesture type HandleInput reacts to.
            EnabledGestures = GestureType.Tap;

            // Create our menu entries.
            TransitionOnTime = TimeSpan.Zero;
            TransitionOffTime = TimeSpan.Zero;

            // The labels are empty because the entries are shown by the textures LoadContent
            // assigns. The order they are added, accept first, is the order HandleInput tests
            // taps.
            acceptMenuEntry = new MenuEntry("");
            acceptMenuEntry.Selected += acceptMenuEntrySelected;
            MenuEntries.Add(acceptMenuEntry);

            cancelMenuEntry = new MenuEntry("");
            cancelMenuEntry.Selected += cancelMenuEntrySelected;
            MenuEntries.Add(cancelMenuEntry);


            this.levelIndex = levelIndex;
        }

        public override void LoadContent()
        {

            ContentManager content = ScreenManager.Game.Content;

            font = content.Load<SpriteFont>("fnt/score16");
            pauseBox = content.Load<Texture2D>("ui/overlay");

            // Layout is relative to the overlay's centre, and the overlay is drawn at 0,0.
            // Example: an 800 by 480 overlay gives a centre of 400,240. The yes icon then sits at
            // 285,265 and the no icon 300 pixels right at 585,265, with each label 50 pixels left
            // of its icon.
            Vector2 bgPos = new Vector2(pauseBox.Bounds.Width / 2, pauseBox.Bounds.Height / 2);
            // Centres the message horizontally and places it one text line above the centre.
            msgPosition = new Vector2(bgPos.X - (font.MeasureString(msg).X / 2), bgPos.Y - (font.MeasureString(msg).Y));

            pauseaccept = content.Load<Texture2D>("ui/ok");
            acceptMenuEntry.Texture = pauseaccept;
            acceptMenuEntry.Position = new Vector2((bgPos.X - 80 - pauseRect.Width / 2), bgPos.Y + 60 - pauseRect.Height / 2);
            YmsgPos = new Vector2(acceptMenuEntry.Position.X - 50, acceptMenuEntry.Position.Y + font.MeasureString(Ymsg).Y);

            pausecancel = content.Load<Texture2D>("ui/not");
            cancelMenuEntry.Texture = pausecancel;
            cancelMenuEntry.Position = new Vector2(acceptMenuEntry.Position.X + 300, acceptMenuEntry.Position.Y);
            NmsgPos = new Vector2(cancelMenuEntry.Position.X - 50, cancelMenuEntry.Position.Y + font.MeasureString(Nmsg).Y);
        
        }

        // when the user selects yes, we return to the main menu and the current world's stage select
        private void acceptMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Each world spans ten level indices: -1 to 9 is world 0, 10 to 19 world 1, and so on
            // up to 70 to 79 for world 7, while the bonus index 100 reuses world 6. Example: index
            // 23 loads StageSelect(2). The ranges don't overlap, so their order doesn't matter. An
            // index in no range, such as 85, loads nothing and leaves the box open.
            if (levelIndex >= -1 && levelIndex <= 9)      // if in world 1
            {
                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                    new StageSelect(0)
                    );
            }
            else if (levelIndex > 9 && levelIndex <= 19)      // if in world 2
            {
 
                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                    new StageSelect(1)
                    );
            }
            else if (levelIndex > 19 && levelIndex <= 29)      // if in world 3
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                    new StageSelect(2)
                    );


            }
            else if (levelIndex > 29 && levelIndex <= 39)      // if in world 4
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(3)
                    );
            }
            else if (levelIndex > 39 && levelIndex <= 49)      // if in world 5
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(4)
                    );
            }
            else if (levelIndex > 49 && levelIndex <= 59)      // if in world 6
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(5)
                    );
            }
            else if (levelIndex > 59 && levelIndex <= 69)      // if in world 7
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(6)
                    );
            }
            else if (levelIndex ==100)      // bonus world
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(6)
                    );
            }
            else if (levelIndex > 69 && levelIndex <= 79)      // if in world 8
            {

                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(7)
                    );
            }
        }

        // when the user selects no, we just exit the screen without exiting the game
        private void cancelMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);
            PlayerIndex playerIndex;
            // The back button closes the box the same way as OnCancel.
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
            if (ShowCtrl)
            {
                foreach (var entry in MenuEntries)
                {
                    // The rectangle comes from the entry's texture size, so LoadContent must have
                    // set the textures before input arrives.
                    Rectangle rect = new Rectangle((int)entry.Position.X, (int)entry.Position.Y, entry.Texture.Width, entry.Texture.Height);
                    foreach (var gesture in input.Gestures)
                    {
                        if (gesture.GestureType == GestureType.Tap)
                        {
                            var pos = TouchPortScaler.InputLocationScale(gesture.ToPoint());
                            if (rect.Contains(pos))
                            {
                                AudioManager.PlaySound("MenuBeep");
                                // The playerIndex passed on is the one written by HandleBackButton
                                // above. Returning stops at the first entry hit.
                                entry.OnSelectEntry(playerIndex);
                                return;
                            }
                            // Tapping the 70-pixel top-left corner closes the box without choosing
                            // an entry.
                            if (pauseRect.Contains(pos))
                            {
                                AudioManager.PlaySound("MenuBeep");
                                ExitScreen();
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

            // Drawn at 0,0, the same origin the LoadContent layout assumes.
            spriteBatch.Draw(pauseBox, pauseBoxPosition, Color.White);
            spriteBatch.Draw(pauseaccept, acceptMenuEntry.Position, Color.White);
            spriteBatch.Draw(pausecancel, cancelMenuEntry.Position, Color.White);

            spriteBatch.DrawString(font, msg, msgPosition, Color.Black);
            spriteBatch.DrawString(font, Nmsg, NmsgPos, Color.Black);
            spriteBatch.DrawString(font, Ymsg, YmsgPos, Color.Black);

           
            spriteBatch.End();

            // base.Draw runs after this batch has ended, so anything the base screen draws lands
            // over the overlay and icons.
            base.Draw(gameTime);
        }
    }
}
