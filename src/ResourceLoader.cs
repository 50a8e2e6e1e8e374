/*
 * Keeps one loader object alive across scene loads; it reads every sprite and font under the
 * Resources folders once and looks them up by name. Awake runs the singleton check before loading.
 * Each sprite getter builds a name from a prefix and a 1-based ID shifted to 0-based, then finds
 * its index in a parallel name array.
 */
using UnityEngine;
using System;

public class ResourceLoader : MonoBehaviour
{
	/// <summary>
	/// textures and names are parallel arrays, so names[i] is the name of textures[i]; fonts and
	/// fontNames pair the same way.
	/// </summary>
	Sprite[] textures;
	string[] names;
    Font[] fonts;
    string[] fontNames;
    /// <summary>
    /// Static, so only the first loader to wake fills its arrays, and a later one skips loading.
    /// </summary>
    private static bool isLoadingDone = false;

	private static GameObject instance;

    /// <summary>
    /// The first object stored in instance survives scene loads. Any other object that runs this is
    /// passed to Destroy, which removes it at the end of the frame.
    /// </summary>
    private void DoSingleton()
    {
        if (instance == null)
        {
           instance = gameObject;
        }
        DontDestroyOnLoad(gameObject);
        if (instance != gameObject)
        {
            Destroy(gameObject);
        }
    }
    
	private void Awake()
	{
        DoSingleton(); // it must be done

        if (isLoadingDone == false)
        {
            // An empty path loads matching assets from all Resources folders.
            textures = Resources.LoadAll<Sprite>(string.Empty);

            names = new string[textures.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = textures[i].name;

            fonts = Resources.LoadAll<Font>(string.Empty);

            fontNames = new string[fonts.Length];
            for (int i = 0; i < fonts.Length; i++)
                fontNames[i] = fonts[i].name;

            isLoadingDone = true;
        }

	}

	public Sprite getBookSpriteFromId(int bookID)
	{
        // IDs are 1-based and sprite suffixes 0-based, so book 1 looks up book1_0. An unknown name
        // makes IndexOf return -1, and indexing with -1 throws IndexOutOfRangeException.
        string textureName = "book1_" + (bookID - 1);
        return textures[Array.IndexOf(names, textureName)];
	}

    public Sprite getBackgroundSpriteFromType(AllStoreItemsData.BACKGROUND bg)
    {
        // The enum member's name, lowercased, with _bg appended.
        string textureName = bg.ToString().ToLower() + "_bg";
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getBookSymbolSpriteFromId(int bookID)
    {
        string textureName = "summary_symbols_" + (bookID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getBookTypeSpriteFromId(int bookID)
    {
        string textureName = "summary_types_" + (bookID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Font getFontByName(string fontName) {
        return fonts[Array.IndexOf(fontNames, fontName)];
    }

    public Sprite getEnabledAchievementIconById(int achievementID)
    {
        string textureName = "achievements_enabled_" + (achievementID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getDisabledAchievementIconById(int achievementID)
    {
        string textureName = "achievements_disabled_" + (achievementID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getAchievementShelfById(int achievementShelfID)
    {
        string textureName = "achievement_shelves_" + (achievementShelfID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getStoreShelfById(int storeShelfID)
    {
        string textureName = "store_shelves_" + (storeShelfID - 1);
        return textures[Array.IndexOf(names, textureName)];
    }

    public Sprite getEnabledStoreItemIconById(int itemID, StoreItemData.ITEM_TYPE itemType)
    {
        string textureName = null;
        if (itemType == StoreItemData.ITEM_TYPE.BACKGROUND)
        {
            textureName = "store_backgrounds_enabled_";
        }
        else if (itemType == StoreItemData.ITEM_TYPE.BOOKWORM) {
            textureName = "store_bookworms_enabled_";
        }

        // For item types other than the two handled, the prefix stays null, which string
        // concatenation treats as empty, so item 3 looks up just "2".
        return textures[Array.IndexOf(names, textureName + (itemID - 1))];
    }

    public Sprite getDisabledStoreItemIconById(int itemID, StoreItemData.ITEM_TYPE itemType)
    {
        string textureName = null;
        if (itemType == StoreItemData.ITEM_TYPE.BACKGROUND)
        {
            textureName = "store_backgrounds_disabled_";
        }
        else if (itemType == StoreItemData.ITEM_TYPE.BOOKWORM)
        {
            textureName = "store_bookworms_disabled_";
        }

        return textures[Array.IndexOf(names, textureName + (itemID - 1))];
    }

    public Sprite getSelectedStoreItemIconById(int itemID, StoreItemData.ITEM_TYPE itemType)
    {
        string textureName = null;
        if (itemType == StoreItemData.ITEM_TYPE.BACKGROUND)
        {
            textureName = "store_backgrounds_selected_";
        }
        else if (itemType == StoreItemData.ITEM_TYPE.BOOKWORM)
        {
            textureName = "store_bookworms_selected_";
        }

        return textures[Array.IndexOf(names, textureName + (itemID - 1))];
    }

}
