/*
 * Keeps game progress and options as string key/value pairs in a single file, settings.dat, in
 * user- and assembly-scoped isolated storage. The file holds an Int32 count followed by that many
 * BinaryWriter length-prefixed key and value strings. Nothing is cached: every getter reads the
 * whole file again, and every save reads it, changes one entry and rewrites the whole file.
 * Numbers, bools, TimeSpans and dates are stored through ToString and parsed back with Convert or
 * Parse. A missing key returns a per-method default instead of failing, so a fresh install with no
 * file gives defaults everywhere.
 */
#region Namespace & Using declarations

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;

#endregion

namespace PRIROVEX.Storage
{
    public class DataStore
    {
        #region Keys

        /// <summary>
        /// Setting keys are plain strings in one flat namespace. Per-item keys are a prefix
        /// followed by the index, such as "sl" + 3 → "sl3".
        /// </summary>
        public static string HighLevelReach    = "MoleHit.HighLevelReach";
        private static string NEXT_LEVEL_TO_DO = "NEXT_LEVEL_TO_DO";
        private static string keyTopLevelDone = "keyTopLevelDone";
        public static string KeyWorldStatus = "KeyWorldStatus";

        private const string SettingFile = "settings.dat";
        private const string K_MusicVol = "mvol";
        private const string K_SndEfxVol = "efxVol";

        private const string K_KeyLastLoveAsk = "LastLoveAsk";

        private const string K_Rated = "hasRated";
        private const string K_firstPlay = "firstRun";
        private const string K_firstStart = "firstStart";

        private const string K_KeyMailSended = "MailSended";

        private const string K_pauseAds = "expire";
        private const string K_stageLockedPrefix = "sl";
        private const string K_stageTimePrefix = "dt";
        private const string K_lvlTimePrefix = "lvldt";

        private const string K_nAds = "nAds";
        private const string K_nAd_timed = "expire";

        private const string K_LLC = "llc"; // last level completed

        /// <summary>
        /// Round-trip date format. It keeps fractional seconds and the DateTimeKind, so
        /// GetAdsPauseTime can restore the exact value.
        /// </summary>
        private const string FMT = "O";

        /// <summary>
        /// Reward identifiers; IsRewardUnlocked and SetUnlockedReward use an id string directly as
        /// the setting key.
        /// </summary>
        public static string[] rewardIds = { "lvl40+", "lvl80+", "lvl120+" };


        #endregion

        #region Properties

        /// <summary>
        /// Process-wide flags kept only in memory and never written to the file; setDefaults resets
        /// isPlaying.
        /// </summary>
        internal static bool isPlaying;
        internal static bool GameCompleted;
        internal static bool exitPause;

        const string levelPrefix = "lv";
        private const string K_StageClearedprefix = "sc";

        #endregion

        private Dictionary<string, string> applicationSettings = new Dictionary<string, string>();

        #region Public Methods

        /// <summary>
        /// The key pads the level to five digits, so level 7 becomes "Level00007". An absent key
        /// means NotDone; otherwise the stored integer is cast to LevelStatus.
        /// </summary>
        public static LevelStatus GetStatusForLevel(int level)
        {
            var key = "Level" + level.ToString().PadLeft(5, '0');

            if (get_ApplicationSettings().ContainsKey(key) == false)
            {
                return LevelStatus.NotDone;
            }

            return (LevelStatus)loadInteger(key);
        }

        /// <summary>
        /// Defaults to level 1 when nothing has been stored.
        /// </summary>
        public static int GetNextLevelToDo()
        {
            if (get_ApplicationSettings().ContainsKey(NEXT_LEVEL_TO_DO) == false)
            {
                return 1;
            }

            return loadInteger(NEXT_LEVEL_TO_DO);
        }

        public static void SaveWorldStatus(int world, WorldStatus worldStatus)
        {
            save(DataStore.KeyWorldStatus + world.ToString(), (int)worldStatus);
        }

        /// <summary>
        /// loadInteger returns 0 for a world that was never saved, so the result is WorldStatus
        /// value 0.
        /// </summary>
        public static WorldStatus GetWorldStatus(int world)
        {
            return (WorldStatus)loadInteger(DataStore.KeyWorldStatus + world.ToString());
        }

        /// <summary>
        /// Resets only the in-memory isPlaying flag. IsFirstPlay and IsFirstStart just read the
        /// file and store nothing.
        /// </summary>
        public static void setDefaults()
        {
            isPlaying = false;
            if (!IsFirstPlay())
            {
                IsFirstStart();
            }
        }

        #endregion

        #region Save & Load

        /// <summary>
        /// Each save overload follows the same add-or-replace step, then SaveSetting rewrites the
        /// entire file. Two saves therefore mean two full reads and two full writes.
        /// </summary>
        private static void save(string key, int value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        private static void save(string key, string value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key] = value;
            }

            SaveSetting(settings);
        }

        private static void save(string key, bool value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        private static void save(string key, double value)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                settings.Add(key, value.ToString());
            }
            else
            {
                settings[key] = value.ToString();
            }

            SaveSetting(settings);
        }

        /// <summary>
        /// Returns null when the key is absent; callers such as GetAdsPauseTime test for that.
        /// </summary>
        private static string loadString(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                return null;
            }

            return settings[key];
        }

        /// <summary>
        /// Absent key → 0. A stored value that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        private static int loadInteger(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                return 0;
            }

            return Convert.ToInt32(settings[key]);
        }

        /// <summary>
        /// Absent key → false. Values are compared as "True"/"False", the strings that
        /// bool.ToString writes.
        /// </summary>
        private static bool loadBoolean(string key)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(key) == false)
            {
                return false;
            }

            return Convert.ToBoolean(settings[key]);
        }

        // time and stages
        public static TimeSpan GetStageDt(int index)
        {
            // Stage times use the "dt" prefix. Absent entries report one day (1440 minutes), so
            // any recorded time is shorter.
            string key = K_stageTimePrefix + index.ToString();

            if (get_ApplicationSettings().ContainsKey(key) == false)
            {
                return TimeSpan.FromMinutes(24 * 60);
            }

            // Parses the stored TimeSpan text, then rebuilds the value from its total minutes.
            return TimeSpan.FromMinutes(TimeSpan.Parse(loadString(key)).TotalMinutes);
        }

        public static void SaveStageTime(int index, TimeSpan value)
        {
            string key = K_stageTimePrefix + index.ToString();
            // TimeSpan.ToString produces text that TimeSpan.Parse reads back, e.g. 90 seconds →
            // "00:01:30".
            string val = TimeSpan.FromMinutes(value.TotalMinutes).ToString();
            save(key, val);
        }

        /// <summary>
        /// Locking is stored inverted: an absent "sl" key means locked, and UnlockStage writes
        /// false.
        /// </summary>
        public static bool IsStageLocked(int index)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            string key = K_stageLockedPrefix + index.ToString();

            if (settings.ContainsKey(key) == false)
            {
                return true;
            }

            return Convert.ToBoolean(settings[key]);
        }

        public static void UnlockStage(int index)
        {
            string key = K_stageLockedPrefix + index.ToString();
            save(key, false);
        }

        /// <summary>
        /// Absent "sc" key → not completed.
        /// </summary>
        public static bool isStageCompleted(int index)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            string key = K_StageClearedprefix + index.ToString();

            if (settings.ContainsKey(key) == false)
            {
                return false;
            }

            return Convert.ToBoolean(settings[key]);
        }

        public static void SetStageCompleted(int index)
        {
            string key = K_StageClearedprefix + index.ToString();
            save(key, true);
        }

        /// <summary>
        /// Absent "lv" key → locked, the opposite default to IsStageLocked.
        /// </summary>
        public static bool IsLevelUnlocked(int x)
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            string key = DataStore.levelPrefix + x.ToString();

            if (settings.ContainsKey(key) == false)
            {
                return false;
            }

            return Convert.ToBoolean(settings[key]);
        }

        public static void UnlockLevel(int x)
        {
            string key = DataStore.levelPrefix + x.ToString();
            save(key, true);
        }

        public static void SaveLastLevelCompleted(int value)
        {
            save(K_LLC, value);
        }

        /// <summary>
        /// Returns -1 when nothing is saved. The value is written as an int but read with
        /// Convert.ToInt16, so a stored value above 32767 throws OverflowException.
        /// </summary>
        public static int LastLevelPlayed()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (settings.ContainsKey(K_LLC) == false)
            {
                return -1;
            }
            return Convert.ToInt16(settings[K_LLC]);
        }

        public static TimeSpan GetlvlDt(int index)
        {
            // Level times use the separate "lvldt" prefix. Absent entries report one day (86400
            // seconds).
            string key = K_lvlTimePrefix + index.ToString();

            if (get_ApplicationSettings().ContainsKey(key) == false)
            {
                return TimeSpan.FromSeconds(24 * 60 * 60);
            }

            return TimeSpan.FromSeconds(TimeSpan.Parse(loadString(key)).TotalSeconds);
        }

        public static void SavelvlTime(int index, TimeSpan value)
        {
            string key = K_lvlTimePrefix + index.ToString();
            string val = TimeSpan.FromSeconds(value.TotalSeconds).ToString();
            save(key, val);
        }

        public static void setBackgroundMusicVolume(double value)
        {
            save("MoleHit.BackgroundMusicVolume", value);
        }

        /// <summary>
        /// The two volume keys are literal strings; both volumes default to 0.75.
        /// </summary>
        public static double getBackgroundMusicVolume()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();
            if (settings.ContainsKey("MoleHit.BackgroundMusicVolume") == false)
            {
                return 0.75;
            }

            return Convert.ToDouble(settings["MoleHit.BackgroundMusicVolume"]);
        }

        public static void setSoundEffectVolume(double value)
        {
            save("MoleHit.SoundEffectVolume", value);
        }

        public static double getSoundEffectVolume()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey("MoleHit.SoundEffectVolume") == false)
            {
                return 0.75;
            }

            return Convert.ToDouble(settings["MoleHit.SoundEffectVolume"]);
        }

        /// <summary>
        /// Sound is treated as on until a value is saved. K_IsSndOn is declared at the end of the
        /// class.
        /// </summary>
        public static bool IsSoundActive()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(K_IsSndOn) == false)
            {
                return true;
            }

            return Convert.ToBoolean(settings[K_IsSndOn]);
        }

        public static void SetSoundActive(bool active)
        {
            save(K_IsSndOn, active);
        }

        /// <summary>
        /// Absent key → true, so only an explicit SetFirstStart(false) turns this off; IsFirstPlay
        /// works the same way.
        /// </summary>
        public static bool IsFirstStart()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(K_firstStart) == false)
            {
                return true;
            }

            return Convert.ToBoolean(settings[K_firstStart]);
        }

        public static void SetFirstStart(bool value)
        {
            save(K_firstStart, value);
        }

        public static bool IsFirstPlay()
        {
            Dictionary<string, string> settings = get_ApplicationSettings();

            if (settings.ContainsKey(K_firstPlay) == false)
            {
                return true;
            }

            return Convert.ToBoolean(settings[K_firstPlay]);
        }

        public static void SetFirstPlay(bool value)
        {
            save(K_firstPlay, value);
        }

        /// <summary>
        /// Absent "nAds" key → false.
        /// </summary>
        public static bool hasAdsBlocker()
        {
            var result = loadBoolean(K_nAds);
            return result == true;
        }

        public static void SetAdsBlocker()
        {
            save(K_nAds, true);
        }

        /// <summary>
        /// Returns an empty dictionary when the file doesn't exist yet, which is how every getter
        /// falls back to its default. A truncated file makes the reads throw.
        /// </summary>
        private static Dictionary<string, string> get_ApplicationSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();

            // The existence check uses the same assembly user store that is read below.
            if (!IsolatedStorageFileExists(SettingFile))
            {
                return settings;
            }

            using IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

            using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(SettingFile, FileMode.Open, store))
            {
                using (BinaryReader binaryReader = new BinaryReader(isolatedStorageFileStream))
                {
                    // The count comes first and drives how many key/value pairs are read.
                    Int32 numberOfSettings = binaryReader.ReadInt32();

                    for (Int32 indexOfSetting = 0; indexOfSetting < numberOfSettings; indexOfSetting++)
                    {
                        String key = binaryReader.ReadString();
                        String value = binaryReader.ReadString();

                        // Indexer assignment, so a key repeated in the file doesn't throw; the
                        // later value wins.
                        settings[key] = value;
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Same format and reading rules as get_ApplicationSettings, but for any file name in the
        /// store.
        /// </summary>
        private static Dictionary<string, string> get_Settings(string Filepath)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();

            if (!IsolatedStorageFileExists(Filepath))
            {
                return settings;
            }

            using IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

            using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(Filepath, FileMode.Open, store))
            {
                using (BinaryReader binaryReader = new BinaryReader(isolatedStorageFileStream))
                {
                    Int32 numberOfSettings = binaryReader.ReadInt32();

                    for (Int32 indexOfSetting = 0; indexOfSetting < numberOfSettings; indexOfSetting++)
                    {
                        String key = binaryReader.ReadString();
                        String value = binaryReader.ReadString();

                        settings[key] = value;
                    }
                }
            }

            return settings;
        }

        private static void SaveSetting(Dictionary<string, string> applicationSettings)
        {
            using IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

            // FileMode.Create truncates any existing file, so the dictionary passed in replaces
            // the whole file.
            using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(SettingFile, FileMode.Create, store))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(isolatedStorageFileStream))
                {
                    // Writing the count first matches the header that the readers expect.
                    binaryWriter.Write(applicationSettings.Count);

                    foreach (var setting in applicationSettings)
                    {
                        binaryWriter.Write(setting.Key);
                        binaryWriter.Write(setting.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same as SaveSetting above, but writes to the given file name.
        /// </summary>
        private static void SaveSetting(Dictionary<string, string> applicationSettings, string filepath)
        {
            using IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);

            using (IsolatedStorageFileStream isolatedStorageFileStream = new IsolatedStorageFileStream(filepath, FileMode.Create, store))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(isolatedStorageFileStream))
                {
                    binaryWriter.Write(applicationSettings.Count);

                    foreach (var setting in applicationSettings)
                    {
                        binaryWriter.Write(setting.Key);
                        binaryWriter.Write(setting.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the same user and assembly store that the read and write methods use, so the
        /// existence check and the later open see the same file.
        /// </summary>
        private static Boolean IsolatedStorageFileExists(String name)
        {
            using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null))
            {
                return isolatedStorageFile.FileExists(name);
            }

        }
        #endregion

        /// <summary>
        /// loadInteger returns 0 for an absent key, so this result is never null.
        /// </summary>
        public static Nullable<int> GetLastLoveAsk()
        {
            return loadInteger(DataStore.K_KeyLastLoveAsk);
        }

        public static void SetLastLoveAsk(int love)
        {
            save(K_KeyLastLoveAsk, love);
        }

        /// <summary>
        /// Saves the date as round-trip "O" text.
        /// </summary>
        public static void SetAdPauseTime(DateTime dt)
        {
            var iso = dt.ToString(FMT);
            save(K_pauseAds, iso);
        }

        /// <summary>
        /// Parses the "O" text with RoundtripKind so the Kind is restored. With nothing saved it
        /// returns the current local time.
        /// </summary>
        public static DateTime GetAdsPauseTime()
        {
            string dateString = loadString(K_pauseAds);
            if (dateString != null)
            {
                return DateTime.ParseExact(
                      dateString,
                      FMT,
                      CultureInfo.InvariantCulture,
                      DateTimeStyles.RoundtripKind);
            }
            return DateTime.Now;

        }

        public static bool HasGiveEvaluation()
        {
            return loadBoolean("GiveEvaluation");
        }

        public static void GiveEvaluation()
        {
            save("GiveEvaluation", true);
        }

        public static bool HasMailSend()
        {
            return loadBoolean(K_KeyMailSended);
        }

        public static void MailSend()
        {
            save(K_KeyMailSended, true);
        }

        public static bool IsRewardUnlocked(string rewardid)
        {
            // Whitespace is trimmed before the lookup, so " lvl40+ " reads key "lvl40+".
            // SetUnlockedReward stores the id exactly as given.
            var b = loadBoolean(rewardid.Trim());
            return b == true;
        }

        public static void SetUnlockedReward(string rewardid)
        {
            save(rewardid, true);
        }


        /// <summary>
        /// Key for the sound on/off flag; as a static field it is set before any static method of
        /// the class runs.
        /// </summary>
        private static string K_IsSndOn = "SndOn";

    }
}
