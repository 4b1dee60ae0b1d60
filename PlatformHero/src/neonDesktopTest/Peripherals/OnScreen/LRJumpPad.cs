/*
 * Runs an on-screen left, right and jump pad on a fixed 800 by 480 layout, with the keyboard as a
 * fallback. The constructor sets that layout size and calls Load, which loads the button images
 * and places their draw and hit rectangles. Update is meant to run once a frame before Draw: it
 * sets the Left, Right and A flags from keys and touches and rebuilds PadState from touches alone.
 * Draw then picks each button's image and source rectangle from those flags. All state is static,
 * so every instance shares one pad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using platformHero;
using PriroVex.Exts;
using PRIROVEX.Peripherals;

namespace neonDesktopTest.Peripherals.OnScreen
{
    class LRJumpPad
    {
        static Rectangle leftSourceRect;
        static Rectangle leftPressedSourceRect;
        static Rectangle leftHitBounds;
        static Rectangle leftDrawBounds;

        static Rectangle rightSourceRect;
        static Rectangle rightPressedSourceRect;
        static Rectangle rightHitBounds;
        static Rectangle rightDrawBounds;

        static Rectangle aSourceRect;
        static Rectangle aPressedSourceRect;
        static Rectangle aHitBounds;
        static Rectangle aDrawBounds;

        public static bool A { get; private set; }
        public static bool Left { get; private set; }
        public static bool Right { get; private set; }

        public static PressedState PadState;

        static Texture2D LeftImg;
        static Texture2D LeftImgPressed;
        static Texture2D rightImg;
        static Texture2D rightImgPressed;
        static Texture2D jumpImg;
        static Texture2D jumpImgPressed;
        static int MaxX;
        public static int MaxY { get; private set; }

        /// <summary>
        /// MaxX and MaxY must be set before Load, because Load places the buttons from them; if
        /// Load runs first, both are 0 and the buttons land above the top edge.
        /// </summary>
        public LRJumpPad()
        {
            MaxX = 800;
            MaxY = 480;
            Load();
            PadState.direction = DirState.None;
            PadState.Jump = false;
        }

        /// <summary>
        /// Reads the flags from the last Update, so Update must run earlier in the same frame for
        /// the pad to match the input.
        /// </summary>
        public static void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Left ? LeftImg : LeftImgPressed, leftDrawBounds, Left ? leftPressedSourceRect : leftSourceRect, Color.White);
            spriteBatch.Draw(Right ? rightImg : rightImgPressed, rightDrawBounds, Right ? rightPressedSourceRect : rightSourceRect, Color.White);
            spriteBatch.Draw(A ? jumpImg : jumpImgPressed, aDrawBounds, A ? aPressedSourceRect : aSourceRect, Color.White);
        }

        public static void Load()
        {
            LeftImg = MediaLoader.LoadImg("input/left");
            LeftImgPressed = MediaLoader.LoadImg("input/left");
            rightImg = MediaLoader.LoadImg("input/right");
            rightImgPressed = MediaLoader.LoadImg("input/right");
            jumpImg = MediaLoader.LoadImg("input/up");
            jumpImgPressed = MediaLoader.LoadImg("input/up");

            leftSourceRect = LeftImg.Bounds;
            leftPressedSourceRect = LeftImgPressed.Bounds;
            rightSourceRect = rightImg.Bounds;
            rightPressedSourceRect = rightImgPressed.Bounds;
            aSourceRect = jumpImg.Bounds;
            aPressedSourceRect = jumpImgPressed.Bounds;

            // The left button sits 30 pixels in from the left edge and 5 above the bottom. For a
            // 64 by 64 image this gives (30, 411, 64, 64), and the right button starts at 30 + 64
            // + 30 = 124.
            leftHitBounds = leftDrawBounds = new Rectangle(30, MaxY - 5 - leftSourceRect.Height, leftSourceRect.Width, leftSourceRect.Height);
            rightHitBounds = rightDrawBounds = new Rectangle(leftHitBounds.Right + 30, leftHitBounds.Y, rightSourceRect.Width, rightSourceRect.Height);
            // The jump button is drawn 50 pixels in from the right edge. Its hit area is a fixed
            // 400 by 200 rectangle of width 350 and height 400, set apart from the image, so it
            // covers x 400 to 749 and y 200 upward.
            aDrawBounds = new Rectangle(MaxX - 50 - aSourceRect.Width, MaxY - 5 - aSourceRect.Height, aSourceRect.Width, aSourceRect.Height);
            aHitBounds = new Rectangle(400, 200, 350, 400);

            // Inflate grows each rectangle by 15 pixels on every side, so a 64 by 64 left button
            // at (30, 411) takes touches over (15, 396, 94, 94). Only the hit rectangles grow; the
            // draw rectangles keep the image size.
            leftHitBounds.Inflate(15, 15);
            rightHitBounds.Inflate(15, 15);
        }

        public static void Update()
        {
            KeyboardState ks = Keyboard.GetState();
            // Keyboard state is read first; each touch on a button then sets its flag too.
            Left = (ks.IsKeyDown(Keys.Left) || ks.IsKeyDown(Keys.A));
            Right = (ks.IsKeyDown(Keys.Right) || ks.IsKeyDown(Keys.D));
            A = (ks.IsKeyDown(Keys.Space) || ks.IsKeyDown(Keys.Enter));

            // Direction and Jump are reset every frame and set again by the touches held now.
            PadState.direction = DirState.None;
            PadState.Jump = false;

            TouchCollection tc = TouchPanel.GetState();
            // Every held touch adds its button, so one finger can run while another jumps; a
            // touch that has just been lifted presses nothing.
            foreach (var touchLocation in tc)
            {
                if (touchLocation.State == TouchLocationState.Released)
                    continue;

                // Touch positions arrive in native screen coordinates. They are scaled into the
                // same virtual coordinates as the 800 by 480 layout before any hit test.
                Point pos = TouchPortScaler.InputLocationScale(new Point((int)touchLocation.Position.X, (int)touchLocation.Position.Y));

                if (leftHitBounds.Contains(pos))
                {
                    Left = true;
                    PadState.direction = DirState.Left;
                }

                // If one touch is on the left button and another is on the right, both flags
                // become true, but direction ends as Right because this test runs after the left
                // one.
                if (rightHitBounds.Contains(pos))
                {
                    Right = true;
                    PadState.direction = DirState.Right;
                }

                if (aHitBounds.Contains(pos))
                {
                    A = true;
                    // Only touches change PadState; a key press sets A, Left or Right but leaves
                    // Jump and direction at their reset values.
                    PadState.Jump = A;
                }
            }
        }

    }
}
