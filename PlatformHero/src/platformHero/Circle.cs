using Microsoft.Xna.Framework;

namespace platformHero
{
    /// <summary>
    /// Stores a Circle. 
    /// Struct because we will use a lot of Circles that we do not expect to grow very big. 
    /// </summary>
    struct Circle
    {
        /// <summary>
        /// Center of the Circle. 
        /// </summary>
        public Vector2 Center;

        /// <summary>
        /// Radius of the circle. 
        /// </summary>
        public float Radius;

        /// <summary>
        /// Construct a circle out of a center position and a radius. 
        /// </summary> 
        public Circle(Vector2 position, float radius)
        {
            // Radius is stored as given; nothing here checks its sign.
            Center = position; Radius = radius;
        }

        /// <summary>
        /// Detect collision with a Rectangle.
        /// </summary> 
        public bool Intersects(Rectangle rectangle)
        {
            //Create new vector2 that is the closest point of the Rectangle to the Circle.
            Vector2 vector = Center - new
                 Vector2(
                     MathHelper.Clamp(Center.X, rectangle.Left, rectangle.Right),
                     MathHelper.Clamp(Center.Y, rectangle.Top,
                 rectangle.Bottom));
            // Squared length avoids a square root and is compared against Radius squared.
            float distance = vector.LengthSquared();
            // A center on or inside the rectangle clamps to itself and gives zero, so it counts;
            // a gap exactly equal to Radius does not.
            return (distance < (Radius * Radius));
        }
    }
}
