/*
 * Central holder of game-wide constants and a few mutable static switches: enums for book
 * locations and question categories, sorting-layer, tag and animation name strings, on-screen
 * messages, level and star states, timing values and PlayerPrefs key names. Fields without
 * readonly, such as the display and unlock toggles, IS_PAID_VERSION and the unlock thresholds, can
 * be reassigned at runtime, and UNLOCK_LIBRARIAN_MODE_ON reads them afresh on each access to
 * choose between the free and paid threshold.
 */
using UnityEngine;

/// <summary>
/// Game constants.
/// </summary>
public class GameConstants {

	/// <summary>
	/// Book locations.
	/// </summary>
	public enum BOOK_LOCATION
	{
		LEFT_MOST					= 0,
		RIGHT_MOST					= 1,
		CENTER_IN_SHELF				= 2,
		TOP_SHELF					= 3,
		BOTTOM_SHELF				= 4,
		MIDDLE_SHELF				= 5,
		SINGLE_IN_SHELF			    = 6,
        EVEN_SHELF                  = 7,
        ODD_SHELF                   = 8
	};

	public static readonly int BUILD_VERSION = 1;

	// For displaying the datastore info on the screen.
	public static bool ShowBookshelfDataGUI	                   = false;

	// For unlocking all the levels.	
	public static bool UnlockAllLevels							= false;

	public static bool ClearLevelData							= false;

	public static readonly string SORTING_LAYER_SHELF		   = "Shelf";
	public static readonly string SORTING_LAYER_DEFAULT	       = "Default";
	public static readonly string SORTING_LAYER_GAMEOVERSCREEN = "GameOverScreen";
		
	public static readonly string TAG_ANIMATION				= "Animation";
	public static readonly string TAG_TEXT					= "Text";
	public static readonly string TAG_SHELF					= "Shelf";
	public static readonly string TAG_QUESTION_PANEL		= "QuestionPanel";
	public static readonly string TAG_BOOK					= "Book";
	public static readonly string TAG_RESOURCE_LOADER		= "ResourceLoader";
		
	public static readonly string ANIMATION_PANEL_HIDE		= "PanelHideAnimation";
	public static readonly string ANIMATION_PANEL_SHOW		= "PanelShowAnimation";
	public static readonly string ANIMATION_ANSWER			= "AnswerAnimation";
		
	public static readonly string MESSAGE_ON_TIME_UP		= "TIME UP!";
	public static readonly string MESSAGE_ON_MOVES_EXHAUSTED= "NO MORE MOVES\nPLEASE GUESS BOOK";
	public static readonly string MESSAGE_ON_WRONG_GUESS	= "WRONG BOOK\nGAME OVER";
	public static readonly string MESSAGE_ON_CORRECT_GUESS	= "CONGRATULATIONS !!";
	/// <summary>
	/// Hard-codes 3 as text; it does not follow MAX_ERRORS_ALLOWED, so changing that limit leaves
	/// this message unchanged.
	/// </summary>
	public static readonly string MESSAGE_ERRORS_EXHAUSTED  = "3 wrong answers. Try again!";
	
	public static readonly int TOTAL_LEVELS				    = 50;
	
	// Level states
	public static readonly int LEVEL_STATE_LOCKED 			= -1;
	/// <summary>
	/// States run from -1 for locked through 0 to 3, so once a level is unlocked its star count
	/// equals its state value.
	/// </summary>
	public static readonly int LEVEL_STATE_ZERO_STARS		=  0;
	public static readonly int LEVEL_STATE_ONE_STAR			=  1;
	public static readonly int LEVEL_STATE_TWO_STARS		=  2;
	public static readonly int LEVEL_STATE_THREE_STARS		=  3;
	
    public static bool IS_PAID_VERSION                      = false; // false => Free app; true => Paid app.
	
	public static int  FREE_UNLOCKED_LEVELS_ADV	            = 20;
	public static int  FREE_UNLOCKED_LEVELS_LIB	            = 10;
	public static int  FREE_UNLOCK_LIBRARIAN_MODE_ON        = 6;
		
	public static int  PAID_UNLOCK_LIBRARIAN_MODE_ON        = 6;

    /// <summary>
    /// Evaluated on every read: IS_PAID_VERSION false returns FREE_UNLOCK_LIBRARIAN_MODE_ON, true
    /// returns PAID_UNLOCK_LIBRARIAN_MODE_ON; both are 6 now, so flipping the flag alone does not
    /// change the result.
    /// </summary>
    public static int  UNLOCK_LIBRARIAN_MODE_ON {
        get {
            if (IS_PAID_VERSION) {
                return PAID_UNLOCK_LIBRARIAN_MODE_ON;
            } else {
                return FREE_UNLOCK_LIBRARIAN_MODE_ON;
            }
        }
    }
		
	public static readonly float DURATION_FLOATING_MESSAGE 	= 2.3f;
	public static readonly float DURATION_TIME_UP_ANIMATION	= 4.5f;
	public static readonly float DURATION_BINGO_ANIMATION   = 4.5f;
	
	public static readonly Vector3 POPUP_START_POSITION  	= new Vector3(0, 25f, -6.5f);
	
	public static bool dullBookwormBook						= false;
	
	// player prefs
	public static readonly string PREF_LEVEL_STATES_CHALLENGE 	= "level_states";
	public static readonly string PREF_LEVEL_STATES_LIBRARIAN 	= "level_states_librarian";
	public static readonly string PREF_BUILD_VERSION 			= "bundle_version";
	
	public static readonly int MAX_ERRORS_ALLOWED				= 3;

    /// <summary>
    /// Zero-based, one below the ids of the same categories in AllCategoriesData, e.g. PLOT is 3
    /// here and 4 there.
    /// </summary>
    public enum CATEGORY
    {
        COLOR = 0,
        FACTS = 1,
        LOCATION = 2,
        PLOT = 3,
        TITLE = 4
    };
}
