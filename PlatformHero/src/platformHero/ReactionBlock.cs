/*
 * Places a static block at a fixed position with a single-frame animation and a collision box
 * derived from that frame. It loads its content when constructed and has no update step, so it
 * only supplies Position and BoundingRectangle to callers.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using PRIROVEX;

namespace platformHero
{
    class ReactionBlock
    {
        #region Private Variables

        public Animation empty;

        public AnimationPlayer sprite;

        Level level;

        Vector2 position;

        Rectangle localBounds;

        #endregion
        #region Properties
        public Level Level
        { get { return level; } }
        public Vector2 Position
        { get { return position; } }
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }
        #endregion


        public ReactionBlock(Level level, Vector2 position)
        {
            this.level = level;
            this.position = position;

            LoadContent();
        }


        public void LoadContent()
        {

            empty = new Animation(Level.Content.Load<Texture2D>("scene/26"), 0.1f, false, 1);

            // The box is half the frame's width wide and, since both size terms use FrameWidth,
            // half the width tall. It is centred horizontally and rests on the frame's bottom, so
            // a 64 by 64 frame gives a 32 by 32 box at (16, 32).
            int width = (int)(empty.FrameWidth * 0.5);
            int left = (empty.FrameWidth - width) / 2;
            int height = (int)(empty.FrameWidth * 0.5);
            int top = empty.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
            sprite.PlayAnimation(empty);
        }

    }

}
