/*
 * Central lookup table for the game. It turns achievements, game modes and map IDs into
 * leaderboard and achievement IDs for two score services, map file names, titles and achievement
 * texts, and it answers rule questions such as which maps have a cut scene, which count as bonus
 * levels and which trick families are open in the lite build. Every lookup is a switch over enum
 * values with no shared state, and values without a case fall back to an empty string, an
 * "unknown" label or a fixed bool, so callers must treat an empty result as "none". Public static
 * fields hold configuration such as service credentials, store product IDs and time-scale
 * multipliers; they are not readonly, so any code can overwrite them at run time. Private helpers
 * rotate letters by 13 and reverse strings, and IABPK chains them to build one key string out of
 * literal pieces.
 */
using UnityEngine;

public static class Constants {

    /// <summary>
    /// Achievement IDs that every achievement lookup below switches on. The names with a 2, 3 or 4
    /// suffix belong to the numbered map variants and get their own IDs and texts, unlike the
    /// leaderboards, where some lookups merge variants.
    /// </summary>
    public enum ACHIEVEMENT {
        HIGH_JUMPER, LONG_JUMPER, DOUBLE_BACKFLIP, DOUBLE_FRONTFLIP, POGO, GRINDTRANSFER, LONG_MANUAL,
        LONG_ENDO, LONG_GRIND, SPIN_DOCTOR, BIG_COMBO_1, BIG_COMBO_2, FLAWLESS_RUN, TIMED_BIG_SCORE_1,
        TIMED_BIG_SCORE_2, TIMED_BIG_SCORE_3, STAR_COLLECTOR, COMPLETE_STORY_BEACH, COMPLETE_STORY_PARK,
        COMPLETE_STORY_SCHOOL, COMPLETE_STORY_CITY, COMPLETE_STORY_HALFPIPE, COMPLETE_STORY_MEGARAMP,
        WIN_COMPETITION_BEACH, WIN_COMPETITION_PARK, WIN_COMPETITION_SCHOOL, WIN_COMPETITION_CITY,
        WIN_COMPETITION_HALFPIPE, WIN_COMPETITION_MEGARAMP, WIN_COMPETITION_BMXGAMES,
        WIN_COMPETITION_BEACH2, WIN_COMPETITION_BEACH3, WIN_COMPETITION_BEACH4,
        WIN_COMPETITION_PARK2, WIN_COMPETITION_PARK3, WIN_COMPETITION_PARK4,
        WIN_COMPETITION_SCHOOL2, WIN_COMPETITION_SCHOOL3, WIN_COMPETITION_SCHOOL4,
        WIN_COMPETITION_CITY2, WIN_COMPETITION_CITY3, WIN_COMPETITION_CITY4,
        WIN_COMPETITION_BMXGAMES2, WIN_COMPETITION_BMXGAMES3, WIN_COMPETITION_BMXGAMES4,
        /// <summary>
        /// LAST has no case in any lookup, so each of them returns an empty string for it. Because
        /// it follows every real member, its integer value equals their count (45), which makes it
        /// usable as a loop bound.
        /// </summary>
        LAST
    }

    private const string iOSAppStoreURL = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}&at=10l8zA";
    private const string iOSAppStoreURL7 = "itms-apps://itunes.apple.com/app/id{0}?at=10l8zA";
    /// <summary>
    /// Format string whose {0} is replaced with a package ID by GetRateAppStoreURL.
    /// </summary>
    private const string androidAppStoreURL = "market://details?id={0}";

    /// <summary>
    /// Consumer key and secret pairs for a full and a lite build. The Twitter getters further down
    /// return only the FULL values.
    /// </summary>
    public static string TWITTER_CONSUMER_KEY_FULL_ANDROID = "YOUR_TWITTER_CONSUMER_KEY_FULL";
    public static string TWITTER_CONSUMER_SECRET_FULL_ANDROID = "YOUR_TWITTER_CONSUMER_SECRET_FULL";
    public static string TWITTER_CONSUMER_KEY_LITE_ANDROID = "YOUR_TWITTER_CONSUMER_KEY_LITE";
    public static string TWITTER_CONSUMER_SECRET_LITE_ANDROID = "YOUR_TWITTER_CONSUMER_SECRET_LITE";

    /// <summary>
    /// The Facebook getters further down return only the FULL application ID and secret; the LITE
    /// fields are read by no method in this class.
    /// </summary>
    public static string FACEBOOK_APPLICATION_ID_FULL_ANDROID = "YOUR_FACEBOOK_APP_ID_FULL";
    public static string FACEBOOK_APPLICATION_ID_LITE_ANDROID = "YOUR_FACEBOOK_APP_ID_LITE";
    public static string FACEBOOK_APPLICATION_SECRET_FULL_ANDROID = "YOUR_FACEBOOK_APP_SECRET_FULL";
    public static string FACEBOOK_APPLICATION_SECRET_LITE_ANDROID = "YOUR_FACEBOOK_APP_SECRET_LITE";
    /// <summary>
    /// Permission names requested from Facebook, one entry here. Because the array is public,
    /// callers can change its contents.
    /// </summary>
    public static string[] FACEBOOK_PERMISSIONS = new string[] { "publish_actions" };
    public static string FLURRY_ID_ANDROID = "YOUR_FLURRY_API_KEY";

    /// <summary>
    /// Hook names are plain string tags handed to an outside catalog or banner call, so they must
    /// match the names configured on that side exactly.
    /// </summary>
    public static string APPCIRCLE_HOOK_MORE_INFO_MORE_GAMES_CATALOG = "MORE_INFO_MORE_GAMES_CATALOG";
    public static string APPCIRCLE_HOOK_WIN_MORE_GAMES_CATALOG = "WIN_MORE_GAMES_CATALOG";
    public static string APPCIRCLE_HOOK_PAUSE_MENU_BANNER = "PAUSE_MENU_BANNER";

    /// <summary>
    /// The product ID in IAP_PRODUCT_IDS repeats this literal instead of referring to this field,
    /// so both places must be edited together if the ID changes.
    /// </summary>
    public static string IAP_PRODUCT_ID_BONUSPACK = "com.melralia.pocketbmx.unlockall";
    /// <summary>
    /// Full list of purchasable product IDs, here the single unlock product.
    /// </summary>
    public static string[] IAP_PRODUCT_IDS = new string[] {
        "com.melralia.pocketbmx.unlockall"
    };

    /// <summary>
    /// Display labels kept as fields so that every use shows the same spelling.
    /// </summary>
    public static string adrenalineString = "Adrenaline";
    public static string focusString = "Focus";

    /// <summary>
    /// Multipliers relative to normal speed: 0.65 runs play at 65 percent speed, 2 at double speed
    /// and 4 at four times speed, while 1 leaves it unchanged.
    /// </summary>
    public static float SLOW_TIME_SCALE = .65f;
    public static float NORMAL_TIME_SCALE = 1f;
    public static float FAST_TIME_SCALE = 2f;
    public static float VERYFAST_TIME_SCALE = 4f;

    /// <summary>
    /// A step of 0.02 seconds means 50 fixed steps per second of game time.
    /// </summary>
    public static float FIXED_DELTA_TIME = 0.02f;

    /// <summary>
    /// Builds one key string by concatenating literal pieces, some reversed with RS and some
    /// rotated with R13, with "+" separators from IABPK(0), then rotates the whole result once
    /// more. Because R13 is its own inverse, the final rotation undoes the earlier one on the
    /// pieces that were already rotated and rotates the rest, so each piece's treatment depends on
    /// the whole sequence. Reordering, adding or removing a step changes the result.
    /// </summary>
    public static string IABPK() {
        string pk = "IAB_PUBLIC_KEY_PART_1";
        // Piece 2 is appended reversed, and after the final R13 it also ends up rotated.
        pk += RS(IABPK(2));
        // IABPK(0) reaches the default case, so this appends "+", a character that R13 leaves
        // unchanged.
        pk += IABPK(0);
        // This piece is rotated here and rotated again by the final step, so it ends up in its
        // original letters.
        pk += R13("IAB_PUBLIC_KEY_PART_2");
        pk += IABPK(5);
        pk += IABPK(0);
        // Piece 7 is appended reversed and then rotated by the final step.
        pk += RS(IABPK(7));
        // Piece 8 is reversed, then rotated; the final R13 cancels that rotation, so it ends up
        // only reversed.
        pk += R13(RS(IABPK(8)));
        // The last rotation applies to the whole string built so far, for example "abc" becomes
        // "nop", and only ASCII letters change.
        pk = R13(pk);
        return pk;
    }

    /// <summary>
    /// Returns the literal for pieces 2, 5, 7 and 8. Every other number, including the 0 used
    /// above, falls to the default "+".
    /// </summary>
    private static string IABPK(int piece) {
        switch (piece) {
            case 2:
                return "IAB_PUBLIC_KEY_PART_3";
            case 5:
                return "IAB_PUBLIC_KEY_PART_4";
            case 7:
                return "IAB_PUBLIC_KEY_PART_5";
            case 8:
                return "IAB_PUBLIC_KEY_PART_6";
            default:
                return "+";
        }
    }

    /// <summary>
    /// Reads the major version from the OS description: for a description of "iPhone OS 7.1.2" the
    /// prefix is removed, the split gives "7", "1" and "2", and the result is 7. If the first part
    /// does not parse as a number, for example when the prefix is absent and the text starts with
    /// letters, TryParse sets the value to 0, so 0 means unknown.
    /// </summary>
    private static int iOSVersion() {
        int majorVersion = 0;
        // Only this exact prefix text is removed; any other leading text stays and makes the parse
        // below fail.
        string versionString = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty);
        string[] versionParts = versionString.Split('.');
        if (versionParts.Length > 0) {
            // The result of TryParse is ignored; on failure it writes 0 into majorVersion, which
            // becomes the return value.
            int.TryParse(versionParts[0], out majorVersion);
        }
        return majorVersion;
    }

    /// <summary>
    /// Returns one fixed web address no matter which build or platform is running; nothing is
    /// formatted into it.
    /// </summary>
    public static string GetBuyFullVersionURL() {
        return "http://www.bike-games-studio.example/go/BuyFullPocketBMXAndroid";
    }

    /// <summary>
    /// Fills the package ID into the {0} slot of androidAppStoreURL to produce a store link that
    /// opens the app's store page.
    /// </summary>
    public static string GetRateAppStoreURL() {
        return string.Format(androidAppStoreURL, "com.melralia.pocketbmx");
    }

    /// <summary>
    /// Returns the FULL Android ID whatever the build, so a lite build that calls this also gets
    /// the full application's ID.
    /// </summary>
    public static string GetFacebookAppId() {
        return Constants.FACEBOOK_APPLICATION_ID_FULL_ANDROID;
    }

    /// <summary>
    /// Returns the FULL Android secret unconditionally, mirroring GetFacebookAppId.
    /// </summary>
    public static string GetFacebookAppSecret() {
        return Constants.FACEBOOK_APPLICATION_SECRET_FULL_ANDROID;
    }

    /// <summary>
    /// Writes a log line on every call before returning the FULL key, so repeated calls repeat the
    /// log entry.
    /// </summary>
    public static string GetTwitterAppId() {
        UnityEngine.Debug.Log("Init Twitter Full Android");
        return Constants.TWITTER_CONSUMER_KEY_FULL_ANDROID;
    }

    /// <summary>
    /// Logs the same message as GetTwitterAppId, so the log alone does not show which of the two
    /// was called.
    /// </summary>
    public static string GetTwitterAppSecret() {
        UnityEngine.Debug.Log("Init Twitter Full Android");
        return Constants.TWITTER_CONSUMER_SECRET_FULL_ANDROID;
    }

    /// <summary>
    /// Hard-wired to false, so every check against it takes the disabled path.
    /// </summary>
    public static bool CanUseKamcord() {
        return false;
    }

    /// <summary>
    /// Maps mode and map to a leaderboard name. In the full version the numbered variants share one
    /// board with their base map, for example BEACH3 in TIMED mode gives "TIMED_BEACH". HALFPIPE
    /// and MEGARAMP have single boards. Any other mode, such as STORY, returns an empty string.
    /// </summary>
    public static string GetScoreBoardGCID(GAME_MODE gameMode, MAP_ID mapId, bool isFullVersion) {
        // The full and lite versions use separate name sets, so the same map can resolve to
        // different boards depending on this flag.
        if (isFullVersion) {
            if (gameMode == GAME_MODE.TIMED) {
                switch (mapId) {
                    case MAP_ID.BEACH:
                    case MAP_ID.BEACH2:
                    case MAP_ID.BEACH3:
                    case MAP_ID.BEACH4:
                        return "TIMED_BEACH";
                    case MAP_ID.PARK:
                    case MAP_ID.PARK2:
                    case MAP_ID.PARK3:
                    case MAP_ID.PARK4:
                        return "TIMED_PARK";
                    case MAP_ID.SCHOOL:
                    case MAP_ID.SCHOOL2:
                    case MAP_ID.SCHOOL3:
                    case MAP_ID.SCHOOL4:
                        return "TIMED_SCHOOL";
                    case MAP_ID.CITY:
                    case MAP_ID.CITY2:
                    case MAP_ID.CITY3:
                    case MAP_ID.CITY4:
                        return "TIMED_CITY";
                    case MAP_ID.HALFPIPE:
                        return "TIMED_HALFPIPE";
                    case MAP_ID.MEGARAMP:
                        return "TIMED_MEGARAMP";
                    case MAP_ID.BMXGAMES:
                    case MAP_ID.BMXGAMES2:
                    case MAP_ID.BMXGAMES3:
                    case MAP_ID.BMXGAMES4:
                        return "TIMED_BMXCUP";
                }
            } else if (gameMode == GAME_MODE.COMPETITION) {
                switch (mapId) {
                    case MAP_ID.BEACH:
                    case MAP_ID.BEACH2:
                    case MAP_ID.BEACH3:
                    case MAP_ID.BEACH4:
                        return "COMPETITION_BEACH";
                    case MAP_ID.PARK:
                    case MAP_ID.PARK2:
                    case MAP_ID.PARK3:
                    case MAP_ID.PARK4:
                        return "COMPETITION_PARK";
                    case MAP_ID.SCHOOL:
                    case MAP_ID.SCHOOL2:
                    case MAP_ID.SCHOOL3:
                    case MAP_ID.SCHOOL4:
                        return "COMPETITION_SCHOOL";
                    case MAP_ID.CITY:
                    case MAP_ID.CITY2:
                    case MAP_ID.CITY3:
                    case MAP_ID.CITY4:
                        return "COMPETITION_CITY";
                    case MAP_ID.HALFPIPE:
                        return "COMPETITION_HALFPIPE";
                    case MAP_ID.MEGARAMP:
                        return "COMPETITION_MEGARAMP";
                    case MAP_ID.BMXGAMES:
                    case MAP_ID.BMXGAMES2:
                    case MAP_ID.BMXGAMES3:
                    case MAP_ID.BMXGAMES4:
                        return "COMPETITION_BMXCUP";
                }
            }
        } else {
            // The lite version has only one board, for TIMED mode on SCHOOL; every other
            // combination returns an empty string.
            if (gameMode == GAME_MODE.TIMED) {
                switch (mapId) {
                    case MAP_ID.SCHOOL:
                        return "TIMED_SCHOOL_LITE";
                }
            }
        }

        // Reached for every combination without a case, so callers must check for an empty result
        // before submitting a score.
        return string.Empty;
    }

    /// <summary>
    /// Same inputs as GetScoreBoardGCID, but every numbered variant has its own ID instead of
    /// sharing its base map's board, so the two services group scores differently. IDs are opaque
    /// strings copied as they stand.
    /// </summary>
    public static string GetScoreBoardGooglePlay(GAME_MODE gameMode, MAP_ID mapId, bool isFullVersion) {
        if (isFullVersion) {
            if (gameMode == GAME_MODE.TIMED) {
                switch (mapId) {
                    case MAP_ID.BEACH:
                        return "CgkIxeXLj58HEAIQLg";
                    case MAP_ID.BEACH2:
                        return "CgkIxeXLj58HEAIQPA";
                    case MAP_ID.BEACH3:
                        return "CgkIxeXLj58HEAIQPQ";
                    case MAP_ID.BEACH4:
                        return "CgkIxeXLj58HEAIQPg";
                    case MAP_ID.PARK:
                        return "CgkIxeXLj58HEAIQLw";
                    case MAP_ID.PARK2:
                        return "CgkIxeXLj58HEAIQPw";
                    case MAP_ID.PARK3:
                        return "CgkIxeXLj58HEAIQQA";
                    case MAP_ID.PARK4:
                        return "CgkIxeXLj58HEAIQQQ";
                    case MAP_ID.SCHOOL:
                        return "CgkIxeXLj58HEAIQMA";
                    case MAP_ID.SCHOOL2:
                        return "CgkIxeXLj58HEAIQQg";
                    case MAP_ID.SCHOOL3:
                        return "CgkIxeXLj58HEAIQQw";
                    case MAP_ID.SCHOOL4:
                        return "CgkIxeXLj58HEAIQRA";
                    case MAP_ID.CITY:
                        return "CgkIxeXLj58HEAIQMQ";
                    case MAP_ID.CITY2:
                        return "CgkIxeXLj58HEAIQRQ";
                    case MAP_ID.CITY3:
                        return "CgkIxeXLj58HEAIQRg";
                    case MAP_ID.CITY4:
                        return "CgkIxeXLj58HEAIQRw";
                    case MAP_ID.HALFPIPE:
                        return "CgkIxeXLj58HEAIQMg";
                    case MAP_ID.MEGARAMP:
                        return "CgkIxeXLj58HEAIQMw";
                    case MAP_ID.BMXGAMES:
                        return "CgkIxeXLj58HEAIQNA";
                    case MAP_ID.BMXGAMES2:
                        return "CgkIxeXLj58HEAIQSA";
                    case MAP_ID.BMXGAMES3:
                        return "CgkIxeXLj58HEAIQSQ";
                    case MAP_ID.BMXGAMES4:
                        return "CgkIxeXLj58HEAIQSg";
                }
            } else if (gameMode == GAME_MODE.COMPETITION) {
                switch (mapId) {
                    case MAP_ID.BEACH:
                        return "CgkIxeXLj58HEAIQNQ";
                    case MAP_ID.BEACH2:
                        return "CgkIxeXLj58HEAIQSw";
                    case MAP_ID.BEACH3:
                        return "CgkIxeXLj58HEAIQTA";
                    case MAP_ID.BEACH4:
                        return "CgkIxeXLj58HEAIQTQ";
                    case MAP_ID.PARK:
                        return "CgkIxeXLj58HEAIQNg";
                    case MAP_ID.PARK2:
                        return "CgkIxeXLj58HEAIQTg";
                    case MAP_ID.PARK3:
                        return "CgkIxeXLj58HEAIQTw";
                    case MAP_ID.PARK4:
                        return "CgkIxeXLj58HEAIQUA";
                    case MAP_ID.SCHOOL:
                        return "CgkIxeXLj58HEAIQNw";
                    case MAP_ID.SCHOOL2:
                        return "CgkIxeXLj58HEAIQUQ";
                    case MAP_ID.SCHOOL3:
                        return "CgkIxeXLj58HEAIQUg";
                    case MAP_ID.SCHOOL4:
                        return "CgkIxeXLj58HEAIQUw";
                    case MAP_ID.CITY:
                        return "CgkIxeXLj58HEAIQOA";
                    case MAP_ID.CITY2:
                        return "CgkIxeXLj58HEAIQVA";
                    case MAP_ID.CITY3:
                        return "CgkIxeXLj58HEAIQVQ";
                    case MAP_ID.CITY4:
                        return "CgkIxeXLj58HEAIQVg";
                    case MAP_ID.HALFPIPE:
                        return "CgkIxeXLj58HEAIQOQ";
                    case MAP_ID.MEGARAMP:
                        return "CgkIxeXLj58HEAIQOg";
                    case MAP_ID.BMXGAMES:
                        return "CgkIxeXLj58HEAIQOw";
                    case MAP_ID.BMXGAMES2:
                        return "CgkIxeXLj58HEAIQVw";
                    case MAP_ID.BMXGAMES3:
                        return "CgkIxeXLj58HEAIQWA";
                    case MAP_ID.BMXGAMES4:
                        return "CgkIxeXLj58HEAIQWQ";
                }
            }
        } else {
            // The lite version has its own single ID for TIMED mode on SCHOOL, separate from the
            // full version's SCHOOL board.
            if (gameMode == GAME_MODE.TIMED) {
                switch (mapId) {
                    case MAP_ID.SCHOOL:
                        return "CgkIpp_Z0v8dEAIQDw";
                }
            }
        }

        // Empty means no board exists for this combination, for example STORY mode or a lite
        // request for any map other than SCHOOL.
        return string.Empty;
    }

    /// <summary>
    /// Gives the achievement ID for the first service. The 30 entries from HIGH_JUMPER through
    /// WIN_COMPETITION_BMXGAMES map to numeric strings; the 15 numbered-variant competition entries
    /// return their own enum name as the ID.
    /// </summary>
    public static string GetAchievementGCID(ACHIEVEMENT achievement) {
        switch (achievement) {
            case Constants.ACHIEVEMENT.HIGH_JUMPER:
                return "980722";
            case Constants.ACHIEVEMENT.LONG_JUMPER:
                return "980762";
            case Constants.ACHIEVEMENT.DOUBLE_BACKFLIP:
                return "980772";
            case Constants.ACHIEVEMENT.DOUBLE_FRONTFLIP:
                return "980782";
            case Constants.ACHIEVEMENT.POGO:
                return "980912";
            case Constants.ACHIEVEMENT.GRINDTRANSFER:
                return "980822";
            case Constants.ACHIEVEMENT.LONG_MANUAL:
                return "980792";
            case Constants.ACHIEVEMENT.LONG_ENDO:
                return "980802";
            case Constants.ACHIEVEMENT.LONG_GRIND:
                return "980812";
            case Constants.ACHIEVEMENT.SPIN_DOCTOR:
                return "981052";
            case Constants.ACHIEVEMENT.BIG_COMBO_1:
                return "980832";
            case Constants.ACHIEVEMENT.BIG_COMBO_2:
                return "981072";
            case Constants.ACHIEVEMENT.FLAWLESS_RUN:
                return "980842";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_1:
                return "980852";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_2:
                return "980882";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_3:
                return "980892";
            case Constants.ACHIEVEMENT.STAR_COLLECTOR:
                return "980922";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_BEACH:
                return "981012";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_PARK:
                return "981022";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_SCHOOL:
                return "981032";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_CITY:
                return "981042";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_HALFPIPE:
                return "981062";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_MEGARAMP:
                return "980902";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH:
                return "980942";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK:
                return "980952";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL:
                return "980962";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY:
                return "980972";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_HALFPIPE:
                return "980982";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_MEGARAMP:
                return "981002";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES:
                return "980932";
            // From here on each ID is the enum member's own name, so renaming one of these members
            // would also need this string changed to keep its ID.
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH2:
                return "WIN_COMPETITION_BEACH2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH3:
                return "WIN_COMPETITION_BEACH3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH4:
                return "WIN_COMPETITION_BEACH4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK2:
                return "WIN_COMPETITION_PARK2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK3:
                return "WIN_COMPETITION_PARK3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK4:
                return "WIN_COMPETITION_PARK4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL2:
                return "WIN_COMPETITION_SCHOOL2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL3:
                return "WIN_COMPETITION_SCHOOL3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL4:
                return "WIN_COMPETITION_SCHOOL4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY2:
                return "WIN_COMPETITION_CITY2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY3:
                return "WIN_COMPETITION_CITY3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY4:
                return "WIN_COMPETITION_CITY4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES2:
                return "WIN_COMPETITION_BMXGAMES2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES3:
                return "WIN_COMPETITION_BMXGAMES3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES4:
                return "WIN_COMPETITION_BMXGAMES4";
        }

        // Reached only for LAST or for an integer value cast to ACHIEVEMENT that has no case, and
        // it yields an empty ID.
        return string.Empty;
    }

    /// <summary>
    /// Gives the achievement ID for Google Play. Every real member, numbered variants included, has
    /// its own opaque ID.
    /// </summary>
    public static string GetAchievementGooglePlay(ACHIEVEMENT achievement) {
        switch (achievement) {
            case Constants.ACHIEVEMENT.HIGH_JUMPER:
                return "CgkIxeXLj58HEAIQAQ";
            case Constants.ACHIEVEMENT.LONG_JUMPER:
                return "CgkIxeXLj58HEAIQAg";
            case Constants.ACHIEVEMENT.DOUBLE_BACKFLIP:
                return "CgkIxeXLj58HEAIQAw";
            case Constants.ACHIEVEMENT.DOUBLE_FRONTFLIP:
                return "CgkIxeXLj58HEAIQBA";
            case Constants.ACHIEVEMENT.POGO:
                return "CgkIxeXLj58HEAIQBQ";
            case Constants.ACHIEVEMENT.GRINDTRANSFER:
                return "CgkIxeXLj58HEAIQBg";
            case Constants.ACHIEVEMENT.LONG_MANUAL:
                return "CgkIxeXLj58HEAIQBw";
            case Constants.ACHIEVEMENT.LONG_ENDO:
                return "CgkIxeXLj58HEAIQCA";
            case Constants.ACHIEVEMENT.LONG_GRIND:
                return "CgkIxeXLj58HEAIQCQ";
            case Constants.ACHIEVEMENT.SPIN_DOCTOR:
                return "CgkIxeXLj58HEAIQCg";
            case Constants.ACHIEVEMENT.BIG_COMBO_1:
                return "CgkIxeXLj58HEAIQCw";
            case Constants.ACHIEVEMENT.BIG_COMBO_2:
                return "CgkIxeXLj58HEAIQDA";
            case Constants.ACHIEVEMENT.FLAWLESS_RUN:
                return "CgkIxeXLj58HEAIQDQ";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_1:
                return "CgkIxeXLj58HEAIQDg";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_2:
                return "CgkIxeXLj58HEAIQDw";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_3:
                return "CgkIxeXLj58HEAIQEA";
            case Constants.ACHIEVEMENT.STAR_COLLECTOR:
                return "CgkIxeXLj58HEAIQEQ";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_BEACH:
                return "CgkIxeXLj58HEAIQEg";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_PARK:
                return "CgkIxeXLj58HEAIQEw";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_SCHOOL:
                return "CgkIxeXLj58HEAIQFA";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_CITY:
                return "CgkIxeXLj58HEAIQFQ";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_HALFPIPE:
                return "CgkIxeXLj58HEAIQFg";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_MEGARAMP:
                return "CgkIxeXLj58HEAIQFw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH:
                return "CgkIxeXLj58HEAIQGA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK:
                return "CgkIxeXLj58HEAIQGQ";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL:
                return "CgkIxeXLj58HEAIQGg";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY:
                return "CgkIxeXLj58HEAIQGw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_HALFPIPE:
                return "CgkIxeXLj58HEAIQHA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_MEGARAMP:
                return "CgkIxeXLj58HEAIQHQ";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES:
                return "CgkIxeXLj58HEAIQHg";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH2:
                return "CgkIxeXLj58HEAIQHw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH3:
                return "CgkIxeXLj58HEAIQIA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH4:
                return "CgkIxeXLj58HEAIQIQ";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK2:
                return "CgkIxeXLj58HEAIQIg";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK3:
                return "CgkIxeXLj58HEAIQIw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK4:
                return "CgkIxeXLj58HEAIQJA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL2:
                return "CgkIxeXLj58HEAIQJQ";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL3:
                return "CgkIxeXLj58HEAIQJg";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL4:
                return "CgkIxeXLj58HEAIQJw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY2:
                return "CgkIxeXLj58HEAIQKA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY3:
                return "CgkIxeXLj58HEAIQKQ";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY4:
                return "CgkIxeXLj58HEAIQKg";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES2:
                return "CgkIxeXLj58HEAIQKw";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES3:
                return "CgkIxeXLj58HEAIQLA";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES4:
                return "CgkIxeXLj58HEAIQLQ";
        }

        // As in the other lookups, LAST and undefined values get an empty string.
        return string.Empty;
    }

    /// <summary>
    /// Appends the enum member name to a fixed base address, for example POGO yields that address
    /// followed by "POGO". Renaming a member therefore changes the link it produces.
    /// </summary>
    public static string GetAchievementFBURL(ACHIEVEMENT achievement) {
        return "http://www.bike-games-studio.example/hotlinks/pocketbmx/achievements/" + achievement.ToString();
    }

    /// <summary>
    /// Returns true for every value, LAST included, so no achievement is filtered out by this
    /// check.
    /// </summary>
    public static bool IsAchievementAllowed(ACHIEVEMENT achievement) {

        return true;
    }

    /// <summary>
    /// Gives the map file name. Numbered variants use a " - 02" style suffix, while the base maps
    /// use the bare name, and two of those names contain a space.
    /// </summary>
    public static string GetMapFilename(MAP_ID mapId) {
        switch (mapId) {
            case MAP_ID.BEACH: return "Beach";
            case MAP_ID.PARK: return "Park";
            case MAP_ID.SCHOOL: return "School";
            case MAP_ID.CITY: return "City";
            case MAP_ID.HALFPIPE: return "Half Pipe";
            case MAP_ID.MEGARAMP: return "Mega Ramp";
            case MAP_ID.BMXGAMES: return "BMX Cup";
            case MAP_ID.BEACH2: return "Beach - 02";
            case MAP_ID.BEACH3: return "Beach - 03";
            case MAP_ID.BEACH4: return "Beach - 04";
            case MAP_ID.PARK2: return "Park - 02";
            case MAP_ID.PARK3: return "Park - 03";
            case MAP_ID.PARK4: return "Park - 04";
            case MAP_ID.SCHOOL2: return "School - 02";
            case MAP_ID.SCHOOL3: return "School - 03";
            case MAP_ID.SCHOOL4: return "School - 04";
            case MAP_ID.CITY2: return "City - 02";
            case MAP_ID.CITY3: return "City - 03";
            case MAP_ID.CITY4: return "City - 04";
            case MAP_ID.BMXGAMES2: return "BMX Cup - 02";
            case MAP_ID.BMXGAMES3: return "BMX Cup - 03";
            case MAP_ID.BMXGAMES4: return "BMX Cup - 04";
        }
        // Unmatched values give "unknown " plus the enum text, for example the member name or a
        // bare number for an undefined value, so the result is never empty.
        return "unknown " + mapId;
    }

    /// <summary>
    /// Gives the display title. It differs from GetMapFilename only for numbered variants, for
    /// example "Beach 2" here against "Beach - 02" there, so use the right one of the two.
    /// </summary>
    public static string GetMapTitle(MAP_ID mapId) {
        switch (mapId) {
            case MAP_ID.BEACH: return "Beach";
            case MAP_ID.PARK: return "Park";
            case MAP_ID.SCHOOL: return "School";
            case MAP_ID.CITY: return "City";
            case MAP_ID.HALFPIPE: return "Half Pipe";
            case MAP_ID.MEGARAMP: return "Mega Ramp";
            case MAP_ID.BMXGAMES: return "BMX Cup";
            case MAP_ID.BEACH2: return "Beach 2";
            case MAP_ID.BEACH3: return "Beach 3";
            case MAP_ID.BEACH4: return "Beach 4";
            case MAP_ID.PARK2: return "Park 2";
            case MAP_ID.PARK3: return "Park 3";
            case MAP_ID.PARK4: return "Park 4";
            case MAP_ID.SCHOOL2: return "School 2";
            case MAP_ID.SCHOOL3: return "School 3";
            case MAP_ID.SCHOOL4: return "School 4";
            case MAP_ID.CITY2: return "City 2";
            case MAP_ID.CITY3: return "City 3";
            case MAP_ID.CITY4: return "City 4";
            case MAP_ID.BMXGAMES2: return "BMX Cup 2";
            case MAP_ID.BMXGAMES3: return "BMX Cup 3";
            case MAP_ID.BMXGAMES4: return "BMX Cup 4";
        }
        return "unknown " + mapId;
    }

    /// <summary>
    /// A map has a cut scene only in STORY mode and only if it is one of the seven base maps.
    /// Numbered variants always return false, as does any other mode.
    /// </summary>
    public static bool HasCutScene(GAME_MODE gameMode, MAP_ID mapId) {
        switch (mapId) {
            case MAP_ID.BEACH:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.PARK:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.SCHOOL:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.CITY:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.HALFPIPE:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.MEGARAMP:
                return gameMode == GAME_MODE.STORY;
            case MAP_ID.BMXGAMES:
                return gameMode == GAME_MODE.STORY;
        }

        return false;
    }

    /// <summary>
    /// Returns false for the seven base maps and true for everything else, so every numbered
    /// variant, and any MAP_ID value added later without a case, counts as a bonus level.
    /// </summary>
    public static bool IsABonusLevel(MAP_ID mapId) {
        switch (mapId) {
            case MAP_ID.BEACH:
            case MAP_ID.PARK:
            case MAP_ID.SCHOOL:
            case MAP_ID.CITY:
            case MAP_ID.BMXGAMES:
            case MAP_ID.HALFPIPE:
            case MAP_ID.MEGARAMP:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Six trick families are locked in the lite version, namely smith and feeble grinds, superman
    /// seat grab, 360, tailwhip and decade. The six other listed families are open.
    /// </summary>
    public static bool IsTrickUnlockedInLiteVersion(BIKE_TRICK_FAMILY trickFamily) {
        switch (trickFamily) {
            case BIKE_TRICK_FAMILY.TABLETOP:
                return true;
            case BIKE_TRICK_FAMILY.FIFTYFIFTYGRIND:
                return true;
            case BIKE_TRICK_FAMILY.NOHANDER:
                return true;
            case BIKE_TRICK_FAMILY.SMITHGRIND:
                return false;
            case BIKE_TRICK_FAMILY.CANCAN:
                return true;
            case BIKE_TRICK_FAMILY.FEEBLEGRIND:
                return false;
            case BIKE_TRICK_FAMILY.BARSPIN:
                return true;
            case BIKE_TRICK_FAMILY.RAILRIDE:
                return true;
            case BIKE_TRICK_FAMILY.SUPERMANSEATGRAB:
                return false;
            case BIKE_TRICK_FAMILY.THREESIXTY:
                return false;
            case BIKE_TRICK_FAMILY.TAILWHIP:
                return false;
            case BIKE_TRICK_FAMILY.DECADE:
                return false;
        }
        // Families not listed, including any added later, default to unlocked.
        return true;
    }

    /// <summary>
    /// Gives the short display name of an achievement. Numbered variants are written without a
    /// space, for example "1st Place Beach2".
    /// </summary>
    public static string GetAchievementString(ACHIEVEMENT achievement) {
        switch (achievement) {
            case Constants.ACHIEVEMENT.HIGH_JUMPER:
                return "High Jumper";
            case Constants.ACHIEVEMENT.LONG_JUMPER:
                return "Long Jumper";
            case Constants.ACHIEVEMENT.DOUBLE_BACKFLIP:
                return "Double Back Flip";
            case Constants.ACHIEVEMENT.DOUBLE_FRONTFLIP:
                return "Double Front Flip";
            case Constants.ACHIEVEMENT.POGO:
                return "Go Go Pogo";
            case Constants.ACHIEVEMENT.GRINDTRANSFER:
                return "Grind Transfer";
            case Constants.ACHIEVEMENT.LONG_MANUAL:
                return "Long Manual";
            case Constants.ACHIEVEMENT.LONG_ENDO:
                return "Long Endo";
            case Constants.ACHIEVEMENT.LONG_GRIND:
                return "Long Grind";
            case Constants.ACHIEVEMENT.SPIN_DOCTOR:
                return "Spin Doctor";
            case Constants.ACHIEVEMENT.BIG_COMBO_1:
                return "Big Combo 10";
            case Constants.ACHIEVEMENT.BIG_COMBO_2:
                return "Big Combo 20";
            case Constants.ACHIEVEMENT.FLAWLESS_RUN:
                return "Flawless Run";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_1:
                return "Big Score 100k";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_2:
                return "Big Score 300k";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_3:
                return "Big Score 1 Mil";
            case Constants.ACHIEVEMENT.STAR_COLLECTOR:
                return "Star Collector";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_BEACH:
                return "Beach Story";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_PARK:
                return "Park Story";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_SCHOOL:
                return "School Story";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_CITY:
                return "City Story";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_HALFPIPE:
                return "Half Pipe Story";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_MEGARAMP:
                return "Mega Ramp Story";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH:
                return "1st Place Beach";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK:
                return "1st Place Park";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL:
                return "1st Place School";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY:
                return "1st Place City";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_HALFPIPE:
                return "1st Place Half Pipe";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_MEGARAMP:
                return "1st Place Mega Ramp";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES:
                return "1st Place BMX Cup";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH2:
                return "1st Place Beach2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH3:
                return "1st Place Beach3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH4:
                return "1st Place Beach4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK2:
                return "1st Place Park2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK3:
                return "1st Place Park3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK4:
                return "1st Place Park4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL2:
                return "1st Place School2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL3:
                return "1st Place School3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL4:
                return "1st Place School4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY2:
                return "1st Place City2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY3:
                return "1st Place City3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY4:
                return "1st Place City4";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES2:
                return "1st Place BMX Cup2";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES3:
                return "1st Place BMX Cup3";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES4:
                return "1st Place BMX Cup4";
        }

        return string.Empty;
    }

    /// <summary>
    /// Gives the instruction text shown under the name. The thresholds in these strings, such as
    /// 20m or 10 sec, are only display text and are not used to decide anything in this class.
    /// </summary>
    public static string GetAchievementInstructions(ACHIEVEMENT achievement) {
        switch (achievement) {
            case Constants.ACHIEVEMENT.HIGH_JUMPER:
                return "Perform a 20m Big Air";
            case Constants.ACHIEVEMENT.LONG_JUMPER:
                return "Perform a 50m Long Air";
            case Constants.ACHIEVEMENT.DOUBLE_BACKFLIP:
                return "Perform a 2x Back Flip";
            case Constants.ACHIEVEMENT.DOUBLE_FRONTFLIP:
                return "Perform a 2x Front Flip";
            case Constants.ACHIEVEMENT.POGO:
                return "Perform a 5x Pogo";
            case Constants.ACHIEVEMENT.GRINDTRANSFER:
                return "Perform a Grind Transfer";
            case Constants.ACHIEVEMENT.LONG_MANUAL:
                return "Perform a 10 sec Manual";
            case Constants.ACHIEVEMENT.LONG_ENDO:
                return "Perform a 10 sec Endo";
            case Constants.ACHIEVEMENT.LONG_GRIND:
                return "Perform a 10 sec Grind";
            case Constants.ACHIEVEMENT.SPIN_DOCTOR:
                return "Perform a 1440 (4x 360)";
            case Constants.ACHIEVEMENT.BIG_COMBO_1:
                return "Perform a combo with 10+ tricks";
            case Constants.ACHIEVEMENT.BIG_COMBO_2:
                return "Perform a combo with 20+ tricks";
            case Constants.ACHIEVEMENT.FLAWLESS_RUN:
                return "Win a competition run without crashing";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_1:
                return "Score 100k in a Timed Run";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_2:
                return "Score 300k in a Timed Run";
            case Constants.ACHIEVEMENT.TIMED_BIG_SCORE_3:
                return "Score 1 million points in a Timed Run";
            case Constants.ACHIEVEMENT.STAR_COLLECTOR:
                return "Collect all the stars in story mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_BEACH:
                return "Complete the Beach level in Story Mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_PARK:
                return "Complete the Park level in Story mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_SCHOOL:
                return "Complete the School level in Story mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_CITY:
                return "Complete the City level in Story mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_HALFPIPE:
                return "Complete the Half Pipe level in Story mode";
            case Constants.ACHIEVEMENT.COMPLETE_STORY_MEGARAMP:
                return "Complete the Mega Ramp level in Story mode";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH:
                return "Win 1st Place at the Beach Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK:
                return "Win 1st Place at the Park Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL:
                return "Win 1st Place at the School Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY:
                return "Win 1st Place at the City Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_HALFPIPE:
                return "Win 1st Place at the Half Pipe Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_MEGARAMP:
                return "Win 1st Place at the Mega Ramp Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES:
                return "Win 1st Place at the BMX Cup Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH2:
                return "Win 1st Place at the Beach2 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH3:
                return "Win 1st Place at the Beach3 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BEACH4:
                return "Win 1st Place at the Beach4 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK2:
                return "Win 1st Place at the Park2 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK3:
                return "Win 1st Place at the Park3 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_PARK4:
                return "Win 1st Place at the Park4 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL2:
                return "Win 1st Place at the School2 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL3:
                return "Win 1st Place at the School3 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_SCHOOL4:
                return "Win 1st Place at the School4 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY2:
                return "Win 1st Place at the City2 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY3:
                return "Win 1st Place at the City3 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_CITY4:
                return "Win 1st Place at the City4 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES2:
                return "Win 1st Place at the BMX Cup2 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES3:
                return "Win 1st Place at the BMX Cup3 Competition";
            case Constants.ACHIEVEMENT.WIN_COMPETITION_BMXGAMES4:
                return "Win 1st Place at the BMX Cup4 Competition";
        }

        return string.Empty;
    }

    /// <summary>
    /// Joins name and instructions with a line break, and a bracketed colour tag before the
    /// instructions sets the colour of the second line, so the label showing this must accept that
    /// markup. For LAST both parts are empty and only the break and the tag remain.
    /// </summary>
    public static string GetAchievementNameAndInstructions(ACHIEVEMENT achievement) {
        return string.Format("{0}\n[#ffffffff]{1}", GetAchievementString(achievement), GetAchievementInstructions(achievement));
    }

    /// <summary>
    /// Treats the longer screen side as the width whatever the current orientation: a 768 by 1024
    /// portrait screen gives 1024. On a square screen the width is returned.
    /// </summary>
    public static float GetLandscapeScreenWidth() {
        if (Screen.height > Screen.width) {
            return Screen.height;
        }
        return Screen.width;
    }

    /// <summary>
    /// The shorter side counts as the height, so the 768 by 1024 portrait screen gives 768,
    /// matching GetLandscapeScreenWidth.
    /// </summary>
    public static float GetLandscapeScreenHeight() {
        if (Screen.height > Screen.width) {
            return Screen.width;
        }
        return Screen.height;
    }

    /// <summary>
    /// Longer side divided by shorter side, so the result is at least 1 for any non-empty screen;
    /// 1024 by 768 gives about 1.333 in either orientation.
    /// </summary>
    public static float GetLandscapeAspectRatio() {
        return GetLandscapeScreenWidth() / GetLandscapeScreenHeight();
    }

    /// <summary>
    /// Hard-wired to false, so every check against it takes the non-iPhone path.
    /// </summary>
    public static bool IsiPhone() {
        return false;
    }
    /// <summary>
    /// Rotates each ASCII letter by 13 places within its own case and leaves digits, symbols and
    /// all other characters as they are. Applying it twice gives back the input, which IABPK
    /// depends on.
    /// </summary>
    private static string R13(string value) {
        char[] charArray = value.ToCharArray();
        for (int i = 0; i < charArray.Length; i++) {
            int c = charArray[i];
            // Lowercase range 97 to 122: letters after 'm' (109) move back 13 and the others move
            // forward, so 'a' becomes 'n' and 'z' becomes 'm', and the result stays inside a to z.
            if (c >= 97 && c <= 122) {
                if (c > 109) {
                    c -= 13;
                } else {
                    c += 13;
                }
            } else if (c >= 65 && c <= 90) {
                // Uppercase range 65 to 90 with 77 ('M') as the turning point, so 'M' becomes 'Z'
                // and 'N' becomes 'A'.
                if (c > 77) {
                    c -= 13;
                } else {
                    c += 13;
                }
            }
            // The value is written back for every character, changed or not, so characters outside
            // the two ranges pass through as they are.
            charArray[i] = (char)c;
        }
        return new string(charArray);
    }

    /// <summary>
    /// Returns the characters in reverse order, for example "abc" gives "cba". Reversing twice
    /// restores the input.
    /// </summary>
    private static string RS(string s) {
        char[] arr = s.ToCharArray();
        System.Array.Reverse(arr);
        return new string(arr);
    }
}
