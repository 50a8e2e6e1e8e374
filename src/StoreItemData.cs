using UnityEngine;

/// <summary>
/// A store item (bookworm or background) with a persisted state and an icon chosen by that state.
/// </summary>
public class StoreItemData {

	//---------- type of the store item (bookworm or background) ---------------//
	public enum ITEM_TYPE{
		BOOKWORM,
		BACKGROUND
	};
	//---------- type of the store item (bookworm or background) ---------------//

	//---------- state of the store item (disabled, enabled or selected) ---------------//
	public enum STATE{
		DISABLED,
		ENABLED,
		SELECTED
	};
	//---------- state of the store item (disabled, enabled or selected) ---------------//

	//---------- instance fields of the store item ---------------//
	public int ID;
	/// <summary>
	/// Holds either an AllStoreItemsData.BACKGROUND or a BOOKWORM value. Its runtime type decides
	/// _type.
	/// </summary>
	public object Name;
	public STATE State;
	private AllStoreItemsData.BACKGROUND _backgroundName;
	private AllStoreItemsData.BOOKWORM _bookwormName;
	private ITEM_TYPE _type;
	private Sprite _sprite;
	private ResourceLoader resourceLoader;
	//---------- instance fields of the store item ---------------//

	//---------------------- StoreItemData class constructor ----------------------//
	public StoreItemData(int id, object name, STATE state){

		// If name is of neither enum type, _type keeps its default, BOOKWORM. A null name throws
		// here.
		if (name.GetType () == typeof(AllStoreItemsData.BACKGROUND)) {
			_type = ITEM_TYPE.BACKGROUND;
		}

		if (name.GetType () == typeof(AllStoreItemsData.BOOKWORM)) {
			_type = ITEM_TYPE.BOOKWORM;
		}

		// Requires a scene object tagged with the resource loader tag. Without it,
		// FindGameObjectWithTag returns null and GetComponent throws.
		resourceLoader = GameObject.FindGameObjectWithTag (GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader> ();
		ID = id;
		Name = name;
		State = state;
	}
	//---------------------- StoreItemData class constructor ----------------------//

	//---------------------- StoreItemData class constructor ----------------------//
	public StoreItemData(StoreItemData data){
		// Copies the type directly instead of re-deriving it from Name.
		_type = data._type;

		resourceLoader = GameObject.FindGameObjectWithTag (GameConstants.TAG_RESOURCE_LOADER).GetComponent<ResourceLoader> ();
		ID = data.ID;
		Name = data.Name;
		State = data.State;
	}
	//---------------------- StoreItemData class constructor ----------------------//

	//---------------- Sprite method to get the right sprite of the store item -----------------//
	public Sprite IconSprite{
		// The icon is fetched again on each read from the current State, so changing State changes
		// the next result.
		get{

			switch (State) {
			case STATE.DISABLED:
				_sprite = resourceLoader.getDisabledStoreItemIconById (ID, _type);
				break;
			case STATE.ENABLED:
				_sprite = resourceLoader.getEnabledStoreItemIconById (ID, _type);
				break;
			case STATE.SELECTED:
				_sprite = resourceLoader.getSelectedStoreItemIconById (ID, _type);
				break;
			default:
				break;
			}
			return _sprite;
		}
	}
	//---------------- Sprite method to get the right sprite of the store item -----------------//

	//--------------- method to store the dimmed or enabled or selected state of the item -------------------//
	public static void setStoreItemState(System.Object storeItem, STATE state){

		// The key is the enum member name.
		PlayerPrefs.SetInt (storeItem.ToString (), (int) state);
		PlayerPrefs.Save ();
	}
	//--------------- method to store the dimmed or enabled or selected state of the item -------------------//

	//--------------------- ToString() method to print the details of the store item  -------------------------//
	public override string ToString ()
	{
		// Formatting this reads IconSprite and so needs the resource loader.
		return string.Format ("[StoreItemData] id: {0}, name: {1}, state: {2}, sprite: {3}", ID, Name, State, IconSprite);
	}
	//--------------------- ToString() method to print the details of the store item  -------------------------//

}
