using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace platformHero.Controls
{
    /// <summary>
    /// A node of the screen's control tree. Its position is relative to its parent; children are
    /// updated, given input and drawn in the order they were added.
    /// </summary>
    public class Control
    {
        protected readonly List<Control> children = new List<Control>();

        public Vector2 Position { get; set; }

        public void AddChild(Control child)
        {
            children.Add(child);
        }

        public virtual void Update(GameTime gameTime)
        {
            foreach (Control child in children)
                child.Update(gameTime);
        }

        public virtual void HandleInput(InputHelper input)
        {
            foreach (Control child in children)
                child.HandleInput(input);
        }

        public virtual void Draw(SpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            foreach (Control child in children)
                child.Draw(spriteBatch, offset + Position, gameTime);
        }

        /// <summary>Draws a whole tree in one sprite batch, moved by offset.</summary>
        public static void BatchDraw(Control control, GraphicsDevice graphicsDevice, SpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            spriteBatch.Begin();
            control.Draw(spriteBatch, offset, gameTime);
            spriteBatch.End();
        }
    }
}
