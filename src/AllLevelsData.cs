/// <summary>
/// All levels data.
/// </summary>
public class AllLevelsData
{
	/// <summary>
	/// Every category id of AllCategoriesData. Static initializers run in textual order, so this
	/// and the levels below must be declared before allLevels, which reads them.
	/// </summary>
	private static readonly int[] _allCategoryIDs = new int[]{1,2,3,4,5};
	
	/// <summary>
	/// The tutorial (GameFTUEScreenScript). Its books are laid out in this order, six to a shelf,
	/// and the bookworm is put in the book with id 3, third on the top shelf. No single question
	/// leaves book 3 alone on the shelf, which would win the level before the tutorial's guess
	/// step. Untimed, so no clock runs under the tutorial slides.
	/// </summary>
	private static readonly LevelObjectiveData _level1 = new LevelObjectiveData(1, 5, -1, 2, 12,
		new StarTargetData[]{new StarTargetData(2, 3, 90.0f), new StarTargetData(3, 2, 60.0f)},
		_allCategoryIDs, new int[]{11,32,3,18,21,28,17,23,12,1,13,20}, -1f, true, 1, null, -1,
		"Find the bookworm! Ask questions to take books off the shelves, then tap the bookworm's book and guess it. You have 5 moves.",
		"Tap a book to hide the bookworm in it, then answer the librarian's questions. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 2, copied as level 3. Its 6 matches the text's 6 moves, and the later 30 matches the
	/// 30 seconds per question in the second text. The texts are literals, so changing a number
	/// means changing its text too. In every level the 3-star entry has lower second and third
	/// values than the 2-star entry.
	/// </summary>
	private static readonly LevelObjectiveData _level2 = new LevelObjectiveData(2, 6, -1, 2, 12,
		new StarTargetData[]{new StarTargetData(2, 4, 90.0f), new StarTargetData(3, 3, 60.0f)},
		_allCategoryIDs, null, 0.75f, true, 1, null, 30,
		"Find the bookworm in 6 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 4, copied as level 5. It keeps level 2's moves and per-question time, and raises the
	/// fourth and fifth values from 2 and 12 to 3 and 15.
	/// </summary>
	private static readonly LevelObjectiveData _level4 = new LevelObjectiveData(4, 6, -1, 3, 15,
		new StarTargetData[]{new StarTargetData(2, 5, 120.0f), new StarTargetData(3, 4, 90.0f)},
		_allCategoryIDs, null, 0.75f, true, 1, null, 30,
		"Find the bookworm in 6 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 6, used once: 7 moves, as its text says, and the fifth value rises to 18.
	/// </summary>
	private static readonly LevelObjectiveData _level6 = new LevelObjectiveData(6, 7, -1, 3, 18,
		new StarTargetData[]{new StarTargetData(2, 5, 120.0f), new StarTargetData(3, 4, 90.0f)},
		_allCategoryIDs, null, 0.75f, true, 1, null, 30,
		"Find the bookworm in 7 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 7, used once. It is the first level where the int after true is 2, matching "both
	/// bookworms" in its text, and it allows 8 moves.
	/// </summary>
	private static readonly LevelObjectiveData _level7 = new LevelObjectiveData(7, 8, -1, 3, 18,
		new StarTargetData[]{new StarTargetData(2, 6, 150.0f), new StarTargetData(3, 5, 120.0f)},
		_allCategoryIDs, null, 0.75f, true, 2, null, 30,
		"Find both bookworms in 8 moves.",
		"Tap two books to hide the two bookworms, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 8, used once. Its third value, 180, is the text's 3 minutes (180 / 60); untimed levels
	/// put -1 there.
	/// </summary>
	private static readonly LevelObjectiveData _level8 = new LevelObjectiveData(8, 7, 180, 3, 18,
		new StarTargetData[]{new StarTargetData(2, 5, 120.0f), new StarTargetData(3, 4, 90.0f)},
		_allCategoryIDs, null, 0.75f, true, 1, null, 30,
		"Find the bookworm in 7 moves before the 3 minutes run out.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 9, used once: 7 moves, with the fourth and fifth values up to 4 and 20.
	/// </summary>
	private static readonly LevelObjectiveData _level9 = new LevelObjectiveData(9, 7, -1, 4, 20,
		new StarTargetData[]{new StarTargetData(2, 6, 150.0f), new StarTargetData(3, 5, 120.0f)},
		_allCategoryIDs, null, 0.75f, true, 1, null, 30,
		"Find the bookworm in 7 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 10, used once. The bool is false, matching the text's books that only shake, and it
	/// allows 9 moves, two more than level 9.
	/// </summary>
	private static readonly LevelObjectiveData _level10 = new LevelObjectiveData(10, 9, -1, 4, 20,
		new StarTargetData[]{new StarTargetData(2, 7, 180.0f), new StarTargetData(3, 6, 150.0f)},
		_allCategoryIDs, null, 0.75f, false, 1, null, 30,
		"Find the bookworm in 9 moves. The books only shake and stay on the shelves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 11, copied as level 12. The float before the bool drops from 0.75 to 0.5 here and
	/// stays at 0.5 through level 20.
	/// </summary>
	private static readonly LevelObjectiveData _level11 = new LevelObjectiveData(11, 7, -1, 4, 24,
		new StarTargetData[]{new StarTargetData(2, 6, 150.0f), new StarTargetData(3, 5, 120.0f)},
		_allCategoryIDs, null, 0.5f, true, 1, null, 30,
		"Find the bookworm in 7 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 13, copied as level 14. It is timed at 180 seconds, the text's 3 minutes, with star
	/// times of 120 and 90 rather than level 11's 150 and 120.
	/// </summary>
	private static readonly LevelObjectiveData _level13 = new LevelObjectiveData(13, 7, 180, 4, 24,
		new StarTargetData[]{new StarTargetData(2, 6, 120.0f), new StarTargetData(3, 5, 90.0f)},
		_allCategoryIDs, null, 0.5f, true, 1, null, 30,
		"Find the bookworm in 7 moves before the 3 minutes run out.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 15, used once. Only categories 1 and 5 are allowed, with 18 question ids (1 to 9, 17
	/// to 21, 30 to 33). The text names color and title questions, so the text, categories and ids
	/// change together.
	/// </summary>
	private static readonly LevelObjectiveData _level15 = new LevelObjectiveData(15, 8, -1, 4, 24,
		new StarTargetData[]{new StarTargetData(2, 7, 180.0f), new StarTargetData(3, 6, 150.0f)},
		new int[]{1,5}, null, 0.5f, true, 1, new int[]{1,2,3,4,5,6,7,8,9,17,18,19,20,21,30,31,32,33}, 30,
		"Find the bookworm in 8 moves. Only some color and title questions can be asked.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 16, copied as level 17: the fourth and fifth values reach 5 and 25.
	/// </summary>
	private static readonly LevelObjectiveData _level16 = new LevelObjectiveData(16, 7, -1, 5, 25,
		new StarTargetData[]{new StarTargetData(2, 6, 180.0f), new StarTargetData(3, 5, 150.0f)},
		_allCategoryIDs, null, 0.5f, true, 1, null, 30,
		"Find the bookworm in 7 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 18, copied as level 19: timed at 180 seconds, the text's 3 minutes.
	/// </summary>
	private static readonly LevelObjectiveData _level18 = new LevelObjectiveData(18, 7, 180, 5, 25,
		new StarTargetData[]{new StarTargetData(2, 6, 150.0f), new StarTargetData(3, 5, 120.0f)},
		_allCategoryIDs, null, 0.5f, true, 1, null, 30,
		"Find the bookworm in 7 moves before the 3 minutes run out.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 20, used once: 6 moves, fewer than levels 16 to 19, with star moves of 5 and 4.
	/// </summary>
	private static readonly LevelObjectiveData _level20 = new LevelObjectiveData(20, 6, -1, 5, 25,
		new StarTargetData[]{new StarTargetData(2, 5, 150.0f), new StarTargetData(3, 4, 120.0f)},
		_allCategoryIDs, null, 0.5f, true, 1, null, 30,
		"Find the bookworm in 6 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 30 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 21, copied as level 22. The float becomes -1, as in level 1, and stays -1 in every
	/// later level. Per-question time drops to 25 seconds, and the fifth value reaches 30.
	/// </summary>
	private static readonly LevelObjectiveData _level21 = new LevelObjectiveData(21, 7, -1, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 6, 180.0f), new StarTargetData(3, 5, 150.0f)},
		_allCategoryIDs, null, -1f, true, 1, null, 25,
		"Find the bookworm in 7 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 23, copied as level 24: 240 seconds, the text's 4 minutes.
	/// </summary>
	private static readonly LevelObjectiveData _level23 = new LevelObjectiveData(23, 7, 240, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 6, 180.0f), new StarTargetData(3, 5, 150.0f)},
		_allCategoryIDs, null, -1f, true, 1, null, 25,
		"Find the bookworm in 7 moves before the 4 minutes run out.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 25, used once: the bool is false again for the shaking-books rule, with 9 moves.
	/// </summary>
	private static readonly LevelObjectiveData _level25 = new LevelObjectiveData(25, 9, -1, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, false, 1, null, 25,
		"Find the bookworm in 9 moves. The books only shake and stay on the shelves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 26, copied as level 27: 2 bookworms in 9 moves, untimed.
	/// </summary>
	private static readonly LevelObjectiveData _level26 = new LevelObjectiveData(26, 9, -1, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 25,
		"Find both bookworms in 9 moves.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 28, used once. Only categories 2 and 4 are allowed, with 16 question ids (46 to 51, 63
	/// to 69, 71 to 73; 70 is not listed). The text names facts and plot questions.
	/// </summary>
	private static readonly LevelObjectiveData _level28 = new LevelObjectiveData(28, 8, -1, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 7, 210.0f), new StarTargetData(3, 6, 180.0f)},
		new int[]{2,4}, null, -1f, true, 1, new int[]{46,47,48,49,50,51,63,64,65,66,67,68,69,71,72,73}, 25,
		"Find the bookworm in 8 moves. Only some facts and plot questions can be asked.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 29, copied as level 30: 2 bookworms and 300 seconds, the text's 5 minutes.
	/// </summary>
	private static readonly LevelObjectiveData _level29 = new LevelObjectiveData(29, 9, 300, 5, 30,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 25,
		"Find both bookworms in 9 moves before the 5 minutes run out.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 25 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 31, copied as level 32. Per-question time drops to 20 seconds, and the fourth and
	/// fifth values reach 6 and 36.
	/// </summary>
	private static readonly LevelObjectiveData _level31 = new LevelObjectiveData(31, 8, -1, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 7, 210.0f), new StarTargetData(3, 6, 180.0f)},
		_allCategoryIDs, null, -1f, true, 1, null, 20,
		"Find the bookworm in 8 moves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 33, copied as level 34: 2 bookworms, 9 moves, untimed.
	/// </summary>
	private static readonly LevelObjectiveData _level33 = new LevelObjectiveData(33, 9, -1, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 20,
		"Find both bookworms in 9 moves.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 35, copied as level 36: level 33's moves, bookworms and star targets plus a 300-second
	/// limit.
	/// </summary>
	private static readonly LevelObjectiveData _level35 = new LevelObjectiveData(35, 9, 300, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 20,
		"Find both bookworms in 9 moves before the 5 minutes run out.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 37, used once. Categories 1 and 3 are allowed, with 15 question ids (10 to 16, 38 to
	/// 45), and the text names color and location questions. Category 1 is also in level 15, whose
	/// text likewise names color.
	/// </summary>
	private static readonly LevelObjectiveData _level37 = new LevelObjectiveData(37, 8, -1, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 7, 210.0f), new StarTargetData(3, 6, 180.0f)},
		new int[]{1,3}, null, -1f, true, 1, new int[]{10,11,12,13,14,15,16,38,39,40,41,42,43,44,45}, 20,
		"Find the bookworm in 8 moves. Only some color and location questions can be asked.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 38, copied as level 39: the first level with 3 bookworms, allowing 10 moves.
	/// </summary>
	private static readonly LevelObjectiveData _level38 = new LevelObjectiveData(38, 10, -1, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 9, 270.0f), new StarTargetData(3, 8, 240.0f)},
		_allCategoryIDs, null, -1f, true, 3, null, 20,
		"Find all 3 bookworms in 10 moves.",
		"Tap books to hide 3 bookworms in them, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 40, used once: shaking books again, with 10 moves and 1 bookworm.
	/// </summary>
	private static readonly LevelObjectiveData _level40 = new LevelObjectiveData(40, 10, -1, 6, 36,
		new StarTargetData[]{new StarTargetData(2, 9, 270.0f), new StarTargetData(3, 8, 240.0f)},
		_allCategoryIDs, null, -1f, false, 1, null, 20,
		"Find the bookworm in 10 moves. The books only shake and stay on the shelves.",
		"Tap a book to hide the bookworm in it, then answer each of the librarian's questions within 20 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 41, copied as level 42. Per-question time drops to 15 seconds, and the fourth and
	/// fifth values reach 7 and 42.
	/// </summary>
	private static readonly LevelObjectiveData _level41 = new LevelObjectiveData(41, 9, -1, 7, 42,
		new StarTargetData[]{new StarTargetData(2, 8, 270.0f), new StarTargetData(3, 7, 240.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 15,
		"Find both bookworms in 9 moves.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 15 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 43, copied as level 44: 2 bookworms with 300 seconds, the text's 5 minutes.
	/// </summary>
	private static readonly LevelObjectiveData _level43 = new LevelObjectiveData(43, 9, 300, 7, 42,
		new StarTargetData[]{new StarTargetData(2, 8, 240.0f), new StarTargetData(3, 7, 210.0f)},
		_allCategoryIDs, null, -1f, true, 2, null, 15,
		"Find both bookworms in 9 moves before the 5 minutes run out.",
		"Tap books to hide 2 bookworms in them, then answer each of the librarian's questions within 15 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 45, copied as level 46: 3 bookworms, 10 moves, untimed.
	/// </summary>
	private static readonly LevelObjectiveData _level45 = new LevelObjectiveData(45, 10, -1, 7, 42,
		new StarTargetData[]{new StarTargetData(2, 9, 300.0f), new StarTargetData(3, 8, 270.0f)},
		_allCategoryIDs, null, -1f, true, 3, null, 15,
		"Find all 3 bookworms in 10 moves.",
		"Tap books to hide 3 bookworms in them, then answer each of the librarian's questions within 15 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 47, copied as level 48: the same as level 45 except for the fourth and fifth values,
	/// now 8 and 48.
	/// </summary>
	private static readonly LevelObjectiveData _level47 = new LevelObjectiveData(47, 10, -1, 8, 48,
		new StarTargetData[]{new StarTargetData(2, 9, 300.0f), new StarTargetData(3, 8, 270.0f)},
		_allCategoryIDs, null, -1f, true, 3, null, 15,
		"Find all 3 bookworms in 10 moves.",
		"Tap books to hide 3 bookworms in them, then answer each of the librarian's questions within 15 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// Level 49, copied as level 50: level 47 plus a 360-second limit, the text's 6 minutes. Its
	/// copy is the last entry, so allLevels ends at id 50.
	/// </summary>
	private static readonly LevelObjectiveData _level49 = new LevelObjectiveData(49, 10, 360, 8, 48,
		new StarTargetData[]{new StarTargetData(2, 9, 300.0f), new StarTargetData(3, 8, 270.0f)},
		_allCategoryIDs, null, -1f, true, 3, null, 15,
		"Find all 3 bookworms in 10 moves before the 6 minutes run out.",
		"Tap books to hide 3 bookworms in them, then answer each of the librarian's questions within 15 seconds. Three wrong answers end the level.");
	
	/// <summary>
	/// getLevelDataWithID reads entry id - 1, so entry n must be level n: ids 1 to
	/// GameConstants.TOTAL_LEVELS (50), in order. A level that repeats another's settings is a copy
	/// of it under its own id; the copy shares the source's arrays.
	/// </summary>
	public static readonly LevelObjectiveData[] allLevels = new LevelObjectiveData[]{
		_level1,
		_level2,
		new LevelObjectiveData(_level2, 3),
		_level4,
		new LevelObjectiveData(_level4, 5),
		_level6,
		_level7,
		_level8,
		_level9,
		_level10,
		_level11,
		new LevelObjectiveData(_level11, 12),
		_level13,
		new LevelObjectiveData(_level13, 14),
		_level15,
		_level16,
		new LevelObjectiveData(_level16, 17),
		_level18,
		new LevelObjectiveData(_level18, 19),
		_level20,
		_level21,
		new LevelObjectiveData(_level21, 22),
		_level23,
		new LevelObjectiveData(_level23, 24),
		_level25,
		_level26,
		new LevelObjectiveData(_level26, 27),
		_level28,
		_level29,
		new LevelObjectiveData(_level29, 30),
		_level31,
		new LevelObjectiveData(_level31, 32),
		_level33,
		new LevelObjectiveData(_level33, 34),
		_level35,
		new LevelObjectiveData(_level35, 36),
		_level37,
		_level38,
		new LevelObjectiveData(_level38, 39),
		_level40,
		_level41,
		new LevelObjectiveData(_level41, 42),
		_level43,
		new LevelObjectiveData(_level43, 44),
		_level45,
		new LevelObjectiveData(_level45, 46),
		_level47,
		new LevelObjectiveData(_level47, 48),
		_level49,
		new LevelObjectiveData(_level49, 50)
	};
	
	/// <summary>
	/// Gets the level data.
	/// </summary>
	/// <returns>
	/// The level data.
	/// </returns>
	/// <param name='id'>
	/// The level ID.
	/// </param>
	public static LevelObjectiveData getLevelDataWithID(int id){
		// Valid ids are 1 to 50. An id of 0 or anything above 50 throws IndexOutOfRangeException.
		return allLevels[id - 1];
	}
}
