/*
 * Holds the game's sprite animation, sound and level loading parts. Animation describes a
 * horizontal strip of equal frames in one texture, and AnimationPlayer, a struct, keeps the frame
 * index and timer for one playing strip and advances it as it draws. AudioManager is a single
 * static-backed game component: Initialize creates it and fills a bank of named, reusable sound
 * instances, LoadContent loads four one-shot effects, and Update mutes or unmutes music and
 * removes finished one-shot instances from a queue. ScreenLoader exits every current screen, waits
 * until it is the only screen left, then adds the requested screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace platformHero
{
    /// <summary>
    /// Holds no playback state, so one Animation can be shared by any number of AnimationPlayer
    /// values.
    /// </summary>
    class Animation
    {
        /// <summary>
        /// Stores a Animation.
        /// </summary> 
        Texture2D texture;

        /// <summary>
        /// Seconds each frame stays on screen before the player moves to the next.
        /// </summary>
        float frameTime;

        bool isLooping;

        int frameCount;

        int frameWidth;

        public Texture2D Texture
        {
            get { return texture; }
        }

        public float FrameTime
        {
            get { return frameTime; }
        }

        public bool IsLooping
        {
            get { return isLooping; }
        }

        public int FrameCount
        {
            get { return frameCount; }
            // Setting FrameCount does not recompute FrameWidth, so a caller that changes one must
            // keep the other consistent; the player takes its source rectangles from both.
            set { frameCount = value; }
        }

        public int FrameWidth
        {
            get { return frameWidth; }
            set { frameWidth = value; }
        }

        public int FrameHeight
        {
            // Frames span the full texture height, so the strip is a single row.
            get { return Texture.Height; }
        }

        public Animation(Texture2D texture, float frameTime, bool isLooping, int numFrames)
        {
            this.texture = texture;
            this.frameTime = frameTime;
            this.isLooping = isLooping;
            this.frameCount = numFrames;
            // Integer division: a 256 pixel wide texture with 4 frames gives 64 pixel frames, and
            // any remainder columns at the right are never shown. A frame count of 0 throws
            // DivideByZeroException here.
            frameWidth = Texture.Width / frameCount;
        }
    }
    /// <summary>
    /// Because this is a struct, PlayAnimation and Draw change the copy they are called on; it must
    /// be kept in a field or local variable and called there, or the frame index and timer advance
    /// on a copy and are lost.
    /// </summary>
    struct AnimationPlayer
    {
        /// <summary>
        /// Represents the animation player.
        /// </summary> 
        Animation animation;

        // The index of the current frame in the animation.
        int frameIndex;

        // The amount of time in seconds that the current frame has been shown for.
        float time;

        Vector2 origin;

        public Animation Animation
        {
            get { return animation; }
        }

        public int FrameIndex
        {
            get { return frameIndex; }
        }

        public Vector2 Origin
        {
            get { return origin; }
        }

        /// <summary>
        /// The test compares references, so passing the same Animation object while it plays keeps
        /// the current frame and timer, while a different object, even with the same texture,
        /// restarts at frame 0.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            // If this animation is already running, do not restart it.
            if (Animation == animation)
            {
                return;
            }

            // Start the new animation.
            this.animation = animation;
            this.frameIndex = 0;
            this.time = 0.0f;

            // The origin is the bottom centre of a frame. With 64 by 48 frames it is (32, 48), so
            // the draw position marks where the sprite's feet stand.
            origin = new Vector2(Animation.FrameWidth / 2.0f, Animation.FrameHeight);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch,
            Vector2 position, SpriteEffects spriteEffects, Color color)
        {
            // Draw needs PlayAnimation to have been called first, since a default player has no
            // animation.
            if (Animation == null)
            {
                throw new System.NotSupportedException("No animation is currently playing.");
            }

            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Only one frame is advanced per call, however much time has passed, and the surplus
            // is kept. With a FrameTime of 0.1 and 0.25 seconds elapsed, time becomes 0.15 and the
            // frame moves by one; the next call goes past 0.1 again and moves one more.
            if (time > Animation.FrameTime)
            {
                time -= Animation.FrameTime;

                if (Animation.IsLooping)
                {
                    // Looping wraps to the start: with 4 frames, index 3 becomes (3 + 1) % 4 = 0.
                    frameIndex = (frameIndex + 1) % Animation.FrameCount;
                }
                else
                {
                    // A non-looping strip stops on its last frame: with 4 frames, index 3 stays at
                    // Min(4, 3) = 3.
                    frameIndex = System.Math.Min(frameIndex + 1, Animation.FrameCount - 1);
                }
            }

            // The source rectangle steps along the strip by whole frame widths, so frame 2 of 64
            // pixel frames starts at x 128.
            Rectangle source = new Rectangle(FrameIndex * Animation.FrameWidth, 0, Animation.FrameWidth, Animation.FrameHeight);
            spriteBatch.Draw(Animation.Texture, position, source, color, 0f, Origin, 1.0f, spriteEffects, 0f);
        }


        public void Draw(GameTime gameTime, SpriteBatch spriteBatch,
        Vector2 position, SpriteEffects spriteEffects)
        {
            Draw(gameTime, spriteBatch, position, spriteEffects, Color.White);
        }
    }
    /// <summary>
    /// Every public static member goes through the one instance kept in audioManager, so Initialize
    /// must run before any of them; before that, most of them dereference null and throw
    /// NullReferenceException.
    /// </summary>
    public class AudioManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Contains all of the sounds.
        /// </summary> 
        static AudioManager audioManager = null;

        public static bool bgMusic = true;
        public static bool sfx = true;

        Dictionary<string, SoundEffectInstance> soundBank;
        string[,] soundNames;

        /// <summary>
        /// One-shot instances created by AddSound are kept here while they play and removed by
        /// Update once stopped.
        /// </summary>
        static Queue<SoundEffectInstance> Sounds;
        static SoundEffect collectedSound;
        static SoundEffect thowmpSound;
        static SoundEffect thwompMedSound;
        static SoundEffect thwompLargeSound;
        public static bool restartSong = false;
        public static bool audioChanged = false;
        bool isInitialized = false;

        public static AudioManager Instance
        {
            get { return audioManager; }
        }

        public static bool IsInitialized
        {
            // Reads the field through the single instance, so it throws instead of returning false
            // when Initialize has not run.
            get { return audioManager.isInitialized; }
        }

        AudioManager(Microsoft.Xna.Framework.Game game) : base(game)
        {
            Sounds = new Queue<SoundEffectInstance>(5);
        }

        public static void Initialize(Microsoft.Xna.Framework.Game game)
        {
            // The instance is created and its sound bank filled before it is added to the game's
            // components; the four one-shot effects are loaded separately in LoadContent.
            audioManager = new AudioManager(game);
            AudioManager.LoadSounds();
            game.Components.Add(audioManager);
        }

        protected override void LoadContent()
        {
            // These four effects back CoinSound and the three Thwomp methods, which cannot play
            // them until this has run.
            AudioManager.collectedSound = audioManager.Game.Content.Load<SoundEffect>("snd/coin");
            AudioManager.thowmpSound = audioManager.Game.Content.Load<SoundEffect>("snd/dropSfx2x0");
            AudioManager.thwompMedSound = audioManager.Game.Content.Load<SoundEffect>("snd/dropSfx2x2");
            AudioManager.thwompLargeSound = audioManager.Game.Content.Load<SoundEffect>("snd/dropSfx2x3");
            base.LoadContent();
        }

        // LoadSounds method
        public static void LoadSounds()
        {
            string folderpath = "snd/";
            
            // Each row pairs a content file name under snd/ with the key that PlaySound and
            // StopSound use. Keys must stay unique, since Dictionary.Add throws on a repeated key.
            audioManager.soundNames = new string[12, 2] 
            { { "jumpSfx2", "PlayerJump" }, { "hurtsfx", "PlayerKilled" },
              { "turretSfx", "turretSfx" }, { "bounceSfx2", "bounce" },
              { "teleport", "appear" }, { "teleportSfx2", "goaway" },
              { "button", "button" }, { "laserSfx", "laser"},
              {"laserSfx2", "laser2" }, {"spearSfx0", "spear0"},
              {"spearSfx1", "spear1" }, {"spearSfx2", "spear2"},
            };

            audioManager.soundBank = new Dictionary<string, SoundEffectInstance>();
            for (int i = 0; i < audioManager.soundNames.GetLength(0); i++)
            {
                string soundEffectname = audioManager.soundNames[i, 0];
                SoundEffect soundEffect = audioManager.Game.Content.Load<SoundEffect>(folderpath + soundEffectname);
                // Each key holds one instance created once and reused, so a bank sound has a
                // single voice, unlike the one-shot effects, which get a fresh instance on every
                // call.
                audioManager.soundBank.Add(audioManager.soundNames[i, 1], soundEffect.CreateInstance());
            }

            audioManager.isInitialized = true;
        }

        public override void Update(GameTime gameTime)
        {
            // audioChanged is a flag set elsewhere to ask for the mute state to be applied. Music
            // mute then follows bgMusic and the flag is cleared, so MediaPlayer is touched only
            // once per change.
            if (!bgMusic && audioChanged)
            {
                MediaPlayer.IsMuted = true;
                audioChanged = false;
            }
            else if (bgMusic && audioChanged)
            {
                MediaPlayer.IsMuted = false;
                audioChanged = false;
            }

            // Removes stopped instances from the front of the queue and stops at the first one not
            // stopped, so a finished sound queued behind one still playing stays until those ahead
            // of it finish.
            for (int i = 0; i < Sounds.Count; i++)
            {
                if (Sounds.Peek().State == SoundState.Stopped)
                {
                    Sounds.Dequeue();
                }
                else
                    break;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// A new instance per call lets the same effect overlap itself; the queue keeps a reference
        /// to each one until Update finds it stopped.
        /// </summary>
        private static void AddSound(SoundEffect sound)
        {
            SoundEffectInstance instance = sound.CreateInstance();
            instance.Play();
            Sounds.Enqueue(instance);
        }

        public static void CoinSound()
        {
            // When sfx is off, nothing is created or queued.
            if (!sfx) return;
            AudioManager.AddSound(AudioManager.collectedSound);
        }

        public static void ThwompSound()
        {
            if (!sfx) return;
            AudioManager.AddSound(AudioManager.thowmpSound);
        }

        public static void ThwompMedSound()
        {
            if (!sfx) return;
            AudioManager.AddSound(AudioManager.thwompMedSound);
        }

        public static void ThwompLargeSound()
        {
            if (!sfx) return;
            AudioManager.AddSound(AudioManager.thwompLargeSound);
        }

        /// <summary>
        /// Get a particular sound instance from the current sound bank.
        /// Is null if the sound instance does not exist!!!!!
        /// </summary>
        /// <param name="soundName">name of sound instance</param>
        /// <returns>sound instance or null</returns>
        public SoundEffectInstance this[string soundName]
        {
            // Reads the bank of the single static instance, whichever instance the indexer is used
            // on, and returns null for an unknown name instead of throwing.
            get
            {
                if (audioManager.soundBank.ContainsKey(soundName))
                {
                    return audioManager.soundBank[soundName];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Checks to see if a specified sound instance is in the sound bank.
        /// If so it plays it. 
        /// </summary>
        /// <param name="soundName">name of sound instance</param>
        public static void PlaySound(string soundName)
        {
            // An unknown name or sfx turned off both return silently.
            if(!audioManager.soundBank.ContainsKey(soundName) || !AudioManager.sfx) { return; }

            audioManager.soundBank[soundName].Play();
        }

        public static void StopSound(string soundName)
        {
            // Unlike PlaySound, this ignores the sfx flag, so a bank sound can still be stopped
            // after effects are turned off.
            if (!audioManager.soundBank.ContainsKey(soundName)) return;

            audioManager.soundBank[soundName].Stop();
        }

        /// <summary>
        /// Covers only the named bank; one-shot instances in the queue are not stopped.
        /// </summary>
        public static void StopSounds()
        {
            foreach (var s in audioManager.soundBank.Values)
            {
                if (s.State != SoundState.Stopped)
                    s.Stop();
            }
        }

        /// <summary>
        /// Also checks only the bank, so a one-shot coin or thwomp sound still playing gives false.
        /// </summary>
        public static bool AreSoundsPlaying()
        {
            foreach (var s in audioManager.soundBank.Values)
            {
                if (s.State == SoundState.Playing)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pause or Resume all the sounds that are either playing or paused.
        /// They sounds are paused/resumed based on the "resumeSounds" bool that 
        /// is passed in. If "true" then the sounds will resume playing, else
        /// they willl paused.
        /// </summary>
        /// <param name="resumeSounds"></param>
        public static void PauseResumeSounds(bool resumeSounds)
        {
            // Only sounds in the opposite state are touched: resuming affects paused sounds and
            // pausing affects playing ones, while stopped sounds stay stopped either way.
            SoundState state;

            if (resumeSounds)
                state = SoundState.Paused;
            else
                state = SoundState.Playing;

            foreach (var s in audioManager.soundBank.Values)
            {
                if (s.State == state)
                {
                    if (resumeSounds)
                        s.Resume();
                    else
                        s.Pause();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                    // When called from a finalizer the bank is left alone, but the finally block
                    // still runs base.Dispose.
                    if (!disposing)
                        return;

                    foreach (var kvp in soundBank)
                    {
                        kvp.Value.Dispose();
                    }
                    soundBank.Clear();
                    soundBank = null;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Loads only during transitions: it waits for every other screen to finish exiting before
    /// adding the new ones.
    /// </summary>
    class ScreenLoader : GameScreen
    {
        /// <summary>
        /// Loads a level.
        /// </summary>
        bool loadingIsSlow;
        bool otherScreensAreGone;
        ContentManager content;
        GameScreen[] screensToLoad;
        Texture2D blank;

        private ScreenLoader(ScreenManager screenManager, bool loadingIsSlow,
                              GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
            IsSerializable = false;
            // The background texture is loaded only for a slow load, because Draw uses it only
            // then.
            if (loadingIsSlow)
            {
                content = screenManager.Game.Content;
                if (content == null)
                {
                    content = new ContentManager(ScreenManager.Game.Services, "Content");
                }
                blank = content.Load<Texture2D>("ui/bg0");
            }
        }

        // if it loads them all at once, you will probably see skipping/lag
        // so you can make it, so it defaults, to removing the screens at once,
        // and setting loadingIsSlow to true to avoid the lag. 
        public static void Load(ScreenManager screenManager, bool loadingIsSlow,
                                 PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {
            // Every current screen is asked to exit, and the loader is added alongside them; the
            // screens to load are added later, by Update.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            ScreenLoader loadingScreen = new ScreenLoader(screenManager, loadingIsSlow, screensToLoad);
            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);

                // Null entries in the list are skipped, and the new screens take this loader's
                // controlling player.
                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                }

                // Once the load has finished, we use ResetElapsedTime to tell
                // the game timing mechanism that we have just finished a very long frame,
                // and that it should not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // The flag is set here rather than in Update, so the loader has been drawn at least
            // once as the only screen before the next Update adds the new screens.
            if (ScreenState == ScreenState.Active &&
                ScreenManager.GetScreens().Length == 1)
            {
                otherScreensAreGone = true;
            }

            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

                spriteBatch.Begin();

                // The background is tinted by TransitionAlpha on all three colour channels, so it
                // fades in and out with the loader's transition.
                spriteBatch.Draw(blank, fullscreen,
                        new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
               
                spriteBatch.End();

            }
        }
    }
}
