/*
 * Converts between Point, Vector2 and a gesture's position. Conversion to Point casts to int,
 * truncating toward zero, so (2.7, -1.5) becomes (2, -1).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace PRIROVEX.Exts
{
    public static class PointExtensions
    {
        public static Vector2 ToVector(this Point p) => new Vector2(p.X, p.Y);

        public static Point ToPoint(this Vector2 v) => new Point((int)v.X, (int)v.Y);

        public static Point ToPoint(this GestureSample g) => new Point((int)g.Position.X, (int)g.Position.Y);
    }
}
