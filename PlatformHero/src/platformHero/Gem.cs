using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    /// <summary>
    /// A valuable collectible item.
    /// </summary>
    class Gem
    {

        Animation spin;
        public AnimationPlayer sprite;

        Vector2 origin;

        Level level;


        Vector2 position;

        public Circle BoundingCircle;

        #region Properties
        /// <summary>
        /// Gets the level this gem.
        /// </summary>
        public Level Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets the position of this gem in the world.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return position;
            }
        }


        #endregion

        #region Initialization

        /// <summary>
        /// Constructs a new gem.
        /// </summary>
        public Gem(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;

            LoadContent(spriteSet);

            // The circle is centred half a frame above Position and is a little larger than half a
            // frame. For example, a 34 px frame gives a 20 px radius. It is fixed at construction
            // because the gem never moves.
            BoundingCircle = new Circle(new Vector2(Position.X, Position.Y - (float)spin.FrameHeight / 2), spin.FrameHeight / 1.7f);
        }

        /// <summary>
        /// Loads the gem animation.
        /// </summary>
        public void LoadContent(string spriteSet)
        {
            // Content is always loaded from this folder, whatever the caller passes in.
            spriteSet = "scene/";
            spin = new Animation(Level.Content.Load<Texture2D>(spriteSet + "53"), 0.1f, true, 5);
            origin = new Vector2(spin.FrameWidth / 2.0f, spin.FrameHeight / 2.0f);

            sprite.PlayAnimation(spin);
        }
        #endregion

        #region Update and Draw

        /// <summary>
        /// Called when this gem has been collected by a player and removed from the level.
        /// </summary>
        /// <param name="collectedBy">
        /// The player who collected this gem. Although currently not used, this parameter would be
        /// useful for creating special powerup gems. For example, a gem could make the player invincible.
        /// </param>
        public void OnCollected(Player collectedBy)
        {
            // In demo levels collection makes no sound.
            if (level.isDemo)
                return;

            AudioManager.CoinSound();
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
        #endregion
    }
}
