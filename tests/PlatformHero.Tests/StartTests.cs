/*
 * Checks start-up in two ways. One reads the fixture's first screen stack. The other launches the
 * built PlatformHero.dll as a separate dotnet process and watches its console output for the
 * banner request and the Play Games connect line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using platformHero;

namespace PlatformHero.Tests
{
    [Collection("game")]
    public class StartTests
    {
        readonly GameFixture fixture;
        public StartTests(GameFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void TheGameOpensOnTheMainMenu()
        {
            var menu = Assert.IsType<MainMenuScreen>(Assert.Single(fixture.FirstScreens));
            Assert.Equal(4, menu.menuEntries.Count);
            Assert.NotNull(menu.playTexture);
        }

        [Fact]
        public void TheProgramShowsOneBannerAndSignsInToPlayGamesWhileItRuns()
        {
            // SDL_VIDEODRIVER=offscreen and ALSOFT_DRIVERS=null let the process run without a
            // display or audio device.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "PlatformHero.dll")) { RedirectStandardOutput = true };
            start.Environment["SDL_VIDEODRIVER"] = "offscreen";
            start.Environment["ALSOFT_DRIVERS"] = "null";
            var connected = new ManualResetEventSlim();
            int banners = 0;
            using var program = Process.Start(start);
            program.OutputDataReceived += (sender, e) =>
            {
                // The handler runs on a reader thread, so the count uses Interlocked. e.Data is
                // null at the end of the stream, hence the ?. and == true.
                if (e.Data?.StartsWith("[admob] banner request") == true) Interlocked.Increment(ref banners);
                if (e.Data == "[playgames] connect") connected.Set();
            };
            program.BeginOutputReadLine();
            // Waits at most 60 s for the connect line, then kills the process whether or not the
            // line came.
            bool inTime = connected.Wait(TimeSpan.FromSeconds(60));
            Process.GetProcessById(program.Id).Kill();
            Assert.True(inTime);
            // One banner is built, shown, and resumed.
            Assert.Equal(1, banners);
        }
    }
}
