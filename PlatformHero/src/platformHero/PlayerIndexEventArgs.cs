/*
 * Carries one PlayerIndex as EventArgs event data; the constructor sets it and the read-only
 * property returns it.
 */
using System;
using Microsoft.Xna.Framework;
namespace platformHero
{
    class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }

    }
}
