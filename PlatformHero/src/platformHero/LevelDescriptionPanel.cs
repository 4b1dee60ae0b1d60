/*
 * Builds the detail panel for one stage. It loads the stage thumbnail and a play button, centres
 * both horizontally on x = 400, and adds labels for the stage time, world number and completion
 * status. It then reads the stage's stored time from DataStore and adds a rank image chosen by
 * that stage's time thresholds. When the stage is locked, it adds the thumbnail again with the
 * locked icon. All work happens in the constructor, so the panel reflects the StageInfo and
 * DataStore values at construction, and the thumbnail bounds are written back into info.panelRect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using platformHero.Controls;
namespace platformHero
{
	public class LevelDescriptionPanel : PanelControl
	{
		public LevelDescriptionPanel(ContentManager content, StageInfo info)
		{

			/*
			 * Shared panel content
			 */

			//add thumb background
			var levelthumbTexture = content.Load<Texture2D>(info.Image);
			// Subtracting half the texture size centres the image on (400, 240); a 200 by 100
			// thumbnail, for example, lands at (300, 190).
			var thumb = new ImageControl(levelthumbTexture,
							 new Vector2(400f - levelthumbTexture.Width / 2f, 240f - levelthumbTexture.Height / 2f));
			// The thumbnail's screen bounds are stored on the shared StageInfo, so code holding
			// info can test points against the panel without rebuilding it; the float position is
			// truncated to int.
			info.panelRect = new Rectangle((int)thumb.Position.X, (int)thumb.Position.Y, levelthumbTexture.Width, levelthumbTexture.Height);
			AddChild(thumb);

			//add play button 
			var playTexture = content.Load<Texture2D>("ui/play2");
			// Centred on x = 400 like the thumbnail but on y = 200, 40 pixels above the
			// thumbnail's centre.
			var playbtnThumb = new ImageControl(playTexture,
							 new Vector2(400f - playTexture.Width / 2f, 200f - playTexture.Height / 2f));
			AddChild(playbtnThumb);

			// A stored time of exactly one day marks a stage with no completion time: the label
			// then shows info.noTime instead of info.stageTime, and the rank blocks below map the
			// same value to the grzero image.
			var font = content.Load<SpriteFont>("fnt/score16");

			/*
			 * Conditional panel content
			 */
			//show the time it took to complete the stage, or No Time if it wasnt completed 
			if (info.originalStageTime == TimeSpan.FromDays(1))
			{
				//add stage text 
				AddChild(new TextControl(info.noTime, font, Color.Black,
										 new Vector2(320f, 260)));
			}
			else
			{

				//add stage text 
				AddChild(new TextControl(info.stageTime, font, Color.Black,
										 new Vector2(320f, 260)));
			}


			//add world number text 
			AddChild(new TextControl("World " + info.stageNo, font, Color.Black,
									 new Vector2(350, 126)));

			//add complete status 
			AddChild(new TextControl(info.CompleteStatus, font, Color.Black,
									 new Vector2(280, 340)));

			//star rating display for each stage
			var starPos = new Vector2(320, 280);

			//level one stage time rank
			if (info.stageNo == 1)
			{
				// Each block maps stageNo to the zero-based index lev = stageNo − 1 and compares
				// that stage's stored time with an upper and a lower bound. The four ranges do not
				// overlap, so at most one rank image is added: exactly one day gives grzero, above
				// the upper bound gives grlo, between the bounds gives grmid, and at or below the
				// lower bound gives grhi. For stage 1, a time of 300 s is not above 330 s but is
				// above 270 s, so it gets grmid. A time longer than one day matches no range, and
				// a stageNo outside 1–8 adds no rank image.
				int lev = 0;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(330))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}

				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(330) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(270))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}

				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(270))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 1

			//level two stage time rank
			if (info.stageNo == 2)
			{
				// Stages 2 and 3 share the 150 s and 105 s bounds; 120 s, for example, is at or
				// below 150 and above 105, so it gets grmid.
				int lev = 1;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}

				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(150))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}

				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(150) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(105))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}

				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(105))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 2

			//level three stage time rank
			if (info.stageNo == 3)
			{
				int lev = 2;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(150))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(150) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(105))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(105))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 3

			//level four stage time rank
			if (info.stageNo == 4)
			{
				// Stage 4 uses 195 s and 150 s, so a 150 s run gets grhi here but grmid on stage
				// 2.
				int lev = 3;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(195))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(195) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(150))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(150))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 4

			//level five stage time rank
			if (info.stageNo == 5)
			{
				int lev = 4;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(210))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(210) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(170))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(170))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 5

			//level six stage time rank
			if (info.stageNo == 6)
			{
				// Stage 6 uses 300 s and 240 s, the widest bounds after stage 1.
				int lev = 5;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(300))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(300) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(240))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(240))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 6

			//level seven stage time rank
			if (info.stageNo == 7)
			{
				int lev = 6;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(250))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(250) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(200))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(200))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 7

			//level eight stage time rank
			if (info.stageNo == 8)
			{
				// Stage 8 shares stage 5's 210 s upper bound but has a 165 s lower bound, so 168 s
				// gets grmid here and grhi on stage 5.
				int lev = 7;
				if (DataStore.GetStageDt(lev) == TimeSpan.FromDays(1))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grzero"), starPos));
				}
				if (DataStore.GetStageDt(lev) < TimeSpan.FromDays(1) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(210))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grlo"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(210) && DataStore.GetStageDt(lev) > TimeSpan.FromSeconds(165))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grmid"), starPos));
				}
				if (DataStore.GetStageDt(lev) <= TimeSpan.FromSeconds(165))
				{
					AddChild(new ImageControl(content.Load<Texture2D>("ui/grhi"), starPos));
				}
			}//end 8

			//padlock panel content
			if (info.locked)
			{
				// The locked content is added after every other child. It repeats the stage
				// thumbnail at the same centred position, then adds info.lockedImage centred on
				// the same point (400, 240).
				var txlock = levelthumbTexture;
				var lockThumb = new ImageControl(txlock,
							 new Vector2(400f - txlock.Width / 2f, 240f - txlock.Height / 2f));
				AddChild(lockThumb);

				var iconTexture = content.Load<Texture2D>(info.lockedImage);

				var levelThumb = new ImageControl(iconTexture,
							 new Vector2(400f - iconTexture.Width / 2f, 240f - iconTexture.Height / 2f));
				AddChild(levelThumb);
			}



		}
	}
}
