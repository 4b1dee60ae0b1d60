/*
 * Loads one platformer stage from character grids into a foreground tile array, a background tile
 * array and typed entity lists, then runs and draws it each frame. LoadTile turns every character
 * into a Tile. For entity characters it also adds an object at that cell's pixel position. Update
 * moves the player, platforms and hazards, carries the player on moving surfaces, and calls
 * OnPlayerKilled or OnGemCollected on overlap; taking the last gem saves progress and marks the
 * exit reached. Draw scrolls the camera first, then renders tiles, entities and the HUD in a
 * camera-translated batch, and Dispose unloads the level's own ContentManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Exts;
using PRIROVEX.Editor;
using PRIROVEX.Storage;
using PRIROVEX.Peripherals;

namespace platformHero {
  /// <summary>
  /// Owns every object of one stage and passes itself to each entity it creates. It offers Content,
  /// GetCollision and GetBounds as public members, next to the public entity lists and timers.
  /// </summary>
  class Level : IDisposable {
        /// <summary>
        /// Foreground grid indexed [x, y], column first. Its dimensions define Width and Height,
        /// and its Collision values are what GetCollision reports for every in-range cell.
        /// </summary>
        Tile[,] tiles;
        /// <summary>
        /// Background grid, drawn beneath the foreground by DrawBgTiles. It is walked with the
        /// foreground's Width and Height, and GetCollision never reads its collision values.
        /// </summary>
        Tile[,] bgtiles;
        Layer[] layers;
        /// <summary>
        /// Highest layer index drawn in demo mode: Draw loops from 0 up to and including this
        /// value, so three layers are drawn.
        /// </summary>
        private const int EntityLayer = 2;
        /// <summary>
        /// Picked at random by each constructor from the same two colours.
        /// </summary>
        private Color Stagecolor;

        /// <summary>
        /// Per-level ContentManager rooted at "Content". Tile textures and HUD assets are loaded
        /// through it, and Dispose releases all of them at once with Unload.
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// Panel texture drawn behind the HUD's time, gem counter and stage title.
        /// </summary>
        private Texture2D hudInf;
        private SpriteFont hudFont;
        /// <summary>
        /// Loads the same font asset as hudFont and is used only for the stage title.
        /// </summary>
        private SpriteFont levelFont;
        /// <summary>
        /// Filled by the constructor switch from levelIndex; for an index outside -1..79 no case
        /// matches and it stays null.
        /// </summary>
        private string stageTitle;
        public ContentManager Content {
            get { return content; }
        }

        // The character
        private Player player;
        /// <summary>
        /// Created by LoadStartTile when a '1' is read; with no '1' in either grid it stays null,
        /// and the non-demo paths of Update and Draw dereference it.
        /// </summary>
        public Player Player {
            get { return player; }
        }
        private DemoPlayer demoPlayer;
        /// <summary>
        /// Created by LoadDemoPlayerTile when a 'b' is read; the demo paths of Update, Draw and
        /// ScrollCamera use it.
        /// </summary>
        public DemoPlayer DemoPlayer {
            get { return demoPlayer; }
        }

        /// <summary>
        /// Bottom-centre pixel point of the 'b' cell, also handed to the DemoPlayer constructor.
        /// </summary>
        public Vector2 demoStartPosition;
        /// <summary>
        /// Bottom-centre pixel point of the '1' cell; if several '1' cells exist, the last one
        /// scanned wins, since rows are read top to bottom and left to right, foreground grid
        /// first.
        /// </summary>
        private Vector2 start;

        // PLatform/etc. Entities
        public List<Gem> gems = new List<Gem>();
        /// <summary>
        /// Falling spikes from 'F'. Each frame their KillRectangle, not their bounds, is tested
        /// against the player.
        /// </summary>
        public List<FallSpike> fallspikes = new List<FallSpike>();
        public List<FallSpikeMed> fallSpikeMeds = new List<FallSpikeMed>();
        public List<FallSpikeLong> fallSpikeLongs = new List<FallSpikeLong>();
        /// <summary>
        /// Retracting spikes from '='. They kill only while their isOn flag is set.
        /// </summary>
        public List<RetractSpike> retractSpikes = new List<RetractSpike>();
	    public List<RetractSpikeReverse> retractSpikesReverse = new List<RetractSpikeReverse>();
        public List<RetractSpikeDown> retractSpikesDown = new List<RetractSpikeDown>();
	    public List<RetractSpikeReverseDown> retractSpikesReverseDown = new List<RetractSpikeReverseDown>();
        /// <summary>
        /// Lasers from 'e'. Like the other three laser lists, they kill only while isOn is set.
        /// </summary>
        public List<Laser> lasers = new List<Laser>();
        public List<LaserReverse> lasersReverse = new List<LaserReverse>();
        public List<LaserVertical> lasersVertical = new List<LaserVertical>();
        public List<LaserVerticalReverse> lasersVerticalReverse = new List<LaserVerticalReverse>();

        /// <summary>
        /// Plain saws from 'X', 'Y' and 'Z', which all use the same loader and sprite set.
        /// </summary>
        public List<Buzzsaw> buzzsaws = new List<Buzzsaw>();
        public List<RotatingBuzzsaw> rotatingBuzzsaws = new List<RotatingBuzzsaw>();
        public List<RotatingBuzzsawLarge> rotatingBuzzsawsLarge = new List<RotatingBuzzsawLarge>();
	    public List<RotatingBuzzsawLargeReverse> rotatingBuzzsawsLargeReverse = new List<RotatingBuzzsawLargeReverse>();
	    public List<RotatingBuzzsawReverse> rotatingBuzzsawsReverse = new List<RotatingBuzzsawReverse>();
        public List<VerticalBuzzsaw> verticalBuzzsaws = new List<VerticalBuzzsaw>();
        public List<VerticalBuzzsawDown> verticalBuzzsawsDown = new List<VerticalBuzzsawDown>();
        public List<HorizontalBuzzsaw> horizontalBuzzsaws = new List<HorizontalBuzzsaw>();
        /// <summary>
        /// Saws from 'l' and 'm'. They stop for good once they touch an advanceSawReactionBlocks
        /// entry.
        /// </summary>
        public List<AdvancingBuzzsaw> advancingBuzzsaws = new List<AdvancingBuzzsaw>();
        public List<AdvancingBuzzsawUp> advancingBuzzsawsUp = new List<AdvancingBuzzsawUp>();
	    public List<AdvancingBuzzsawRight> advancingBuzzsawsRight = new List<AdvancingBuzzsawRight>();
	    /// <summary>
	    /// Bounce blocks from 'u'. Touching one launches the player upward at 1500 pixels per
	    /// second.
	    /// </summary>
	    public List<BounceBlock> bouncingBlocks= new List<BounceBlock>();
        /// <summary>
        /// Bounce blocks from 'U', same BounceBlock type and sprite set as the low list but
        /// launching at 1750 pixels per second.
        /// </summary>
        public List<BounceBlock> bouncingHighBlocks= new List<BounceBlock>();
        /// <summary>
        /// Walking enemies from 'A'. They are updated in demo mode too, unlike the reverse ones.
        /// </summary>
        private List<Enemy> enemies = new List<Enemy>();
        private List<EnemyReverse> enemiesReverse = new List<EnemyReverse>();
        /// <summary>
        /// Floor spikes from '%' and 'S'. They have no update step and kill on plain rectangle
        /// overlap.
        /// </summary>
        private List<Spike> spikes = new List<Spike>();
        private List<SpikeRoof> spikesRoof = new List<SpikeRoof>();
        /// <summary>
        /// Horizontal movers from both 'M', placed at the cell centre, and '*', placed at the
        /// cell's bottom-centre.
        /// </summary>
        public List<MovableTile> movableTiles = new List<MovableTile>();
	    public List<MovableRightTile> movableRightTiles = new List<MovableRightTile>();
        /// <summary>
        /// Vertical movers from both 'V', with the constructor flag true, and '`', with it false,
        /// so up and down movers share one update loop.
        /// </summary>
        public List<MovableVertical> movableVerticalTiles = new List<MovableVertical>();
        public List<MovableVertical> movableVerticalTilesDown = new List<MovableVertical>();
        /// <summary>
        /// Left travelators from 'T'. The player standing on one is moved by minus its Velocity
        /// each frame.
        /// </summary>
        public List<TravelatorLeft> travelatorLeftTiles = new List<TravelatorLeft>();
        public List<TravelatorLeft> travelatorLeftEndLeftTiles = new List<TravelatorLeft>();
        /// <summary>
        /// Right travelators from 'R'. The player standing on one is moved by plus its Velocity
        /// each frame.
        /// </summary>
        public List<TravelatorRight> travelatorRightTiles = new List<TravelatorRight>();
	    public List<TravelatorRight> travelatorRightEndRightTiles = new List<TravelatorRight>();
        /// <summary>
        /// Blocks from 'r'. Horizontal and vertical movers, vertical saws and horizontal saws that
        /// overlap one reverse their Direction.
        /// </summary>
        public List<ReactionBlock> reactionBlocks = new List<ReactionBlock>();
        /// <summary>
        /// Blocks from ','. Overlapping advancing saws and horizontal movers get their stop flag
        /// set. Draw never draws these blocks.
        /// </summary>
        public List<ReactionBlock> advanceSawReactionBlocks = new List<ReactionBlock>();
        /// <summary>
        /// Filled from 's' and 'O' cells and left public. Nothing else in this class reads these
        /// two lists.
        /// </summary>
        public List<ReactionBlock> demoRunBlocks = new List<ReactionBlock>();
        public List<ReactionBlock> demoStopRunBlocks = new List<ReactionBlock>();
        /// <summary>
        /// Tiles from 'd'. Their grid cell carries the Dissappear collision so GetCollision reports
        /// it.
        /// </summary>
        public List<DissapearTile> dissapearTiles = new List<DissapearTile>();
        public List<DissapearReverseTile> dissapearReverseTiles = new List<DissapearReverseTile>();
        /// <summary>
        /// Falling platforms from 'v'. UpdateFallingTiles removes each one once it has dropped
        /// below the level.
        /// </summary>
        public List<FallingTile> fallingTiles = new List<FallingTile>();
        public List<FallingTileLarge> fallingTilesLarge = new List<FallingTileLarge>();
        /// <summary>
        /// Cannons in four fixed directions plus the rotating kind from '6'. This class only
        /// updates and draws them; any contact test belongs to the cannon types.
        /// </summary>
        public List<CannonLeft> cannonLefts = new List<CannonLeft>();
        public List<CannonRight> cannonRights = new List<CannonRight>();
        public List<CannonUp> cannonUps = new List<CannonUp>();
        public List<CannonDown> cannonDowns = new List<CannonDown>();
        public List<RotatingCannon> rotatingCannons = new List<RotatingCannon>();

        //Boolean
        private bool reachedExit;
        /// <summary>
        /// Countdowns set by each constructor and decremented by Update: 1.5 s after death, 2.2 s
        /// after completion, 5 s after a demo completion. This class does not act when they run
        /// out; the getters below expose the remaining time.
        /// </summary>
        public TimeSpan deathTimer;
        /// <summary>
        /// One 0.2 s countdown shared by every block in both bounce lists. A block stays in its
        /// bouncing state, and cannot relaunch the player, until it runs out.
        /// </summary>
        public TimeSpan activeBounce;
        public TimeSpan completedTimer;
        public TimeSpan demoCompletedTimer;

        public bool ReachedExit {
            get { return reachedExit; }
        }

        public TimeSpan DeathTimer {
            get { return deathTimer; }
        }

        public TimeSpan ActiveBounce {
            get { return activeBounce; }
        }

        public TimeSpan CompletedTimer {
            get { return completedTimer; }
        }

        public TimeSpan DemoCompletedTimer {
            get { return demoCompletedTimer; }
        }

        private static readonly Point InvalidPosition = new Point(-1, -1);
        private Point exit = InvalidPosition;

        /// <summary>
        /// Fixed seed, so the draws repeat on every run for the same map order. LoadVarietyTile is
        /// the only method that draws from it.
        /// </summary>
        private Random random = new Random(354668);

        /// <summary>
        /// Top-left corner of the view in level pixels. ScrollCamera rewrites both axes at the
        /// start of every Draw and clamps them so the view stays inside the level.
        /// </summary>
        public float cameraPositionXAxis;
        public float cameraPositionYAxis;

        /// <summary>
        /// Neither constructor sets this, so it is false until a caller sets it. When true, Update
        /// runs only the demo player, gems and forward enemies, and Draw shows the demo player and
        /// layers instead of the player and HUD.
        /// </summary>
        public bool isDemo;

        /// <summary>
        /// Copied from Update's argument on every non-demo frame. Draw shows its minutes and
        /// seconds in the HUD.
        /// </summary>
        private TimeSpan stageTime = new TimeSpan();
        /// <summary>
        /// When the last gem is taken, this index is saved as the last completed level and
        /// CurrentLevel + 1 is unlocked.
        /// </summary>
        private int CurrentLevel;
        /// <summary>
        /// One less than CurrentLevel, so -1 when the first stage is loaded with index 0.
        /// </summary>
        private int LastCompletedLevel;

        /// <summary>
        /// Builds a stage from two character maps: fileStream holds the foreground grid and
        /// backgroundStream the background grid. Both must be read before the HUD content, and
        /// levelIndex picks the stage label and which level gets saved and unlocked on completion.
        /// </summary>
        public Level(IServiceProvider serviceProvider, Stream fileStream, Stream backgroundStream, int levelIndex) {
            //random Background color for each level
            Color[] colors = new Color[] { new Color(127, 201, 255), new Color(214, 159, 255)
                        };

            // Unseeded, unlike the random field, so the colour can differ between loads; Next(2)
            // returns 0 or 1, one index per entry of colors.
            Random rnd = new Random();
            Stagecolor = colors[rnd.Next(colors.Length)];
            //Create a new Content manager to load content used just by this level
            content = new ContentManager(serviceProvider, "Content");

            // Every constructed Level starts with fresh countdowns; a restart that reuses the
            // object would keep whatever Update already subtracted.
            deathTimer = TimeSpan.FromSeconds(1.5);
            activeBounce = TimeSpan.FromSeconds(0.2);
            completedTimer = TimeSpan.FromSeconds(2.2);
            demoCompletedTimer = TimeSpan.FromSeconds(5f);

            // LoadTiles must run first. It allocates tiles, and LoadBackground loops over the
            // Width and Height that tiles defines. Both use Content, created just above.
            LoadTiles(fileStream);
            LoadBackground(backgroundStream);

            // Loaded after the grids through the same per-level manager, so Dispose also releases
            // the HUD texture and fonts.
            hudInf = Content.Load<Texture2D>("ui/p3");
            hudFont = content.Load<SpriteFont>("fnt/score16");
            levelFont = content.Load<SpriteFont>("fnt/score16");

            CurrentLevel = levelIndex;
            // For levelIndex 0 this gives -1; for index 5 it gives 4.
            LastCompletedLevel = CurrentLevel - 1;
            // The index maps to "world-stage" in steps of ten: index 23 gives world 23/10+1 = 3
            // and stage 23%10+1 = 4, so "STAGE 3-4". Both -1 and 0 show "STAGE 1-1". Any index
            // outside -1..79 leaves stageTitle unset.
            switch (levelIndex) {
                case -1:
                case 0:
                    stageTitle = "STAGE 1-1";
                    break;
                case 1:
                    stageTitle = "STAGE 1-2";
                    break;
                case 2:
                    stageTitle = "STAGE 1-3";
                    break;
                case 3:
                    stageTitle = "STAGE 1-4";
                    break;
                case 4:
                    stageTitle = "STAGE 1-5";
                    break;
                case 5:
                    stageTitle = "STAGE 1-6";
                    break;
                case 6:
                    stageTitle = "STAGE 1-7";
                    break;
                case 7:
                    stageTitle = "STAGE 1-8";
                    break;
                case 8:
                    stageTitle = "STAGE 1-9";
                    break;
                case 9:
                    stageTitle = "STAGE 1-10";
                    break;
                case 10:
                    stageTitle = "STAGE 2-1";
                    break;
                case 11:
                    stageTitle = "STAGE 2-2";
                    break;
                case 12:
                    stageTitle = "STAGE 2-3";
                    break;
                case 13:
                    stageTitle = "STAGE 2-4";
                    break;
                case 14:
                    stageTitle = "STAGE 2-5";
                    break;
                case 15:
                    stageTitle = "STAGE 2-6";
                    break;
                case 16:
                    stageTitle = "STAGE 2-7";
                    break;
                case 17:
                    stageTitle = "STAGE 2-8";
                    break;
                case 18:
                    stageTitle = "STAGE 2-9";
                    break;
                case 19:
                    stageTitle = "STAGE 2-10";
                    break;
                case 20:
                    stageTitle = "STAGE 3-1";
                    break;
                case 21:
                    stageTitle = "STAGE 3-2";
                    break;
                case 22:
                    stageTitle = "STAGE 3-3";
                    break;
                case 23:
                    stageTitle = "STAGE 3-4";
                    break;
                case 24:
                    stageTitle = "STAGE 3-5";
                    break;
                case 25:
                    stageTitle = "STAGE 3-6";
                    break;
                case 26:
                    stageTitle = "STAGE 3-7";
                    break;
                case 27:
                    stageTitle = "STAGE 3-8";
                    break;
                case 28:
                    stageTitle = "STAGE 3-9";
                    break;
                case 29:
                    stageTitle = "STAGE 3-10";
                    break;
                case 30:
                    stageTitle = "STAGE 4-1";
                    break;
                case 31:
                    stageTitle = "STAGE 4-2";
                    break;
                case 32:
                    stageTitle = "STAGE 4-3";
                    break;
                case 33:
                    stageTitle = "STAGE 4-4";
                    break;
                case 34:
                    stageTitle = "STAGE 4-5";
                    break;
                case 35:
                    stageTitle = "STAGE 4-6";
                    break;
                case 36:
                    stageTitle = "STAGE 4-7";
                    break;
                case 37:
                    stageTitle = "STAGE 4-8";
                    break;
                case 38:
                    stageTitle = "STAGE 4-9";
                    break;
                case 39:
                    stageTitle = "STAGE 4-10";
                    break;
                case 40:
                    stageTitle = "STAGE 5-1";
                    break;
                case 41:
                    stageTitle = "STAGE 5-2";
                    break;
                case 42:
                    stageTitle = "STAGE 5-3";
                    break;
                case 43:
                    stageTitle = "STAGE 5-4";
                    break;
                case 44:
                    stageTitle = "STAGE 5-5";
                    break;
                case 45:
                    stageTitle = "STAGE 5-6";
                    break;
                case 46:
                    stageTitle = "STAGE 5-7";
                    break;
                case 47:
                    stageTitle = "STAGE 5-8";
                    break;
                case 48:
                    stageTitle = "STAGE 5-9";
                    break;
                case 49:
                    stageTitle = "STAGE 5-10";
                    break;
                case 50:
                    stageTitle = "STAGE 6-1";
                    break;
                case 51:
                    stageTitle = "STAGE 6-2";
                    break;
                case 52:
                    stageTitle = "STAGE 6-3";
                    break;
                case 53:
                    stageTitle = "STAGE 6-4";
                    break;
                case 54:
                    stageTitle = "STAGE 6-5";
                    break;
                case 55:
                    stageTitle = "STAGE 6-6";
                    break;
                case 56:
                    stageTitle = "STAGE 6-7";
                    break;
                case 57:
                    stageTitle = "STAGE 6-8";
                    break;
                case 58:
                    stageTitle = "STAGE 6-9";
                    break;
                case 59:
                    stageTitle = "STAGE 6-10";
                    break;
                case 60:
                    stageTitle = "STAGE 7-1";
                    break;
                case 61:
                    stageTitle = "STAGE 7-2";
                    break;
                case 62:
                    stageTitle = "STAGE 7-3";
                    break;
                case 63:
                    stageTitle = "STAGE 7-4";
                    break;
                case 64:
                    stageTitle = "STAGE 7-5";
                    break;
                case 65:
                    stageTitle = "STAGE 7-6";
                    break;
                case 66:
                    stageTitle = "STAGE 7-7";
                    break;
                case 67:
                    stageTitle = "STAGE 7-8";
                    break;
                case 68:
                    stageTitle = "STAGE 7-9";
                    break;
                case 69:
                    stageTitle = "STAGE 7-10";
                    break;
                case 70:
                    stageTitle = "STAGE 8-1";
                    break;
                case 71:
                    stageTitle = "STAGE 8-2";
                    break;
                case 72:
                    stageTitle = "STAGE 8-3";
                    break;
                case 73:
                    stageTitle = "STAGE 8-4";
                    break;
                case 74:
                    stageTitle = "STAGE 8-5";
                    break;
                case 75:
                    stageTitle = "STAGE 8-6";
                    break;
                case 76:
                    stageTitle = "STAGE 8-7";
                    break;
                case 77:
                    stageTitle = "STAGE 8-8";
                    break;
                case 78:
                    stageTitle = "STAGE 8-9";
                    break;
                case 79:
                    stageTitle = "STAGE 8-10";
                    break;

        }
        }
        /// <summary>
        /// Builds the stage from stored level data instead of streams. levelIndex selects the entry
        /// and must be a valid position in the collection LoadlvlData returns; it then drives the
        /// title and the save and unlock indices exactly as in the stream constructor.
        /// </summary>
        public Level(IServiceProvider serviceProvider, int levelIndex) {
            //random Background color for each level
            Color[] colors = new Color[] { new Color(127, 201, 255), new Color(214, 159, 255)
                        };

            // Same colour pick, timers and content manager as the stream constructor, set up
            // before the grids so LoadTile can use Content.
            Random rnd = new Random();
            Stagecolor = colors[rnd.Next(colors.Length)];
            //Create a new Content manager to load content used just by this level
            content = new ContentManager(serviceProvider, "Content");

            deathTimer = TimeSpan.FromSeconds(1.5);
            activeBounce = TimeSpan.FromSeconds(0.2);
            completedTimer = TimeSpan.FromSeconds(2.2);
            demoCompletedTimer = TimeSpan.FromSeconds(5f);

            // The selected entry holds both grids, so the single LoadTiles(levelData) call fills
            // tiles and bgtiles and no separate background step follows.
            levelData ld = MediaLoader.LoadlvlData()[levelIndex];
            LoadTiles(ld);

            hudInf = Content.Load<Texture2D>("ui/p3");
            hudFont = content.Load<SpriteFont>("fnt/score16");
            levelFont = content.Load<SpriteFont>("fnt/score16");
            CurrentLevel = levelIndex;
            LastCompletedLevel = CurrentLevel - 1;
            // Mirrors the title table of the stream constructor, so a new stage needs a matching
            // case in both switches.
            switch (levelIndex) {
                case -1:
                case 0:
                    stageTitle = "STAGE 1-1";
                    break;
                case 1:
                    stageTitle = "STAGE 1-2";
                    break;
                case 2:
                    stageTitle = "STAGE 1-3";
                    break;
                case 3:
                    stageTitle = "STAGE 1-4";
                    break;
                case 4:
                    stageTitle = "STAGE 1-5";
                    break;
                case 5:
                    stageTitle = "STAGE 1-6";
                    break;
                case 6:
                    stageTitle = "STAGE 1-7";
                    break;
                case 7:
                    stageTitle = "STAGE 1-8";
                    break;
                case 8:
                    stageTitle = "STAGE 1-9";
                    break;
                case 9:
                    stageTitle = "STAGE 1-10";
                    break;
                case 10:
                    stageTitle = "STAGE 2-1";
                    break;
                case 11:
                    stageTitle = "STAGE 2-2";
                    break;
                case 12:
                    stageTitle = "STAGE 2-3";
                    break;
                case 13:
                    stageTitle = "STAGE 2-4";
                    break;
                case 14:
                    stageTitle = "STAGE 2-5";
                    break;
                case 15:
                    stageTitle = "STAGE 2-6";
                    break;
                case 16:
                    stageTitle = "STAGE 2-7";
                    break;
                case 17:
                    stageTitle = "STAGE 2-8";
                    break;
                case 18:
                    stageTitle = "STAGE 2-9";
                    break;
                case 19:
                    stageTitle = "STAGE 2-10";
                    break;
                case 20:
                    stageTitle = "STAGE 3-1";
                    break;
                case 21:
                    stageTitle = "STAGE 3-2";
                    break;
                case 22:
                    stageTitle = "STAGE 3-3";
                    break;
                case 23:
                    stageTitle = "STAGE 3-4";
                    break;
                case 24:
                    stageTitle = "STAGE 3-5";
                    break;
                case 25:
                    stageTitle = "STAGE 3-6";
                    break;
                case 26:
                    stageTitle = "STAGE 3-7";
                    break;
                case 27:
                    stageTitle = "STAGE 3-8";
                    break;
                case 28:
                    stageTitle = "STAGE 3-9";
                    break;
                case 29:
                    stageTitle = "STAGE 3-10";
                    break;
                case 30:
                    stageTitle = "STAGE 4-1";
                    break;
                case 31:
                    stageTitle = "STAGE 4-2";
                    break;
                case 32:
                    stageTitle = "STAGE 4-3";
                    break;
                case 33:
                    stageTitle = "STAGE 4-4";
                    break;
                case 34:
                    stageTitle = "STAGE 4-5";
                    break;
                case 35:
                    stageTitle = "STAGE 4-6";
                    break;
                case 36:
                    stageTitle = "STAGE 4-7";
                    break;
                case 37:
                    stageTitle = "STAGE 4-8";
                    break;
                case 38:
                    stageTitle = "STAGE 4-9";
                    break;
                case 39:
                    stageTitle = "STAGE 4-10";
                    break;
                case 40:
                    stageTitle = "STAGE 5-1";
                    break;
                case 41:
                    stageTitle = "STAGE 5-2";
                    break;
                case 42:
                    stageTitle = "STAGE 5-3";
                    break;
                case 43:
                    stageTitle = "STAGE 5-4";
                    break;
                case 44:
                    stageTitle = "STAGE 5-5";
                    break;
                case 45:
                    stageTitle = "STAGE 5-6";
                    break;
                case 46:
                    stageTitle = "STAGE 5-7";
                    break;
                case 47:
                    stageTitle = "STAGE 5-8";
                    break;
                case 48:
                    stageTitle = "STAGE 5-9";
                    break;
                case 49:
                    stageTitle = "STAGE 5-10";
                    break;
                case 50:
                    stageTitle = "STAGE 6-1";
                    break;
                case 51:
                    stageTitle = "STAGE 6-2";
                    break;
                case 52:
                    stageTitle = "STAGE 6-3";
                    break;
                case 53:
                    stageTitle = "STAGE 6-4";
                    break;
                case 54:
                    stageTitle = "STAGE 6-5";
                    break;
                case 55:
                    stageTitle = "STAGE 6-6";
                    break;
                case 56:
                    stageTitle = "STAGE 6-7";
                    break;
                case 57:
                    stageTitle = "STAGE 6-8";
                    break;
                case 58:
                    stageTitle = "STAGE 6-9";
                    break;
                case 59:
                    stageTitle = "STAGE 6-10";
                    break;
                case 60:
                    stageTitle = "STAGE 7-1";
                    break;
                case 61:
                    stageTitle = "STAGE 7-2";
                    break;
                case 62:
                    stageTitle = "STAGE 7-3";
                    break;
                case 63:
                    stageTitle = "STAGE 7-4";
                    break;
                case 64:
                    stageTitle = "STAGE 7-5";
                    break;
                case 65:
                    stageTitle = "STAGE 7-6";
                    break;
                case 66:
                    stageTitle = "STAGE 7-7";
                    break;
                case 67:
                    stageTitle = "STAGE 7-8";
                    break;
                case 68:
                    stageTitle = "STAGE 7-9";
                    break;
                case 69:
                    stageTitle = "STAGE 7-10";
                    break;
                case 70:
                    stageTitle = "STAGE 8-1";
                    break;
                case 71:
                    stageTitle = "STAGE 8-2";
                    break;
                case 72:
                    stageTitle = "STAGE 8-3";
                    break;
                case 73:
                    stageTitle = "STAGE 8-4";
                    break;
                case 74:
                    stageTitle = "STAGE 8-5";
                    break;
                case 75:
                    stageTitle = "STAGE 8-6";
                    break;
                case 76:
                    stageTitle = "STAGE 8-7";
                    break;
                case 77:
                    stageTitle = "STAGE 8-8";
                    break;
                case 78:
                    stageTitle = "STAGE 8-9";
                    break;
                case 79:
                    stageTitle = "STAGE 8-10";
                    break;
            
            }
        }

        /// <summary>
        /// Fills tiles from the foreground grid and bgtiles from the background grid. Unlike the
        /// stream reader, it does not compare row lengths, so a row shorter than the first raises
        /// an index error when its missing column is read.
        /// </summary>
        private void LoadTiles(levelData data) {
            // Load the level from its foreground and background grids.
            int width;
            // Grids[0] is the background and Grids[1] the foreground; swapping them would make the
            // decorative grid decide collisions.
            GridData backgroundGrid = data.Grids[0];
            GridData foregroundGrid = data.Grids[1];
            // The first foreground row sets the width: a first row of 60 characters gives a grid
            // 60 columns wide, whatever the other rows hold.
            width = foregroundGrid.RowsData[0].Length;
            List<string> lines = new List<string>();
            // Copying the rows into a list makes lines.Count the row count used for the second
            // array dimension.
            lines.AddRange(foregroundGrid.RowsData);

            // Allocate the tile grid.
            tiles = new Tile[width, lines.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y) {
                // Height and Width read tiles, which was allocated just above, so the foreground's
                // own dimensions bound both loops.
                for (int x = 0; x < Width; ++x) {
                    // to load each tile.
                    char tileType = lines[y][x];
                    // LoadTile may also add an entity for this cell. The returned Tile is what
                    // GetCollision and DrawTiles see at [x, y].
                    tiles[x, y] = LoadTile(tileType, x, y);
                }
            }

            // Allocate the tile grid.
            lines = new List<string>();
            // lines is replaced rather than cleared, so the foreground rows are no longer
            // reachable from here on.
            lines.AddRange(backgroundGrid.RowsData);
            // The background array takes the foreground width but its own row count, while the
            // loops below still use the foreground's Width and Height. The background grid must
            // therefore be at least as wide and as tall as the foreground.
            bgtiles = new Tile[width, lines.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y) {
                // The loop bounds come from tiles, not bgtiles, so extra background rows beyond
                // the foreground height are never read.
                for (int x = 0; x < Width; ++x) {
                    // to load each tile.
                    char tileType = lines[y][x];
                    // Background characters go through the same LoadTile, so an entity character
                    // here adds an entity to the same lists as a foreground one.
                    bgtiles[x, y] = LoadTile(tileType, x, y);
                }
            }
        }



        /// <summary>
        /// Reads the foreground map one text line per row and requires every line to match the
        /// first line's length. An empty stream makes the first ReadLine return null, and reading
        /// its Length then throws before any tile is allocated.
        /// </summary>
        private void LoadTiles(Stream fileStream) {
            // Load the level and ensure all of the lines are the same length.
            int width;

            List<string> lines = new List<string>();

            // Disposing the reader at the end of the using block also closes fileStream, so the
            // caller cannot read that stream again afterwards.
            using (StreamReader reader = new StreamReader(fileStream)) {
                // Read the first line in the file
                string line = reader.ReadLine();
                // Store the number of character in that line
                width = line.Length;
                // Read each subsequent line in turn,
                while (line != null) {
                    lines.Add(line);
                    // ensure it has the same number of characters.
                    if (line.Length != width)
                        throw new Exception(string.Format("The length of line {0} is different from all preceeding lines.", lines.Count));
                    // ReadLine returns null after the last line, which ends the loop; a trailing
                    // newline does not add an empty row.
                    line = reader.ReadLine();
                }
            }


            // Allocate the tile grid.
            tiles = new Tile[width, lines.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y) {
                // Width and Height come from the freshly allocated tiles, so the loops cover
                // exactly the lines just read.
                for (int x = 0; x < Width; ++x) {
                    // to load each tile.
                    char tileType = lines[y][x];
                    // The character at row y, column x becomes tiles[x, y], so the map text is
                    // transposed into column-first indexing.
                    tiles[x, y] = LoadTile(tileType, x, y);
                }
            }
        }


        /// <summary>
        /// Same line-by-line reading and equal-length check as the foreground reader, but it fills
        /// bgtiles. It has to run after the foreground is loaded because its loops use tiles for
        /// their bounds.
        /// </summary>
        private void LoadBackground(Stream backgroundStream) {
            // Load the level and ensure all of the lines are the same length.
            int widthbackground;

            List<string> linesbackground = new List<string>();

            // As with the foreground, disposing this reader closes backgroundStream.
            using (StreamReader readerbackground = new StreamReader(backgroundStream)) {
                // Read the first line in the file
                string linebackground = readerbackground.ReadLine();
                // Store the number of character in that line
                widthbackground = linebackground.Length;
                // Read each subsequent line in turn,
                while (linebackground != null) {
                    linesbackground.Add(linebackground);
                    // ensure it has the same number of characters.
                    if (linebackground.Length != widthbackground)
                        throw new Exception(string.Format("The length of line {0} is different from all preceeding lines.", linesbackground.Count));
                    linebackground = readerbackground.ReadLine();
                }
            }


            // Allocate the tile grid.
            bgtiles = new Tile[widthbackground, linesbackground.Count];

            // Loop over every tile position,
            for (int y = 0; y < Height; ++y) {
                // Width and Height come from tiles, not from the background lines. A background
                // narrower or shorter than the foreground fails here with an index error, and a
                // larger one is read only up to the foreground size.
                for (int x = 0; x < Width; ++x) {
                    // to load each tile.
                    char tileType = linesbackground[y][x];
                    // Entity characters in the background map spawn real entities through
                    // LoadTile, just as in the foreground.
                    bgtiles[x, y] = LoadTile(tileType, x, y);
                }
            }
        }
        /// <summary>
        /// Maps one map character to a Tile. Scenery characters return a textured Tile. Entity
        /// characters create their object at a pixel point from GetBounds and return a Tile without
        /// texture, so DrawTiles skips that cell and the entity handles its own drawing and
        /// contact. Whether the point is the cell centre or its bottom-centre depends on the
        /// loader.
        /// </summary>
        private Tile LoadTile(char tileType, int x, int y) {
            switch (tileType) {
                // Blank space
                case '.':
                    // No texture and Passable, so the cell is empty for both drawing and
                    // collision.
                    return new Tile(null, TileCollision.Passable);

                // Limited times retract spike down
                case '!':
                    // '!' and '/' pass the same "RetractSpikeDown" sprite set but create different
                    // types stored in separate lists.
                    return LoadRetractSpikeDownTile(x, y, "RetractSpikeDown");

                //FallSpikeMed
                case '#':
                    // Falling spike placed at the cell centre. The grid cell itself stays
                    // Passable.
                    return LoadFallSpikeMedTile(x, y, TileCollision.Passable);

                //Spike floor
                case '%':
                    // Same Spike type and list as 'S'; only the sprite set, "BlockSpike", differs.
                    return LoadSpikeTile(x, y, "BlockSpike");

                // Exit
                case '&':
                    // Next(45, 46) can only return 45, so this always loads "scene/45". The cell
                    // is Passable, and reaching it does not itself end the level, because
                    // completion comes from collecting the last gem.
                    return LoadVarietyTile("WayOut", 45, 46, TileCollision.Passable);

                //VerticalBuzzsawDown
                case '(':
                    // Creates a vertical saw in the down list at the cell centre.
                    return LoadVerticalBuzzsawDownTile(x, y, "BuzzsawBlank");

                //VerticalBuzzsaw2
                case ')':
                    // Same loader and sprite set as '(', so both characters produce identical
                    // saws.
                    return LoadVerticalBuzzsawDownTile(x, y, "BuzzsawBlank");

                //MovableLowTile
                case '*':
                    // Same MovableTile type and list as 'M', but anchored at the cell's
                    // bottom-centre instead of its centre, so it sits half a tile lower.
                    return LoadMovableLowTile(x, y, TileCollision.Platform);

                // Limited times retract Spike up
                case '+':
                    // '+' and '=' both use "RetractSpikeUp" but create RetractSpikeReverse and
                    // RetractSpike respectively.
                    return LoadRetractSpikeReverseTile(x, y, "RetractSpikeUp");

                // AdvanceSawreationblock
                case ',':
                    // The block is invisible and Passable; it only affects advancing saws and
                    // horizontal movers that overlap it.
                    return LoadAdvanceSawReactionBlockTile(x, y);

                // Platform block
                case '-':
                    // Fixed texture "scene/37" with Platform collision, unlike the randomised
                    // scenery tiles.
                    return LoadTile("37", TileCollision.Platform);

                // Limited times retract spike down
                case '/':
                    return LoadRetractSpikeReverseDownTile(x, y, "RetractSpikeDown");

                // black tile
                case '0':
                    // The only scenery character with a real choice: Next(6, 9) returns 6, 7 or 8,
                    // so the cell loads "scene/6", "scene/7" or "scene/8", picked from the
                    // fixed-seed sequence.
                    return LoadVarietyTile("Background", 6, 9, TileCollision.Passable);

                // Player 1 start point
                case '1':
                    // Creates the Player here, so this character is required in any level played
                    // outside demo mode.
                    return LoadStartTile(x, y);

                // RotatingBuzzsaw2
                case '2':
                    // Same loader and sprite set as '3'; both create the large reverse rotating
                    // saw.
                    return LoadRotatingBuzzsawLargeReverseTile(x, y, "BuzzsawBlank");

                // RotatingBuzzsaw2
                case '3':
                    return LoadRotatingBuzzsawLargeReverseTile(x, y, "BuzzsawBlank");

                // AdvancingBuzzsawup1
                case '4':
                    // Same loader as '5'; both create upward advancing saws.
                    return LoadAdvancingBuzzsawUpTile(x, y, "BuzzsawBlank");

                // AdvancingBuzzsawup2
                case '5':
                    return LoadAdvancingBuzzsawUpTile(x, y, "BuzzsawBlank");

                //RotatingCannon
                case '6':
                    // Rotating cannon at the cell centre; the four fixed cannons use the
                    // bottom-centre instead.
                    return LoadRotatingCannonTile(x, y);

                // HalfLeft block
                case '7':
                    // Next(27, 28) always gives 27, so this loads "scene/27"; the cell blocks
                    // movement.
                    return LoadVarietyTile("HalfLeft", 27, 28, TileCollision.Impassable);

                // HalfRight block
                case '8':
                    // Always "scene/28", and the cell blocks movement.
                    return LoadVarietyTile("HalfRight", 28, 29, TileCollision.Impassable);

                // CrapFront block
                case '9':
                    // Always "scene/21", drawn as decoration the player can pass through.
                    return LoadVarietyTile("CrapFront", 21, 22, TileCollision.Passable);

                // Brick block
                case ':':
                    // Always "scene/9", and the cell blocks movement.
                    return LoadVarietyTile("Brick", 9, 10, TileCollision.Impassable);

                // Party block
                case ';':
                    // Always "scene/35", passable decoration.
                    return LoadVarietyTile("Party", 35, 36, TileCollision.Passable);

                // TravelatorLeftEndLeft
                case '<':
                    // The belt object goes in the end-left list, while the grid cell itself is
                    // Impassable so the player can stand on it.
                    return LoadTravelatorLeftEndLeftTile(x, y, TileCollision.Impassable, "TravelatorLeft");

                // Limited times retract Spike up
                case '=':
                    // Uses the "RetractSpikeUp" sprite set with the RetractSpike type, stored in
                    // retractSpikes.
                    return LoadRetractSpikeTile(x, y, "RetractSpikeUp");

                // TravelatorRightEndRight
                case '>':
                    // End-right belt, with an Impassable grid cell like the other travelators.
                    return LoadTravelatorRightEndRightTile(x, y, TileCollision.Impassable, "TravelatorRight");



                // saw pin
                    case '@':
                    // Always "scene/44", passable.
                    return LoadVarietyTile("SawPin", 44, 45, TileCollision.Passable);

                // bot enemy
                case 'A':
                    // 'A' and 'B' both use the "bot" sprite set. 'A' fills enemies and 'B' fills
                    // enemiesReverse.
                    return LoadEnemyTile(x, y, "bot");

                // bot enemy
                case 'B':
                    return LoadEnemyReverseTile(x, y, "bot");

                // Floor block
                case 'E':
                    // Always "scene/26", and the cell blocks movement.
                    return LoadVarietyTile("Floor", 26, 27, TileCollision.Impassable);

                //fall spikeup
                case 'F':
                    // Collision Passable is handed to the FallSpike itself; the returned grid cell
                    // is Passable too.
                    return LoadFallSpikeTile(x, y, TileCollision.Passable);

                // gem
                case 'G':
                    // 'G' and '^' both add to gems, so gems of either sprite set must all be
                    // collected to finish the level.
                    return LoadGemTile(x, y, "Gem");

                //vertical laser
                case 'H':
                    // Vertical laser placed at the cell's bottom-centre.
                    return LoadLaserVerticalTile(x, y);

                //vertical laser
                case 'I':
                    return LoadLaserVerticalReverseTile(x, y);

                //BuzzsawLargeReverse(clock)
                case 'J':
                    // Same loader and sprite set as 'K'.
                    return LoadRotatingBuzzsawReverseTile(x, y, "BuzzsawBlank");

                //BuzzsawLargeReverse(anti-clock)
                case 'K':
                    return LoadRotatingBuzzsawReverseTile(x, y, "BuzzsawBlank");

                //FallSpikeLong
                case 'L':
                    // Long falling spike at the cell centre.
                    return LoadFallSpikeLongTile(x, y, TileCollision.Passable);

                // MovableTile Platform
                case 'M':
                    // Horizontal mover at the cell centre; the grid cell is left Passable and the
                    // mover handles standing.
                    return LoadMovableTile(x, y, TileCollision.Platform);

                //buzzsaw
                case 'N':
                    // Same loader and sprite set as 'P'; both add right-advancing saws.
                    return LoadAdvancingBuzzsawRightTile(x, y, "BuzzsawBlank");

                //DemoStopRunblock
                case 'O':
                    // Adds a block to demoStopRunBlocks; the cell is Passable.
                    return LoadDemoStopRunBlockTile(x, y);

                //AdvancingBuzzsawRight
                case 'P':
                    return LoadAdvancingBuzzsawRightTile(x, y, "BuzzsawBlank");

                //CannonDown
                case 'Q':
                    // Downward cannon at the cell's bottom-centre.
                    return LoadCannonDownTile(x, y);

                //TravelatorRight
                case 'R':
                    // The cell is Impassable; the belt object moves a standing player by its
                    // Velocity.
                    return LoadTravelatorRightTile(x, y, TileCollision.Impassable, "TravelatorRight");

                //Spike floor
                case 'S':
                    // Same Spike type and list as '%', with sprite set "Spike".
                    return LoadSpikeTile(x, y, "Spike");

                //TravelatorLeft
                case 'T':
                    // Left belt; UpdateTravelatorLeftTiles subtracts its Velocity from the player.
                    return LoadTravelatorLeftTile(x, y, TileCollision.Impassable, "TravelatorLeft");

                //BouncingBlock
                case 'U':
                    // Fills bouncingHighBlocks with the "BounceLow" sprite set; the list, not the
                    // sprite, gives the higher 1750 launch.
                    return LoadBouncingHighBlockTile(x, y, "BounceLow");

                // MovableVerticalTile Platform
                case 'V':
                    // Vertical mover created with the flag true.
                    return LoadMovableVerticalTile(x, y, TileCollision.Platform);

                //buzzsaw
                case 'W':
                    // Same loader and sprite set as 'p'.
                    return LoadRotatingBuzzsawTile(x, y, "BuzzsawBlank");

                // SawStart buzzsaw
                case 'X':
                    // 'X', 'Y' and 'Z' all produce the same Buzzsaw at the cell centre.
                    return LoadBuzzsawTile(x, y, "BuzzsawBlank");

                // SawVertical buzzsaw
                case 'Y':
                    return LoadBuzzsawTile(x, y, "BuzzsawBlank");

                // SawHorizontal buzzsaw
                case 'Z':
                    return LoadBuzzsawTile(x, y, "BuzzsawBlank");

                // PartyL block
                case '[':
                    // Always "scene/36", passable.
                    return LoadVarietyTile("PartyLie", 36, 37, TileCollision.Passable);
                    
                // Cake block
                case ']':
                    // Always "scene/11", passable.
                    return LoadVarietyTile("Cake", 11, 12, TileCollision.Passable);

                // gemblank
                case '^':
                    // Counts toward completion exactly like 'G'; only the sprite set differs.
                    return LoadGemTile(x, y, "GemBlank");

                // MovableVerticalTileDown Platform
                case '`':
                    // Vertical mover created with the flag false and stored in
                    // movableVerticalTiles, not in movableVerticalTilesDown.
                    return LoadMovableVerticalTileDown(x, y, TileCollision.Platform);

                //CannonRight
                case 'a':
                    return LoadCannonRightTile(x, y);

                //DemoPlayer
                case 'b':
                    // Creates the DemoPlayer. A demo level needs this character, because demo
                    // Update and Draw call DemoPlayer directly.
                    return LoadDemoPlayerTile(x, y);

                //CannonLeft
                case 'c':
                    return LoadCannonLeftTile(x, y);

                //DissapearTile
                case 'd':
                    // The collision value is given both to the DissapearTile object and to the
                    // grid cell, so GetCollision reports Dissappear here.
                    return LoadDissapearTile(x, y, TileCollision.Dissappear);

                //laser
                case 'e':
                    return LoadLaserTile(x, y);

                 //DissapearReverseTile
                case 'f':
                    // Works like 'd' but with the DissapearReverse collision value on both the
                    // object and the grid cell.
                    return LoadDissapearReverseTile(x, y, TileCollision.DissapearReverse);

                //laserup
                case 'g':
                    return LoadLaserReverseTile(x, y);

                //BuzzsawLarge
                case 'h':
                    // Same loader and sprite set as 'k'.
                    return LoadRotatingBuzzsawLargeTile(x, y, "BuzzsawBlank");

                //VerticalBuzzsaw
                case 'i':
                    // Same loader and sprite set as 'z'.
                    return LoadVerticalBuzzsawTile(x, y, "BuzzsawBlank");

                //HorizontalBuzzsaw
                case 'j':
                    // Same loader and sprite set as 'y'.
                    return LoadHorizontalBuzzsawTile(x, y, "BuzzsawBlank");

                //BuzzsawLargeReverse(anti-clock)
                case 'k':
                    return LoadRotatingBuzzsawLargeTile(x, y, "BuzzsawBlank");

                // AdvancingBuzzsaw
                case 'l':
                    // Same loader and sprite set as 'm'.
                    return LoadAdvancingBuzzsawTile(x, y, "BuzzsawBlank");

                // AdvancingBuzzsaw
                case 'm':
                    return LoadAdvancingBuzzsawTile(x, y, "BuzzsawBlank");

                // Spike roof
                case 'n':
                    // Roof spike using the same "Spike" sprite set as floor spikes, anchored at
                    // the cell's bottom-centre.
                    return LoadSpikeRoofTile(x, y, "Spike");

                //buzzsaw
                case 'p':
                    return LoadRotatingBuzzsawTile(x, y, "BuzzsawBlank");

                //CannonUp
                case 'q':
                    return LoadCannonUpTile(x, y);

                //Reactionblock
                case 'r':
                    // The grid cell gets Reaction collision, and the block also reverses movers
                    // and saws that overlap it.
                    return LoadReactionBlockTile(x, y);

                //DemoRunblock
                case 's':
                    // Adds a block to demoRunBlocks; the cell is Passable.
                    return LoadDemoRunBlockTile(x, y);

                //BouncingBlock
                case 'u':
                    return LoadBouncingBlockTile(x, y, "BounceLow");

                //MovableFalling
                case 'v':
                    // Falling platform with its own sprite set; the grid cell is Passable.
                    return LoadFallingTile(x, y, TileCollision.Platform, "MovableFalling");

                // EndFlag block
                case 'x':
                    // Always "scene/25", passable; it is decoration, not a completion trigger.
                    return LoadVarietyTile("Flag", 25, 26, TileCollision.Passable);

                //HorizontalBuzzsaw beta
                case 'y':
                    return LoadHorizontalBuzzsawTile(x, y, "BuzzsawBlank");

                //VerticalBuzzsaw2
                case 'z':
                    return LoadVerticalBuzzsawTile(x, y, "BuzzsawBlank");

                // MovableRightTile Platform
                case '{':
                    // Right-moving mover at the cell centre, in its own list.
                    return LoadMovableRightTile(x, y, TileCollision.Platform);

                //MovableFalling Large
                case '}':
                    // Large falling platform with the "MovableFallingLarge" sprite set.
                    return LoadFallingTileLarge(x, y, TileCollision.Platform, "MovableFallingLarge");

                // Platform block
                case '~':
                    // Fixed texture "scene/38" with Platform collision.
                    return LoadTile("38", TileCollision.Platform);

                default:
                    // Any character without a case stops loading, for example 'C' or 'o'; the
                    // message gives the character and its grid column and row.
                    throw new NotSupportedException(String.Format("Unsupported tile type character '{0}' at position {1}, {2}.", tileType, x, y));
            }
        }

        //LoadDemoPlayerTile
        private Tile LoadDemoPlayerTile(int x, int y) {
            // A second 'b' replaces both the stored start point and the DemoPlayer.
            demoStartPosition = GetBounds(x, y).GetBottomCenter();
            demoPlayer = new DemoPlayer(this, demoStartPosition);
            return new Tile(null, TileCollision.Passable);
        }

        //Load DissapearTile
        private Tile LoadDissapearTile(int x, int y, TileCollision collision) {
            // Bottom-centre of the cell: horizontally centred, on the cell's lower edge.
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            dissapearTiles.Add(new DissapearTile(this, new Vector2(pos.X, pos.Y), collision));
            return new Tile(null, TileCollision.Dissappear);
        }
         //Load DissapearReverseTile
        private Tile LoadDissapearReverseTile(int x, int y, TileCollision collision) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            dissapearReverseTiles.Add(new DissapearReverseTile(this, new Vector2(pos.X, pos.Y), collision));
            return new Tile(null, TileCollision.DissapearReverse);
        }

        //Load MovableTile
        private Tile LoadMovableTile(int x, int y, TileCollision collision) {
            // Rectangle.Center is an integer Point, so the position is whole pixels before
            // conversion to Vector2.
            Point pos = GetBounds(x, y).Center;
            movableTiles.Add(new MovableTile(this, new Vector2(pos.X, pos.Y), collision));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
        //Load MovableRightTile
        private Tile LoadMovableRightTile(int x, int y, TileCollision collision) {
            Point pos = GetBounds(x, y).Center;
            movableRightTiles.Add(new MovableRightTile(this, new Vector2(pos.X, pos.Y), collision));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
         //Load MovableLowTile
        private Tile LoadMovableLowTile(int x, int y, TileCollision collision) {
            // Same list and type as 'M', but the bottom-centre anchor sits half a tile lower than
            // the centre.
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            movableTiles.Add(new MovableTile(this, new Vector2(pos.X, pos.Y), collision));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //Load MovableVertical
        private Tile LoadMovableVerticalTile(int x, int y, TileCollision collision) {
            Point pos = GetBounds(x, y).Center;
            // The final true is the only difference from LoadMovableVerticalTileDown.
            movableVerticalTiles.Add(new MovableVertical(this, new Vector2(pos.X, pos.Y), collision, true));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //MovableVertical Down
        private Tile LoadMovableVerticalTileDown(int x, int y, TileCollision collision) {
            Point pos = GetBounds(x, y).Center;
            // Stored in movableVerticalTiles like the upward mover, so one loop updates and draws
            // both kinds.
            movableVerticalTiles.Add(new MovableVertical(this, new Vector2(pos.X, pos.Y), collision, false));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
        //Load FallingTile
        private Tile LoadFallingTile(int x, int y, TileCollision collision, string spriteSet) {
            Point pos = GetBounds(x, y).Center;
            // The falling platform is removed from the list after it falls past the level bottom,
            // so it is not drawn after that.
            fallingTiles.Add(new FallingTile(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //Load FallingTileLarge
        private Tile LoadFallingTileLarge(int x, int y, TileCollision collision, string spriteSet) {
            Point pos = GetBounds(x, y).Center;
            fallingTilesLarge.Add(new FallingTileLarge(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //Load TravelatorLeft
        private Tile LoadTravelatorLeftTile(int x, int y, TileCollision collision, string spriteSet) {
            // Returns an Impassable cell, so the player stands on the grid while the belt object
            // moves them.
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            travelatorLeftTiles.Add(new TravelatorLeft(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Return a blank tile.
            return new Tile(null, TileCollision.Impassable);
        }
        //Load TravelatorLeftEndLeft
        private Tile LoadTravelatorLeftEndLeftTile(int x, int y, TileCollision collision, string spriteSet) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            // Same TravelatorLeft type as 'T', kept in a separate list with its own update and
            // draw loop.
            travelatorLeftEndLeftTiles.Add(new TravelatorLeft(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Return a blank tile.
            return new Tile(null, TileCollision.Impassable);
        }

        //Load TravelatorRigth
        private Tile LoadTravelatorRightTile(int x, int y, TileCollision collision, string spriteSet) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            travelatorRightTiles.Add(new TravelatorRight(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Return a blank tile.
            return new Tile(null, TileCollision.Impassable);
        }

        //Load TravelatorRight end
        private Tile LoadTravelatorRightEndRightTile(int x, int y, TileCollision collision, string spriteSet) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            // Same TravelatorRight type as 'R', kept in a separate list.
            travelatorRightEndRightTiles.Add(new TravelatorRight(this, new Vector2(pos.X, pos.Y), collision, spriteSet));
            // Return a blank tile.
            return new Tile(null, TileCollision.Impassable);
        }

        //Load Tile
        private Tile LoadTile(string name, TileCollision collision) {
            // Textures come from the "scene/" folder of the per-level manager: name "37" loads
            // "scene/37".
            return new Tile(Content.Load<Texture2D>("scene/" + name), collision);
        }

        //Load VarietyTile
        private Tile LoadVarietyTile(string baseName, int min, int max, TileCollision collision) {
            // Random.Next excludes max, so the range is min to max - 1. With max = min + 1 the
            // result is always min. The texture is named by the drawn number alone:
            // LoadVarietyTile("Brick", 9, 10, …) loads "scene/9".
            int num = random.Next(min, max);
            return LoadTile(num.ToString(), collision);
        }

        //Load StartTile
        private Tile LoadStartTile(int x, int y) {
            start = GetBounds(x, y).GetBottomCenter();
            // The player is built during grid loading, so this Level is still being constructed
            // when Player receives it.
            player = new Player(this, start);

            // The start cell itself is empty and Passable.
            return new Tile(null, TileCollision.Passable);
        }

        //Load EnemyTile
        private Tile LoadEnemyTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Enemies use the bottom-centre point, so they stand on the cell's lower edge.
            enemies.Add(new Enemy(this, position, spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        //Load EnemyReverseTile
        private Tile LoadEnemyReverseTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            enemiesReverse.Add(new EnemyReverse(this, position, spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load BouncingBlock
        private Tile LoadBouncingBlockTile(int x, int y, string spriteSet) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            // A new Vector2 from the same coordinates; the block is drawn and tested at the cell's
            // bottom-centre.
            bouncingBlocks.Add(new BounceBlock(this, new Vector2(pos.X, pos.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        //Load BouncingBigBlock
        private Tile LoadBouncingHighBlockTile(int x, int y, string spriteSet) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            bouncingHighBlocks.Add(new BounceBlock(this, new Vector2(pos.X, pos.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load ReactionBlock
        private Tile LoadReactionBlockTile(int x, int y) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            // Reaction blocks are kept for overlap tests and are not drawn by Draw.
            reactionBlocks.Add(new ReactionBlock(this, new Vector2(pos.X, pos.Y)));
            return new Tile(null, TileCollision.Reaction);
        }
        //Load AdvanceSewReactionBlock
        private Tile LoadAdvanceSawReactionBlockTile(int x, int y) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            advanceSawReactionBlocks.Add(new ReactionBlock(this, new Vector2(pos.X, pos.Y)));
            // The cell stays Passable; only the list entry affects advancing saws and horizontal
            // movers.
            return new Tile(null, TileCollision.Passable);
        }
        //Load DemoRunBlock
        private Tile LoadDemoRunBlockTile(int x, int y) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            demoRunBlocks.Add(new ReactionBlock(this, new Vector2(pos.X, pos.Y)));
            return new Tile(null, TileCollision.Passable);
        }
        //Load DemoStopRunBlock
        private Tile LoadDemoStopRunBlockTile(int x, int y) {
            Vector2 pos = GetBounds(x, y).GetBottomCenter();
            demoStopRunBlocks.Add(new ReactionBlock(this, new Vector2(pos.X, pos.Y)));
            return new Tile(null, TileCollision.Passable);
        }
        //Load spike
        private Tile LoadSpikeTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Spikes anchor at the bottom-centre so they sit on the cell floor.
            spikes.Add(new Spike(this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load spikeroof
        private Tile LoadSpikeRoofTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Roof spikes use the same bottom-centre anchor as floor spikes.
            spikesRoof.Add(new SpikeRoof(this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load gem
        private Tile LoadGemTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            // Gems sit at the cell centre, where UpdateGems tests their bounding circle against
            // the player.
            gems.Add(new Gem(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load FallSpike
        private Tile LoadFallSpikeTile(int x, int y, TileCollision collision) {
            Point center = GetBounds(x, y).Center;
            // FallSpike receives the collision value Passable as a constructor argument.
            fallspikes.Add(new FallSpike(this, new Vector2(center.X, center.Y), collision));
            return new Tile(null, TileCollision.Passable);
        }
         //Load FallSpikeMed
        private Tile LoadFallSpikeMedTile(int x, int y, TileCollision collision) {
            Point center = GetBounds(x, y).Center;
            fallSpikeMeds.Add(new FallSpikeMed(this, new Vector2(center.X, center.Y), collision));
            return new Tile(null, TileCollision.Passable);
        }
        //Load FallSpikeLong
        private Tile LoadFallSpikeLongTile(int x, int y, TileCollision collision) {
            Point center = GetBounds(x, y).Center;
            fallSpikeLongs.Add(new FallSpikeLong(this, new Vector2(center.X, center.Y), collision));
            return new Tile(null, TileCollision.Passable);
        }

        //Load Limited times Retractspike
        private Tile LoadRetractSpikeTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Each retract spike variant gets the bottom-centre point and its own list; the four
            // variants differ only in type.
            retractSpikes.Add(new RetractSpike(this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        private Tile LoadRetractSpikeReverseTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            retractSpikesReverse.Add(new RetractSpikeReverse(this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        private Tile LoadRetractSpikeDownTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            retractSpikesDown.Add(new RetractSpikeDown(this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        private Tile LoadRetractSpikeReverseDownTile(int x, int y, string spriteSet) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            retractSpikesReverseDown.Add(new RetractSpikeReverseDown (this, new Vector2(position.X, position.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load Laser
        private Tile LoadLaserTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Lasers receive no sprite set; only the position is passed.
            lasers.Add(new Laser(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
        private Tile LoadLaserReverseTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            lasersReverse.Add(new LaserReverse(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
         private Tile LoadLaserVerticalTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            lasersVertical.Add(new LaserVertical(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
             private Tile LoadLaserVerticalReverseTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            lasersVerticalReverse.Add(new LaserVerticalReverse(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }

        //Load Buzzsaw
        private Tile LoadBuzzsawTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            // Saws use the cell centre, the centre of their bounding circle in the overlap tests.
            buzzsaws.Add(new Buzzsaw(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }

        //Load RotatingBuzzsaw
        private Tile LoadRotatingBuzzsawTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            // Rotating saws get the centre point; their drawing happens after the player in Draw.
            rotatingBuzzsaws.Add(new RotatingBuzzsaw(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
         //Load RotatingBuzzsawLarge
        private Tile LoadRotatingBuzzsawLargeTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            rotatingBuzzsawsLarge.Add(new RotatingBuzzsawLarge(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
        //Load RotatingBuzzsawLargeReverse
        private Tile LoadRotatingBuzzsawLargeReverseTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            rotatingBuzzsawsLargeReverse.Add(new RotatingBuzzsawLargeReverse(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }
         //Load RotatingBuzzsawReverse
        private Tile LoadRotatingBuzzsawReverseTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            rotatingBuzzsawsReverse.Add(new RotatingBuzzsawReverse(this, new Vector2(center.X, center.Y), spriteSet));
            return new Tile(null, TileCollision.Passable);
        }


        //Load VerticalBuzzsaw
        private Tile LoadVerticalBuzzsawTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            // The saw itself receives Passable as its collision value, and the grid cell is
            // Passable too.
            verticalBuzzsaws.Add(new VerticalBuzzsaw(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
        //Load VerticalBuzzsawl
        private Tile LoadVerticalBuzzsawDownTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            verticalBuzzsawsDown.Add(new VerticalBuzzsawDown(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //Load HorizontalBuzzsaw
        private Tile LoadHorizontalBuzzsawTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            horizontalBuzzsaws.Add(new HorizontalBuzzsaw(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }

        //Load AdvancingBuzzsaw
        private Tile LoadAdvancingBuzzsawTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            // Advancing saws start at the cell centre and stop permanently once an
            // advanceSawReactionBlocks entry overlaps them.
            advancingBuzzsaws.Add(new AdvancingBuzzsaw(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
        //Load AdvancingBuzzsaw up
        private Tile LoadAdvancingBuzzsawUpTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            advancingBuzzsawsUp.Add(new AdvancingBuzzsawUp(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
         //Load AdvancingBuzzsawRight
        private Tile LoadAdvancingBuzzsawRightTile(int x, int y, string spriteSet) {
            Point center = GetBounds(x, y).Center;
            advancingBuzzsawsRight.Add(new AdvancingBuzzsawRight(this, new Vector2(center.X, center.Y), TileCollision.Passable, spriteSet));
            // Remove the tile.
            return new Tile(null, TileCollision.Passable);
        }
        //Load LoadCannonLeft
        private Tile LoadCannonLeftTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            // Fixed-direction cannons use the bottom-centre point.
            cannonLefts.Add(new CannonLeft(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
         //Load LoadCannonUp
        private Tile LoadCannonUpTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            cannonUps.Add(new CannonUp(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
          //Load LoadCannonDown
        private Tile LoadCannonDownTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            cannonDowns.Add(new CannonDown(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
         //Load LoadCannonRight
        private Tile LoadCannonRightTile(int x, int y) {
            Vector2 position = GetBounds(x, y).GetBottomCenter();
            cannonRights.Add(new CannonRight(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }
         //Load RotatingCannon
        private Tile LoadRotatingCannonTile(int x, int y) {
            Point position = GetBounds(x, y).Center;
            // The rotating cannon uses the centre point instead.
            rotatingCannons.Add(new RotatingCannon(this, new Vector2(position.X, position.Y)));
            return new Tile(null, TileCollision.Passable);
        }

        // Unloads the level content.
        public void Dispose() {
            // Unloads every asset loaded through this level's manager, including tile textures and
            // HUD fonts; drawing this level after Dispose would use released textures.
            Content.Unload();
        }

        // Check level collision according to the tiles coordinate position.
        public TileCollision GetCollision(int x, int y) {
            // Prevent escaping past the level ends.
            if (x < 0 || x >= Width)
                return TileCollision.Impassable;
            // Alow jumping past the level top and falling through the bottom.
            if (y < 0 || y >= Height)
                return TileCollision.Passable; //travel forever;

            // x and y are tile coordinates, not pixels. A column outside the grid blocks movement,
            // while a row above or below it lets the player pass, so falling out is handled by
            // Update's bottom check.
            return tiles[x, y].Collision;
        }

        // Get the level bounds based on the tiles coordinate position.  Height and width are fixed by Tile.Size.
        public Rectangle GetBounds(int x, int y) {
            // Pixel rectangle of a cell: cell (3, 2) starts at (3 * Tile.Width, 2 * Tile.Height)
            // and is one tile wide and high.
            return new Rectangle(x * Tile.Width, y * Tile.Height, Tile.Width, Tile.Height);
        }

        // Width and height of the level in tiles.
        public int Width {
            // Columns of the foreground grid; the background and all loops follow this value.
            get { return tiles.GetLength(0); }
        }
        public int Height {
            // Rows of the foreground grid; Height * Tile.Height is the pixel depth used for
            // falling-out checks.
            get { return tiles.GetLength(1); }
        }


        // Updates all objects in the world and performs collision between them.
        public void Update(GameTime gameTime, GamePadState padstate, KeyboardState keyboardState, TimeSpan stageTime, TouchCollection touchState, DisplayOrientation orientation ) {

            // Demo frames update only the demo player, gems and forward enemies. Once the exit is
            // reached, they only count down demoCompletedTimer.
            if (isDemo) {
                if (ReachedExit) {
                    // After the last gem in a demo, the world freezes and only this countdown
                    // advances.
                    demoCompletedTimer -= gameTime.ElapsedGameTime;
                }
                else {
                    // The demo player moves without pad, keyboard or touch input; only elapsed
                    // time is passed.
                    DemoPlayer.Update(gameTime);

                    UpdateGems(gameTime);
                    // Only forward enemies are updated in demos, and no kill test applies to the
                    // demo player here because UpdateEnemies checks the normal player.
                    UpdateEnemies(gameTime);

                }
            }
            {
                // Demo frames stop here, so everything below runs only for a played level.
                if (isDemo) {
                    return;
                }
                // Stored before the alive check, so the HUD timer shows the caller's time even
                // while the player is dead or finishing.
                this.stageTime = stageTime;

                // Check if the player isAlive
                if (!Player.IsAlive) {
                    // Wait until the countdown has expired to restart the level as the player is dead.
                    deathTimer -= gameTime.ElapsedGameTime;
                }
                else {
                    // When the player completes the level, count down before moving on.
                    if (ReachedExit) {
                        // Run the clock out.
                        completedTimer -= gameTime.ElapsedGameTime;
                    }
                    else {
                        // Run the level

                        // Update the player.  If the player is leaving a jump or falling they will be denied the ability to jump again until they hit a wall, object, or in ledge case hit the ground and the cycle continues (ready)
                        this.Player.Update(gameTime, padstate, keyboardState,touchState, orientation);

                        // Movers run after the player's own update, so a player standing on a
                        // mover is shifted by the mover's Velocity on top of their own motion this
                        // frame.
                        UpdateMovableTiles(gameTime);
                        UpdateMovableRightTile(gameTime);
                        UpdateMovableVerticalTiles(gameTime);

                        // Falling platforms can be removed during their update loop, so later code
                        // sees the shortened lists.
                        UpdateFallingTiles(gameTime);
                        UpdateFallingTilesLarge(gameTime);

                        //TravelatorLeft
                        UpdateTravelatorLeftTiles(gameTime);
                        // Both left-belt lists move the player independently; standing across two
                        // belts applies both velocities.
                        UpdateTravelatorLeftEndLeftTiles(gameTime);

                        UpdateTravelatorRightTiles(gameTime);
                        UpdateTravelatorRightEndRightTiles(gameTime);


                        // Taking the last gem here sets reachedExit, but the remaining updates of
                        // this frame still run; the completion countdown starts next frame.
                        UpdateGems(gameTime);
                        // Falling spikes follow the gems, so a kill and a final gem pickup can
                        // happen in the same frame.
                        UpdateFallSpike(gameTime);
                        UpdateFallSpikeMeds(gameTime);
                        UpdateFallSpikeLongs(gameTime);
                        UpdateRetractSpikeTiles(gameTime);
                        UpdateRetractSpikeReverseTiles(gameTime);
                        UpdateRetractSpikeDownTiles(gameTime);
                        UpdateRetractSpikeReverseDownTiles(gameTime);
                        UpdateLaserTiles(gameTime);
                        UpdateLaserReverseTiles(gameTime);
                        UpdateLaserVerticalTiles(gameTime);
                        UpdateLaserVerticalReverseTiles(gameTime);

                        // Saw kill checks all call OnPlayerKilled(null), guarded by the player's
                        // isAlive flag.
                        UpdateBuzzsaws(gameTime);
                        UpdateRotatingBuzzsaws(gameTime);
                        UpdateRotatingBuzzsawsLarge(gameTime);
                        UpdateRotatingBuzzsawsLargeReverse(gameTime);
                        UpdateRotatingBuzzsawsReverse(gameTime);
                        UpdateVerticalBuzzsaws(gameTime);
                        UpdateVerticalBuzzsawsDown(gameTime);
                        UpdateHorizontalBuzzsaws(gameTime);
                        UpdateAdvancingBuzzsaws(gameTime);
                        UpdateAdvancingBuzzsawsUp(gameTime);
                        UpdateAdvancingBuzzsawsRight(gameTime);
                        // Enemies only kill while they are themselves alive.
                        UpdateEnemies(gameTime);
                        UpdateEnemiesReverse(gameTime);
                        // Static spikes have no Update and are only tested for overlap.
                        UpdateSpikes(gameTime);
                        UpdateSpikesRoof(gameTime);
                        // Both bounce lists share one activeBounce countdown.
                        UpdateBounceBlock(gameTime);
                        UpdateBounceHighBlock(gameTime);
                        UpdateDissapearTiles(gameTime);
                        UpdateDissapearReverseTiles(gameTime);
                        // Cannons are only stepped here; this method runs no cannon contact test.
                        UpdateCannonLeftTiles(gameTime);
                        UpdateCannonUpTiles(gameTime);
                        UpdateCannonDownTiles(gameTime);
                        UpdateCannonRightTiles(gameTime);
                        // Checked last, so hazards in this frame can kill the player before the
                        // falling-out test.
                        UpdateRotatingCannonTiles(gameTime);

                        // Falling off the bottom of the level kills the player.
                        if (Player.BoundingRectangle.Top >= Height * Tile.Height)
                            OnPlayerKilled(null);

                    }
                }
            }
        }
        /// <summary>
        /// Each disappearing tile runs its own Update; this class runs no player test for them.
        /// </summary>
        private void UpdateDissapearTiles(GameTime gameTime) {
            for (int i = 0; i < dissapearTiles.Count; i++) {
                dissapearTiles[i].Update(gameTime);
            }
        }
        
        private void UpdateDissapearReverseTiles(GameTime gameTime) {
            for (int i = 0; i < dissapearReverseTiles.Count; i++) {
                dissapearReverseTiles[i].Update(gameTime);
            } 
        }

        /// <summary>
        /// Updates each horizontal mover, then reverses it on a reaction block or stops it on an
        /// advance-saw block, and finally carries a standing player by the mover's Velocity.
        /// </summary>
        private void UpdateMovableTiles(GameTime gameTime) {
            for (int i =0;i< movableTiles.Count; i++) {
                MovableTile tile = movableTiles[i];
                tile.Update(gameTime);

                // Each overlapping reaction block negates the direction once, so two overlapping
                // blocks in the same frame cancel each other out.
                for (int j=0; j< reactionBlocks.Count; j++) {
                    ReactionBlock block = reactionBlocks[j];
                    if (tile.BoundingRectangle.Intersects(block.BoundingRectangle)) {
                        // Negating the enum's integer value swaps the two directions: 1 becomes -1
                        // and -1 becomes 1.
                        tile.Direction = (FaceDirection)(-(int)tile.Direction);
                    }
                }
                for (int j =0; j< advanceSawReactionBlocks.Count; j++) {
                    ReactionBlock block = advanceSawReactionBlocks[j];
                    if (tile.BoundingRectangle.Intersects(block.BoundingRectangle)) {
                        // stop is never cleared here, so a stopped mover stays stopped for the
                        // rest of the level.
                        tile.stop = true;
                    }
                }

                    // Adds the mover's Velocity to the player's Position directly, independent of
                    // the player's own physics.
                    if (tile.PlayerIsOn) {
                        player.Position += tile.Velocity;
                    }
            }
        }
        /// <summary>
        /// Same reverse, stop and carry steps as UpdateMovableTiles, for the right-moving movers.
        /// </summary>
        private void UpdateMovableRightTile(GameTime gameTime) {
            for (int i = 0; i < movableRightTiles.Count; i++) {
                MovableRightTile tile = movableRightTiles[i];
                tile.Update(gameTime);

                for (int j = 0; j < reactionBlocks.Count; j++) {
                    ReactionBlock block = reactionBlocks[j];
                    if (tile.BoundingRectangle.Intersects(block.BoundingRectangle)) {
                        tile.Direction = (FaceDirection)(-(int)tile.Direction);
                    }
                }
                for (int j = 0; j < advanceSawReactionBlocks.Count; j++) {
                    ReactionBlock block = advanceSawReactionBlocks[j];
                    if (tile.BoundingRectangle.Intersects(block.BoundingRectangle)) {
                        tile.stop = true;
                    }
                }

                if (tile.PlayerIsOn) {
                    player.Position += tile.Velocity;
                }
            }
        }
        /// <summary>
        /// Vertical movers only reverse on reaction blocks; advance-saw blocks do not stop them.
        /// </summary>
        private void UpdateMovableVerticalTiles(GameTime gameTime) {
            for (int i = 0; i < movableVerticalTiles.Count; i++) {
                MovableVertical tile = movableVerticalTiles[i];
                tile.Update(gameTime);

                for (int j = 0; j < reactionBlocks.Count; j++) {
                    ReactionBlock block = reactionBlocks[j];
                    if (tile.BoundingRectangle.Intersects(block.BoundingRectangle)) {
                        tile.Direction = (FaceDirection)(-(int)tile.Direction);
                    }
                }

                    if (tile.PlayerIsOn) {
                        // A standing player is carried vertically by the same Velocity, so they
                        // rise and sink with the platform.
                        player.Position += tile.Velocity;
                    }
            }
        }
        /// <summary>
        /// Carries a standing player, then drops platforms that have left the level.
        /// </summary>
        private void UpdateFallingTiles(GameTime gameTime) {
            for (int i = 0; i < fallingTiles.Count; i++) {
                FallingTile tile = fallingTiles[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                    // The player follows the falling platform down while standing on it.
                    player.Position += tile.Velocity;
                    }

                // Once the platform's top reaches the level's pixel depth (Height * Tile.Height)
                // it is dropped. RemoveAt(i--) makes the loop revisit index i, which now holds the
                // next platform.
                if (tile.BoundingRectangle.Top >= Height * Tile.Height)
                    fallingTiles.RemoveAt(i--);
            }
        }
         /// <summary>
         /// Same carry and removal rules as UpdateFallingTiles, for the large platforms.
         /// </summary>
         private void UpdateFallingTilesLarge(GameTime gameTime) {
            for (int i = 0; i < fallingTilesLarge.Count; i++) {
                FallingTileLarge tile = fallingTilesLarge[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                    player.Position += tile.Velocity;
                    }

                if (tile.BoundingRectangle.Top >= Height * Tile.Height)
                    fallingTilesLarge.RemoveAt(i--);
            }
        }

        /// <summary>
        /// Left belts subtract their Velocity, so the same velocity that a right belt adds pushes
        /// the player the other way.
        /// </summary>
        private void UpdateTravelatorLeftTiles(GameTime gameTime) {
            for (int i = 0; i < travelatorLeftTiles.Count; i++) {
                TravelatorLeft tile = travelatorLeftTiles[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                        // Subtracting Velocity moves the player opposite to how a right belt with
                        // the same velocity would.
                        player.Position -= tile.Velocity;
                    }
            }
        }
        private void UpdateTravelatorLeftEndLeftTiles(GameTime gameTime) {
            for (int i = 0; i < travelatorLeftEndLeftTiles.Count; i++) {
                TravelatorLeft tile = travelatorLeftEndLeftTiles[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                        player.Position -= tile.Velocity;
                    }
            }
        }

        /// <summary>
        /// Right belts add their Velocity to a standing player's Position.
        /// </summary>
        private void UpdateTravelatorRightTiles(GameTime gameTime) {
            for (int i = 0; i < travelatorRightTiles.Count; i++) {
                TravelatorRight tile = travelatorRightTiles[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                        player.Position += tile.Velocity;
                    }
            }
        }
        private void UpdateTravelatorRightEndRightTiles(GameTime gameTime) {
            for (int i = 0; i < travelatorRightEndRightTiles.Count; i++) {
                TravelatorRight tile = travelatorRightEndRightTiles[i];
                tile.Update(gameTime);

                    if (tile.PlayerIsOn) {
                        player.Position += tile.Velocity;
                    }
            }
        }

        /// <summary>
        /// Tests KillRectangle, not the whole bounds, and kills only while the player is alive.
        /// </summary>
        private void UpdateFallSpike(GameTime gameTime) {
            for (int i = 0; i < fallspikes.Count; i++) {
                FallSpike spike = fallspikes[i];
                spike.Update(gameTime);
                // A hit calls OnPlayerKilled(null), so Player.OnKilled receives no enemy.
                if (spike.KillRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

         private void UpdateFallSpikeLongs(GameTime gameTime) {
            for (int i = 0; i < fallSpikeLongs.Count; i++) {
                FallSpikeLong spike = fallSpikeLongs[i];
                spike.Update(gameTime);
                if (spike.KillRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

         private void UpdateFallSpikeMeds(GameTime gameTime) {
            for (int i = 0; i < fallSpikeMeds.Count; i++) {
                FallSpikeMed spike = fallSpikeMeds[i];
                spike.Update(gameTime);
                if (spike.KillRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

        /// <summary>
        /// Retracting spikes kill only while extended, that is while isOn is true.
        /// </summary>
        private void UpdateRetractSpikeTiles(GameTime gameTime) {
            for (int i = 0; i < retractSpikes.Count; i++) {
                RetractSpike tile = retractSpikes[i];
                tile.Update(gameTime);

                // All three conditions must hold: overlap, a live player and an extended spike.
                if (tile.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && tile.isOn) {
                     OnPlayerKilled(null);
                }
            }
        }
        private void UpdateRetractSpikeReverseTiles(GameTime gameTime) {
            for (int i = 0; i < retractSpikesReverse.Count; i++) {
                RetractSpikeReverse tile = retractSpikesReverse[i];
                tile.Update(gameTime);

                if (tile.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && tile.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }
             private void UpdateRetractSpikeDownTiles(GameTime gameTime) {
            for (int i = 0; i < retractSpikesDown.Count; i++) {
                RetractSpikeDown tile = retractSpikesDown[i];
                tile.Update(gameTime);

                if (tile.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && tile.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateRetractSpikeReverseDownTiles(GameTime gameTime) {
            for (int i = 0; i < retractSpikesReverseDown.Count; i++) {
                RetractSpikeReverseDown tile = retractSpikesReverseDown[i];
                tile.Update(gameTime);

                if (tile.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && tile.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }

         /// <summary>
         /// Lasers kill on overlap only while isOn is true; the other three laser loops apply the
         /// same rule.
         /// </summary>
         private void UpdateLaserTiles(GameTime gameTime) {
            for (int i = 0; i < lasers.Count; i++) {
                Laser laser = lasers[i];
                laser.Update(gameTime);

                if (laser.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && laser.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateLaserReverseTiles(GameTime gameTime) {
            for (int i = 0; i < lasersReverse.Count; i++) {
                LaserReverse laser = lasersReverse[i];
                laser.Update(gameTime);

                if (laser.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && laser.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }
         private void UpdateLaserVerticalTiles(GameTime gameTime) {
            for (int i = 0; i < lasersVertical.Count; i++) {
                LaserVertical laser = lasersVertical[i];
                laser.Update(gameTime);

                if (laser.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && laser.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateLaserVerticalReverseTiles(GameTime gameTime) {
            for (int i = 0; i < lasersVerticalReverse.Count; i++) {
                LaserVerticalReverse laser = lasersVerticalReverse[i];
                laser.Update(gameTime);

                if (laser.BoundingRectangle.Intersects(Player.BoundingRectangle) && Player.isAlive && laser.isOn) {
                    OnPlayerKilled(null);
                }
            }
        }

        /// <summary>
        /// Collects any gem whose bounding circle touches the active player. Only the normal player
        /// counts outside a demo, and only the demo player counts in one.
        /// </summary>
        private void UpdateGems(GameTime gameTime) {
            for (int i = 0; i < gems.Count; i++) {
                Gem gem = gems[i];
                // Pickup the gem if the player is near
                if (!isDemo && gem.BoundingCircle.Intersects(player.BoundingRectangle)) {
                    // Removing before OnGemCollected means gems.Count already excludes this gem,
                    // so taking the last one reports zero. i-- makes the loop revisit index i,
                    // which now holds the next gem.
                    gems.RemoveAt(i--);
                    OnGemCollected(gem, player);
                }
                // Without this guard the demo branch would read demoPlayer even in normal play;
                // isDemo keeps the two checks exclusive.
                if (isDemo && gem.BoundingCircle.Intersects(demoPlayer.BoundingRectangle)) {
                    gems.RemoveAt(i--);
                    OnGemCollected(gem, player);
                }
            }
        }

        /// <summary>
        /// foreach is enough here because saws are never removed from their lists during the
        /// update.
        /// </summary>
        private void UpdateBuzzsaws(GameTime gameTime) {
            foreach (Buzzsaw b in buzzsaws) {
                b.Update(gameTime);
                // Circle-to-rectangle overlap, so the corners of the saw's square do not count as
                // hits.
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

        private void UpdateRotatingBuzzsaws(GameTime gameTime) {
            foreach (RotatingBuzzsaw b in rotatingBuzzsaws) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateRotatingBuzzsawsLarge(GameTime gameTime) {
            foreach (RotatingBuzzsawLarge b in rotatingBuzzsawsLarge) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateRotatingBuzzsawsLargeReverse(GameTime gameTime) {
            foreach (RotatingBuzzsawLargeReverse b in rotatingBuzzsawsLargeReverse) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }
        private void UpdateRotatingBuzzsawsReverse(GameTime gameTime) {
            foreach (RotatingBuzzsawReverse b in rotatingBuzzsawsReverse) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

        /// <summary>
        /// Vertical saws kill like the others and also reverse on each overlapping reaction block.
        /// </summary>
        private void UpdateVerticalBuzzsaws(GameTime gameTime) {
            foreach (VerticalBuzzsaw b in verticalBuzzsaws) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < reactionBlocks.Count; i++) {
                    ReactionBlock block = reactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        // Same sign flip as the movers: direction 1 becomes -1.
                        b.Direction = (FaceDirection)(-(int)b.Direction);
                    }
                }
            }
        }
        private void UpdateVerticalBuzzsawsDown(GameTime gameTime) {
            foreach (VerticalBuzzsawDown b in verticalBuzzsawsDown) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < reactionBlocks.Count; i++) {
                    ReactionBlock block = reactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        b.Direction = (FaceDirection)(-(int)b.Direction);
                    }
                }
            }
        }
        private void UpdateHorizontalBuzzsaws(GameTime gameTime) {
            foreach (HorizontalBuzzsaw b in horizontalBuzzsaws) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < reactionBlocks.Count; i++) {
                    ReactionBlock block = reactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        b.Direction = (FaceDirection)(-(int)b.Direction);
                    }
                }
            }
        }
        /// <summary>
        /// Advancing saws kill on contact and halt permanently once they touch an
        /// advanceSawReactionBlocks entry.
        /// </summary>
        private void UpdateAdvancingBuzzsaws(GameTime gameTime) {
            foreach (AdvancingBuzzsaw b in advancingBuzzsaws) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < advanceSawReactionBlocks.Count; i++) {
                    ReactionBlock block = advanceSawReactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        // Once set, stop stays true; nothing in this class clears it.
                        b.stop = true;
                    }
                }
            }
        }
         private void UpdateAdvancingBuzzsawsUp(GameTime gameTime) {
            foreach (AdvancingBuzzsawUp b in advancingBuzzsawsUp) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < advanceSawReactionBlocks.Count; i++) {
                    ReactionBlock block = advanceSawReactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        b.stop = true;
                    }
                }
            }
        }
        private void UpdateAdvancingBuzzsawsRight(GameTime gameTime) {
            foreach (AdvancingBuzzsawRight b in advancingBuzzsawsRight) {
                b.Update(gameTime);
                if (b.BoundingCircle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }

                for (int i = 0; i < advanceSawReactionBlocks.Count; i++) {
                    ReactionBlock block = advanceSawReactionBlocks[i];
                    if (b.BoundingCircle.Intersects(block.BoundingRectangle)) {
                        b.stop = true;
                    }
                }
            }
        }


        /// <summary>
        /// A dead enemy is still updated but no longer kills.
        /// </summary>
        private void UpdateEnemies(GameTime gameTime) {
            foreach (Enemy enemy in enemies) {
                enemy.Update(gameTime);
                if (enemy.IsAlive) {
                    if (enemy.BoundingRectangle.Intersects(player.BoundingRectangle) && player.isAlive) {
                        OnPlayerKilled(null);
                    }
                }
            }
        }
        private void UpdateEnemiesReverse(GameTime gameTime) {
            foreach (EnemyReverse enemy in enemiesReverse) {
                enemy.Update(gameTime);
                if (enemy.IsAlive) {
                    if (enemy.BoundingRectangle.Intersects(player.BoundingRectangle) && player.isAlive) {
                        OnPlayerKilled(null);
                    }
                }
            }
        }
        /// <summary>
        /// Spikes are static, so only the overlap test runs each frame.
        /// </summary>
        private void UpdateSpikes(GameTime gameTime) {
            foreach (Spike spike in spikes) {
                if (spike.BoundingRectangle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }

         private void UpdateSpikesRoof(GameTime gameTime) {
            foreach (SpikeRoof spike in spikesRoof) {
                if (spike.BoundingRectangle.Intersects(player.BoundingRectangle) && player.isAlive) {
                    OnPlayerKilled(null);
                }
            }
        }
        
        /// <summary>
        /// Launches the player on first contact, then uses the shared activeBounce countdown to
        /// clear the block's bouncing state.
        /// </summary>
        private void UpdateBounceBlock(GameTime gameTime) {
            foreach (BounceBlock bounceblock in bouncingBlocks) {
                if (bounceblock.BoundingRectangle.Intersects(player.BoundingRectangle)) {
                    // The bouncing flag keeps one contact from relaunching the player every frame
                    // while the rectangles still overlap.
                    if (!bounceblock.bouncing) {
                        bounceblock.bouncing = true;
                        player.isOnGround = false;
                        player.jumpTime = 0;
                        // Negative Y is upward in screen coordinates. The player's ground and jump
                        // state are reset before the 1500 upward speed is applied.
                        player.velocity.Y = -1500f;
                        // The sound plays even if the player is dead; only the animation waits for
                        // isAlive.
                        bounceblock.bounceSound();
                        if(player.isAlive)
                        player.sprite.PlayAnimation(player.jumpAnimation);
                    }
                }
                // Each bouncing block in both lists subtracts elapsed time from the one shared
                // countdown, so two active blocks drain it twice as fast.
                if (bounceblock.bouncing)
                    activeBounce -= gameTime.ElapsedGameTime;
                // When the countdown runs out, the block being visited is cleared and the
                // countdown restored to 0.2 s.
                if (activeBounce <= TimeSpan.Zero) {
                    bounceblock.bouncing = false;
                    activeBounce = TimeSpan.FromSeconds(.2f);
                }
            }
        }
        /// <summary>
        /// Same logic as UpdateBounceBlock, but for the high list.
        /// </summary>
        private void UpdateBounceHighBlock(GameTime gameTime) {
            foreach (BounceBlock bounceblock in bouncingHighBlocks) {
                if (bounceblock.BoundingRectangle.Intersects(player.BoundingRectangle)) {
                    if (!bounceblock.bouncing) {
                        bounceblock.bouncing = true;
                        player.isOnGround = false;
                        player.jumpTime = 0;
                        // The stronger upward launch of the high blocks, 1750 against 1500.
                        player.velocity.Y = -1750f;
                        bounceblock.bounceSound();
                        if(player.isAlive)
                        player.sprite.PlayAnimation(player.jumpAnimation);
                    }
                }
                if (bounceblock.bouncing)
                    activeBounce -= gameTime.ElapsedGameTime;
                if (activeBounce <= TimeSpan.Zero) {
                    bounceblock.bouncing = false;
                    activeBounce = TimeSpan.FromSeconds(.2f);
                }
            }
        }

         /// <summary>
         /// Cannons only advance their own state here; Draw draws them later.
         /// </summary>
         private void UpdateCannonLeftTiles(GameTime gameTime) {
            for (int i = 0; i < cannonLefts.Count; i++) {
                cannonLefts[i].Update(gameTime);
            }
        }
        private void UpdateCannonUpTiles(GameTime gameTime) {
            for (int i = 0; i < cannonUps.Count; i++) {
                cannonUps[i].Update(gameTime);
            }
        }
        private void UpdateCannonDownTiles(GameTime gameTime) {
            for (int i = 0; i < cannonDowns.Count; i++) {
                cannonDowns[i].Update(gameTime);
            }
        }
        private void UpdateCannonRightTiles(GameTime gameTime) {
            for (int i = 0; i < cannonRights.Count; i++) {
                cannonRights[i].Update(gameTime);
            }
        }
        private void UpdateRotatingCannonTiles(GameTime gameTime) {
            for (int i = 0; i < rotatingCannons.Count; i++) {
                rotatingCannons[i].Update(gameTime);
            }
        }

        /// <summary>
        /// Notifies the gem, then finishes the level when no gems remain. In normal play it saves
        /// and unlocks; in a demo it only finishes the demo player.
        /// </summary>
        private void OnGemCollected(Gem gem, Player collectedBy) {
            gem.OnCollected(collectedBy);
            // reachedExit only ever becomes true here, so a map without 'G' or '^' characters
            // never completes.
            if (!isDemo && gems.Count == 0) {
                // The current index is saved before the next one is unlocked. For level 4 this
                // saves 4 and unlocks 5.
                DataStore.SaveLastLevelCompleted(CurrentLevel);
                DataStore.UnlockLevel(CurrentLevel + 1);
                Player.OnReachedExit();
                // Setting the flag switches Update to the completedTimer countdown from the next
                // frame on.
                reachedExit = true;
            }
            // In a demo nothing is saved; the flag starts the demoCompletedTimer countdown
            // instead.
            if (isDemo && gems.Count == 0) {
                demoPlayer.OnReachedExit();
                reachedExit = true;
            }
        }
        /// <summary>
        /// Every hazard check in this class passes null as killedBy, so only outside callers could
        /// name an enemy.
        /// </summary>
        public void OnPlayerKilled(Enemy killedBy) {
            player.OnKilled(killedBy);
        }

        /// <summary>
        /// Draws the frame. The camera is scrolled first, and one camera-translated batch holds
        /// tiles, entities and the HUD.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch) {
            // Scrolling first means the transform, the visible tile range and the HUD position all
            // use this frame's camera.
            ScrollCamera(spriteBatch.GraphicsDevice.Viewport);
            // Translating by the negative camera puts the camera's top-left at the screen origin:
            // with the camera at x 300, level x 300 is drawn at screen x 0.
            Matrix cameraTransform = Matrix.CreateTranslation(-cameraPositionXAxis, -cameraPositionYAxis, 0.0f);

            // Draw backgrond layers
            spriteBatch.Begin();
                // Demo mode draws layers 0 through EntityLayer without the camera transform, and
                // passes them the camera position for their own offset. The batch is empty
                // otherwise.
                if (isDemo) {
                    for (int i = 0; i <= EntityLayer; ++i)
                        layers[i].Draw(spriteBatch, cameraPositionXAxis, cameraPositionYAxis);
            }
            spriteBatch.End();

            // PointClamp sampling keeps texels sharp without filtering, and the matrix moves
            // everything drawn in this batch by the camera.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, RasterizerState.CullNone, null, cameraTransform);


            // Background tiles go first so foreground tiles and entities cover them.
            DrawBgTiles(spriteBatch);
            DrawTiles(spriteBatch);



            // Draw order decides overlap, since Deferred mode keeps call order: everything drawn
            // before the player appears behind it.
            foreach (Gem gem in gems) {
                gem.Draw(gameTime, spriteBatch);
            }
            foreach (var t in travelatorLeftTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in travelatorLeftEndLeftTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in travelatorRightTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in travelatorRightEndRightTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in dissapearReverseTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in movableTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in movableRightTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in movableVerticalTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in fallingTiles) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (var t in fallingTilesLarge) {
                t.Draw(gameTime, spriteBatch);
            }
            foreach (Buzzsaw b in buzzsaws) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in verticalBuzzsaws) {
                b.Draw(gameTime, spriteBatch);
            }
             foreach (var b in verticalBuzzsawsDown) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in horizontalBuzzsaws) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (Enemy enemy in enemies) {
                enemy.Draw(gameTime, spriteBatch);
            }
            foreach (EnemyReverse enemy in enemiesReverse) {
                enemy.Draw(gameTime, spriteBatch);
            }
            foreach (var block in bouncingBlocks) {
                block.Draw(gameTime, spriteBatch);
            }
            foreach (var block in bouncingHighBlocks) {
                block.Draw(gameTime, spriteBatch);
            }
            foreach (var c in rotatingCannons) {
                c.Draw(gameTime, spriteBatch);
            }
            foreach (var c in cannonLefts) {
                c.Draw(gameTime, spriteBatch);
            }
            foreach (var c in cannonUps) {
                c.Draw(gameTime, spriteBatch);
            }
            foreach (var c in cannonDowns) {
                c.Draw(gameTime, spriteBatch);
            }
            foreach (var c in cannonRights) {
                c.Draw(gameTime, spriteBatch);
            }

            foreach (var t in dissapearTiles) {
                t.Draw(gameTime, spriteBatch);
            }

            foreach (Spike spike in spikes)
                spike.Draw(gameTime, spriteBatch);
            foreach (SpikeRoof spike in spikesRoof)
                spike.Draw(gameTime, spriteBatch);
            foreach (FallSpike spike in fallspikes)
                spike.Draw(gameTime, spriteBatch);
            foreach (FallSpikeLong spike in fallSpikeLongs)
                spike.Draw(gameTime, spriteBatch);
            foreach (FallSpikeMed spike in fallSpikeMeds)
                spike.Draw(gameTime, spriteBatch);
            foreach (var spike in retractSpikes)
                spike.Draw(gameTime, spriteBatch);
            foreach (var spike in retractSpikesReverse)
                spike.Draw(gameTime, spriteBatch);
            foreach (var spike in retractSpikesDown)
                spike.Draw(gameTime, spriteBatch);
            foreach (var spike in retractSpikesReverseDown)
                spike.Draw(gameTime, spriteBatch);
            foreach (var l in lasers) {
                l.Draw(gameTime, spriteBatch);
            }
            foreach (var l in lasersReverse) {
                l.Draw(gameTime, spriteBatch);
            }
            foreach (var l in lasersVertical) {
                l.Draw(gameTime, spriteBatch);
            }
            foreach (var l in lasersVerticalReverse) {
                l.Draw(gameTime, spriteBatch);
            }
            // Only one of the two players is drawn, chosen by isDemo.
            if (!isDemo)
                Player.Draw(gameTime, spriteBatch);
            if (isDemo)
                DemoPlayer.Draw(gameTime, spriteBatch);



            // Rotating and advancing saws are drawn after the player, so they appear in front of
            // it.
            foreach (var b in rotatingBuzzsawsLarge) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in rotatingBuzzsawsLargeReverse) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in rotatingBuzzsaws) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in rotatingBuzzsawsReverse) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in advancingBuzzsaws) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in advancingBuzzsawsUp) {
                b.Draw(gameTime, spriteBatch);
            }
            foreach (var b in advancingBuzzsawsRight) {
                b.Draw(gameTime, spriteBatch);
            }


            // Draw UI

            if (!isDemo && !DataStore.GameCompleted) {
                //Draw TimeUI
                string minSt = stageTime.Minutes.ToString("00");
                // TimeSpan.Minutes and Seconds are components, not totals: 125 seconds shows as
                // "02:05", and 1 hour 2 minutes 5 seconds also shows as "02:05".
                string secSt = stageTime.Seconds.ToString("00");
                // Combined as mm:ss for the "Time:" label.
                string stringTimeSpent = minSt + ":" + secSt;


                // The HUD is drawn in the camera batch, so the camera offset is added back to pin
                // it to the screen: 400 pixels down, centred on the texture and shifted 45 to the
                // right.
                spriteBatch.Draw(hudInf, new Rectangle((int)cameraPositionXAxis + spriteBatch.GraphicsDevice.Viewport.Width / 2 - (hudInf.Width / 2) + 45, (int)cameraPositionYAxis + 400, hudInf.Width, hudInf.Height), Color.White);
                // The gem count sits on a second line under "Gems Left". With the camera at x 0
                // and an 800-pixel viewport it starts at x 480.
                DrawShadowedString(spriteBatch, hudFont, "Gems Left\n   " + gems.Count.ToString(), new Vector2((int)cameraPositionXAxis + spriteBatch.GraphicsDevice.Viewport.Width / 2f + 80, (int)cameraPositionYAxis + 428), Color.Yellow);
                DrawShadowedString(spriteBatch, hudFont, "Time:" + stringTimeSpent, new Vector2((int)cameraPositionXAxis + spriteBatch.GraphicsDevice.Viewport.Width / 2f - 90, (int)cameraPositionYAxis + 445), Color.Red);
                DrawShadowedString(spriteBatch, levelFont, stageTitle, new Vector2((int)cameraPositionXAxis + spriteBatch.GraphicsDevice.Viewport.Width / 2f - 90, (int)cameraPositionYAxis + 422), Color.White);
            }


            // One End closes the camera batch for tiles, entities and HUD together.
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the text twice: once in black, then in the given colour on top, giving a one-pixel
        /// drop shadow.
        /// </summary>
        private void DrawShadowedString(SpriteBatch spriteBatch, SpriteFont font,
        string value, Vector2 position, Color color) {
            // The black copy is offset by (1, 1) and drawn first, so the coloured text covers it
            // except at the lower right.
            spriteBatch.DrawString(font, value, position + new Vector2(1.0f, 1.0f),
                Color.Black);
            spriteBatch.DrawString(font, value, position, color);
        }

        // Scroll the camera when the player moves beyond a screen margin, or follow the demo player in a demo.
        private void ScrollCamera(Viewport viewport) {
            // Demo camera: moves only when the demo player leaves a band inside the view, then
            // clamps to the level.
            if (isDemo) {
                // With an 800-pixel viewport the margin is 560, giving a left edge at camera - 560
                // and a right edge at camera + 240. Only passing camera + 240 scrolls in practice.
                float margin = viewport.Width * 0.7f;
                var cameraMovementLeftSideX = cameraPositionXAxis - margin; ;
                var cameraMovementRightSideX = (cameraPositionXAxis + viewport.Width) - margin;

                // With a 480-pixel viewport the margin is 216, so the vertical band runs from
                // camera + 216 to camera + 264.
                float marginHeight = viewport.Height * .45f;
                var cameraMovementBottomSideY = cameraPositionYAxis + marginHeight;
                var cameraMovementTopSideY = (cameraPositionYAxis + viewport.Height) - marginHeight;

                float cameraMovementX = 0.0f;
                float cameraMovementY = 0.0f;
                // The camera moves just far enough to bring the demo player back to the band edge.
                if (DemoPlayer.Position.X < cameraMovementLeftSideX) {
                    cameraMovementX = (DemoPlayer.Position.X - cameraMovementLeftSideX);
                }
                else if (DemoPlayer.Position.X > cameraMovementRightSideX) {
                    cameraMovementX = (DemoPlayer.Position.X - cameraMovementRightSideX);
                }
                
                // Above the band the camera moves up by the difference, below it moves down.
                if (DemoPlayer.Position.Y < cameraMovementBottomSideY) {
                    cameraMovementY = (DemoPlayer.Position.Y - cameraMovementBottomSideY);
                } else if (DemoPlayer.Position.Y > cameraMovementTopSideY) {
                    cameraMovementY = (DemoPlayer.Position.Y - cameraMovementTopSideY);
                }

                // Stop camera at edge of level.
                float maxCameraPositionX = Tile.Width * Width - viewport.Width;
                // Largest camera position that keeps the view inside the level, in pixels.
                float maxCameraPositionY = Tile.Height * Height - viewport.Height;
                // Clamped between 0 and the level size minus the viewport, so the view never shows
                // beyond the left or top edge.
                cameraPositionXAxis = MathHelper.Clamp(cameraPositionXAxis + cameraMovementX, 0.0f, maxCameraPositionX);
                cameraPositionYAxis = MathHelper.Clamp(cameraPositionYAxis + cameraMovementY, 0.0f, maxCameraPositionY);
            }   
            
            // Demo camera is done; everything below follows the normal player.
            if (isDemo)
                return;
                // With an 800-pixel viewport the margin is 360, so the player stays between camera
                // + 360 and camera + 440, an 80-pixel band.
                float margin1 = viewport.Width * .45f;
                float cameraMovementLeftSideX1 = cameraPositionXAxis + margin1;
                float cameraMovementRightSideX1 = (cameraPositionXAxis + viewport.Width) - margin1;

                // With a 480-pixel viewport the margin is 288: the bottom edge is camera + 288 and
                // the top edge camera + 192.
                float marginHeight1 = viewport.Height *.6f; //for small camera
                float cameraMovementBottomSideY1 = cameraPositionYAxis + marginHeight1;
                float cameraMovementTopSideY1 = (cameraPositionYAxis + viewport.Height) - marginHeight1;

               
                float cameraMovementX1 = 0.0f;
                float cameraMovementY1 = 0.0f;

                // A player at camera + 300 is 60 pixels left of camera + 360, so the camera moves
                // 60 to the left.
                if (Player.Position.X < cameraMovementLeftSideX1) {
                    cameraMovementX1 = (Player.Position.X - cameraMovementLeftSideX1);
                }
                else if (Player.Position.X > cameraMovementRightSideX1) {
                    cameraMovementX1 = (Player.Position.X - cameraMovementRightSideX1);
                }

                // Below the bottom edge the camera moves down by the excess; above the top edge it
                // moves up.
                if (Player.Position.Y > cameraMovementBottomSideY1) {
                    cameraMovementY1 = (Player.Position.Y - cameraMovementBottomSideY1);
                }
                else if (Player.Position.Y < cameraMovementTopSideY1) {
                    cameraMovementY1 = (Player.Position.Y - cameraMovementTopSideY1);
                }
          


            // Stop camera at edge of level.
            float maxCameraPositionX1 = Tile.Width * Width - viewport.Width;
                // Largest vertical camera position, level pixel height minus viewport height.
                float maxCameraPositionY1 = Tile.Height * Height - viewport.Height;
                // Both axes are clamped to the level after the movement is applied.
                cameraPositionXAxis = MathHelper.Clamp(cameraPositionXAxis + cameraMovementX1, 0.0f, maxCameraPositionX1);
                cameraPositionYAxis = MathHelper.Clamp(cameraPositionYAxis + cameraMovementY1, 0.0f, maxCameraPositionY1);
            

        }

        /// <summary>
        /// Draws only the foreground cells that fall inside the camera view.
        /// </summary>
        private void DrawTiles(SpriteBatch spriteBatch) {
            // Calculate the visible range of tiles.
            int left = (int)Math.Floor(cameraPositionXAxis / Tile.Width);
            // left is the first column under the camera: a camera at 2.5 tile widths gives column
            // 2. One extra column is included to cover a partly visible tile.
            int right = left + spriteBatch.GraphicsDevice.Viewport.Width / Tile.Width;
            // Capped at the last column so indexing stays inside tiles; left is never negative
            // because ScrollCamera clamps the camera at 0.
            right = Math.Min(right, Width - 1);

            int top = (int)Math.Floor(cameraPositionYAxis / Tile.Height);
            // Same visible-range rule vertically, with the bottom row inclusive.
            int bottom = top + spriteBatch.GraphicsDevice.Viewport.Height / Tile.Height;
            bottom = Math.Min(bottom, Height - 1);



            // For each tile position
            for (int y = top; y <= bottom; ++y) {
                for (int x = left; x <= right; ++x) {
                    // If there is a visible tile in that position
                    Texture2D texture = tiles[x, y].Texture;
                    // Cells without texture, such as blanks and entity cells, are skipped.
                    if (texture != null) {
                        // Draw it in screen space.
                        Vector2 position = new Vector2(x, y) * Tile.Size;
                        // Drawn at the cell's level-pixel position (x, y) scaled by Tile.Size; the
                        // batch's camera transform moves it on screen.
                        spriteBatch.Draw(texture, position, Color.White);
                    }
                }
            }
        }
        /// <summary>
        /// Same visible-range drawing as DrawTiles, over bgtiles with the foreground's Width and
        /// Height.
        /// </summary>
        private void DrawBgTiles(SpriteBatch spriteBatch) {
            // Calculate the visible range of tiles.
            int left = (int)Math.Floor(cameraPositionXAxis / Tile.Width);
            int right = left + spriteBatch.GraphicsDevice.Viewport.Width / Tile.Width;
            right = Math.Min(right, Width - 1);

            int top = (int)Math.Floor(cameraPositionYAxis / Tile.Height);
            int bottom = top + spriteBatch.GraphicsDevice.Viewport.Height / Tile.Height;
            bottom = Math.Min(bottom, Height - 1);



            // For each tile position
            for (int y = top; y <= bottom; ++y) {
                for (int x = left; x <= right; ++x) {
                    // If there is a visible tile in that position
                    Texture2D texture = bgtiles[x, y].Texture;
                    // Background cells without texture are skipped, so the cleared colour or the
                    // layers show through.
                    if (texture != null) {
                        // Draw it in screen space.
                        Vector2 position = new Vector2(x, y) * Tile.Size;
                        spriteBatch.Draw(texture, position, Color.White);
                    }
                }
            }
        }
    }
}
