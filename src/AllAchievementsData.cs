/*
 * Lists the seven achievements, numbered 1 to 7, each tagged with a Description attribute holding
 * its spaced name; no member has the value 0, so default(ACHIEVEMENT) matches none of them.
 */
using System.ComponentModel;
using UnityEngine;

/// <summary>
/// Achievement data.
/// </summary>
public class AllAchievementsData {

	/// <summary>
	/// The achievement enum.
	/// </summary>
	public enum ACHIEVEMENT
	{
		[Description("BOOKWORM")]
		ACHIEVEMENT_BOOKWORM				= 1,
		[Description("JUICY WORM")]
		JUICY_WORM 							= 2,
		[Description("EARLY BIRD")]
		EARLY_BIRD							= 3,
		[Description("WORMY APPLE")]
		WORMY_APPLE							= 4,
		[Description("LUCKY DUCK")]
		LUCKY_DUCK							= 5,
		[Description("LIBRARIAN")]
		LIBRARIAN							= 6,
		[Description("LIBRARIAN MODE")]
		LIBRARIAN_MODE						= 7
		
		
	}
	
}
