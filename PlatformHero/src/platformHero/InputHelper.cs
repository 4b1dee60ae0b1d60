/*
 * Gathers one frame's input from the keyboard, four game pads and the touch panel, and answers
 * menu questions from it. Update must run once per frame before any question is asked, since the
 * questions only read the KeyInput and PadInput objects that Update refreshes. Each menu question
 * tries the keyboard first and the pads after. A pad question with no controlling player scans all
 * four pads and reports which one pressed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX.Peripherals;

namespace platformHero
{
    /// <summary>
    /// The input of one frame: touch, four game pads and the keyboard. The menu questions take the
    /// keyboard and the pads alike; a null controlling player means any player.
    /// </summary>
    public class InputHelper
    {
        public readonly TouchInput mTouch;
        /// <summary>
        /// Index i holds the pad built with i + 1, and the same index is used as the PlayerIndex,
        /// so GPad[0] answers for PlayerIndex.One.
        /// </summary>
        public readonly PadInput[] GPad = new PadInput[4];
        public readonly KeyInput KbInput = new KeyInput();

        public InputHelper()
        {
            mTouch = new TouchInput();
            for (int i = 0; i < GPad.Length; i++)
                GPad[i] = new PadInput(i + 1);
        }

        public IEnumerable<GestureSample> Gestures
        {
            get { return mTouch._gestures; }
        }

        public bool HasControlPad
        {
            get
            {
                foreach (PadInput pad in GPad)
                    if (pad.IsConnected()) return true;
                return false;
            }
        }

        public void Update(GameTime gameTime, Viewport viewport)
        {
            KbInput.Update();
            foreach (PadInput pad in GPad)
                pad.Update(gameTime, viewport);
            mTouch.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// The keyboard is shared by all players: the key is tested whoever controls, and the
        /// reported player is the controlling one, or PlayerIndex.One when there is none.
        /// </summary>
        bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            playerIndex = controllingPlayer ?? PlayerIndex.One;
            return KbInput.IsNewKeyPress(key);
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                // With a controlling player only that pad is asked, so PlayerIndex.Two reads
                // GPad[1].
                return GPad[(int)playerIndex].IsButtonTriggered(button);
            }

            // With no controlling player the pads are scanned in order and the first that
            // triggered wins, so when GPad[0] and GPad[2] both press, PlayerIndex.One is reported.
            for (int i = 0; i < GPad.Length; i++)
            {
                if (GPad[i].IsButtonTriggered(button))
                {
                    playerIndex = (PlayerIndex)i;
                    return true;
                }
            }
            // On false the out value is still set, as C# requires, and carries no meaning.
            playerIndex = PlayerIndex.One;
            return false;
        }

        public bool IsNewButtonPress(Buttons button)
        {
            PlayerIndex playerIndex;
            return IsNewButtonPress(button, null, out playerIndex);
        }

        /// <summary>Escape, or the pad's Back button.</summary>
        public bool HandleBackButton(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // The || stops at the first true, so when Escape is pressed the pad is not asked and
            // playerIndex comes from the keyboard test.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex);
        }

        /// <summary>Escape, or the pad's Start button.</summary>
        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // Escape answers both HandleBackButton and IsPauseGame, so a screen that checks both
            // sees one key press answer both.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
    }
}
