/*
 * Draws a fixed string at its position relative to the parent, with the font and color set once in
 * the constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero.Controls
{
    public class TextControl : Control
    {
        readonly string text;
        readonly SpriteFont font;
        readonly Color color;

        public TextControl(string text, SpriteFont font, Color color, Vector2 position)
        {
            this.text = text;
            this.font = font;
            this.color = color;
            Position = position;
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            spriteBatch.DrawString(font, text, offset + Position, color);
            // Children are drawn after the text, so they appear over it.
            base.Draw(spriteBatch, offset, gameTime);
        }
    }
}
