/*
 * Checks the helper library's sprite sheet, sprite renderer, animator and frame counter on the
 * game's graphics device. Render draws into a cleared black 8x8 target with a chosen sort mode and
 * reads the pixels back in row order, so pixel (x, y) sits at index y * 8 + x.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using PRIROVEX;
using PRIROVEX.Animation;

namespace PlatformHero.Tests
{
    /// <summary>The helper library's parts that the game itself does not use.</summary>
    [Collection("game")]
    public class LibraryTests
    {
        readonly GameFixture fixture;
        public LibraryTests(GameFixture fixture) { this.fixture = fixture; }

        GraphicsDevice Device => fixture.Game.GraphicsDevice;

        Texture2D Solid(int w, int h)
        {
            var texture = new Texture2D(Device, w, h);
            // Every pixel white, so a drawn frame shows as white on the black target.
            texture.SetData(Enumerable.Repeat(Color.White, w * h).ToArray());
            return texture;
        }

        Color[] Render(Action<SpriteBatch> draw, SpriteSortMode sort = SpriteSortMode.Deferred)
        {
            using var target = new RenderTarget2D(Device, 8, 8);
            Device.SetRenderTarget(target);
            Device.Clear(Color.Black);
            var batch = new SpriteBatch(Device);
            batch.Begin(sort);
            draw(batch);
            batch.End();
            Device.SetRenderTarget(null);
            var pixels = new Color[64];
            target.GetData(pixels);
            return pixels;
        }

        [Fact]
        public void ASpriteSheetFrameIsFoundByNameAndRenderedAtItsPositionAndLayer()
        {
            var sheet = new SpriteSheet();
            sheet.Add("dot", new SpriteFrame(Solid(2, 2), new Rectangle(0, 0, 2, 2), new Vector2(2, 2), Vector2.Zero, false));
            // Assert.Throws needs exactly Exception, so an unknown name must throw that type and
            // not a subclass.
            Assert.Throws<Exception>(() => sheet.GetSpriteFrame("none"));

            var pixels = Render(batch => new SpriteRender(batch).Draw(sheet.GetSpriteFrame("dot"), new Vector2(3, 4)));
            // The 2x2 frame drawn at (3,4) covers (3,4) but not (2,4), so its top-left corner
            // lands on the given position.
            Assert.Equal(Color.White, pixels[4 * 8 + 3]);
            Assert.Equal(Color.Black, pixels[4 * 8 + 2]);

            // Back to front: the frame on layer 1 lies behind the one on layer 0, though drawn later.
            pixels = Render(batch =>
            {
                var render = new SpriteRender(batch);
                render.Draw(sheet.GetSpriteFrame("dot"), new Vector2(3, 4), Color.White, layer: 0);
                render.Draw(sheet.GetSpriteFrame("dot"), new Vector2(3, 4), Color.Red, layer: 1);
            }, SpriteSortMode.BackToFront);
            Assert.Equal(Color.White, pixels[4 * 8 + 3]);
        }

        [Fact]
        public void ANonLoopingAnimatorStopsAfterItsLastFrame()
        {
            var sheet = new AnimeSheet(Solid(6, 2), 10, false, 3) { Active = true };
            var animator = new Animator(sheet, new Vector2(4, 4));
            var step = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(20));
            animator.Update(step);
            // One 20 ms update moves to frame 1; after three updates the non-looping sheet has
            // switched itself off and rewound to frame 0.
            Assert.Equal(1, sheet.FrameIndex);
            animator.Update(step);
            animator.Update(step);
            Assert.False(sheet.Active);
            Assert.Equal(0, sheet.FrameIndex);
        }

        [Fact]
        public void TheFrameCounterDrawsOnlyInNormalMode()
        {
            var counter = new FrameCounter(fixture.Game, fixture.Screens.Font, Device) { Scale = 1 };
            var target = new RenderTarget2D(Device, 64, 40);
            int Lit()
            {
                Device.SetRenderTarget(target);
                Device.Clear(Color.Black);
                counter.Draw(new GameTime());
                Device.SetRenderTarget(null);
                var pixels = new Color[64 * 40];
                target.GetData(pixels);
                // Counts pixels whose red channel exceeds 128 on the black target, so any drawn
                // text counts.
                return pixels.Count(p => p.R > 128);
            }
            // With the DrawMode it starts with, the counter lights pixels; Hidden lights none.
            Assert.True(Lit() > 0);
            counter.DrawMode = FrameRateDrawMode.Hidden;
            Assert.Equal(0, Lit());
        }
    }
}
