/// <summary>
/// Ties a store item ID to a game mode and a level number, held in public, writable fields.
/// </summary>
public class StoreRuleData{
	
	public GameState.GAME_MODE GameMode;
	public int StoreItemID;
	public int LevelNumber;

	public StoreRuleData(int storeItemID, GameState.GAME_MODE gameMode, int levelNumber) {
		StoreItemID = storeItemID;
		GameMode = gameMode;
		LevelNumber = levelNumber;
	}
}
