/*
 * Checks the screen manager's input routing, covering and exit timing, and the audio manager's
 * sound-effect switch, on the shared game. Probe screens count HandleInput calls and take a chosen
 * transition-off time, and fixture.Show puts them alone on the stack with the last one on top.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using platformHero;

namespace PlatformHero.Tests
{
    [Collection("game")]
    public class ScreenManagerTests
    {
        readonly GameFixture fixture;
        public ScreenManagerTests(GameFixture fixture) { this.fixture = fixture; }

        class Probe : GameScreen
        {
            public int Inputs;
            /// <summary>
            /// Zero makes ExitScreen remove the screen at once; 0.2 s keeps it listed and exiting
            /// until the transition ends.
            /// </summary>
            public Probe(double offSeconds) { TransitionOffTime = TimeSpan.FromSeconds(offSeconds); }
            public override void HandleInput(InputHelper input) { base.HandleInput(input); Inputs++; }
        }

        [Fact]
        public void OnlyTheTopScreenGetsInputAndCoveredScreensHide()
        {
            var below = new Probe(0);
            var top = new Probe(0);
            fixture.Show(below, top);
            fixture.Frames(3);
            Assert.Equal(0, below.Inputs);
            Assert.True(top.Inputs >= 3);
            Assert.Equal(ScreenState.Hidden, below.ScreenState);
            Assert.True(top.IsActive);
            Assert.False(top.ShowCtrl);
        }

        [Fact]
        public void ExitScreenRemovesAtOnceOrAfterTheTransition()
        {
            var quick = new Probe(0);
            var slow = new Probe(0.2);
            fixture.Show(quick, slow);
            slow.ExitScreen();
            Assert.Contains(slow, fixture.Screens.GetScreens());
            Assert.True(slow.IsExiting);
            fixture.FramesUntil(() => !fixture.Screens.GetScreens().Contains(slow), 60);
            quick.ExitScreen();
            Assert.Empty(fixture.Screens.GetScreens());
        }

        [Fact]
        public void ABankSoundPlaysOnlyWhileSoundEffectsAreOn()
        {
            AudioManager.sfx = true;
            // With sfx on, the bank's cue plays at once; with it off, the play call leaves the
            // sound stopped.
            AudioManager.PlaySound("PlayerJump");
            Assert.Equal(SoundState.Playing, AudioManager.Instance["PlayerJump"].State);
            AudioManager.StopSounds();

            AudioManager.sfx = false;
            AudioManager.PlaySound("bounce");
            Assert.Equal(SoundState.Stopped, AudioManager.Instance["bounce"].State);
            // Restores the flag set at the start, so later code finds effects on.
            AudioManager.sfx = true;
        }
    }
}
