/*
 * Hosts a single tree of controls and forwards each frame's drawing, updating and input to its
 * root, exiting on the Back button. Subclasses must set RootControl before the first update, since
 * only Draw checks it for null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using platformHero.Controls;
using PRIROVEX.Peripherals;

namespace platformHero
{
    public class SingleControlScreen : GameScreen
    {
        /// <summary>
        /// Top of the control tree; assigned by subclasses.
        /// </summary>
        protected Control RootControl;

        public override void Draw(GameTime gameTime)
        {
            if (RootControl != null)
            {
                // The zero vector is passed as the starting offset for drawing the tree.
                Control.BatchDraw(RootControl, ScreenManager.GraphicsDevice, ScreenManager.SpriteBatch, new Vector2(0, 0), gameTime);
            }
            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            RootControl.Update(gameTime);
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(InputHelper input)
        {
            base.HandleInput(input);
            PlayerIndex playerIndex;

            // A null player index accepts Back from any player; input is still passed to the
            // controls afterwards in the same call.
            if (input.IsNewButtonPress(Buttons.Back, null, out playerIndex))
            {
                ExitScreen();
            }

          
            RootControl.HandleInput(input);
        }
    }
}
