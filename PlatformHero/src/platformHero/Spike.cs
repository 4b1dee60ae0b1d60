using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace platformHero
{
    /// <summary>
    /// Floor spike hazard: a single still frame whose bounding box covers the whole frame.
    /// </summary>
    class Spike
    {


        #region Field Reg
        // The level the spike is in
        private Level level;
        public Level Level
        {
            get { return level; }
        }

        // Position of the spide in the world
        private Vector2 position;
        public Vector2 Position
        {
            get { return position; }
        }

        private Rectangle localBounds;
        /// <summary>
        /// Gets the bounding rectangle of the spike relative to the spike.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                // Box corner is the position less the sprite origin, so Position is the sprite's
                // anchor point and not its top-left.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left,top,localBounds.Width,localBounds.Height);
            }
        }

        Animation spike;
        AnimationPlayer sprite;
        #endregion
        #region Initialistaion
        /// <summary>
        /// Constructor for the spike sprite
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        /// <param name="spriteSet"></param>
        public Spike(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            // Load the texture
            LoadContent(spriteSet);
        }


        public void LoadContent(string spriteSet)
        {

            // The spriteSet argument is overwritten, so every spike loads the same texture
            // whatever is passed.
            spriteSet = "scene/";

            // Load the textures
            spike = new Animation(Level.Content.Load<Texture2D>(spriteSet + "71"), 0.1f, true, 1);
            // Played here so the sprite origin used by BoundingRectangle is set before the first
            // Draw.
            sprite.PlayAnimation(spike);


            // Hit box
            int width = (int)(spike.FrameWidth * 1.0);
            int left = (spike.FrameWidth - width) / 2;
            int height = spike.FrameHeight;
            int top = spike.FrameHeight - height;

            localBounds = new Rectangle(left, top, width, height);
        }

        public void Update(GameTime gameTime)
        {


        }

        /// DRaws the spike
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

            // Animation is replayed on each draw; the player is expected to keep playing the
            // current animation without restarting it.
            sprite.PlayAnimation(spike);
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
        #endregion
    }
}
