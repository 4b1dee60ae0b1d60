/*
 * Holds one horizontal sprite strip and its playback state. That state is the texture, the
 * per-frame time (compared against milliseconds by Animator), the looping flag, the frame count
 * and width, and the FrameIndex and Active fields that Animator reads and changes each update.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PRIROVEX.Animation
{
    class AnimeSheet
    {
        public float Scale;
        private Texture2D texture;
        private float frameTime;
        private bool isLooping;
        private int frames;
        private int frameWidth;

        public Rectangle[] Rectangles;
        public int FrameIndex;
        private bool active;
        /// <summary>
        /// Active, not the private active field, is the flag Animator reads and sets.
        /// </summary>
        internal bool Active;

        #region Prop
        public Texture2D Texture => texture;

        public float FrameTime => frameTime;

        public bool IsLooping => isLooping;

        public int Frames { get => frames; set => frames = value; }
        public int FrameWidth { get => frameWidth; set => frameWidth = value; }
        /// <summary>
        /// Each frame spans the full texture height, so a strip is a single row.
        /// </summary>
        public int FrameHeight => Texture.Height;
        #endregion

        public AnimeSheet(Texture2D texture, float frameTime, bool isLooping, int numFrames)
        {
            Scale = 1f;
            this.texture = texture;
            this.frameTime = frameTime;
            this.isLooping = isLooping;
            this.Frames = numFrames;
            // Integer division splits the width evenly and drops leftover pixels: width 100 with 3
            // frames gives 33-pixel frames. numFrames must be positive, since zero makes the
            // division throw.
            FrameWidth = (Texture.Width / Frames);
            Rectangles = new Rectangle[Frames];

            for (int i = 0; i < Frames; i++)
            {
                Rectangles[i] = new Rectangle(i * FrameWidth, 0, FrameWidth, Texture.Height);
            }
        }
    }
}
