using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
 
using Microsoft.Xna.Framework.Input.Touch;
using PRIROVEX;
using PRIROVEX.Exts;
using PRIROVEX.Peripherals;
 
namespace platformHero
{
	/// <summary>
	/// Base class for screens that contain a menu of options. The user can
	/// move up and down to select an entry, or cancel to exit the screen.
	/// </summary>
	internal abstract class MenuScreen : GameScreen
	{
		/// <summary>
		/// Gets the list of menu entries, so derived classes can add
		/// or change the menu contents.
		/// </summary>
		protected IList<MenuEntry> MenuEntries
		{
			// The public field and this property share one list, and the constructor replaces it.
			get { return menuEntries; }
		}
		public List<MenuEntry> menuEntries = new List<MenuEntry>();

		bool drawMenuOverlay;
		/// <summary>
		/// The currently selected entry in the menu.
		/// </summary>
		public int selectedEntry;
		public string menuTitle;
		public Vector2 TitleTxtPosition;
		Rectangle OverlayRec;

		public bool hasJoyP;
		public bool ShowCtrl;
		/// <summary>
		/// Constructor.
		/// </summary>
		public MenuScreen(string menuTitle)
		{

			menuEntries = new List<MenuEntry>();
			 
			drawMenuOverlay = false;
			selectedEntry = 0;

			this.menuTitle = menuTitle;

			// Zero transition times make screens appear and disappear at once.
			TransitionOnTime = System.TimeSpan.FromSeconds(.0);
			TransitionOffTime = System.TimeSpan.FromSeconds(.0);

		}


		/// <summary>
		/// Handler for when the user has chosen a menu entry.
		/// </summary> 
		protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
		{
			menuEntries[entryIndex].OnSelectEntry(playerIndex);
		}

		/// <summary>
		/// When the user cancels the menu, exit the screen.
		/// </summary>
		protected virtual void OnCancel(PlayerIndex playerIndex)
		{
			ExitScreen();
		}

		/// <summary>
		/// When the user cancels the menu, exit the screen using the PlayerIndex property
		/// instead of the PlayerIndexEventArgs as seen above.
		/// </summary>
		protected void OnCancel(object sender, PlayerIndexEventArgs e)
		{
			OnCancel(e.PlayerIndex);
		}

		/// <summary>
		/// Responds to user input, changing the selected entry and accepting
		/// or cancelling the menu.
		/// </summary>
		public override void HandleInput(InputHelper input)
		{

			// Refreshed on each input pass, so subclasses see the value from the last HandleInput.
			hasJoyP = input.HasControlPad;


			ShowCtrl = input.mTouch.supportsTouch;


			PlayerIndex playerIndex;

			if (input.HandleBackButton(ControllingPlayer, out playerIndex))
			{
				OnCancel(playerIndex);
			}




			 

			if (input.IsMenuUp(ControllingPlayer))
			{
				// Move to the previous menu entry?
				drawMenuOverlay = true;
				// The selection wraps around at both ends. With four entries, going up from 0
				// lands on 3.
				selectedEntry--;

				if (selectedEntry < 0)
					selectedEntry = menuEntries.Count - 1;

				// The overlay rectangle is only set on key navigation and is left unchanged when
				// the user taps.
				OverlayRec = new Rectangle((int)menuEntries[selectedEntry].Position.X,
				(int)menuEntries[selectedEntry].Position.Y,
				menuEntries[selectedEntry].Texture.Width,
				menuEntries[selectedEntry].Texture.Height);
			}




			if (input.IsMenuDown(ControllingPlayer))
			{
				// Move to the next menu entry?
				drawMenuOverlay = true;
				selectedEntry++;

				if (selectedEntry >= menuEntries.Count)
					selectedEntry = 0;

				OverlayRec = new Rectangle((int)menuEntries[selectedEntry].Position.X,
				(int)menuEntries[selectedEntry].Position.Y,
				menuEntries[selectedEntry].Texture.Width,
				menuEntries[selectedEntry].Texture.Height);
			}

			// When nothing is selected, playerIndex holds whatever HandleBackButton wrote, and the
			// tap loop below reuses it.
			if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
			{
				OnSelectEntry(selectedEntry, playerIndex);
			}




			// Every entry is tested against every tap, so overlapping entries would all fire. Tap
			// points are scaled to layout coordinates first.
			foreach (MenuEntry entry in MenuEntries)
			{
				var entryRect = new Rectangle((int)entry.Position.X,
				(int)entry.Position.Y,
				entry.Texture.Width,
				entry.Texture.Height);


				foreach (GestureSample gesture in input.Gestures)
				{
					if (gesture.GestureType == GestureType.Tap)
					{
						var touchLocation = TouchPortScaler.InputLocationScale(gesture.ToPoint());

						if (entryRect.Contains(touchLocation))
						{
							// Only tap selection plays the button sound; keypad select does not.
							AudioManager.PlaySound("button");
							entry.OnSelectEntry(playerIndex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the menu entries, the selection overlay and the menu title.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{

			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

			SpriteFont Font = ScreenManager.Font;

			spriteBatch.Begin();
			for (int i = 0; i < menuEntries.Count; i++)
			{
				MenuEntry menuEntry = MenuEntries[i];
				// The highlight is shown only while the screen is active.
				menuEntry.Draw(this, IsActive && (i == selectedEntry), gameTime);
			}

			// make the title slide into place during transitions, using a
			// power curve to make things look more interesting (this makes
			// the movement slow down as it nears the end).
			float transitionOffset = (float)System.Math.Pow(TransitionPosition, 2);

			// draw the menu title
			Vector2 titlePosition = Font.MeasureString(menuTitle) / 2;

			Color titleColor = new Color(0, 0, 0) * TransitionAlpha;
			float titleScale = 1.5f;

			TitleTxtPosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2f, 80f);

			Texture2D ovaaly = ScreenManager.blankTexture;
			if (drawMenuOverlay)
			{

				int setHeight = 2;

				// Draws an underline half the entry's width, centred under it, 6 below, and 8 tall
				// (setHeight plus 6).
				int setwidth = OverlayRec.Width / 2;
				spriteBatch.Draw(ovaaly, new Rectangle((OverlayRec.Left) + (OverlayRec.Width - setwidth) / 2, OverlayRec.Bottom + 6, setwidth, setHeight + 6), Color.Gray);
			}

			// The title slides up by TransitionPosition squared, so with zero transition times it
			// stays put.
			TitleTxtPosition.Y -= transitionOffset;
			spriteBatch.DrawString(Font, menuTitle, TitleTxtPosition, titleColor, 0, titlePosition, titleScale, SpriteEffects.None, 0);

			spriteBatch.End();
		}
	}
}
