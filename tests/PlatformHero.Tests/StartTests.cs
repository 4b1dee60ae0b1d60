using System.Linq;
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
    }
}
