#region File Description
//-----------------------------------------------------------------------------
// StageSelect.cs
// 
// This screen allows you to choose a stage
//-----------------------------------------------------------------------------
#endregion
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using platformHero.Controls;
using PRIROVEX.Peripherals;
using PRIROVEX.Exts;
using PRIROVEX.Storage;

#endregion
namespace platformHero
{
    /// <summary>
    /// Screen for choosing a stage
    /// </summary>
    class StageSelect : SingleControlScreen
    {


        #region Fields

        Texture2D bgWall;
        SpriteFont font;
        /// <summary>
        /// Back button texture; its width and height also size backPosition in LoadContent, so the
        /// hit area always matches the drawn image.
        /// </summary>
        Texture2D backButton;
        /// <summary>
        /// Both the draw rectangle and the tap hit area for the back button. A tap inside it exits
        /// this screen.
        /// </summary>
        Rectangle backPosition;
        Texture2D helpButton;
        /// <summary>
        /// Help button texture; like the back button, its pixel size becomes the size of
        /// helpPosition.
        /// </summary>
        Rectangle helpPosition;
        /// <summary>
        /// Taken from the constructor and passed unchanged to the PageFlipControl constructor in
        /// LoadContent. It is public, so other code can read or set it before LoadContent runs.
        /// </summary>
        public int iCurrent;

        /// <summary>
        /// Set in LoadContent from DataStore.LastLevelPlayed(). HandleInput declares local
        /// variables with the same name, so every read of lvlIndex inside those branches uses the
        /// local value, not this field.
        /// </summary>
        private int lvlIndex;


        /// <summary>
        /// Top-left corner for the title text, worked out in LoadContent once the font is loaded.
        /// </summary>
        Vector2 stageStringPosition;
        /// <summary>
        /// Top-left corner for the navigation hint, worked out in LoadContent in the same way as
        /// the title.
        /// </summary>
        Vector2 navMsgPos;

        string stageString = "Select a Stage";

        string navMsg = "Swipe or press Pad < or > to change stage";

        /// <summary>
        /// One entry per stage, in page order: the panels are added to the PageFlipControl in this
        /// order. The field initializer runs each time a StageSelect is constructed, so saved lock,
        /// completion and time data are read once per instance. A change to DataStore while this
        /// instance is alive is not shown until a new StageSelect is built. Each entry calls
        /// GetStageDt four times: once for the raw value and once for each formatted component.
        /// </summary>
        StageInfo[] StageInfos = new[]
            {    
                new StageInfo
                {
                    // stageNo is one-based while the DataStore calls use the zero-based index
                    // stageNo - 1. This first entry sets no locked value, so it keeps whatever
                    // StageInfo's default is. The best-time text uses the TimeSpan Minutes,
                    // Seconds and Milliseconds components, padded to 2, 2 and 3 digits. For
                    // example, 1 min 5 s 42 ms becomes "BEST Time: 01:05:042". Because Minutes is
                    // only the 0–59 component, any whole hours are not shown.
                    stageNo = 1,
                    originalStageTime = DataStore.GetStageDt(0),
                    CompleteStatus = DataStore.isStageCompleted(0) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(0).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(0).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(0).Milliseconds.ToString("000")
                    

                },

                new StageInfo
                {
                    stageNo = 2,
                    locked    = DataStore.IsStageLocked(1),
                    originalStageTime = DataStore.GetStageDt(1),
                    CompleteStatus = DataStore.isStageCompleted(1) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(1).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(1).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(1).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 3,
                    CompleteStatus = DataStore.isStageCompleted(2) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    locked    = DataStore.IsStageLocked(2),
                    originalStageTime = DataStore.GetStageDt(2),
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(2).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(2).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(2).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 4,
                    locked    = DataStore.IsStageLocked(3),
                    originalStageTime = DataStore.GetStageDt(3),
                    CompleteStatus = DataStore.isStageCompleted(3) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(3).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(3).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(3).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 5,
                    locked    = DataStore.IsStageLocked(4),
                    CompleteStatus = DataStore.isStageCompleted(4) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    originalStageTime = DataStore.GetStageDt(4),
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(4).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(4).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(4).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 6,
                     locked    = DataStore.IsStageLocked(5),
                    originalStageTime = DataStore.GetStageDt(5),
                    CompleteStatus = DataStore.isStageCompleted(5) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(5).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(5).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(5).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 7,
                     locked    = DataStore.IsStageLocked(6),
                    originalStageTime = DataStore.GetStageDt(6),
                    CompleteStatus = DataStore.isStageCompleted(6) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(6).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(6).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(6).Milliseconds.ToString("000")
                

                },
                new StageInfo
                {
                    stageNo = 8,
                     locked    = DataStore.IsStageLocked(7),
                    originalStageTime = DataStore.GetStageDt(7),
                    CompleteStatus = DataStore.isStageCompleted(7) ==true ? "STATUS : Completed " : "STATUS : Not Completed",
                    stageTime =  "BEST Time: " + DataStore.GetStageDt(7).Minutes.ToString("00")+ ":"  +  DataStore.GetStageDt(7).Seconds.ToString("00")  + ":"  +  DataStore.GetStageDt(7).Milliseconds.ToString("000")
                

                },
               
               
                
            };

        #endregion
        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public StageSelect(int iCurrent)
        {
            // Zero transition times make the screen appear with no fade-in.
            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            // Likewise, the screen is removed at once with no fade-out when ExitScreen is called.
            TransitionOffTime = TimeSpan.FromSeconds(0.0);
            // Stored here because the PageFlipControl is only created later, in LoadContent.
            this.iCurrent = iCurrent;

        }


        /// <summary>
        /// Loads graphics content for this screen.
        /// </summary>
        public override void LoadContent()
        {
            // Read from saved data each time content is loaded.
            lvlIndex = DataStore.LastLevelPlayed();
            // Only Tap is acted on in this class's HandleInput. The other gesture types are
            // enabled alongside it and are delivered through input.Gestures as well.
            EnabledGestures = GestureType.Tap | GestureType.DoubleTap | GestureType.Hold | GestureType.FreeDrag;

            // Load fonts and textures

            ContentManager content = ScreenManager.Game.Content;
            // Content paths are relative to the game's shared ContentManager root.
            bgWall = content.Load<Texture2D>("ui/bg0");
            // This font is used both to draw the two strings and to measure them for centring
            // below.
            font = content.Load<SpriteFont>("fnt/score16");

            backButton = content.Load<Texture2D>("ui/back");
            // Placed near the bottom-left of the 800×480 layout used in Draw, with the size taken
            // from the texture.
            backPosition = new Rectangle(27, 405, backButton.Width, backButton.Height);

            helpButton = content.Load<Texture2D>("ui/help");
            // Placed near the bottom-right, at the same height as the back button.
            helpPosition = new Rectangle(645, 405, helpButton.Width, helpButton.Height);

            #region Page UI
            // The flip control becomes the screen's root control. From here on, HandleInput reads
            // the current page through the static PageFlipControl.tracker, not through this
            // instance.
            RootControl = new PageFlipControl(iCurrent);
            
            // The panels are added in StageInfos order, so child N shows stage N + 1. The
            // page-number branches in HandleInput depend on that order.
            foreach(var info in StageInfos)
            {
                // Each panel gets the shared ContentManager and its own StageInfo. HandleInput
                // later hit-tests against info.panelRect, so it is the StageInfo, not the panel,
                // that carries the rectangle this class reads.
                var panel = new LevelDescriptionPanel(content, info);
                RootControl.AddChild(panel);
            }

            #endregion

            // Called after RootControl and all its children exist, so the base LoadContent sees
            // the complete control tree.
            base.LoadContent();

            // centralize the strings
            stageStringPosition = new Vector2(400 - (font.MeasureString(this.stageString).X / 2), 86);
            // Horizontal centring uses half of the 800-pixel width from Draw: x = 400 - width / 2.
            // A string 300 px wide therefore starts at x = 250. The title sits at y 86 and this
            // hint at y 380, above the buttons at y 405.
            navMsgPos = new Vector2(400 - (font.MeasureString(navMsg).X / 2), 380);
        }

       
        /// <summary>
        /// Handles user input.
        /// </summary>
        public override void HandleInput(InputHelper input)
        {
            // The base screen processes the input first; the selection logic below runs afterwards
            // in the same call.
            base.HandleInput(input);

           
            // Output slot for HandleBackButton and IsMenuSelect; its value is not used afterwards.
            PlayerIndex playerIndex;

            // Tap handling only happens while ShowCtrl is true. The back-button and menu-select
            // checks further down run whatever its value.
            if (ShowCtrl)
            {
                // The outer loop walks every stage's info and the inner loop walks every gesture.
                // So each tap is tested against each panel rectangle in turn, and against the back
                // and help buttons once for every panel it misses.
                foreach (var info in this.StageInfos)
                {
                    foreach (var gesture in input.Gestures)
                    {
                        if (gesture.GestureType == GestureType.Tap)
                        {
                            // The touch point is converted before any hit test. The debug line
                            // below logs both the raw and the converted coordinates, and all
                            // rectangles here are compared with the converted point p.
                            Point p = TouchPortScaler.InputLocationScale(gesture.ToPoint());


                            // The action chosen next depends on the page currently shown by the
                            // flip control, not on which StageInfo's rectangle matched.
                            if (info.panelRect.Contains(p))
                            {



                                // Page 0 does not check IsStageLocked, so the first stage can
                                // always be entered.
                                if (PageFlipControl.tracker.CurrentPage == 0)
                                {
                                    
                                    // The first play of page 0 loads three screens: gameplay at
                                    // index -1, its get-ready screen, and a ControlsScreen.
                                    if (DataStore.IsFirstPlay())
                                    {
                                        // Play the tutorial keeping in mind that 'lvlIndex' is 1 behind the current stage
                                        int lvlIndex = -1;
                                        DataStore.SetFirstPlay(true);
                                        // The same sequence is used for menu select further down,
                                        // so both input paths start the tutorial the same way.
                                        ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex),  new ControlsScreen(1.0F));
                                    }
                                    else
                                    {
                                       
                                        // Index -1 feeds the unlock check and screens below.
                                        // IsLevelUnlocked(1) decides between a LevelSelect(0, 9)
                                        // and loading gameplay at -1 directly.
                                        int lvlIndex = -1;

                                        // The logged level number is lvlIndex + 1, which is 0 on
                                        // this page.
                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        // This unlock check chooses between two flows. When the
                                        // next level is unlocked, ScreenLoader gets this screen
                                        // plus a LevelSelect starting at lvlIndex + 1 with 9 as
                                        // its second argument. Otherwise gameplay starts directly
                                        // at lvlIndex.
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            // This screen instance is passed to the loader
                                            // together with the new LevelSelect.
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            // Gameplay and its get-ready screen share the same
                                            // index, so the two stay in step.
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }



                                    }




                                }



                                // Pages 1–7 follow one pattern: a locked stage does nothing, and
                                // an unlocked stage uses lvlIndex = 10 × page - 1. For page 1 that
                                // gives 9, so IsLevelUnlocked(11) picks either LevelSelect(10, 9)
                                // or gameplay at 9.
                                if (PageFlipControl.tracker.CurrentPage == 1)
                                {

                                    // A locked stage has an empty branch, so tapping it leaves the
                                    // screen unchanged.
                                    if (DataStore.IsStageLocked(1))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 9;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }



                                }
                                // Page 2: index 19. IsLevelUnlocked(21) picks either
                                // LevelSelect(20, 9) or gameplay at 19.
                                if (PageFlipControl.tracker.CurrentPage == 2)
                                {

                                    if (DataStore.IsStageLocked(2))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 19;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }


                                }
                                // Page 3: index 29, unlock check on 31, LevelSelect starting at
                                // 30.
                                if (PageFlipControl.tracker.CurrentPage == 3)
                                {

                                    if (DataStore.IsStageLocked(3))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 29;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }


                                }
                                // Page 4: index 39, unlock check on 41, LevelSelect starting at
                                // 40.
                                if (PageFlipControl.tracker.CurrentPage == 4)
                                {

                                    if (DataStore.IsStageLocked(4))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 39;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }

                                    }

                                }

                                // Page 5: index 49, unlock check on 51, LevelSelect starting at
                                // 50.
                                if (PageFlipControl.tracker.CurrentPage == 5)
                                {

                                    if (DataStore.IsStageLocked(5))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 49;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }

                                }
                                // Page 6: index 59, unlock check on 61, LevelSelect starting at
                                // 60.
                                if (PageFlipControl.tracker.CurrentPage == 6)
                                {

                                    if (DataStore.IsStageLocked(6))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 59;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }


                                }
                                // Page 7, the last of the eight entries in StageInfos: index 69,
                                // unlock check on 71, LevelSelect starting at 70.
                                if (PageFlipControl.tracker.CurrentPage == 7)
                                {

                                    if (DataStore.IsStageLocked(7))
                                    {

                                    }
                                    else
                                    {
                                        int lvlIndex = 69;

                                        System.Diagnostics.Debug.WriteLine("StageSelect - Select: raw(" + gesture.Position.X + "," + gesture.Position.Y + "); screen(" + p.X + "," + p.Y + "); " + " Level: " + (lvlIndex + 1));
                                        if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                this, new LevelSelect(lvlIndex + 1, 9));
                                        }
                                        else
                                        {
                                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                                new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                                        }


                                    }


                                }
                            }
                            else
                            {
                                // Reached only when the tap missed the current StageInfo's panel.
                                // The back and help rectangles are then checked against the same
                                // converted point.
                                if (this.backPosition.Contains(p))
                                {
                                    this.ExitScreen();
                                    // Returning leaves HandleInput entirely. The remaining
                                    // gestures and panels, and the back-button and menu-select
                                    // checks below, are skipped for this frame.
                                    return;
                                }

                                if (this.helpPosition.Contains(p))
                                {
                                    // Help opens on top of this screen without exiting it, so
                                    // closing help returns here.
                                    ScreenManager.AddScreen(new ControlsScreen(1.0F), ControllingPlayer);
                                    // Returning keeps one tap from also being handled as a panel
                                    // or button tap on a later loop pass.
                                    return;
                                }
                            
                            
                            }
                        }
                    }
                }
            }
            // The hardware back button adds a MainMenuScreen for PlayerIndex.One on top of the
            // screen stack; this screen is not exited here.
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {
                ScreenManager.AddScreen(new MainMenuScreen(), PlayerIndex.One);
            }

            
                // Menu select repeats the tap logic for the current page, with no hit test and no
                // debug logging. A tap and a menu select in the same frame can therefore each
                // start a load.
                if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
                {
                    if (PageFlipControl.tracker.CurrentPage == 0)
                    {
                        // The same first-play handling as the tap path: tutorial screens at index
                        // -1 plus the controls screen.
                        if (DataStore.IsFirstPlay())
                        {
                            // Play the tutorial keeping in mind that 'lvlIndex' is 1 behind the current stage
                            int lvlIndex = -1;
                            DataStore.SetFirstPlay(true);
                            ScreenLoader.Load(ScreenManager, true, ControllingPlayer, new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex),  new ControlsScreen(1.0F));
                        }
                        else
                        {
                            int lvlIndex = -1;

                            // With index -1 this checks level 1 and, if it is unlocked, opens
                            // LevelSelect(0, 9).
                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }



                        }




                    }


                    // Pages 1–7 below follow the same rule as the tap path: locked stages are
                    // ignored, and the index is 10 × page - 1.
                    if (PageFlipControl.tracker.CurrentPage == 1)
                    {

                        if (DataStore.IsStageLocked(1))
                        {

                        }
                        else
                        {
                            // Page 1: IsLevelUnlocked(11) picks LevelSelect(10, 9) or gameplay at
                            // 9.
                            int lvlIndex = 9;

                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }

                        }
                    }

                    if (PageFlipControl.tracker.CurrentPage == 2)
                    {

                        if (DataStore.IsStageLocked(2))
                        {

                        }
                        else
                        {
                            // Page 2: the unlock check on 21 picks LevelSelect(20, 9) or gameplay
                            // at 19.
                            int lvlIndex = 19;

                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }

                        }

                    }
                    if (PageFlipControl.tracker.CurrentPage == 3)
                    {

                        if (DataStore.IsStageLocked(3))
                        {

                        }
                        else
                        {
                            // Page 3: the unlock check on 31 picks LevelSelect(30, 9) or gameplay
                            // at 29.
                            int lvlIndex = 29;
                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }


                        }

                    }
                    if (PageFlipControl.tracker.CurrentPage == 4)
                    {

                        if (DataStore.IsStageLocked(4))
                        {

                        }
                        else
                        {
                            // Page 4: the unlock check on 41 picks LevelSelect(40, 9) or gameplay
                            // at 39.
                            int lvlIndex = 39;
                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }


                        }
                    }

                    if (PageFlipControl.tracker.CurrentPage == 5)
                    {

                        if (DataStore.IsStageLocked(5))
                        {

                        }
                        else
                        {
                            // Page 5: the unlock check on 51 picks LevelSelect(50, 9) or gameplay
                            // at 49.
                            int lvlIndex = 49;

                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }
                        }
                    }
                    if (PageFlipControl.tracker.CurrentPage == 6)
                    {

                        if (DataStore.IsStageLocked(6))
                        {

                        }
                        else
                        {
                            // Page 6: the unlock check on 61 picks LevelSelect(60, 9) or gameplay
                            // at 59.
                            int lvlIndex = 59;

                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }
                        }
                    }
                    if (PageFlipControl.tracker.CurrentPage == 7)
                    {

                        if (DataStore.IsStageLocked(7))
                        {

                        }
                        else
                        {
                            // Page 7: the unlock check on 71 picks LevelSelect(70, 9) or gameplay
                            // at 69.
                            int lvlIndex = 69;

                            if (DataStore.IsLevelUnlocked(lvlIndex + 2))
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    this, new LevelSelect(lvlIndex + 1, 9));
                            }
                            else
                            {
                                ScreenLoader.Load(ScreenManager, true, ControllingPlayer,
                                    new GameplayScreen(lvlIndex), new GetReadyScreen(lvlIndex));
                            }
                        }
                    }
                }
            

            
        }

        #endregion
        #region Draw


        /// <summary>
        /// Draws the static background, buttons and labels in one batch, then lets the base screen
        /// draw the root control and its stage panels.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            // draw background
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // The fixed 800×480 size matches the 400 used to centre the strings in LoadContent, so
            // the layout assumes this resolution.
            Rectangle screenRect = new Rectangle(0, 0, 800, 480);

            // Deferred sorting with every state argument null means sprites draw in call order
            // with the batch's default states.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
            // Background first, so the buttons and text drawn after it appear on top.
            spriteBatch.Draw(bgWall, screenRect, Color.White);
            spriteBatch.Draw(backButton, backPosition, Color.White);
            spriteBatch.Draw(helpButton, helpPosition, Color.White);
            // Both labels are drawn in black at the positions computed once in LoadContent.
            spriteBatch.DrawString(font, stageString, stageStringPosition, Color.Black);
            spriteBatch.DrawString(font, navMsg, navMsgPos, Color.Black);
            // The batch is ended before base.Draw, so the root control is drawn after, and on top
            // of, everything in this batch.
            spriteBatch.End();


            // Now draw the RootControl
            base.Draw(gameTime);
        }
    }
       



        #endregion


    }
