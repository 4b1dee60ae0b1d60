using System;
using Microsoft.Xna.Framework;


namespace platformHero
{
	/// <summary>
	/// Stores all the information for levels in the ui
	/// </summary>
	public  class StageInfo
	{
		#region Field Reg
		/// <summary>
		/// Screen area of this stage's panel in the stage-select list.
		/// </summary>
		public  Rectangle panelRect;
		public string Image = "ui/panel";

		public int stage;

		/// <summary>
		/// Text shown when a stage has no recorded best time.
		/// </summary>
		public string noTime = "BEST Time: --:--";

		public string CompleteStatus = "Status: Completed";

		public string lockedImage = "ui/lock";

		/// <summary>
		/// Best time kept as a TimeSpan; stageTime holds the text form.
		/// </summary>
		public  TimeSpan originalStageTime;

		public string stageTime;

		public int stageNo;

		public bool locked;


		#endregion
	}
}
