using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    class MenuEntry
    {
        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        SpriteFont spriteFont;
        public SpriteFont Font
        {
            get { return spriteFont; }
            set { spriteFont = value; }
        }
        private Color textColor;
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }
        private Vector2 position;
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        private Texture2D texture;
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        public Vector2 Middle
        {
            get
            {
                // Texture2D bounds start at (0, 0), so this is the image's own centre, not offset
                // by Position: a 200x60 image gives (100, 30).
                return new Vector2(
                   Texture.Bounds.X + ((Texture.Bounds.Width) / 2f),
                   Texture.Bounds.Y + ((Texture.Bounds.Height) / 2f));
            }
        }

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no handlers attached, selecting the entry raises nothing.
            if (Selected != null) Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        /// <summary>
        /// Constructs a new MenuEntry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // Draw text, centered on the middle of each line.

            ScreenManager scrMgr = screen.ScreenManager;
            SpriteBatch spriteBatch = scrMgr.SpriteBatch;
            // The screen manager's font replaces any value set through Font on every draw.
            spriteFont = scrMgr.Font;

            if (spriteFont != null)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Vector2 origin = spriteFont.MeasureString(text);

                    // Offsets the text so it sits centred on the button image, floored to whole
                    // pixels. For a 200x60 image and 120x20 text, the offset is (40, 20). Text
                    // wider or taller than the image gives a negative offset, so it starts left of
                    // or above Position. Texture must be set before drawing.
                    Vector2 textposition = position +
                        new Vector2((float)Math.Floor((texture.Width - origin.X) / 2f), (float)Math.Floor((texture.Height - origin.Y) / 2f));

                    spriteBatch.DrawString(spriteFont, text, textposition, textColor);
                }
            }
        }
    }
}
