using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
        public void TheProgramSignsInToPlayGamesWhileItRuns()
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "PlatformHero.dll")) { RedirectStandardOutput = true };
            start.Environment["SDL_VIDEODRIVER"] = "offscreen";
            start.Environment["ALSOFT_DRIVERS"] = "null";
            using var program = Process.Start(start);
            var connected = Task.Run(() =>
            {
                string line;
                while ((line = program.StandardOutput.ReadLine()) != null)
                    if (line == "[playgames] connect")
                        return true;
                return false;
            });
            bool inTime = connected.Wait(TimeSpan.FromSeconds(60));
            Process.GetProcessById(program.Id).Kill();
            Assert.True(inTime && connected.Result);
        }
    }
}
