/*
 * Runs one level at a time. The constructor stores the index before the level to play, and
 * LoadContent loads the pause icon and calls LoadNextLevel to advance to that level and build it.
 * Each Update drives the Level with the input states that HandleInput stores in fields. When the
 * player has died and the death timer has run out, the same level is rebuilt. When the completion
 * timer reaches zero, the level time is saved if it beats the stored best, and ChangeStage either
 * loads the following level or, at the last level of a stage, unlocks the next stage and pushes
 * StageDone.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PRIROVEX.Storage;
using PRIROVEX.Peripherals;
using PRIROVEX.PlayGL;
using PRIROVEX.Exts;
using neonDesktopTest.Peripherals.OnScreen;

namespace platformHero
{
    internal class GameplayScreen : GameScreen
    {
        /// <summary>
        /// LoadNextLevel wraps the index modulo this count, so the level after 79 is 0; levels come
        /// in stages of ten (0-9, 10-19, ... 70-79).
        /// </summary>
        private const int numberOfLevels = 80;

        // Local variables
        ContentManager content;
        /// <summary>
        /// Holds the current level once content is loaded; before that it holds the index before
        /// the first level to play, because LoadNextLevel adds one.
        /// </summary>
        public int levelIndex = 0;
        public Level level;

        TimeSpan elapsed = new TimeSpan();
        /// <summary>
        /// Counts time on the current level while gems remain. It is not cleared when the level is
        /// reloaded after a death, only by updateData, so retries count toward the recorded level
        /// time.
        /// </summary>
        TimeSpan levelTime = new TimeSpan();
        /// <summary>
        /// Sum of the stage's ten stored level times, set by UpdateStageTime and handed to
        /// StageDone by ChangeStage.
        /// </summary>
        public TimeSpan stageTime = new TimeSpan();
        Song gameSong;

        Texture2D pause;
        /// <summary>
        /// Tap target and draw area of the pause icon, 70 by 70 at (0, 70), compared against scaled
        /// touch points.
        /// </summary>
        Rectangle pauseRect;

        // Controller variables
        KeyboardState keyboardState;
        /// <summary>
        /// Input snapshots written by HandleInput and passed to level.Update; touchState is
        /// refreshed only while on-screen controls are shown and otherwise keeps its last value.
        /// </summary>
        GamePadState gamePadState;
        TouchCollection touchState;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen(int levelIndex)
        {

            EnabledGestures = GestureType.Tap;
            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.0);
            this.levelIndex = levelIndex;
            // Starting gameplay clears the game-completed flag in the shared DataStore.
            DataStore.GameCompleted = false;
        }

        #endregion


        #region Load and Unload Content
        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
            {
                // Created once, so a repeated LoadContent reuses the same manager.
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            pause = content.Load<Texture2D>("ui/pause");;
            pauseRect = new Rectangle(0, 70, 70, 70);

            // Advances levelIndex by one and builds that level, so GameplayScreen(-1) starts at
            // level 0 and GameplayScreen(9) at level 10.
            LoadNextLevel();
        }


        /// <summary>
        /// Unloads graphics content for the game.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw
        /// <summary>
        /// Updates the state of the game.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen whatever the caller reports; whether gameplay
            // runs is decided by IsActive below.
            base.Update(gameTime, otherScreenHasFocus, false);

            if (AudioManager.restartSong)
            {

                AudioManager.restartSong = false;
            }

            // Gameplay Screen updates
            if (IsActive)
            {
                // Starts gameplay, for those who skipped the Get Ready screen
                if (!DataStore.isPlaying)
                    DataStore.isPlaying = true;

                // Runs before the checks below so they see this frame's player, gem and timer
                // state.
                level.Update(gameTime, gamePadState, keyboardState, levelTime, touchState, ScreenManager.Game.Window.CurrentOrientation);

                if (level.Player.spawnTimer > TimeSpan.Zero)
                    elapsed += gameTime.ElapsedGameTime;

                // The level clock runs only while gems remain, so it stops once the last gem is
                // taken.
                if (level.gems.Count > 0)
                    levelTime += gameTime.ElapsedGameTime;

                // A death is acted on only once deathTimer has reached zero.
                if (!level.Player.IsAlive && (level.deathTimer <= TimeSpan.Zero))
                {
                    ReloadCurrentLevel();
                }

                // updateData must run before ChangeStage, because LoadNextLevel there changes
                // levelIndex and the time would otherwise be saved under the next level.
                if (level.completedTimer <= TimeSpan.Zero)
                {
                    updateData();
                    ChangeStage();
                }
            }
            else
            {
                // While the screen is not active, play is marked as stopped in DataStore.
                DataStore.isPlaying = false;
            }

        }

        /// <summary>
        /// input, confirm pause menu
        /// </summary>
        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);
            if (input == null)
                throw new ArgumentNullException("input");

            // ControllingPlayer must have a value; reading Value on an empty nullable throws.
            int playerIndex = (int)ControllingPlayer.Value;

            keyboardState = input.KbInput.CurrentKeyState;
            gamePadState = input.GPad[playerIndex].CurrentGamePadState;

            

            // A tap inside pauseRect opens the pause menu and returns, so the pause check below
            // cannot add a second menu in the same pass.
            if (ShowCtrl)
            {
                touchState = TouchPanel.GetState();

                foreach (GestureSample g in input.Gestures)
                {
                    // Gesture positions are scaled into the game's coordinate space before
                    // hit-testing pauseRect.
                    Point point = TouchPortScaler.InputLocationScale(g.ToPoint());

                    if (g.GestureType == GestureType.Tap && pauseRect.Contains(point))
                    {

                        ScreenManager.AddScreen(new PauseMenuScreen(levelIndex), ControllingPlayer);
                        return;
                    }
                }
            }

            // Look up inputs for the active player profile.
            if (input.IsPauseGame(ControllingPlayer))
            {
                ScreenManager.AddScreen(new PauseMenuScreen(levelIndex), ControllingPlayer);
            }
        }

        /// <summary>
        /// Called after a level is completed, while levelIndex is still that level. Each stage's
        /// last level from 9 to 69 unlocks stage (levelIndex + 1) / 10, for example 29 unlocks 3,
        /// and shows StageDone. Level 79 shows StageDone with nothing to unlock, and any other
        /// index moves straight on to the next level.
        /// </summary>
        private void ChangeStage()
        {
            if (levelIndex == 79)
            {
                ScreenManager.AddScreen(new StageDone(79, stageTime), ControllingPlayer);

            }

            else if (levelIndex == 69)
            {
                DataStore.UnlockStage(7);
                ScreenManager.AddScreen(new StageDone(69, stageTime), ControllingPlayer);

            }

            else if (levelIndex == 59)
            {
                DataStore.UnlockStage(6);
                ScreenManager.AddScreen(new StageDone(59, stageTime), ControllingPlayer);
            }
            else if (levelIndex == 49)
            {
                DataStore.UnlockStage(5);
                ScreenManager.AddScreen(new StageDone(49, stageTime), ControllingPlayer);
            }

            else if (levelIndex == 39)
            {
                DataStore.UnlockStage(4);
                ScreenManager.AddScreen(new StageDone(39, stageTime), ControllingPlayer);
            }

            else if (levelIndex == 29)
            {
                DataStore.UnlockStage(3);
                ScreenManager.AddScreen(new StageDone(29, stageTime), ControllingPlayer);
            }

            else if (levelIndex == 19)
            {
                DataStore.UnlockStage(2);
                ScreenManager.AddScreen(new StageDone(19, stageTime), ControllingPlayer);
            }

            else if (levelIndex == 9)
            {
                DataStore.UnlockStage(1);
                ScreenManager.AddScreen(new StageDone(9, stageTime), ControllingPlayer);
            }
            else
            {
                LoadNextLevel();

            }
        }
        /// <summary>
        /// Update levelindex and load another level
        /// </summary>
        private void LoadNextLevel()
        {
            // Find the path of the next level.
            levelIndex = (levelIndex + 1) % numberOfLevels;

            // Unloads the content for the current level before loading the next one.
            if (level != null)
                level.Dispose();

            level = new Level(ScreenManager.Game.Services, levelIndex);
        }

        /// <summary>
        /// Rebuilds the same level: the decrement cancels the increment in LoadNextLevel, so for
        /// level 0 the index goes to -1 and back to 0.
        /// </summary>
        private void ReloadCurrentLevel()
        {
            --levelIndex;
            LoadNextLevel();
        }

        /// <summary>
        /// Draw gamescreen
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // The level is drawn before this batch begins, so the pad and pause icon are layered
            // over it.
            level.Draw(gameTime, spriteBatch);

            spriteBatch.Begin();

            // The on-screen pad appears only when on-screen controls are enabled and hasJoyP is
            // false.
            if (ShowCtrl && !hasJoyP)
            {
                LRJumpPad.Draw(spriteBatch);
            }

            spriteBatch.Draw(pause, pauseRect, Color.White);

            spriteBatch.End();
        }

        #endregion

        /// <summary>
        /// Saves levelTime as the level's best when the stored time is greater, then resets the
        /// clock. For example, with 45 s stored, a 38 s run saves 38 s, while a 50 s run or a tie
        /// leaves 45 s.
        /// </summary>
        private void updateData()
        {
            if (DataStore.GetlvlDt(levelIndex) > levelTime)
                DataStore.SavelvlTime(levelIndex, levelTime);
            levelTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Finds the stage of levelIndex and, only at that stage's last level, adds up the stored
        /// times of its ten levels. For example, 29 gives stage 2 and sums levels 20 to 29. A total
        /// no greater than the stored stage time is saved and submitted in milliseconds to
        /// Best_Time_stage3. stageTime takes the total either way.
        /// </summary>
        private void UpdateStageTime()
        {
            int stageIndex = 0;
            int maxStageIndex = 0;

            // An index outside 0-79 leaves both values at 0, so the equality check below fails and
            // nothing is done.
            if (levelIndex >= 0 && levelIndex <= 9)
            {
                stageIndex = 0;
                maxStageIndex = 9;
            }
            else if (levelIndex >= 10 && levelIndex <= 19)
            {
                stageIndex = 1;
                maxStageIndex = 19;
            }
            else if (levelIndex >= 20 && levelIndex <= 29)
            {
                stageIndex = 2;
                maxStageIndex = 29;
            }
            else if (levelIndex >= 30 && levelIndex <= 39)
            {
                stageIndex = 3;
                maxStageIndex = 39;
            }
            else if (levelIndex >= 40 && levelIndex <= 49)
            {
                stageIndex = 4;
                maxStageIndex = 49;
            }
            else if (levelIndex >= 50 && levelIndex <= 59)
            {
                stageIndex = 5;
                maxStageIndex = 59;
            }
            else if (levelIndex >= 60 && levelIndex <= 69)
            {
                stageIndex = 6;
                maxStageIndex = 69;
            }
            else if (levelIndex >= 70 && levelIndex <= 79)
            {
                stageIndex = 7;
                maxStageIndex = 79;
            }

            if (levelIndex == maxStageIndex)
            { 
       
                TimeSpan totalTime = TimeSpan.Zero;

                for (int i = maxStageIndex-9; i <= maxStageIndex; ++i)
                { 
                    totalTime += DataStore.GetlvlDt(i);
                }

                if (totalTime <= DataStore.GetStageDt(stageIndex))
                {
                    DataStore.SaveStageTime(stageIndex, totalTime);
                    LeaderBoardManager.SharedLeaderBoardManager.SubmitLeaderBoardScoreByEnumValue("Best_Time_stage" + (stageIndex + 1).ToString(), (long)totalTime.TotalMilliseconds);
                }

                stageTime = totalTime;
            }
        }
    }
}
