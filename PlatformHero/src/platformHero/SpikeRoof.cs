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
    /// Ceiling spike hazard, laid out like the floor spike but with a shorter hit box.
    /// </summary>
    class SpikeRoof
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
        /// Gets the bounding rectangle of the spikeRoof relative to the spikeRoof.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;

                // Cuts 18 pixels off the bottom of the box, so it is 18 pixels shorter than the
                // frame, with the top edge kept.
                return new Rectangle(left,top,localBounds.Width,localBounds.Height-18);
            }
        }

        Animation spike;
        AnimationPlayer sprite;
        #endregion
        #region Initialistaion
        /// <summary>
        /// Constructor for the spikeRoof sprite
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        /// <param name="spriteSet"></param>
        public SpikeRoof(Level level, Vector2 position, string spriteSet)
        {
            this.level = level;
            this.position = position;
            // Load the texture
            LoadContent(spriteSet);
        }


        public void LoadContent(string spriteSet)
        {

            // The spriteSet argument is overwritten, so every ceiling spike loads the same
            // texture.
            spriteSet = "scene/";

            // Load the textures
            spike = new Animation(Level.Content.Load<Texture2D>(spriteSet + "72"), 0.1f, true, 1);
            // Played before the bounds are used so that the sprite origin is set.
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

        /// DRaws the spikeRoof
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

            // Replaying on each draw keeps the same still frame showing.
            sprite.PlayAnimation(spike);
            sprite.Draw(gameTime, spriteBatch, Position, SpriteEffects.None);
        }
        #endregion
    }
}
