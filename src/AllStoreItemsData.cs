using System.ComponentModel;

/// <summary>
/// This class stores the lists of params for store items.
/// </summary>
public class AllStoreItemsData
{
    //Background IDs
    public enum BACKGROUND
    {
        /// <summary>
        /// The values start at 1 and are used as numeric store IDs. Renumbering them changes which
        /// item an existing ID refers to.
        /// </summary>
        DEFAULT = 1,
        DESERT = 2,
        ISLAND = 3,
        FOREST = 4,
        SPACE = 5,
        TREES = 6,
        SNOW = 7,
        OCEAN = 8,
        STAR = 9
    };

    //Bookworm IDs
    public enum BOOKWORM
    {
        /// <summary>
        /// These IDs are 1-based like the background IDs, so changing a number remaps every stored
        /// or compared value.
        /// </summary>
        BOOKWORM = 1,
        INVISIBLE = 2,
        FRANKENSTEIN = 3,
        DRACULA = 4,
        PIRATE = 5,
        MERLIN = 6,
        MERMAID = 7,
        /// <summary>
        /// The Description attribute only supplies display text. The numeric value, 8, is still
        /// what identifies the item.
        /// </summary>
        [Description("RIDING HOOD")]
        RED_RIDING_HOOD = 8,
        RAPUNZEL = 9
    };
}
