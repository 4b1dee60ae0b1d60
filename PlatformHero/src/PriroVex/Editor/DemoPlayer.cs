using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using platformHero;

namespace PRIROVEX.Editor
{
    /// <summary>
    /// A player that plays itself: it starts running right on reaching a demo run block and stops
    /// on a demo stop block.
    /// </summary>
    class DemoPlayer : Player
    {
        bool running;

        public DemoPlayer(Level level, Vector2 position) : base(level, position)
        {
        }

        public void Update(GameTime gameTime)
        {
            foreach (ReactionBlock block in Level.demoRunBlocks)
                if (block.BoundingRectangle.Intersects(BoundingRectangle)) running = true;
            foreach (ReactionBlock block in Level.demoStopRunBlocks)
                if (block.BoundingRectangle.Intersects(BoundingRectangle)) running = false;

            if (running)
                movement = 1.0f;
            base.Update(gameTime, new GamePadState(), new KeyboardState(), new TouchCollection(), DisplayOrientation.Default);
        }
    }
}
