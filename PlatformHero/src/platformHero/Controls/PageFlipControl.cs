using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace platformHero.Controls
{
    /// <summary>
    /// The page the page-flip control shows, counting from 0.
    /// </summary>
    public class PageFlipTracker
    {
        public int CurrentPage;
    }

    /// <summary>
    /// Shows one child (page) at a time. Left and right on the keyboard or pad turn the page, and
    /// so does a horizontal drag of over 100 units once the finger lifts.
    /// </summary>
    public class PageFlipControl : PanelControl
    {
        const float SwipeDistance = 100;

        public static PageFlipTracker tracker = new PageFlipTracker();

        float dragOffset;

        public PageFlipControl(int initialPage)
        {
            tracker.CurrentPage = initialPage;
        }

        int PageCount
        {
            get { return children.Count; }
        }

        void TurnTo(int page)
        {
            tracker.CurrentPage = MathHelper.Clamp(page, 0, PageCount - 1);
        }

        public override void HandleInput(InputHelper input)
        {
            // A page asked for before the pages were added is kept in range here.
            TurnTo(tracker.CurrentPage);

            if (input.KbInput.IsNewKeyPress(Keys.Left) || input.IsNewButtonPress(Buttons.DPadLeft))
                TurnTo(tracker.CurrentPage - 1);
            if (input.KbInput.IsNewKeyPress(Keys.Right) || input.IsNewButtonPress(Buttons.DPadRight))
                TurnTo(tracker.CurrentPage + 1);

            foreach (GestureSample gesture in input.Gestures)
            {
                if (gesture.GestureType == GestureType.FreeDrag)
                    dragOffset += gesture.Delta.X / TouchPortScaler.scaleW;
            }

            if (input.mTouch.IsNewRelease())
            {
                if (dragOffset <= -SwipeDistance)
                    TurnTo(tracker.CurrentPage + 1);
                else if (dragOffset >= SwipeDistance)
                    TurnTo(tracker.CurrentPage - 1);
                dragOffset = 0;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 offset, GameTime gameTime)
        {
            if (PageCount == 0)
                return;
            children[MathHelper.Clamp(tracker.CurrentPage, 0, PageCount - 1)].Draw(spriteBatch, offset + Position + new Vector2(dragOffset, 0), gameTime);
        }
    }
}
