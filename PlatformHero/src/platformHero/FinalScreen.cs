/*
 * Shows a closing picture with a menu button, both fading in over half a second. The back button
 * or any tap returns to the main menu with the first stage select.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;

// ReSharper disable once CheckNamespace
namespace platformHero
{
    internal class FinalScreen : GameScreen
    {
        private Texture2D blank;

        private Texture2D exitButton;
        private Rectangle exitPosition;

        public FinalScreen()
        {

            EnabledGestures = GestureType.Tap;

            TransitionOnTime = TimeSpan.FromSeconds(.5);
            TransitionOffTime = TimeSpan.FromSeconds(.5);

        }

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            blank = content.Load<Texture2D>("ui/bg0");
            exitButton = content.Load<Texture2D>("ui/menu");
            // exitPosition is only used for drawing; HandleInput does not test taps against it.
            exitPosition = new Rectangle(645, 415, exitButton.Width, exitButton.Height);

       
        }
        public override void HandleInput(InputHelper input)
        {


            PlayerIndex playerIndex;
            // The back button reloads the same menus as a tap but plays no beep.
            if (input.HandleBackButton(ControllingPlayer, out playerIndex))
            {
                ScreenLoader.Load(
                    ScreenManager, true, ControllingPlayer,
                    new MainMenuScreen(),
                     new StageSelect(0)
                   );
            }

            foreach (var gesture in input.Gestures)
            {   
                // Any tap reloads the menus, wherever it lands. Returning stops later gestures in
                // the same call from loading the menus again.
                if (gesture.GestureType == GestureType.Tap)
                {
                    AudioManager.PlaySound("MenuBeep");

                    ScreenLoader.Load(
                        ScreenManager, true, ControllingPlayer,
                        new MainMenuScreen(),
                         new StageSelect(0)
                       );
                    return;
                }
            }


        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            var viewportRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();

            // TransitionAlpha becomes a grey tint at full opacity, so the image and button
            // brighten from black to full colour. Midway, at 0.5, both are drawn at half
            // brightness.
            spriteBatch.Draw(blank, viewportRect, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.Draw(exitButton, exitPosition, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));  
            spriteBatch.End();

            }
    }
}
