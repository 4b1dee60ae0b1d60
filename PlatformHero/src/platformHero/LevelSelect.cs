/*
 * Builds a menu of one stage's levels, each labelled by stage and level, and starts a level
 * through the screen loader only when the save data shows it unlocked. The constructor ties each
 * entry's Selected event to StartLevel. LoadContent sets the entries' textures and positions, so
 * it must run before Draw, which uses them. Draw paints the background and the buttons, greying
 * locked ones and marking them with a padlock, then calls the base draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace platformHero
{
    /// <summary>
    /// Lists a stage's levels, from firstLevelIndex to firstLevelIndex + lastLevel. An unlocked
    /// level starts when chosen; a locked one shows a padlock and does nothing.
    /// </summary>
    internal class LevelSelect : MenuScreen
    {
        readonly int firstLevelIndex;
        Texture2D bgWall, button, lockTexture;

        public LevelSelect(int firstLevelIndex, int lastLevel)
            : base("Select a Level")
        {
            EnabledGestures = GestureType.Tap;
            this.firstLevelIndex = firstLevelIndex;

            for (int i = 0; i <= lastLevel; i++)
            {
                int levelIndex = firstLevelIndex + i;
                // The label is the tens digit plus one, a dash, then the units digit plus one;
                // levelIndex 12 reads "2-3".
                var entry = new MenuEntry((levelIndex / 10 + 1) + "-" + (levelIndex % 10 + 1));
                entry.TextColor = Color.Black;
                // levelIndex is declared inside the loop body, so each lambda captures its own
                // value, not the loop's final one.
                entry.Selected += (sender, e) => StartLevel(levelIndex);
                MenuEntries.Add(entry);
            }
        }

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            bgWall = content.Load<Texture2D>("ui/bg0");
            button = content.Load<Texture2D>("ui/menu");
            lockTexture = content.Load<Texture2D>("ui/lock");

            // Two columns of five, centred on the 800x480 layout below the title.
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                MenuEntries[i].Texture = button;
                // The column is i / 5 and the row i % 5; entry 7 sits in column 1, row 2, at x =
                // 400 - w - 20 + w + 40 = 420.
                MenuEntries[i].Position = new Vector2(400 - button.Width - 20 + (i / 5) * (button.Width + 40),
                                                      130 + (i % 5) * (button.Height + 10));
            }
        }

        /// <summary>
        /// GameplayScreen takes the index before the level to play, GetReadyScreen the index before
        /// the stage's first level.
        /// </summary>
        void StartLevel(int levelIndex)
        {
            if (!DataStore.IsLevelUnlocked(levelIndex))
                return;
            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                new GameplayScreen(levelIndex - 1), new GetReadyScreen(firstLevelIndex - 1));
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            spriteBatch.Draw(bgWall, new Rectangle(0, 0, 800, 480), Color.White);
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                MenuEntry entry = MenuEntries[i];
                bool unlocked = DataStore.IsLevelUnlocked(firstLevelIndex + i);
                spriteBatch.Draw(button, entry.Position, unlocked ? Color.White : Color.Gray);
                // The padlock is a square, as tall as the button, drawn at the button's right end.
                if (!unlocked)
                    spriteBatch.Draw(lockTexture, new Rectangle((int)entry.Position.X + button.Width - button.Height, (int)entry.Position.Y, button.Height, button.Height), Color.White);
            }
            spriteBatch.End();

            // The base draw runs after End, outside this sprite batch.
            base.Draw(gameTime);
        }
    }
}
