using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using platformHero;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlatformHero.Tests
{
    /// <summary>
    /// One game per process, started as the program starts it (on the main menu); tests drive it
    /// one frame at a time.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public GameStateManagementGame Game { get; }
        public ScreenManager Screens { get; }

        public GameFixture()
        {
            ResetSave();
            // Sized as Activity1 sizes it, from the display the device reports.
            var metrics = new PH.droid.Activity1().Resources.DisplayMetrics;
            Game = new GameStateManagementGame(metrics.WidthPixels, metrics.HeightPixels);
            Game.RunOneFrame();
            Screens = Game.Components.OfType<ScreenManager>().Single();
            FirstScreens = Screens.GetScreens();
        }

        /// <summary>The screens after the first frame.</summary>
        public GameScreen[] FirstScreens { get; }

        /// <summary>Deletes settings.dat, so play starts from nothing saved.</summary>
        public static void ResetSave()
        {
            var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
            if (store.FileExists("settings.dat"))
                store.DeleteFile("settings.dat");
        }

        /// <summary>Clears the screen stack and puts the given screens on it.</summary>
        public void Show(params GameScreen[] screens)
        {
            foreach (var s in Screens.GetScreens())
                Screens.RemoveScreen(s);
            foreach (var s in screens)
                Screens.AddScreen(s, PlayerIndex.One);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>Runs frames until the condition holds, or fails after the limit.</summary>
        public void FramesUntil(Func<bool> condition, int limit = 2000)
        {
            for (int i = 0; i < limit && !condition(); i++)
                Game.RunOneFrame();
            Assert.True(condition());
        }

        public T Top<T>() where T : GameScreen => Screens.GetScreens().LastOrDefault() as T;

        public void Dispose() => Game.Dispose();
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    /// <summary>Captures what the stand-ins print while an action runs.</summary>
    public static class Printed
    {
        public static string By(Action action)
        {
            var old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(old); }
            return writer.ToString();
        }
    }
}
