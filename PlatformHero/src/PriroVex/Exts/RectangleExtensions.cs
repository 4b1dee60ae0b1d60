/*
 * Geometry helpers on Rectangle. One gives the overlap depth between two rectangles, found by
 * comparing their centre distance with the sum of their half sizes. The other gives a rectangle's
 * bottom-centre point.
 */
using System;

using Microsoft.Xna.Framework;

namespace PRIROVEX.Exts
{
    public static class RectangleExtensions
    {
        public static Vector2 GetIntersectionDepth(this Rectangle rectA, Rectangle rectB)
        {
            // Calculate half sizes.
            float halfWidthA = rectA.Width / 2f;
            float halfHeightA = rectA.Height / 2f;

            float halfWidthB = rectB.Width / 2f;
            float halfHeightB = rectB.Height / 2f;

            // Calculate centers.
            Vector2 centerA = new Vector2(rectA.Left + halfWidthA, rectA.Top + halfHeightA);
            Vector2 centerB = new Vector2(rectB.Left + halfWidthB, rectB.Top + halfHeightB);

            // Calculate current and minimum-non-intersecting distances between centers.
            float distanceX = centerA.X - centerB.X;
            float distanceY = centerA.Y - centerB.Y;
            float minDistanceX = halfWidthA + halfWidthB;
            // Edges that only touch, where the distance equals this sum, count as no overlap in
            // the check below.
            float minDistanceY = halfHeightA + halfHeightB;

            // If we are not intersecting at all, return (0, 0).
            if (Math.Abs(distanceX) >= minDistanceX || Math.Abs(distanceY) >= minDistanceY)
                return Vector2.Zero;

            // Calculate and return intersection depths.
            float depthX = distanceX > 0 ? minDistanceX - distanceX : -minDistanceX - distanceX;
            // Each depth is signed so that adding it to A moves A out of B along that axis. A at x
            // 0–10 and B at x 8–18 give distanceX -8, minDistanceX 10 and depthX -2. A distance of
            // exactly 0 takes the negative branch.
            float depthY = distanceY > 0 ? minDistanceY - distanceY : -minDistanceY - distanceY;

            return new Vector2(depthX, depthY);
        }

        /// <summary>
        /// X uses float division, so width 5 at X 0 gives 2.5 rather than 2.
        /// </summary>
        public static Vector2 GetBottomCenter(this Rectangle rect) => new Vector2(rect.X + rect.Width / 2f, rect.Bottom);
    }
}
