/// <summary>
/// Defines two fixed tables of store rules, one for bookworm items and one for background items,
/// where each entry gives a store item ID, a game mode and a level number. A static counter for
/// each table numbers its nine entries 1 to 9 in listing order.
/// </summary>
public class AllStoreRulesData {

    /// <summary>
    /// Must stay declared above its array, because static initializers run in text order; otherwise
    /// the counter would still be 0 and the entries would get IDs 0 to 8. After the array is built
    /// it holds 10.
    /// </summary>
    public static int bookwormID = 1;
    public static readonly StoreRuleData[] allBookwormStoreRules = new StoreRuleData[]
    {
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.LIBRARIAN, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.LIBRARIAN, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.LIBRARIAN, 2),
            new StoreRuleData(bookwormID++, GameState.GAME_MODE.LIBRARIAN, 2)
    };

    public static int backgroundID = 1;
    /// <summary>
    /// Numbered the same way as the bookworm table; the sixth entry, for example, gets ID 6 in
    /// LIBRARIAN mode with level 10.
    /// </summary>
    public static readonly StoreRuleData[] allBackgroundStoreRules = new StoreRuleData[]
    {
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.ADVENTURE, 2),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.ADVENTURE, 10),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.ADVENTURE, 20),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.ADVENTURE, 30),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.ADVENTURE, 40),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.LIBRARIAN, 10),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.LIBRARIAN, 20),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.LIBRARIAN, 30),
            new StoreRuleData(backgroundID++, GameState.GAME_MODE.LIBRARIAN, 40)
    };
}
