using Microsoft.Xna.Framework;
using platformHero;

namespace PRIROVEX.Editor
{
    /// <summary>
    /// The same patrolling monster, starting to the right.
    /// </summary>
    class EnemyReverse : Enemy
    {
        public EnemyReverse(Level level, Vector2 position, string spriteSet) : base(level, position, spriteSet)
        {
            direction = FaceDirection.Right;
        }
    }
}
