/*
 * Shows the results screen after the last level of a stage (level index 9, 19, … 79). It totals
 * the stage's saved level times, stores and submits a new stage best, and marks the stage
 * complete. It then reveals a panel, the time, a star grade, rating text and a new-best stamp in
 * timed steps. The field finished is a countdown from seven seconds that Update lowers each frame;
 * Draw compares it against fixed marks, and the per-stage grading methods zero it to end the
 * reveal early. A next or back press while the countdown is still positive only zeroes it; a later
 * press loads the main menu and stage select. Because the constructor runs UpdateStageTime before
 * LoadContent, the time text and stars reflect the stored stage best rather than the run passed
 * in.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Storage;
using PRIROVEX.Peripherals;
using PRIROVEX.PlayGL;
using PRIROVEX.Exts;
using Android.Widget;
using Android.Views;

namespace platformHero
{
    /// <summary>
    /// Four bottom-row menu entries (rate, achievements, leaderboard, next) have their Selected
    /// events wired in the constructor and their textures and positions set in LoadContent. Draw
    /// paints their textures itself once the panel appears, so they stay hidden for the first two
    /// seconds of the reveal.
    /// </summary>
    class StageDone : MenuScreen
    {
        // Sounds
        Song levelCompleteSong;

        // Textures
        Texture2D newBest;
        /// <summary>
        /// Complete stamp, centred horizontally on the info panel 48 pixels below its top and drawn
        /// with the panel at five seconds left.
        /// </summary>
        Texture2D done;
        /// <summary>
        /// Background texture stretched over the whole viewport at the start of every Draw, before
        /// any result element.
        /// </summary>
        Texture2D blank;
        /// <summary>
        /// Panel whose top-left corner is fixed in LoadContent; every other result element is
        /// placed relative to that corner and to this texture's width.
        /// </summary>
        Texture2D infoBox;

        /// <summary>
        /// The four star graphics share starPosition and are layered. noStar goes first, then one,
        /// two and three stars are drawn over it as each threshold is met, so the highest grade
        /// earned is the one left visible.
        /// </summary>
        Texture2D noStar;
        Texture2D oneStar;
        Texture2D twoStar;
        Texture2D threeStar;

        // Positions, Shapes (Rectangles)
        public TimeSpan finished = TimeSpan.FromSeconds(7);
        /// <summary>
        /// The reveal countdown declared just above starts at seven seconds. Update subtracts
        /// elapsed time and keeps going below zero, while Draw shows elements as it drops past 5,
        /// 4, 3.5, 3.25, 3, 2.75 and lower. stageTime holds the constructor's run time only until
        /// UpdateStageTime replaces it.
        /// </summary>
        public TimeSpan stageTime;
        /// <summary>
        /// True when this clear's stage total beat the stage best stored before it; Draw shows
        /// the new-best stamp only then.
        /// </summary>
        bool newBestTime;
        /// <summary>
        /// Zero-based stage number for the eight last-level indices (9 gives 0, 79 gives 7),
        /// otherwise -1. It builds both the achievement id and the leaderboard id opened by the
        /// leaderboard button.
        /// </summary>
        int idx;
        /// <summary>
        /// Top-left of the info panel, set once in LoadContent and used as the origin for every
        /// other result position.
        /// </summary>
        Vector2 infoBoxPosition;
        /// <summary>
        /// Each rectangle keeps its texture's own width and height, so the complete stamp and the
        /// new-best stamp draw at native size. The star textures are stretched to noStar's size.
        /// </summary>
        Rectangle donePos, collectCompletePosition, starPosition, newBestPosition;
        /// <summary>
        /// Built once in LoadContent from stageTime, which by then is the stored stage best, so it
        /// does not change while the screen is open.
        /// </summary>
        string dtTxt;
        Vector2 timeStringPosition;
        /// <summary>
        /// Set only for the eight last-level indices. Its position is centred in LoadContent using
        /// a sample string rather than this text's own width.
        /// </summary>
        string stageString;
        Vector2 stageStringPosition;
        /// <summary>
        /// Where the rating text ("Good", "Great !!", "perfect !!") is drawn. It is centred using
        /// the width of the sample "NEXT STAR: 00:00", so every rating starts at the same x
        /// whatever its length.
        /// </summary>
        Vector2 nextStarPosition;

        Texture2D saveButton;
        Texture2D skipButton;

        /// <summary>
        /// Single font used for the stage title, the time text and the rating text, and for
        /// measuring all three when centring them.
        /// </summary>
        SpriteFont font;

        // Fields
        int levelIndex;

        /// <summary>
        /// Texture of the rate entry; Draw paints it at rateMenuEntry.Position directly instead of
        /// reading it back from the entry.
        /// </summary>
        public Texture2D rate;
        MenuEntry playGameMenuEntry;
        MenuEntry AchEntry;
        MenuEntry lbEntry;
        MenuEntry rateMenuEntry;
        public Texture2D achImg;
        public Texture2D lbImg;

        /// <summary>
        /// Next button; its handler is the event-handler saveAndExit, so it shares the
        /// skip-then-leave behaviour of the back button.
        /// </summary>
        MenuEntry next;
        Texture2D nextbtn;
        Vector2 nextPos;


        /// <summary>
        /// Constructor.
        /// </summary>
        public StageDone(int levelIndex, TimeSpan stageTime)
            : base("")
        {
            // Only taps are requested; HandleInput reads them from input.Gestures.
            EnabledGestures = GestureType.Tap;

            // Set the default transition times
            TransitionOnTime = TimeSpan.FromSeconds(0);
            // Zero transition times give the screen no transition period, so the seven-second
            // reveal is the only timed sequence it runs.
            TransitionOffTime = TimeSpan.FromSeconds(0);

            this.levelIndex = levelIndex;
            // Held only briefly: UpdateStageTime, called below, overwrites it with the stored
            // stage best.
            this.stageTime = stageTime;

            // Which stage did we just complete?
            idx = -1;

            // Only the last level of each stage maps to a stage. For levelIndex 39, stageString
            // becomes "STAGE 4" and idx 3; any other value leaves idx at -1 and stageString unset.
            if (levelIndex == 9) { stageString = "STAGE 1"; idx = 0; }
            if (levelIndex == 19) { stageString = "STAGE 2"; idx = 1; }
            if (levelIndex == 29) { stageString = "STAGE 3"; idx = 2; }
            if (levelIndex == 39) { stageString = "STAGE 4"; idx = 3; }
            if (levelIndex == 49) { stageString = "STAGE 5"; idx = 4; }
            if (levelIndex == 59) { stageString = "STAGE 6"; idx = 5; }
            if (levelIndex == 69) { stageString = "STAGE 7"; idx = 6; }
            if (levelIndex == 79) { stageString = "STAGE 8"; idx = 7; } // DLC Pack One


            // Must run before LoadContent builds dtTxt and before Draw grades stars, since both
            // read the stageTime and newBestTime it sets.
            UpdateStageTime();


            // The completion flag and the achievement are only touched on a stage's first clear;
            // replays skip both. For idx 2 the achievement id is "stage3".
            if (!PRIROVEX.Storage.DataStore.isStageCompleted(idx))
            {
                // Mark this stage as complete
                PRIROVEX.Storage.DataStore.SetStageCompleted(idx);

                // Unlock achievement
                AchievementManager.SharedAchievementManager.UnlockAchievementByEnumString(
                    "stage" + (idx + 1).ToString());
            }

            // All four entries have empty text and get their textures and positions in
            // LoadContent. They are added in the order rate, achievements, leaderboard, next.
            rateMenuEntry = new MenuEntry("");
            rateMenuEntry.Selected += rateMenuEntrySelected;
            MenuEntries.Add(rateMenuEntry);

            AchEntry = new MenuEntry("");
            AchEntry.Selected += AchievementMenuSelected;
            MenuEntries.Add(AchEntry);
            lbEntry = new MenuEntry("");
            lbEntry.Selected += LeaderBoardMenuSelected;
            MenuEntries.Add(lbEntry);

            // Next uses the event-handler overload of saveAndExit, so a tap during the reveal only
            // skips to its end.
            next = new MenuEntry("");
            next.Selected += saveAndExit;
            menuEntries.Add(next);
        }


        /// <summary>
        /// First press while finished is positive only zeroes it, so Draw shows every result
        /// element on the next frame. Once it is zero or below, the menus are loaded. Since Draw's
        /// grading branches can also zero the countdown, a press after the rating appears usually
        /// takes the load path.
        /// </summary>
        void saveAndExit(object sender, PlayerIndexEventArgs e)
        {
            // Strict comparison: a countdown at exactly zero, or below it after Update keeps
            // subtracting, counts as finished.
            if (finished > TimeSpan.Zero)
            {
                finished = TimeSpan.Zero;
                return;

            }

            // Each stage's last level loads the main menu followed by the stage select for that
            // stage (9 gives StageSelect(0)). Any other levelIndex matches no branch and loads
            // nothing.
            if (levelIndex == 9)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                     ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(0));
            }

            if (levelIndex == 19)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                     ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(1));
            }

            if (levelIndex == 29)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                      ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(2));
            }

            if (levelIndex == 39)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(3));
            }

            if (levelIndex == 49)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(4));
            }

            if (levelIndex == 59)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                      ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(5));
            }

            if (levelIndex == 69)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(6));
            }

            // The last pack also passes EndingScreen after the stage select, the only exit that
            // adds a third screen.
            if (levelIndex == 79)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(7),
                       new EndingScreen());
            }

        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // Every texture here comes from the game's shared ContentManager, so they are not
            // unloaded separately by this screen.
            ContentManager content = ScreenManager.Game.Content;
            rate = content.Load<Texture2D>("ui/rate");
            rateMenuEntry.Texture = rate;
            // Centres the rate button on x = 220 and puts its bottom edge 65 pixels above y = 480.
            // For example, a 64×64 texture gives (188, 351).
            rateMenuEntry.Position = new Vector2(220 - rateMenuEntry.Texture.Width / 2f, 480 - rateMenuEntry.Texture.Height - 65);

            achImg = content.Load<Texture2D>("ui/ach");
            AchEntry.Texture = achImg;
            // Achievements sit 100 pixels to the left of the rate button on the same row. With the
            // 64-pixel example they start at x = 88; the offset ignores the button's own width.
            AchEntry.Position = new Vector2(
                rateMenuEntry.Position.X - 100, rateMenuEntry.Position.Y);

            lbImg = content.Load<Texture2D>("ui/lb");

            lbEntry.Texture = lbImg;
            // Leaderboard sits 100 pixels to the right of the rate button, at x = 288 in the same
            // example.
            lbEntry.Position = new Vector2(
                rateMenuEntry.Position.X + 100, rateMenuEntry.Position.Y);

            nextbtn = content.Load<Texture2D>("ui/next");
            // Next is 400 pixels to the right of the rate button, at x = 588 in the example, well
            // apart from the other three.
            nextPos = new Vector2(
                rateMenuEntry.Position.X + 400, rateMenuEntry.Position.Y);
            next.Texture = nextbtn;
            next.Position = nextPos;

            // .. load the rest of the content
            blank = content.Load<Texture2D>("ui/bg0");
            // Loaded before the positions below, which measure strings with it.
            font = content.Load<SpriteFont>("fnt/score16");
            noStar = content.Load<Texture2D>("ui/grzero");
            oneStar = content.Load<Texture2D>("ui/grlo");
            twoStar = content.Load<Texture2D>("ui/grmid");
            threeStar = content.Load<Texture2D>("ui/grhi");

            newBest = content.Load<Texture2D>("ui/stamp");
            done = content.Load<Texture2D>("ui/complete");
            infoBox = content.Load<Texture2D>("ui/panel");

            // TimeSpan.Minutes is the 0–59 component, so an hour or more loses its hours. A best
            // of 2 min 5.042 s gives "Time: 02:05:042".
            dtTxt = "Time: " + stageTime.Minutes.ToString("00") + ":" + stageTime.Seconds.ToString("00") + ":" + stageTime.Milliseconds.ToString("000");

            // InfoBox
            infoBoxPosition = new Vector2(126, 80);

            // Complete stamp
            donePos = new Rectangle((int)infoBoxPosition.X + infoBox.Width / 2 - done.Width / 2, (int)infoBoxPosition.Y + 48, done.Width, done.Height);
            // Stars are centred on the panel 160 pixels below its top. The one, two and three-star
            // textures are drawn into this noStar-sized rectangle and so are scaled to it.
            starPosition = new Rectangle((int)infoBoxPosition.X + infoBox.Width / 2 - noStar.Width / 2, (int)infoBoxPosition.Y + 160, noStar.Width, noStar.Height);
            // The new-best stamp is offset 330 right and 80 down from the panel's corner rather
            // than centred.
            newBestPosition = new Rectangle((int)infoBoxPosition.X + 330, (int)infoBoxPosition.Y + 80, newBest.Width, newBest.Height);

            // Centred by subtracting half the measured text width from the panel's centre. A
            // 400-wide panel and a 120-wide string give 126 + 200 − 60 = 266.
            timeStringPosition = new Vector2((int)infoBoxPosition.X + infoBox.Width / 2f - font.MeasureString(dtTxt).X / 2, (int)infoBoxPosition.Y + 150);
            // Placed 220 below the panel's top, under the stars.
            nextStarPosition = new Vector2((int)infoBoxPosition.X + infoBox.Width / 2f - font.MeasureString("NEXT STAR: 00:00").X / 2, (int)infoBoxPosition.Y + 220);
            // Levels other than 79 are centred by the width of "STAGE 1", which fits every
            // single-digit stage title set in the constructor.
            stageStringPosition = (levelIndex == 79) ? new Vector2((int)infoBoxPosition.X + infoBox.Width / 2f - font.MeasureString("DLC PACK 1").X / 2, (int)infoBoxPosition.Y + 25) :
                new Vector2((int)infoBoxPosition.X + infoBox.Width / 2f - font.MeasureString("STAGE 1").X / 2, (int)infoBoxPosition.Y + 25);
        }

        /// <summary>
        /// Back is handled by saveAndExit alone, so the menu's own cancel does not close the
        /// results before the reveal is skipped.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }

        /// <summary>
        /// Back-button version of the next handler with identical logic; HandleInput calls it
        /// whenever the back button is pressed.
        /// </summary>
        void saveAndExit()
        {
            // As in the event-handler overload, the first back press during the reveal only jumps
            // it to its end.
            if (finished > TimeSpan.Zero)
            {
                finished = TimeSpan.Zero;
                return;

            }

            // Same level-to-screen mapping as the next handler; the two copies must be kept in
            // step when stages are added.
            if (levelIndex == 9)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                     ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(0));
            }

            if (levelIndex == 19)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                     ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(1));
            }

            if (levelIndex == 29)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                      ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(2));
            }

            if (levelIndex == 39)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(3));
            }

            if (levelIndex == 49)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(4));
            }

            if (levelIndex == 59)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                      ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(5));
            }

            if (levelIndex == 69)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(6));
            }

            if (levelIndex == 79)
            {
                ScreenLoader.Load(
                       ScreenManager,
                       true,
                       ControllingPlayer,
                       new MainMenuScreen(),
                       new StageSelect(7),
                       new EndingScreen());
            }
        }

        /// <summary>
        /// The base receives false for coveredByOtherScreen, so it always treats this screen as
        /// uncovered. finished keeps falling below zero after the reveal; Draw and saveAndExit only
        /// compare it against fixed marks.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Always call the base version of this method
            base.Update(gameTime, otherScreenHasFocus, false);

            // Decrement our time remaining
            finished -= gameTime.ElapsedGameTime;
        }


        /// <summary>
        /// Responds to user input, changing the selected entry.
        /// </summary>
        public override void HandleInput(InputHelper input)
        {
            // Call the base's handle input method first
            base.HandleInput(input);

            // Check for our back button
            PlayerIndex playerIndex;

            // Back goes through the same skip-then-leave path as the next entry.
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {
                saveAndExit();
            }


            // TOUCH INPUT: This input method is handled by whether we have the correct device or not
            if (ShowCtrl)
            {
                // Process all touch gestures
                foreach (GestureSample gesture in input.Gestures)
                {
                    if (gesture.GestureType == GestureType.Tap)
                    {
                        TouchPortScaler.InputLocationScale(gesture.ToPoint());
                    }
                }
            }
        }


        /// <summary>
        /// Sums the saved times of all ten levels in the stage containing levelIndex. If the total
        /// ties or beats the stored stage best, it saves the total and submits it to the
        /// leaderboard; only a total below that best counts as a new best. Finally it loads the
        /// stored best into stageTime. A levelIndex outside 0 to
        /// 79 falls back to stage 0.
        /// </summary>
        void UpdateStageTime()
        {
            int stage = 0, lastLevelIndex = 0;

            // Maps the level's range to its stage. For example, levelIndex 27 gives stage 2 and
            // lastLevelIndex 29, so levels 20 to 29 are summed.
            if (levelIndex >= 0 && levelIndex <= 9) { stage = 0; lastLevelIndex = 9; }
            if (levelIndex >= 10 && levelIndex <= 19) { stage = 1; lastLevelIndex = 19; }
            if (levelIndex >= 20 && levelIndex <= 29) { stage = 2; lastLevelIndex = 29; }
            if (levelIndex >= 30 && levelIndex <= 39) { stage = 3; lastLevelIndex = 39; }
            if (levelIndex >= 40 && levelIndex <= 49) { stage = 4; lastLevelIndex = 49; }
            if (levelIndex >= 50 && levelIndex <= 59) { stage = 5; lastLevelIndex = 59; }
            if (levelIndex >= 60 && levelIndex <= 69) { stage = 6; lastLevelIndex = 69; }
            if (levelIndex >= 70 && levelIndex <= 79) { stage = 7; lastLevelIndex = 79; }

            TimeSpan StageTotalDt = TimeSpan.Zero;

            // Ten iterations, from lastLevelIndex − 9 up to lastLevelIndex inclusive, adding each
            // level's saved time.
            for (int i = (lastLevelIndex - 9); i <= lastLevelIndex; i++)
            {
                StageTotalDt += DataStore.GetlvlDt(i);
            }

            //Handle Stage Time
            newBestTime = StageTotalDt < DataStore.GetStageDt(stage);
            // Ties are saved and submitted too, but newBestTime stays false for them, so a tie
            // shows no stamp. The leaderboard gets whole milliseconds: a 125.042 s total for stage
            // 2 submits 125042 under "Best_Time_stage3".
            if (StageTotalDt <= DataStore.GetStageDt(stage))
            {
                //Save Stage Time
                DataStore.SaveStageTime(stage, StageTotalDt);

                //Leader Board Stats Hook
                PRIROVEX.PlayGL.LeaderBoardManager.SharedLeaderBoardManager.SubmitLeaderBoardScoreByEnumValue(
                    "Best_Time_stage" + (stage + 1).ToString(), (long)StageTotalDt.TotalMilliseconds);
            }

            // From here on, stageTime is the stored stage best, not the run just played. Draw's
            // star checks use this value.
            stageTime = DataStore.GetStageDt(stage);
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            // Set up our blank bitmap drawing space
            Rectangle blankRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // One Begin/End pair wraps all manual drawing, including the per-stage grading
            // methods; base.Draw runs after End.
            spriteBatch.Begin();

            // Blanking
            spriteBatch.Draw(blank, blankRect, Color.White);

            // At five seconds left the panel, empty star frame, stage title, complete stamp and
            // four buttons appear together, after about two seconds of plain background.
            if (finished <= TimeSpan.FromSeconds(5))
            {
                // Time Info box
                spriteBatch.Draw(infoBox, new Rectangle((int)infoBoxPosition.X,
                    (int)infoBoxPosition.Y, infoBox.Width, infoBox.Height), Color.White);
                // In every frame where stars appear (3.5 s or less), this empty frame is drawn
                // first and the earned stars cover it.
                spriteBatch.Draw(noStar, starPosition, Color.White);

                // "Level #"
                spriteBatch.DrawString(font, stageString, stageStringPosition, Color.Black);

                // "COMPLETE!"
                spriteBatch.Draw(done, donePos, Color.White);

                // Buttons are drawn by hand at their entry positions, only once the panel is
                // showing.
                spriteBatch.Draw(next.Texture, next.Position, Color.White);
                spriteBatch.Draw(rate, rateMenuEntry.Position, Color.White);
                spriteBatch.Draw(lbEntry.Texture, lbEntry.Position, Color.White);
                spriteBatch.Draw(AchEntry.Texture, AchEntry.Position, Color.White);
            }

            // Time text
            if (finished <= TimeSpan.FromSeconds(4))
            {
                // The time text follows one second after the panel, at four seconds left.
                spriteBatch.DrawString(font, dtTxt, timeStringPosition, Color.Black);
            }

            // Only the eight last-level indices pick a grading method, each with its own two-star
            // and three-star limits. Any other levelIndex draws no stars or rating.
            if (levelIndex == 79) { DLCPack1(spriteBatch); }
            if (levelIndex == 9) { Stage1Complete(spriteBatch); }
            if (levelIndex == 19) { Stage2Complete(spriteBatch); }
            if (levelIndex == 29) { Stage3Complete(spriteBatch); }
            if (levelIndex == 39) { Stage4Complete(spriteBatch); }
            if (levelIndex == 49) { Stage5Complete(spriteBatch); }
            if (levelIndex == 59) { Stage6Complete(spriteBatch); }
            if (levelIndex == 69) { Stage7Complete(spriteBatch); }

            spriteBatch.End();

            base.Draw(gameTime);
        }


        /// <summary>
        /// Grades the stored DLC best: one star up to one day, two at 330 s or less, three at 270 s
        /// or less. Stars appear at 3.5, 3.25 and 3 s left.
        /// </summary>
        void DLCPack1(SpriteBatch spriteBatch)
        {
            // The one-day bound admits any realistic best, so one star appears for practically
            // every clear.
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(330))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(270))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            // The three rating ranges (above 330 s, 270 to 330 s, 270 s or less) do not overlap,
            // so at most one rating is drawn. A branch zeroing finished mid-frame cannot trigger
            // another rating.
            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(330))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.Black);

                {
                    // If this clear beat the stage's earlier best, the stamp is shown and the
                    // countdown ends. Otherwise the countdown is zeroed at once, skipping the
                    // stamp wait.
                    if (newBestTime)
                    {
                        // The stamp waits half a second after "Good" (3.25 to 2.75). Afterwards
                        // finished stays at or below 2.75, so the stamp and the zeroing repeat
                        // every frame and it stays visible.
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // Example: a 300 s best gets two stars at 3.25 s left and "Great !!" at 3 s, with no
            // third star.
            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(330) &&
                stageTime > TimeSpan.FromSeconds(270))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        // The stamp follows "Great !!" by half a second, at 2.5 s left.
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // Only a best of 270 s or less reaches "perfect !!", which appears at 2.75 s, a
            // quarter second after the third star.
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(270))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        // Stamp at 2.25 s left, half a second after "perfect !!".
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }







        /// <summary>
        /// Stage 1 grading, the same shape as DLCPack1 with limits of 150 s and 105 s. A 120 s best
        /// shows one star at 3.5 s, two at 3.25 s, no third, and "Great !!" at 3 s left.
        /// </summary>
        void Stage1Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(150))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(105))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            // Above 150 s the rating is "Good", shown at the same moment as the second star would
            // be.
            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(150))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.Black);

                {
                    // A stamp shows only when this clear beat the stage's earlier best.
                    // Otherwise the countdown ends immediately.
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(150) &&
                stageTime > TimeSpan.FromSeconds(105))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // A best of 105 s or less earns three stars and "perfect !!". With no new best, the
            // countdown is zeroed in that same frame.
            if (finished <= TimeSpan.FromSeconds(2.75) && stageTime <= TimeSpan.FromSeconds(105))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }

        /// <summary>
        /// Stage 2 uses the same 150 s and 105 s limits as stage 1. A 160 s best stays at one star
        /// and gets "Good".
        /// </summary>
        void Stage2Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(150))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(105))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(150))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            // Between 105 s and 150 s: two stars and "Great !!", with the stamp half a second
            // later when this clear set a new best.
            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(150) &&
                stageTime > TimeSpan.FromSeconds(105))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(105))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }

        /// <summary>
        /// Stage 3 limits are 195 s for two stars and 150 s for three. A 160 s best earns two stars
        /// and "Great !!".
        /// </summary>
        void Stage3Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(195))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(150))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(195))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(195) &&
                stageTime > TimeSpan.FromSeconds(150))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // 150 s or less here means three stars and "perfect !!".
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(150))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }
        /// <summary>
        /// Stage 4 limits are 210 s and 170 s. A 200 s best earns two stars and "Great !!"; 220 s
        /// stays at one star with "Good".
        /// </summary>
        void Stage4Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(210))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(170))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(210))
            {
                // This "Good" text is drawn in white, while the other ratings here are black.
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.White);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(210) &&
                stageTime > TimeSpan.FromSeconds(170))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(170))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }
        /// <summary>
        /// Stage 5 limits are 300 s and 240 s. A 250 s best earns two stars and "Great !!".
        /// </summary>
        void Stage5Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(300))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(240))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(300))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.White);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(300) &&
                stageTime > TimeSpan.FromSeconds(240))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // 240 s or less earns three stars and "perfect !!".
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(240))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }
        /// <summary>
        /// Stage 6 limits are 250 s and 200 s. A 180 s best earns all three stars and "perfect !!".
        /// </summary>
        void Stage6Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(250))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(200))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(250))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.White);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(250) &&
                stageTime > TimeSpan.FromSeconds(200))
            {
                // Between 200 s and 250 s the rating "Great !!" is drawn, in white in this stage.
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.White);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(200))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }
        /// <summary>
        /// Stage 7 limits are 210 s and 165 s. A 190 s best earns two stars and "Great !!".
        /// </summary>
        void Stage7Complete(SpriteBatch spriteBatch)
        {
            if (finished <= TimeSpan.FromSeconds(3.5) && stageTime <= TimeSpan.FromDays(1))
            {
                spriteBatch.Draw(oneStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) && stageTime <= TimeSpan.FromSeconds(210))
            {
                spriteBatch.Draw(twoStar, starPosition, Color.White);
            }
            if (finished <= TimeSpan.FromSeconds(3) && stageTime <= TimeSpan.FromSeconds(165))
            {
                spriteBatch.Draw(threeStar, starPosition, Color.White);
            }

            if (finished <= TimeSpan.FromSeconds(3.25) &&
                stageTime <= TimeSpan.FromDays(1) &&
                stageTime > TimeSpan.FromSeconds(210))
            {
                spriteBatch.DrawString(font, "Good", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.75))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }

            if (finished <= TimeSpan.FromSeconds(3) &&
                stageTime <= TimeSpan.FromSeconds(210) &&
                stageTime > TimeSpan.FromSeconds(165))
            {
                spriteBatch.DrawString(font, "Great !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.5))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
            // 165 s or less earns three stars and "perfect !!"; a new best adds the stamp at 2.25
            // s left.
            if (finished <= TimeSpan.FromSeconds(2.75) &&
                stageTime <= TimeSpan.FromSeconds(165))
            {
                spriteBatch.DrawString(font, "perfect !!", nextStarPosition, Color.Black);

                {
                    if (newBestTime)
                    {
                        if (finished <= TimeSpan.FromSeconds(2.25))
                        {
                            spriteBatch.Draw(newBest, newBestPosition, Color.White);
                            finished = TimeSpan.Zero;
                        }

                    }
                    else { finished = TimeSpan.Zero; }
                }
            }
        }

        /// <summary>
        /// Hands the rate button straight to VendorServices.OnClickedRate with no checks.
        /// </summary>
        void rateMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            PRIROVEX.VendorServices.OnClickedRate();
        }

        /// <summary>
        /// Each tap has one of three outcomes: an install prompt when play services are
        /// unsupported, a sign-in when signed out, otherwise the leaderboard. After signing in, the
        /// player must tap again to see the board.
        /// </summary>
        void LeaderBoardMenuSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!PRIROVEX.PlayGL.GooglePlayHelper.SupportPlayservice())
            {
                PRIROVEX.PlayGL.GooglePlayHelper.ShowInstallAlert();
                return;
            }

            if (PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.SignedOut)
            {
                PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.SignIn();
                return;
            }
            // Built from idx, so for a last-level index it matches the id UpdateStageTime submits
            // to (idx 0 gives "Best_Time_stage1").
            PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.ShowLeaderBoard(
                    "Best_Time_stage" + (idx + 1).ToString());
        }

        /// <summary>
        /// Same gating as the leaderboard button, then opens the achievements list, which includes
        /// the "stage" achievement unlocked in the constructor.
        /// </summary>
        void AchievementMenuSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!PRIROVEX.PlayGL.GooglePlayHelper.SupportPlayservice())
            {
                PRIROVEX.PlayGL.GooglePlayHelper.ShowInstallAlert();
                return;
            }

            if (PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.SignedOut)
            {
                PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.SignIn();
                return;
            }
            PRIROVEX.PlayGL.GooglePlayHelper.SharedInstance.ShowAchievements();
        }
    }
}
