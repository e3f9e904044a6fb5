/*
 * Holds the game's shared state as static fields (sound flags, level counters, score, speed,
 * current scene and play state) and builds each puzzle level's pot setup on demand.
 * GetGameModel(level) overwrites the level statics in one pass: pot count, each pot's capacity and
 * starting water, which pot must reach what amount, the move target, the time limit and which star
 * rule applies. Because every field is static, the values outlive scenes and any script reads the
 * same copy, so the pot arrays stay null until GetGameModel has run a matching case. ScaleX and
 * ScaleY stretch layout coordinates from a 480 by 800 reference screen.
 */
using UnityEngine;

/// <summary>
/// The class derives from MonoBehaviour, but all of its data and both public methods are static and
/// work without an instance; only ScaleX and ScaleY need one, and nothing in the class calls them.
/// </summary>
public class GameModel : MonoBehaviour {
    /// <summary>
    /// Sound switch stored as an int that starts at 1; this class never links it to the bool
    /// _isSoundEnabled below, so the two can disagree unless callers keep them in step.
    /// </summary>
    public static int mEnableSound = 1;
    /// <summary>
    /// mLevel, mGameLevel and mUnLockedLevel all start at 1 and are never read here; GetGameModel
    /// takes its level as a parameter instead of reading any of them.
    /// </summary>
    public static int mLevel = 1;
    public static int mGameLevel = 1;
    public static int mUnLockedLevel = 1;
    public static int _mLocks = 1;
    public static int _mScore = 0;
    public static int _mStar = 0;
    /// <summary>
    /// Object speed, 6 by default; InitializedParameter puts it back to this same value.
    /// </summary>
    public static float _mObjSpeed = 6f;
    /// <summary>
    /// No initializer, so it starts false even though mEnableSound starts at 1.
    /// </summary>
    public static bool _isSoundEnabled;
    public static bool _IsBackgroundSoundPlaying = false;
    /// <summary>
    /// No initializer, so it starts at 0f until some caller sets it.
    /// </summary>
    public static float _GameSpeed;
    public static bool _ConsumeSpeedSlower = false;
    /// <summary>
    /// Starts at 2 but each level case sets it to 2 or 3 before the pot arrays are sized from it.
    /// </summary>
    public static int MAX_POT_COUNT = 2;
    /// <summary>
    /// Capacity of each pot, indexed by pot number; null until GetGameModel matches a level, then
    /// always MAX_POT_COUNT long.
    /// </summary>
    public static int[] CAPACITY;
    /// <summary>
    /// Starting water per pot, same indexing and length as CAPACITY; in every case the start amount
    /// is at most that pot's capacity, e.g. level 25 fills pots 1 and 2 exactly to 10 and 18.
    /// </summary>
    public static int[] WATER_LEVEL;
    /// <summary>
    /// Reset to 0 by every level case, so a count left over from the last level never carries into
    /// the next.
    /// </summary>
    public static int MOVES_COUNT;
    /// <summary>
    /// Move goal used by the star rule; it is 0 in each Timer-only level and above 0 in each Moves
    /// or MovesAndTimer level.
    /// </summary>
    public static int TARGET_MOVES_COUNT;
    /// <summary>
    /// Amount the target pot must hold; in each case it is no larger than that pot's capacity, e.g.
    /// level 17 asks for 10 in a pot of 12.
    /// </summary>
    public static int TARGET_POT_WATER_LEVEL = 1;
    /// <summary>
    /// Time limit for the level; it is 0 in each Moves-only level and above 0 in each Timer or
    /// MovesAndTimer level, so the zero values follow mshowStars throughout the table.
    /// </summary>
    public static int MAX_TIME;
    /// <summary>
    /// Index into CAPACITY and WATER_LEVEL of the pot that must reach the target; every case keeps
    /// it below MAX_POT_COUNT, and only level 22 uses index 2.
    /// </summary>
    public static int TARGET_POT_INDEX;

    /// <summary>
    /// Star rule for a level: judged on moves, on time, or on both; it pairs with which of
    /// TARGET_MOVES_COUNT and MAX_TIME the case leaves non-zero.
    /// </summary>
    public enum showStars { Moves, Timer, MovesAndTimer };

    /// <summary>
    /// Set by every level case, so it always reflects the last level loaded.
    /// </summary>
    public static showStars mshowStars;

    /// <summary>
    /// Play states shared through _GameState; this class declares them but never moves between
    /// them.
    /// </summary>
    public enum GameState {
        GameStateStanding,
        GameStatePlaying,
        GameStatePaused,
        GameStateCompleted,
        GameStateGameOver,
        GameStateLevelFailed
    }

    /// <summary>
    /// Explicit values 1 to 4, so casting these to int gives stable numbers that do not start at 0.
    /// </summary>
    public enum GameScene { SoundPopup = 1, Menu = 2, Score = 3, Scene = 4 };

    /// <summary>
    /// Starts on the menu scene.
    /// </summary>
    public static GameScene _GameScene = GameScene.Menu;
    /// <summary>
    /// No initializer, so it holds the enum's zero value, GameStateStanding, until a caller assigns
    /// it.
    /// </summary>
    public static GameState _GameState;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Loads one level's puzzle into the static fields; callers must run it before reading
    /// CAPACITY, WATER_LEVEL or the targets, and again on each level change.
    /// </summary>
    public static void GetGameModel(int level)
    {
        // No default branch: a level below 1 or above 40 matches nothing and leaves every static
        // from the previous call in place, or the arrays null on a first call.
        switch (level)
        {
            // Level 1 traced: two empty pots of 4 and 5, and pot 0 must end holding 1 within a
            // goal of 8 moves, judged on moves only.
            case 1:
                {
                    // The pot count is assigned before the arrays below because their length is
                    // read from it; moving it after the allocation would size the arrays with the
                    // previous level's count.
                    MAX_POT_COUNT = 2;
                    MAX_TIME = 0;
                    // Fresh arrays each time, so a switch between two-pot and three-pot levels
                    // never keeps a stale length; any code still holding the old array reference
                    // keeps the old level's values.
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;

                    // Moves-only level, matching MAX_TIME 0 and a non-zero move goal.
                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 4;
                    CAPACITY[1] = 5;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // Same pot count as level 1 but larger pots, 7 and 9, with a target of 5 in pot 0.
            case 2:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 5;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // Pot 1 holds only 2 while pot 0 of 7 must reach 6, with a goal of 12 moves.
            case 3:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 6;

                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 2;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // First level whose target is pot 1 rather than pot 0.
            case 4:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;

                    mshowStars = showStars.Moves;
                    CAPACITY[0] = 6;
                    CAPACITY[1] = 4;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 5:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    CAPACITY[0] = 4;
                    CAPACITY[1] = 7;

                    mshowStars = showStars.Moves;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // First Timer-only level: 90 for the time limit, move goal 0, with mshowStars set
            // before the arrays; its place in the case does not matter.
            case 6:
                {
                    MAX_TIME = 90;
                    mshowStars = showStars.Timer;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 3;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;

                    CAPACITY[0] = 9;
                    CAPACITY[1] = 2;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 7:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 8;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // First level judged on both moves and time, so MAX_TIME and TARGET_MOVES_COUNT are
            // both non-zero (90 and 12).
            case 8:
                {
                    MAX_TIME = 90;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 5;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 9:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 16;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 3;
                    CAPACITY[1] = 7;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 10:
                {
                    MAX_TIME = 45;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 6;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 4;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 11:
                {
                    MAX_TIME = 50;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 3;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 10;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 12:
                {
                    MAX_TIME = 60;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 6;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 4;
                    CAPACITY[1] = 8;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 13:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 8;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 14:
                {
                    MAX_TIME = 120;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 3;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 20;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            // First three-pot level; from here a case must write index 2 of both arrays, and those
            // writes only stay in range because MAX_POT_COUNT was set to 3 just above.
            case 15:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 16:
                {
                    MAX_TIME = 90;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            // Target of 10 in pot 1 of 12, with only 8 moves.
            case 17:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 10;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;
                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 8;
                    CAPACITY[1] = 12;
                    CAPACITY[2] = 15;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 18:
                {
                    MAX_TIME = 45;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 6;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 17;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 19:
                {
                    MAX_TIME = 50;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 20:
                {
                    MAX_TIME = 60;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 18;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            // First level that starts with water already poured: pot 2 begins with 4 of its 10.
            case 21:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 6;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 7;
                    CAPACITY[2] = 10;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 4;

                    break;
                }
            // Each pot starts with 3, and the target is in pot 2, the only level aiming at that
            // index.
            case 22:
                {
                    MAX_TIME = 120; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 2;
                    TARGET_POT_WATER_LEVEL = 4;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 6;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 7;
                    CAPACITY[2] = 9;

                    WATER_LEVEL[0] = 3;
                    WATER_LEVEL[1] = 3;
                    WATER_LEVEL[2] = 3;

                    break;
                }
            // Longest time limit in the table, 160, with two pots already part full.
            case 23:
                {
                    MAX_TIME = 160; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 12;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 3;
                    WATER_LEVEL[1] = 5;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 24:
                {
                    MAX_TIME = 60; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 9;
                    CAPACITY[2] = 19;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 2;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            // Shortest time limit, 30, shared with levels 30 and 35; pots 1 and 2 start completely
            // full while pot 0 is empty.
            case 25:
                {
                    MAX_TIME = 30; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 18;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 10;
                    WATER_LEVEL[2] = 18;

                    break;
                }
            // Timer-only level where every pot starts with water (5, 7, 7) and pot 0 must get down
            // to or reach 1.
            case 26:
                {
                    MAX_TIME = 90; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 8;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 17;

                    WATER_LEVEL[0] = 5;
                    WATER_LEVEL[1] = 7;
                    WATER_LEVEL[2] = 7;

                    break;
                }
            // Smallest move goal in the table, 4, with all three pots starting at 5.
            case 27:
                {
                    MAX_TIME = 0; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 4;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 9;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 5;
                    WATER_LEVEL[1] = 5;
                    WATER_LEVEL[2] = 5;

                    break;
                }
            case 28:
                {
                    MAX_TIME = 45; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 19;

                    WATER_LEVEL[0] = 5;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 3;

                    break;
                }
            case 29:
                {
                    MAX_TIME = 0; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 13;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 30:
                {
                    MAX_TIME = 30; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 6;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 12;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 5;
                    WATER_LEVEL[1] = 4;
                    WATER_LEVEL[2] = 9;

                    break;
                }
            // Back to two pots after a run of three-pot levels, so the pot count does not rise
            // with the level number. Levels 31 to 40 carry the same settings as earlier levels: 31
            // matches 13, 32 matches 17, 33 matches 11, 34 matches 15, 35 matches 25, 36 matches
            // 18, 37 matches 14, 38 matches 21, 39 matches 24 and 40 matches 16.
            case 31:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 8;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;


                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 32:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 10;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 8;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 8;
                    CAPACITY[1] = 12;
                    CAPACITY[2] = 15;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 33:
                {
                    MAX_TIME = 50;
                    MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 3;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 10;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 34:
                {
                    MAX_TIME = 0; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 6;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 35:
                {
                    MAX_TIME = 30; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 18;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 10;
                    WATER_LEVEL[2] = 18;

                    break;
                }
            case 36:
                {
                    MAX_TIME = 45; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 6;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 0;
                    mshowStars = showStars.Timer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 10;
                    CAPACITY[2] = 17;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 37:
                {
                    MAX_TIME = 120; MAX_POT_COUNT = 2;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 3;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 20;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 9;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;

                    break;
                }
            case 38:
                {
                    MAX_TIME = 0;
                    MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 6;

                    mshowStars = showStars.Moves;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 7;
                    CAPACITY[2] = 10;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 4;

                    break;
                }
            case 39:
                {
                    MAX_TIME = 60; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 0;
                    TARGET_POT_WATER_LEVEL = 2;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 10;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 5;
                    CAPACITY[1] = 9;
                    CAPACITY[2] = 19;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 2;
                    WATER_LEVEL[2] = 0;

                    break;
                }
            case 40:
                {
                    MAX_TIME = 90; MAX_POT_COUNT = 3;
                    CAPACITY = new int[MAX_POT_COUNT];
                    WATER_LEVEL = new int[MAX_POT_COUNT];

                    TARGET_POT_INDEX = 1;
                    TARGET_POT_WATER_LEVEL = 1;
                    MOVES_COUNT = 0;
                    TARGET_MOVES_COUNT = 12;
                    mshowStars = showStars.MovesAndTimer;

                    CAPACITY[0] = 7;
                    CAPACITY[1] = 11;
                    CAPACITY[2] = 14;

                    WATER_LEVEL[0] = 0;
                    WATER_LEVEL[1] = 0;
                    WATER_LEVEL[2] = 0;

                    break;
                }
        }
    }

    /// <summary>
    /// Resets only _mObjSpeed, to the same 6 as its field initializer; score, stars, level and pot
    /// fields are left untouched.
    /// </summary>
    public static void InitializedParameter()
    {
        _mObjSpeed = 6f;
    }

    /// <summary>
    /// Scales an x coordinate laid out for a 480-wide screen to the current width; the result
    /// equals x times width over 480. With width 720 the scale is 50 percent, so x 100 becomes 150;
    /// at width 480 x comes back unchanged, and below 480 it shrinks.
    /// </summary>
    private float ScaleX(float x)
    {
        float d = Screen.width;
        // Extra width as a percentage of 480, negative on narrower screens; the next line turns it
        // back into a fraction of x.
        float otherXScale = (d - 480f) / 480f * 100f;
        float otherX = x * otherXScale / 100f;

        x = x + otherX;
        return x;
    }

    /// <summary>
    /// Same stretch for y against an 800-high reference; the result equals y times height over 800.
    /// With height 1280 the scale is 60 percent, so y 200 becomes 320.
    /// </summary>
    private float ScaleY(float y)
    {
        float d = Screen.height;
        // Extra height as a percentage of 800, negative on shorter screens, applied to y the same
        // way as in ScaleX.
        float otherYScale = (d - 800f) / 800f * 100f;
        float otherY = y * otherYScale / 100f;

        y = y + otherY;
        return y;
    }
}
