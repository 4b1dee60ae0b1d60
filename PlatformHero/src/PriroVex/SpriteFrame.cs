using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PRIROVEX
{
    public class SpriteFrame
    {
        public Texture2D Texture { get; private set; }

        /// <summary>
        /// Arameter values for sprites read from spritesheet file atlas.
        /// </summary>
        public Rectangle SourceRectangle { get; private set;  }

        /// <summary>
        /// Vector two for width and height
        /// </summary>
        public Vector2 Size { get; private set;  }

        public bool IsRotated { get; private set;  }

        /// <summary>
        /// Where the sprite will rotate from as well as where coordinates are referred to as from the Sprite.
        /// This is calculated from the PivotPoint which is read from the SpriteSheetFile.
        /// </summary>
        public Vector2 Origin { get; private set;  }

        /// <summary>
        /// pivotPoint is a fraction of the source rectangle. A 64x32 rect with pivot (0.5, 0.25)
        /// gets origin (32, 8); rotated, it gets (64 * 0.75, 32 * 0.5) = (48, 16), because the
        /// pivot axes are swapped for the turned image.
        /// </summary>
        public SpriteFrame(Texture2D texture, Rectangle sourceRect, Vector2 size, Vector2 pivotPoint, bool isRotated)
        {
            Texture = texture;
            SourceRectangle = sourceRect;
            Size = size;
            // This keeps track of where the origin is for a sprite.
            Origin = isRotated
                ? new Vector2(sourceRect.Width * (1f - pivotPoint.Y), sourceRect.Height * pivotPoint.X)
                : new Vector2(sourceRect.Width * pivotPoint.X, sourceRect.Height * pivotPoint.Y);

            IsRotated = isRotated;
        }
    }
}
