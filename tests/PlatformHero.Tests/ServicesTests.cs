/*
 * Checks the Play Games, store-rating and ad wrappers by capturing what each call writes with
 * Printed.By. An empty string means the call did nothing visible, and lines such as "submit score
 * ..." or "[admob] interstitial show" record what was sent and to which id. Most tests first build
 * a GooglePlayHelper over a PH.droid.Activity1, because the ad code then reads
 * GooglePlayHelper.SharedActivity. Private statics of AdWrapper are reached by reflection to reset
 * its death counter and to call its AdMob show method directly.
 */
using System;
using Ads;
using PRIROVEX;
using PRIROVEX.PlayGL;
using platformHero;

namespace PlatformHero.Tests
{
    /// <summary>
    /// The shared "game" collection keeps these tests out of parallel runs, since the managers and
    /// ad wrappers are static.
    /// </summary>
    [Collection("game")]
    public class ServicesTests
    {
        [Fact]
        public void PlayGamesSignsInOnTheFirstTapAndOpensTheScreensAfter()
        {
            var helper = new GooglePlayHelper(new PH.droid.Activity1());
            helper.Initialize();
            Assert.True(GooglePlayHelper.SupportPlayservice());
            // Before SignIn the helper reports itself signed out, and both achievements and score
            // submission print nothing.
            Assert.True(helper.SignedOut);
            Assert.Equal("", Printed.By(() => helper.ShowAchievements()));
            Assert.Equal("", Printed.By(() => LeaderBoardManager.SharedLeaderBoardManager.SubmitLeaderBoardScoreByEnumValue("Best_Time_stage1", 5)));

            helper.SignIn();
            Assert.False(helper.SignedOut);
            Assert.Contains("VIEW_ACHIEVEMENTS", Printed.By(() => helper.ShowAchievements()));
            Assert.Contains("VIEW_LEADERBOARDS", Printed.By(() => helper.ShowAllLeaderBoardsIntent()));
            // Each leaderboard name maps to its own stage id, so "Best_Time_stage3" opens the
            // stage 3 board.
            Assert.Contains("YOUR_LEADERBOARD_ID_STAGE3", Printed.By(() => helper.ShowLeaderBoard("Best_Time_stage3")));
            Assert.Contains("submit score 61000 to YOUR_LEADERBOARD_ID_STAGE2",
                Printed.By(() => LeaderBoardManager.SharedLeaderBoardManager.SubmitLeaderBoardScoreByEnumValue("Best_Time_stage2", 61000)));
            Assert.Contains("unlock achievement YOUR_ACHIEVEMENT_ID_STAGE8",
                Printed.By(() => AchievementManager.SharedAchievementManager.UnlockAchievementByEnumString("stage8")));
            // "stage8" has an achievement id but "stage9" does not, matching the eight worlds.
            // Like the unmapped leaderboard name "12", it prints nothing.
            Assert.Equal("", Printed.By(() => AchievementManager.SharedAchievementManager.UnlockAchievementByEnumString("stage9")));
            Assert.Equal("", Printed.By(() => LeaderBoardManager.SharedLeaderBoardManager.SubmitLeaderBoardScoreByEnumValue("12", 1)));
        }

        [Fact]
        public void AStageClearSubmitsItsTimeAndUnlocksItsAchievementOnlyTheFirstTime()
        {
            GameFixture.ResetSave();
            var helper = new GooglePlayHelper(new PH.droid.Activity1());
            helper.Initialize();
            helper.SignIn();
            // Ten level times of 10 s give a stage time of 100 s for world 0, which is submitted
            // in milliseconds: 100 × 1000 = 100000.
            for (int i = 0; i < 10; i++) DataStore.SavelvlTime(i, TimeSpan.FromSeconds(10));

            StageDone done = null;
            // The StageDone constructor itself submits the score and unlocks the achievement, so
            // the output is captured around construction.
            string first = Printed.By(() => done = new StageDone(9, TimeSpan.Zero));
            Assert.Contains("submit score 100000 to YOUR_LEADERBOARD_ID_STAGE1", first);
            Assert.Contains("unlock achievement YOUR_ACHIEVEMENT_ID_STAGE1", first);
            // On the results screen, entry 2 opens the stage 1 leaderboard and entry 1 opens the
            // achievements.
            Assert.Contains("YOUR_LEADERBOARD_ID_STAGE1", Printed.By(() => done.menuEntries[2].OnSelectEntry(PlayerIndex.One)));
            Assert.Contains("VIEW_ACHIEVEMENTS", Printed.By(() => done.menuEntries[1].OnSelectEntry(PlayerIndex.One)));

            // The stage is already completed now, so a second results screen unlocks nothing.
            Assert.DoesNotContain("unlock", Printed.By(() => new StageDone(9, TimeSpan.Zero)));
        }

        [Fact]
        public void RateOpensTheStorePageOfThisPackage()
        {
            var activity = new PH.droid.Activity1();
            new GooglePlayHelper(activity);
            new VendorServices(activity);
            // The printed store address is built from the activity's PackageName.
            Assert.Contains("market://details?id=" + activity.PackageName, Printed.By(VendorServices.OnClickedRate));
        }

        [Fact]
        public void AnInterstitialIsTriedOnEveryFourthDeathOnly()
        {
            var died = typeof(AdWrapper).GetField("died", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The private static death counter is reset by reflection so the count starts at zero
            // whatever earlier tests did.
            died.SetValue(null, 0);
            Assert.Equal("", Printed.By(() => { AdWrapper.DieCnt(); AdWrapper.DieCnt(); AdWrapper.DieCnt(); }));
            Assert.Equal(3, died.GetValue(null));
            AdWrapper.DieCnt();
            // The fourth death wraps the counter back to zero: 0 → 1 → 2 → 3 → 0.
            Assert.Equal(0, died.GetValue(null));
        }

        [Fact]
        public void AClosedAdMobInterstitialIsReplacedByANewLoadedOne()
        {
            new GooglePlayHelper(new PH.droid.Activity1());
            AdWrapper.CreateInterstitialAd(GooglePlayHelper.SharedActivity);
            Assert.True(AdWrapper.InterStitalAdvertLoaded);
            // DisplayGoogleAD is private and static, so it is invoked by reflection.
            var show = typeof(AdWrapper).GetMethod("DisplayGoogleAD", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            string printed = Printed.By(() => show.Invoke(null, null));
            Assert.Contains("interstitial show", printed);
            // Searching only the text after "interstitial show" proves that a new request follows
            // the show.
            Assert.Contains("interstitial request", printed.Substring(printed.IndexOf("interstitial show")));
            Assert.True(AdWrapper.InterStitalAdvertLoaded);
        }

        [Fact]
        public void InterstitialsReachTheOtherNetworksAndAUnityErrorIsKept()
        {
            new GooglePlayHelper(new PH.droid.Activity1());
            AdWrapper.CreateInterstitialAd(GooglePlayHelper.SharedActivity);
            XUnityWrapper.CreateIAd();
            // The output of 200 display calls must include both an AdMob show and a Unity Ads
            // video.
            string printed = Printed.By(() => { for (int i = 0; i < 200; i++) AdWrapper.DisplayInterstitialAdvert(); });
            Assert.Contains("[admob] interstitial show", printed);
            Assert.Contains("[unityads] show video", printed);

            // An error raised through the Unity Ads listener is kept in hasInterstitialError, and
            // after it hasInterstitial reports false.
            Com.Unity3d.Ads.UnityAds.Listener.OnUnityAdsError(Com.Unity3d.Ads.UnityAds.UnityAdsError.InternalError, "internal error");
            Assert.True(XUnityWrapper.hasInterstitialError);
            Assert.False(XUnityWrapper.hasInterstitial());
            Com.Unity3d.Ads.UnityAds.Listener.OnUnityAdsError(Com.Unity3d.Ads.UnityAds.UnityAdsError.NotInitialized, null);
        }

        [Fact]
        public void ARewardedVideoWatchedToTheEndIsNotSkipped()
        {
            GameFixture.ResetSave();
            new GooglePlayHelper(new PH.droid.Activity1());
            AdWrapper.CreateRewardAds();
            Assert.Contains("rewarded show", Printed.By(AdWrapper.ShowRewardAd));
            Assert.False(AdWrapper.RewardSkipped());
        }

        [Fact]
        public void ChartboostReadinessGoesThroughTheBindingToTheJavaBridge()
        {
            bool ready = true;
            string printed = Printed.By(() => ready = XChartBoostWrapper.isReady());
            Assert.False(ready);
            // The printed text holds the JNI signature of Chartboost.hasInterstitial: it takes a
            // java.lang.String and returns a boolean.
            Assert.Contains("com/chartboost/sdk/Chartboost.hasInterstitial(Ljava/lang/String;)Z", printed);
        }
    }
}
