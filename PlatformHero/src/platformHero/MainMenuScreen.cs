/*
 * Shows the title menu: a background, a pulsing play button, and achievement, rate-or-buy and
 * leaderboard buttons in a row below it, plus a navigation hint on devices without touch. The
 * constructor registers the four entries in the order MenuScreen cycles through with up and down.
 * LoadContent gives each entry its texture and position, and MenuScreen.HandleInput hit-tests taps
 * against those textures, so LoadContent must run before input is handled. Play unlocks the first
 * level and opens stage select, achievements and leaderboards go through Google Play, and back
 * ends the activity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PRIROVEX.PlayGL;
using PRIROVEX;
using PRIROVEX.Storage;
using PRIROVEX.Peripherals;
using Microsoft.Xna.Framework.Input.Touch;
using Android.App;

namespace platformHero
{
	/// <summary>
	/// The main menu screen is the first thing displayed when the game starts up.
	/// </summary>
	internal class MainMenuScreen : MenuScreen
	{

		//Content Holder
		public Texture2D playTexture;
		public Texture2D facebook, twitter, about;
		Texture2D bgWall;
		/// <summary>
		/// Draw shows buy in the rate slot whenever hasAdsBlocker is true.
		/// </summary>
		public Texture2D rate, buy;

		//Buitton instances
		MenuEntry playGameMenuEntry, AchEntry, lbEntry, rateMenuEntry;


		public Texture2D achImg, lbImg , SFXOn;
		SpriteFont font;

		string navMsg = "Use Up and dwon buttons to switch menu option \n press select or button to choose menu option";
		Vector2 navMsgPos;

		public MainMenuScreen()
			: base("Stick Platform Hero")
		{

			// Enables tap samples, which MenuScreen.HandleInput tests against each entry's texture
			// rectangle.
			EnabledGestures = GestureType.Tap;
 
			playGameMenuEntry = new MenuEntry("Play Game");
			playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
			MenuEntries.Add(playGameMenuEntry);

			// Icon-only entries get empty text; their look and hit area come from the textures set
			// in LoadContent.
			AchEntry = new MenuEntry("");
			AchEntry.Selected += AchievementMenuSelected;
			MenuEntries.Add(AchEntry);

			rateMenuEntry = new MenuEntry("");
			rateMenuEntry.Selected+=rateMenuEntrySelected;
			MenuEntries.Add(rateMenuEntry);


			lbEntry = new MenuEntry("");
			lbEntry.Selected += LeaderBoardMenuSelected;
			MenuEntries.Add(lbEntry);

			// Each construction of the menu resets the game-completed flag and the
			// background-music flag in shared static state.
			DataStore.GameCompleted = false;

			AudioManager.bgMusic = false;
		}

		/// <summary>
		/// Loads graphics content for this screen. This uses the shared ContentManager
		/// provided by the Game class, so the content will remain loaded forever.
		/// Whenever a subsequent MainMenuScreen tries to load this same content,
		/// it will just get back another reference to the already loaded data.
		/// </summary>
		public override void LoadContent()
		{

			ContentManager Content = ScreenManager.Game.Content;


			bgWall = Content.Load<Texture2D>("ui/bg0");

			font = Content.Load<SpriteFont>("fnt/score16");
			// Centres the hint horizontally on x = 400; a 500-pixel-wide message starts at x =
			// 150.
			navMsgPos = new Vector2(400f - font.MeasureString(navMsg).X / 2, 310f);
 
			//Load Main BUttons

			playTexture = Content.Load<Texture2D>("ui/play");
			playGameMenuEntry.Texture = playTexture;
			playGameMenuEntry.Position = new Vector2(400f - playGameMenuEntry.Texture.Width / 2f, 225f - playGameMenuEntry.Texture.Height / 2f);

			rate = Content.Load<Texture2D>("ui/rate");
			buy = Content.Load<Texture2D>("ui/buy");
			rateMenuEntry.Texture = rate;
			rateMenuEntry.Position = new Vector2(400f - rateMenuEntry.Texture.Width / 2f, 400f - (rateMenuEntry.Texture.Height/2f));

			achImg = Content.Load<Texture2D>("ui/ach");
			AchEntry.Texture = achImg;
			// The achievement and leaderboard buttons sit 100 pixels left and right of the rate
			// button's top-left corner, on the same row.
			AchEntry.Position = new Vector2(rateMenuEntry.Position.X - 100, rateMenuEntry.Position.Y);

			lbImg = Content.Load<Texture2D>("ui/lb");
			lbEntry.Texture = lbImg;
			lbEntry.Position = new Vector2(rateMenuEntry.Position.X + 100, rateMenuEntry.Position.Y);
			 
		}

		public override void HandleInput(InputHelper input)
		{
			base.HandleInput(input);
			 



		}

		public override void Draw(GameTime gameTime)
		{

			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
			Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
  
			spriteBatch.Begin();
			spriteBatch.Draw(bgWall, fullscreen, Color.White);

			//Draw Play button
			float playScale = (float)(1 + (Math.Sin(gameTime.TotalGameTime.TotalSeconds * 6) + 1) * 0.05f);
			// playScale swings between 1.0 and 1.1 with a period of about 1.05 s (2π/6). Drawing
			// with the origin at the texture centre and the position at the entry's centre makes
			// the button pulse in place, while its tap area keeps the unscaled size.
			spriteBatch.Draw(playTexture,
							 new Vector2(playGameMenuEntry.Position.X + playTexture.Width / 2f,
										 playGameMenuEntry.Position.Y + playTexture.Height / 2f),
							 null, Color.White, 0f, new Vector2(playTexture.Width / 2f, playTexture.Height / 2f),
							 playScale, SpriteEffects.None, 0f);



			 
 

			spriteBatch.Draw(lbEntry.Texture, lbEntry.Position, Color.White);
			spriteBatch.Draw(AchEntry.Texture, AchEntry.Position, Color.White);
		

			// ShowCtrl is set from touch support in MenuScreen.HandleInput, so the hint appears
			// only without touch, and also before the first input pass.
			if(!ShowCtrl){

				spriteBatch.DrawString(font, navMsg, navMsgPos, Color.Black);
			}

			// Only the drawn image changes; rateMenuEntry.Texture stays the rate texture, so the
			// tap area and the handler are the same either way.
			if (DataStore.hasAdsBlocker())
			{

				spriteBatch.Draw(buy, rateMenuEntry.Position, Color.White);


			}
			else
			{

				spriteBatch.Draw(rate, rateMenuEntry.Position, Color.White);

			}


			spriteBatch.End();

			// The batch is ended first because MenuScreen.Draw begins its own.
			base.Draw(gameTime);
		}

		#region Handle Input



		#region Play Game

		private void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
		{
			//show first  level panel
			DataStore.UnlockLevel(0);
			// The first level and stage are unlocked on every press before stage select opens at
			// index 0.
			DataStore.UnlockStage(0);

			ScreenManager.AddScreen(new StageSelect(0), PlayerIndex.One);

		}

		#endregion



		#region Music

		/// <summary>
		/// Event handler for when the Music menu entry is selected.
		/// </summary>
		void musicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
		{
		}
		#endregion

		#region SFX

		void sfxMenuEntrySelected(object sender, PlayerIndexEventArgs e)
		{
			AudioManager.sfx = !AudioManager.sfx;
		}
		#endregion
		void rateMenuEntrySelected(object sender, PlayerIndexEventArgs e)
		{
			VendorServices.OnClickedRate();
		}
		#region LeaderBoard


		void LeaderBoardMenuSelected(object sender, PlayerIndexEventArgs e)
		{

			if (!GooglePlayHelper.SupportPlayservice())
			{
				GooglePlayHelper.ShowInstallAlert();

				return;
			}


			// When signed out, the tap only starts sign-in; the leaderboards open on a later tap.
			if (GooglePlayHelper.SharedInstance.SignedOut)
			{
				GooglePlayHelper.SharedInstance.SignIn();
				
			}
			else
			{
				GooglePlayHelper.SharedInstance.ShowAllLeaderBoardsIntent();
			}
		}
		#endregion


		#region Achievment

		void AchievementMenuSelected(object sender, PlayerIndexEventArgs e)
		{

			if (!GooglePlayHelper.SupportPlayservice())
			{
				GooglePlayHelper.ShowInstallAlert();

				return;
			}

			if (GooglePlayHelper.SharedInstance.SignedOut)
			{
				GooglePlayHelper.SharedInstance.SignIn();
				
			}
			else
			{
				GooglePlayHelper.SharedInstance.ShowAchievements();
			}
		}
		#endregion
		#endregion

		protected override void OnCancel(PlayerIndex playerIndex)
		{

 
			var activity = Microsoft.Xna.Framework.Game.Activity;
			// Back on this screen finishes the activity and those below it in the task with the
			// same affinity, rather than only removing the screen.
			activity.FinishAffinity();
		}
	}
}
