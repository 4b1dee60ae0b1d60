/*
 * Plays a sprite-strip animation from an AnimeSheet. Update advances the sheet's FrameIndex once
 * FrameTime milliseconds have passed, then stores which cell of the strip to draw and where to
 * draw it. Draw blits that cell centred on the position. The frame index and the Active flag live
 * on the sheet, so stop and PauseAnimation act through the sheet, and Draw shows nothing while the
 * sheet is inactive. Update must run before Draw, because Draw uses the rectangles Update stores.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX.Animation
{
    class Animator
    {
        AnimeSheet anime;
        float elapsedTime;
        Vector2 Position;
        float Scale;
        Rectangle sourceRect;
        Rectangle drawRect;
        Color Color;
        Rectangle[] Rectangles;

        public Animator(AnimeSheet sheet, Vector2 position)
        {
            anime = sheet;
            elapsedTime = 0f;
            this.Position = position;
            Scale = 1f;
            Color = Color.White;
            Rectangles = new Rectangle[anime.Frames];
            for (int i = 0; i < anime.Frames; i++)
            {
                // Frames sit side by side in one row: with FrameWidth 32, frame 2 is the cell
                // starting at x 64, 32 wide and the full texture height.
                Rectangles[i] = new Rectangle(i * anime.FrameWidth, 0, anime.FrameWidth, anime.Texture.Height);
            }
        }

        public void Update(GameTime gameTime)
        {
            if (!anime.Active)
                return;

            elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            // At most one frame advances per call, and any time beyond FrameTime is dropped when
            // elapsedTime resets, so slow updates slow the animation rather than skip frames.
            if (elapsedTime > anime.FrameTime)
            {
                anime.FrameIndex++;
                if (anime.FrameIndex == anime.Frames)
                {
                    anime.FrameIndex = 0;
                    // A non-looping sheet goes back to frame 0 and turns inactive after its last
                    // frame, which also stops Draw.
                    if (!anime.IsLooping)
                        anime.Active = false;
                }
                elapsedTime = 0f;
            }

            sourceRect = Rectangles[anime.FrameIndex];
            // Centres the scaled frame on Position: width 32, height 48, Scale 1 and Position
            // (100, 50) give a rectangle at (84, 26) sized 32 by 48.
            drawRect = new Rectangle((int)Position.X - ((int)(anime.FrameWidth * Scale) / 2),
                (int)Position.Y - ((int)(anime.FrameHeight * Scale) / 2), (int)(anime.FrameWidth * Scale), (int)(anime.FrameHeight * Scale));
        }

        /// <summary>
        /// Unlike PauseAnimation, this also rewinds to frame 0.
        /// </summary>
        public void stop()
        {
            anime.Active = false;
            anime.FrameIndex = 0;
        }

        public void PauseAnimation()
        {
            anime.Active = false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (anime.Active)
            {
                spriteBatch.Draw(anime.Texture, drawRect, sourceRect, Color);
            }
        }


    }
}
