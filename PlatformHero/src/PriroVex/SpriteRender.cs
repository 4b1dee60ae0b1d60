using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX
{
    public class SpriteRender
    {
        private const float ClockwiseNinetyDegreeRotation = MathHelper.PiOver2;

        private SpriteBatch spriteBatch;

        public SpriteRender(SpriteBatch spriteBatch)
        {
            this.spriteBatch = spriteBatch;
        }

        public void Draw(SpriteFrame sprite, Vector2 position, Color? color = default(Color?), float rotation = 0,
            float scale = 1, SpriteEffects spriteEffects = SpriteEffects.None, float layer = 1)
        {

            // This is the anchor point located from the SpriteSheetFile.
            var origin = sprite.Origin;

            // Rotated frames are stored a quarter turn from upright in the texture, so a quarter
            // turn is taken off to draw them upright.
            if (sprite.IsRotated)
            {
                // I'm not sure why I need to rotate in the opposite direction.
                rotation -= ClockwiseNinetyDegreeRotation;

                // Swaps X and Y if flipping along an axis when the image is rotated.
                switch (spriteEffects)
                {
                    // Once the frame is turned, the texture's X axis lies along the screen's Y
                    // axis, so the requested flip must act on the other axis.
                    case SpriteEffects.FlipHorizontally:
                        spriteEffects = SpriteEffects.FlipVertically;
                        break;
                    case SpriteEffects.FlipVertically:
                        spriteEffects = SpriteEffects.FlipHorizontally;
                        break;
                }
            }

            // This adjusts the origin for horizontal and vertical flipping.
            switch (spriteEffects)
            {
                // Mirrors the origin inside the source rect so the pivot stays on the same sprite
                // pixel. Width 64 with origin.X 16 becomes 48.
                case SpriteEffects.FlipHorizontally:
                    origin.X = sprite.SourceRectangle.Width - origin.X;
                    break;
                case SpriteEffects.FlipVertically:
                    origin.Y = sprite.SourceRectangle.Height - origin.Y;
                    break;
            }

            spriteBatch.Draw(
                sprite.Texture,
                position,
                sprite.SourceRectangle,
                color ?? Color.White,
                rotation,
                origin,
                new Vector2(scale, scale),
                spriteEffects,
                layer);
        }
    }
}
