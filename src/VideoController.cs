/*
 * Maps level numbers to cutscene videos and lets each one play at most once. Init fills two
 * 60-slot tables, indexed by level number, with a video name and a platform-specific path built by
 * GetVideoRet; every other slot stays empty. Both play methods look up a level and skip bonus
 * levels unless asked. They also skip empty slots and videos Config reports as already played,
 * then mark the video played in Config before returning its path or starting full-screen playback.
 * GetLevelByVideo does the reverse lookup, from a video name to a level number.
 */
using UnityEngine;


public class VideoController : MonoBehaviour {
    /// <summary>
    /// Bonus levels have their own videos, which PlayVideoByLevel and PlayVideoByLevelUrl show only
    /// when isBonusLevelPlay is true.
    /// </summary>
    public static int BONUS_LEVEL_FARM   = 2;
    public static int BONUS_LEVEL_WINTER = 22;
    public static int BONUS_LEVEL_SPACE  = 37;

    //Video play levels
    //Farm levels
    public static int LEVEL_VIDEO_MOVIE_FARM_MAIN          = 1;
    public static int LEVEL_VIDEO_MOVIE_FERM_FIELD         = 5;
    public static int LEVEL_VIDEO_MOVIE_FERM_TELEPORT_WINTER = 8;
    public static int LEVEL_VIDEO_MOVIE_FERM_TELEPORT_SPACE = 16;
    public static int LEVEL_VIDEO_MOVIE_FERM_HONEY         = 13;
    public static int LEVEL_VIDEO_MOVIE_FERM_MUDAK         = 20;

    //Winter levels
    public static int LEVEL_VIDEO_MOVIE_WINTER_MAIN        = 21;
    public static int LEVEL_VIDEO_MOVIE_WINTER_SNOWGUN     = 25;
    public static int LEVEL_VIDEO_MOVIE_WINTER_ELECTRO     = 29;
    public static int LEVEL_VIDEO_MOVIE_WINTER_GIFT        = 35;

    //Space levels:
    public static int LEVEL_VIDEO_MOVIE_SPACE_MAIN         = 36;
    public static int LEVEL_VIDEO_MOVIE_SPACE_WORMS        = 40;
    public static int LEVEL_VIDEO_MOVIE_SPACE_COSMOGUN     = 45;
    public static int LEVEL_VIDEO_MOVIE_SPACE_PROFESOR     = 50;

    //middleage
    public static int LEVEL_VIDEO_MOVIE_MIDDLEAGE_MAIN     = 51;

    /// <summary>
    /// Path table indexed by level number. Valid indices are 0 to 59, and any other level number
    /// throws IndexOutOfRangeException on lookup. An empty string means the level has no video.
    /// </summary>
    private static string[] hash = new string[60];
    /// <summary>
    /// Parallel to hash; holds the bare video name that Config uses as the already-played key.
    /// </summary>
    private static string[] hashVideoName = new string[60];
    private static bool     isInit = false;

    private static string GetVideoRet(string url) {
        string retUrl = string.Empty;
        if (SystemInfo.deviceType == DeviceType.Desktop && !Application.isEditor) {
            retUrl = "file://" + Application.dataPath + "/Data/StreamingAssets/" + url;
        } else if (Application.isEditor) {
            retUrl = "file://" + Application.dataPath + "/StreamingAssets/" + url;
        } else
            retUrl = url;
        return retUrl;
    }


    public static void Init() {
        // Runs only once; later calls return at once, so every lookup method can call it freely.
        if (isInit) {
            return;
        }
        isInit = true;

        // Empty strings rather than nulls let callers test for a missing video with a plain string
        // comparison.
        for( int i = 0; i < hash.Length; ++i ) {
            hash[i] = string.Empty;
            hashVideoName[i] = string.Empty;
        }

        string file = string.Empty;
        //Bonus levels
        //Farm well
        file = Config.VIDEO_MOVIE_FERM_WELL + ".mp4";
        // Each entry stores the name and the resolved path under the same level number, so the two
        // tables stay aligned.
        hashVideoName[BONUS_LEVEL_FARM] = Config.VIDEO_MOVIE_FERM_WELL;
        hash[BONUS_LEVEL_FARM] = GetVideoRet(file);

        //Winter snowman
        file = Config.VIDEO_MOVIE_WINTER_SNOWMAN + ".mp4";
        hashVideoName[BONUS_LEVEL_WINTER] = Config.VIDEO_MOVIE_WINTER_SNOWMAN;
        hash[BONUS_LEVEL_WINTER] = GetVideoRet(file);

        //Space cave
        file = Config.VIDEO_MOVIE_SPACE_CAVE + ".mp4";
        hashVideoName[BONUS_LEVEL_SPACE] = Config.VIDEO_MOVIE_SPACE_CAVE;
        hash[BONUS_LEVEL_SPACE] = GetVideoRet(file);


        file = Config.VIDEO_MOVIE_FARM_MAIN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FARM_MAIN] = Config.VIDEO_MOVIE_FARM_MAIN;
        hash[LEVEL_VIDEO_MOVIE_FARM_MAIN] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_FERM_FIELD + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FERM_FIELD] = Config.VIDEO_MOVIE_FERM_FIELD;
        hash[LEVEL_VIDEO_MOVIE_FERM_FIELD] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_FERM_HONEY + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FERM_HONEY] = Config.VIDEO_MOVIE_FERM_HONEY;
        hash[LEVEL_VIDEO_MOVIE_FERM_HONEY] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FERM_TELEPORT_WINTER] = Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER;
        hash[LEVEL_VIDEO_MOVIE_FERM_TELEPORT_WINTER] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_FERM_MUDAK + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FERM_MUDAK] = Config.VIDEO_MOVIE_FERM_MUDAK;
        hash[LEVEL_VIDEO_MOVIE_FERM_MUDAK] = GetVideoRet(file);



        file = Config.VIDEO_MOVIE_WINTER_MAIN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_WINTER_MAIN] = Config.VIDEO_MOVIE_WINTER_MAIN;
        hash[LEVEL_VIDEO_MOVIE_WINTER_MAIN] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_WINTER_SNOWGUN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_WINTER_SNOWGUN] = Config.VIDEO_MOVIE_WINTER_SNOWGUN;
        hash[LEVEL_VIDEO_MOVIE_WINTER_SNOWGUN] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_WINTER_GIFT + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_WINTER_GIFT] = Config.VIDEO_MOVIE_WINTER_GIFT;
        hash[LEVEL_VIDEO_MOVIE_WINTER_GIFT] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_FERM_TELEPORT_SPACE] = Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE;
        hash[LEVEL_VIDEO_MOVIE_FERM_TELEPORT_SPACE] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_WINTER_ELECTRO + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_WINTER_ELECTRO] = Config.VIDEO_MOVIE_WINTER_ELECTRO;
        hash[LEVEL_VIDEO_MOVIE_WINTER_ELECTRO] = GetVideoRet(file);



        file = Config.VIDEO_MOVIE_SPACE_MAIN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_SPACE_MAIN] = Config.VIDEO_MOVIE_SPACE_MAIN;
        hash[LEVEL_VIDEO_MOVIE_SPACE_MAIN] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_SPACE_WORMS + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_SPACE_WORMS] = Config.VIDEO_MOVIE_SPACE_WORMS;
        hash[LEVEL_VIDEO_MOVIE_SPACE_WORMS] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_SPACE_COSMOGUN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_SPACE_COSMOGUN] = Config.VIDEO_MOVIE_SPACE_COSMOGUN;
        hash[LEVEL_VIDEO_MOVIE_SPACE_COSMOGUN] = GetVideoRet(file);

        file = Config.VIDEO_MOVIE_SPACE_PROFESOR + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_SPACE_PROFESOR] = Config.VIDEO_MOVIE_SPACE_PROFESOR;
        hash[LEVEL_VIDEO_MOVIE_SPACE_PROFESOR] = GetVideoRet(file);


        file = Config.VIDEO_MOVIE_MIDDLEAGE_MAIN + ".mp4";
        hashVideoName[LEVEL_VIDEO_MOVIE_MIDDLEAGE_MAIN] = Config.VIDEO_MOVIE_MIDDLEAGE_MAIN;
        hash[LEVEL_VIDEO_MOVIE_MIDDLEAGE_MAIN] = GetVideoRet(file);

    }

    /// <summary>
    /// Returns the resolved path for a level, or an empty string when none is mapped.
    /// </summary>
    public static string GetVideoFileByLevel(int levelnum) {
        Init();
        return hash[levelnum];
    }

    public static int GetLevelByVideo(string video) {
        // Bonus videos are matched by name first, without building a path or running Init.
        if( video == Config.VIDEO_MOVIE_FERM_WELL )
            return BONUS_LEVEL_FARM;
        if( video == Config.VIDEO_MOVIE_WINTER_SNOWMAN )
            return BONUS_LEVEL_WINTER;
        if( video == Config.VIDEO_MOVIE_SPACE_CAVE )
            return BONUS_LEVEL_SPACE;

        Init();
        // Other names are resolved exactly as Init resolved them, so a match is found only for a
        // name Init registered. The lowest matching level wins, and -1 means no match.
        string file = video + ".mp4";
        for(int i = 0; i < hash.Length; i++) {
            if (hash[i] == GetVideoRet(file))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Resolves any name, registered or not, without touching the tables.
    /// </summary>
    public static string GetVideoPath(string video) {
        string file = video + ".mp4";
        return GetVideoRet(file);
    }

    /// <summary>
    /// Reads the name table without calling Init, so it expects Init to have run; the play methods
    /// ensure this by calling GetVideoFileByLevel first.
    /// </summary>
    public static bool GetVideoAlreadyPlay(int levelnum) {
        return Config.GetVideoAlreadyPlay(hashVideoName[levelnum]);
    }

    /// <summary>
    /// Returns the path of a video the caller should play now, or an empty string when there is
    /// nothing to show; unlike PlayVideoByLevel it does not start playback.
    /// </summary>
    public static string PlayVideoByLevelUrl(int levelNum, bool isBonusLevelPlay = false) {
        //If it is a BonusLevel - can cut id it by settings
        if(levelNum == BONUS_LEVEL_FARM || levelNum == BONUS_LEVEL_WINTER || levelNum == BONUS_LEVEL_SPACE) {
            //It is a bonus level
            if(!isBonusLevelPlay) {
                //Video player is disabled
                return string.Empty;
            }
        }
        
        string file = GetVideoFileByLevel(levelNum);
        if (file == string.Empty) {
           //No video found for this level
            return string.Empty;
        }
        
        //If video already played - no need to repeat it
        if(GetVideoAlreadyPlay(levelNum)) {
            //Video already played
            return string.Empty;
        }

        // Marked played before the caller gets the path, so a second call for the same level
        // returns empty even if playback never happens.
        Config.SetVideoAlreadyPlay(hashVideoName[levelNum], true);
        return file;
    }


    /// <summary>
    /// Runs the same checks as PlayVideoByLevelUrl, but plays the video itself and returns whether
    /// it did.
    /// </summary>
    public static bool PlayVideoByLevel(int levelNum, bool isBonusLevelPlay = false) {
        //If it is a BonusLevel - can cut id it by settings
        if (levelNum == BONUS_LEVEL_FARM || levelNum == BONUS_LEVEL_WINTER || levelNum == BONUS_LEVEL_SPACE) {
            //It is a bonus level
            if (!isBonusLevelPlay) {
                //Video player is disabled
                return false;
            }
        }

        string file = GetVideoFileByLevel(levelNum);
        if (file == string.Empty) {
           //No video found for this level
            return false;
        }

        //If video already played - no need to repeat it
        if (GetVideoAlreadyPlay(levelNum)) {
            //Video already played
            return false;
        }


        Config.SetVideoAlreadyPlay(hashVideoName[levelNum], true);
        // Plays full screen on black; CancelOnInput lets a touch end the movie early.
        Handheld.PlayFullScreenMovie(file, Color.black, FullScreenMovieControlMode.CancelOnInput);
        return true;
    }


}
