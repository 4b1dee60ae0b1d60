/*
 * Reports whether any touch in the collection is currently pressed or moving; a released touch, or
 * an empty collection, gives false.
 */
using Microsoft.Xna.Framework.Input.Touch;

namespace PriroVex.Exts
{
    public static class TouchCollectionExtensions
    {
        public static bool AnyTouch(this TouchCollection touchState)
        {
            foreach (TouchLocation tl in touchState)
            {
                if (tl.State == TouchLocationState.Pressed || tl.State == TouchLocationState.Moved)
                { return true; }
            }

            return false;
        }
    }
}
