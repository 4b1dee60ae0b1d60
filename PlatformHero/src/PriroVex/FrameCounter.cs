using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace PRIROVEX
{
    /// <summary>
    /// Game component that draws the current framerate to the screen.
    /// </summary>
    public class FrameCounter : Microsoft.Xna.Framework.DrawableGameComponent
    {
        SpriteBatch spriteBatch = null;

        /// <summary>
        /// Time since the last rollover. Only whole seconds are taken off, so the remainder carries
        /// into the next second.
        /// </summary>
        TimeSpan elapsedTime = TimeSpan.Zero;

        /// <summary>
        /// Shown value from the previous full second; frameCounter is the one still counting.
        /// </summary>
        int frameRate = 0;
        int frameCounter = 0;
        int drawCounter = 0;
        int drawPerSec = 0;
        int updateCounter = 0;
        int updatePerSec = 0;

        float scale = .3f;

        Color color = Color.White;

        Vector2 position = new Vector2(10, 10);

        SpriteFont spriteFont;

        public FrameRateDrawMode DrawMode { get; set; }

        /// <summary>
        /// Scale of the text (default is .3f)
        /// </summary>
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>
        /// Color of the text
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Position of the text (default is 10,10)
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Font to use in drawing.
        /// </summary>
        public SpriteFont SpriteFont
        {
            set { spriteFont = value; }
        }

        /// <summary>
        /// Owns its own SpriteBatch, so its Begin/End never nests inside the game's batch.
        /// </summary>
        public FrameCounter(Microsoft.Xna.Framework.Game game, SpriteFont Font, GraphicsDevice graphics)
            : base(game)
        {
            // store the font
            this.spriteFont = Font;

            // initialize the spritebatch
            spriteBatch = new SpriteBatch(graphics);
        }

        /// <summary>
        /// Counts are copied and reset together once elapsed time passes one second. Because of the
        /// strict comparison, exactly one second does not roll over yet. Each call takes off one
        /// second only, so after a 3.5 s stall the next few updates roll over again with tiny
        /// counts.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // add elapsed time
            elapsedTime += gameTime.ElapsedGameTime;

            // check to see if a second has passed
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                // subtract a second from elapsed time
                elapsedTime -= TimeSpan.FromSeconds(1);

                // set the framerate
                frameRate = frameCounter;

                // reset the counter to 0
                frameCounter = 0;

                // set updates per second
                updatePerSec = updateCounter;

                // reset the counter to 0
                updateCounter = 0;

                // set draws per second
                drawPerSec = drawCounter;

                // reset the counter to 0
                drawCounter = 0;
            }

            // increment the update counter
            updateCounter++;

        }

        /// <summary>
        /// Frames are counted only while visible. After hiding, frameRate falls to 0 at the next
        /// rollover, and it reads low for the first second after showing again. Modes other than
        /// Normal still count but draw nothing.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // if not visible then we dont want to count anything.
            if (Visible == false)
            {
                return;
            }

            // increment the run-level frame counter
            frameCounter++;

            // increment the draw-level frame counter
            drawCounter++;

            // Create the frame statistic text
            string frameRateStr = string.Format("FPS: {0}", frameRate);

            // check the draw mode and render accordingly
            if(DrawMode == FrameRateDrawMode.Normal)
            {
            // start a new batch
            spriteBatch.Begin();

            // draw the text
            spriteBatch.DrawString(spriteFont, frameRateStr, position, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

            // end the batch
            spriteBatch.End();
            }
        }

    }
}
