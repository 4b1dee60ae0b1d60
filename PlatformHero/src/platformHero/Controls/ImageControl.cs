/*
 * Draws one texture, untinted, at its position relative to the parent, and then draws its children
 * on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero.Controls
{
    public class ImageControl : Control
    {
        readonly Texture2D texture;

        public ImageControl(Texture2D texture, Vector2 position)
        {
            this.texture = texture;
            Position = position;
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            spriteBatch.Draw(texture, offset + Position, Color.White);
            // Children get the same offset, because Control.Draw adds this control's Position for
            // them.
            base.Draw(spriteBatch, offset, gameTime);
        }
    }
}
