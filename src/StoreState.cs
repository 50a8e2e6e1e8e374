/*
 * Holds the unlock and selection state of store bookworms and backgrounds, mirrored in PlayerPrefs
 * under each item's enum name. Each item is DISABLED, ENABLED or SELECTED, and each list is meant
 * to keep exactly one SELECTED item, which SetItemState with SELECTED moves by demoting the old
 * one. UpdateState enables backgrounds whose rule level has been unlocked, and
 * CheckForNewBackgrounds reports those that went from DISABLED to ENABLED since a snapshot taken
 * at construction or at the previous check.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreState : BaseRewardsState 
{	
	private static StoreState _instance;
	
	//bookworm states
	public List<StoreItemData> bookwormStates;
	
	//background states
	public List<StoreItemData> backgroundStates;
	
	//a copy of background States list used in the 'CheckForNewBackgrounds' method
	private List<StoreItemData> oldBackgroundStates;

	/// <summary>
	/// Stored states load before the snapshot, so backgrounds already enabled in storage are not
	/// reported as new by the first CheckForNewBackgrounds.
	/// </summary>
	private StoreState()
	{
		bookwormStates = new List<StoreItemData>();
		backgroundStates = new List<StoreItemData>();
		GetDataFromPlayerPrefs();
		oldBackgroundStates = Clone(backgroundStates);
	}
	
	private void UpdateBookwormItems()
	{
		foreach(StoreRuleData storeItemRuleData in AllStoreRulesData.allBookwormStoreRules)
		{
			bool toEnable = false;
			switch(storeItemRuleData.GameMode)
			{
			case GameState.GAME_MODE.ADVENTURE:
				if(storeItemRuleData.LevelNumber <= _numberOfLevelsUnlockedInAdventureMode)
					toEnable = true;
				break;
			case GameState.GAME_MODE.LIBRARIAN:
				if(storeItemRuleData.LevelNumber <= _numberOfLevelsUnlockedInLibrarianMode)
					toEnable = true;
				break;
			}
			
			if(toEnable)
			{
				StoreItemData bookwormStoreItem = bookwormStates[storeItemRuleData.StoreItemID-1];
				if(bookwormStoreItem.State != StoreItemData.STATE.SELECTED)
				{
					bookwormStoreItem.State = StoreItemData.STATE.ENABLED;
					PlayerPrefs.SetInt(bookwormStoreItem.Name.ToString(),(int)StoreItemData.STATE.ENABLED);
				}
			}
		}
	}

	/// <summary>
	/// Enables each background whose rule level is at or below the last unlocked level of the
	/// rule's mode; a rule with any other mode never enables. Only DISABLED items change, so a
	/// SELECTED one stays selected. Example: a LevelNumber 4 adventure rule enables its item once
	/// the last unlocked adventure level is 4, not at 3. The item is found at position StoreItemID
	/// - 1.
	/// </summary>
	private void UpdateBackgroundItems()
	{
		foreach (StoreRuleData storeItemRuleData in AllStoreRulesData.allBackgroundStoreRules)
		{
			bool toEnable = false;
			switch(storeItemRuleData.GameMode)
			{
			case GameState.GAME_MODE.ADVENTURE:
				if(storeItemRuleData.LevelNumber <= _numberOfLevelsUnlockedInAdventureMode)
					toEnable = true;
				break;
			case GameState.GAME_MODE.LIBRARIAN:
				if(storeItemRuleData.LevelNumber <= _numberOfLevelsUnlockedInLibrarianMode)
					toEnable = true;
				break;
			}
			if(toEnable)
			{
				StoreItemData backgroundStoreItem = backgroundStates[storeItemRuleData.StoreItemID-1];
				if (backgroundStoreItem.State==StoreItemData.STATE.DISABLED)
				{
					backgroundStoreItem.State = StoreItemData.STATE.ENABLED;
					PlayerPrefs.SetInt(backgroundStoreItem.Name.ToString(),(int)StoreItemData.STATE.ENABLED);
				}
			}
		}
	}
	
	public static StoreState Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new StoreState();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Level numbers are refreshed before the rules are tested, and the final Save flushes the
	/// SetInt calls made for newly enabled items.
	/// </summary>
	public override void UpdateState() 
	{
		UpdateNumberOfLevelsCompleted();
		UpdateBackgroundItems();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Each SELECTED write comes after its loop has set every item DISABLED, so it overrides that
	/// default.
	/// </summary>
	protected override void CreatePlayerPrefs()
	{
		foreach(AllStoreItemsData.BOOKWORM bookworm in System.Enum.GetValues(typeof(AllStoreItemsData.BOOKWORM)))
		{
			PlayerPrefs.SetInt(bookworm.ToString(),(int)StoreItemData.STATE.DISABLED);
		}
		
		// A fresh install starts with exactly one selected bookworm and one
		// selected background. GetSelected*ID needs that.
		PlayerPrefs.SetInt(AllStoreItemsData.BOOKWORM.BOOKWORM.ToString(),(int)StoreItemData.STATE.SELECTED);
		
		foreach(AllStoreItemsData.BACKGROUND background in System.Enum.GetValues(typeof(AllStoreItemsData.BACKGROUND)))
		{
			PlayerPrefs.SetInt(background.ToString(),(int)StoreItemData.STATE.DISABLED);
		}

		PlayerPrefs.SetInt(AllStoreItemsData.BACKGROUND.DEFAULT.ToString(),(int)StoreItemData.STATE.SELECTED);

		PlayerPrefs.Save();
	}
	
	protected override void GetDataFromPlayerPrefs()
	{
		bookwormStates.Clear();
		backgroundStates.Clear();
		
		// The BOOKWORM key marks that defaults were written; if it is missing, defaults are
		// created and the method recurses once to load them.
		if(PlayerPrefs.HasKey(AllStoreItemsData.BOOKWORM.BOOKWORM.ToString()))
		{
			foreach(AllStoreItemsData.BOOKWORM bookworm in System.Enum.GetValues(typeof(AllStoreItemsData.BOOKWORM)))
			{
				StoreItemData.STATE storeItemState = StoreItemData.STATE.DISABLED;
				int storeItemPlayerPref = PlayerPrefs.GetInt(bookworm.ToString());
				// Any stored value other than ENABLED or SELECTED loads as DISABLED.
				if(storeItemPlayerPref == (int)StoreItemData.STATE.ENABLED)
					storeItemState = StoreItemData.STATE.ENABLED;
				else if(storeItemPlayerPref == (int)StoreItemData.STATE.SELECTED)
					storeItemState = StoreItemData.STATE.SELECTED;
				
				bookwormStates.Add(new StoreItemData((int)bookworm,bookworm,storeItemState));
			}
			
			foreach(AllStoreItemsData.BACKGROUND background in System.Enum.GetValues(typeof(AllStoreItemsData.BACKGROUND)))
			{
				StoreItemData.STATE storeItemState = StoreItemData.STATE.DISABLED;
				int storeItemPlayerPref = PlayerPrefs.GetInt(background.ToString());
				if(storeItemPlayerPref == (int)StoreItemData.STATE.ENABLED)
					storeItemState = StoreItemData.STATE.ENABLED;
				else if(storeItemPlayerPref == (int)StoreItemData.STATE.SELECTED)
					storeItemState = StoreItemData.STATE.SELECTED;
				
				backgroundStates.Add(new StoreItemData((int)background,background,storeItemState));
			}
		}
		else
		{
			CreatePlayerPrefs();
			GetDataFromPlayerPrefs();
		}
	}
	
	/// <summary>
	/// Demotes the currently selected background to ENABLED, then promotes the requested one. If
	/// the requested item is already selected, both are the same object and the later write leaves
	/// it SELECTED. The lookup uses position ID - 1 and needs exactly one SELECTED item, since
	/// List.Find returns null when none matches.
	/// </summary>
	private void SetItemStateSelected(AllStoreItemsData.BACKGROUND storeItem)
	{
		//deselect the already selected item first
		StoreItemData oldItem = backgroundStates[GetSelectedBackgroundID()-1];
		oldItem.State = StoreItemData.STATE.ENABLED;
		
		//and the select the newly selected background
		StoreItemData newItem = backgroundStates.Find(b => b.Name.Equals(storeItem));
		newItem.State = StoreItemData.STATE.SELECTED;

		PlayerPrefs.SetInt(oldItem.Name.ToString(),(int)oldItem.State);
		PlayerPrefs.SetInt(newItem.Name.ToString(),(int)newItem.State);
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Same steps as the background overload, applied to the bookworm list.
	/// </summary>
	private void SetItemStateSelected(AllStoreItemsData.BOOKWORM storeItem)
	{
		//deselect the already selected item first
		StoreItemData oldItem = bookwormStates[GetSelectedBookwormID()-1];
		oldItem.State = StoreItemData.STATE.ENABLED;
		
		//and the select the newly selected bookworm
		StoreItemData newItem = bookwormStates.Find(b => b.Name.Equals(storeItem));
		newItem.State = StoreItemData.STATE.SELECTED;
		
		PlayerPrefs.SetInt(oldItem.Name.ToString(),(int)oldItem.State);
		PlayerPrefs.SetInt(newItem.Name.ToString(),(int)newItem.State);
		
		PlayerPrefs.Save();
	}
	
	//has to be called when the bookworm is updated/purchased
	public void SetItemState(AllStoreItemsData.BOOKWORM storeItem, StoreItemData.STATE state)
	{
		if(state == StoreItemData.STATE.SELECTED)
		{
			SetItemStateSelected(storeItem);
			return;
		}
		
		// States other than SELECTED are set directly and written without PlayerPrefs.Save;
		// demoting the selected item this way leaves no SELECTED entry for GetSelectedBookwormID
		// to find.
		StoreItemData bookwormStoreItemState = bookwormStates.Find(b => b.Name.Equals(storeItem));
		bookwormStoreItemState.State = state;
		PlayerPrefs.SetInt(storeItem.ToString(),(int)state);
	}
	
	public StoreItemData.STATE GetItemState(AllStoreItemsData.BOOKWORM bookworm)
	{
		StoreItemData bookwormStoreItemState = bookwormStates.Find(b => b.Name.Equals(bookworm));
		return bookwormStoreItemState.State;
	}
	
	//has to be called when the background is updated/purchased
	public void SetItemState(AllStoreItemsData.BACKGROUND storeItem, StoreItemData.STATE state)
	{
		if(state == StoreItemData.STATE.SELECTED)
		{
			SetItemStateSelected(storeItem);
			return;
		}
		
		// As with bookworms, this write is not saved here; a later Save, such as the one in
		// UpdateState or a selection, flushes it.
		StoreItemData backgroundStoreItem = backgroundStates.Find(b => b.Name.Equals(storeItem));
		backgroundStoreItem.State = state;
		PlayerPrefs.SetInt(storeItem.ToString(),(int)state);
	}
	
	public StoreItemData.STATE GetItemState(AllStoreItemsData.BACKGROUND background)
	{
		StoreItemData backgroundStoreItem = backgroundStates.Find(b => b.Name.Equals(background));
		return backgroundStoreItem.State;
	}

	/// <summary>
	/// Returns the ID of the first SELECTED bookworm; with none, Find returns null and reading ID
	/// throws.
	/// </summary>
	public int GetSelectedBookwormID()
	{
		StoreItemData data = 
			bookwormStates.Find(b => b.State.Equals(StoreItemData.STATE.SELECTED));
		return data.ID;
	}

	/// <summary>
	/// Looks the item up again by the selected ID and casts its Name to the bookworm enum.
	/// </summary>
	public AllStoreItemsData.BOOKWORM GetSelectedBookwormType()
	{
		int selectedWormID = Instance.GetSelectedBookwormID();
		
		StoreItemData data = bookwormStates.Find(b => b.ID.Equals(selectedWormID));
		return (AllStoreItemsData.BOOKWORM)data.Name;
	}

	public int GetSelectedBackgroundID()
	{
		StoreItemData data = 
			backgroundStates.Find(b => b.State.Equals(StoreItemData.STATE.SELECTED));
		return data.ID;
	}
	
	/// <summary>
	/// UpdateState saves the newly enabled backgrounds, and the reload then rebuilds both lists
	/// from PlayerPrefs as fresh objects. Only changes from DISABLED to ENABLED count, compared by
	/// position, so a selection is not reported; the snapshot is then retaken, so a second call
	/// with no change returns an empty list.
	/// </summary>
	public List<AllStoreItemsData.BACKGROUND> CheckForNewBackgrounds()
	{
		List<AllStoreItemsData.BACKGROUND> newBackgrounds = new List<AllStoreItemsData.BACKGROUND>();
		//force store to fetch the states
		UpdateState();
		GetDataFromPlayerPrefs();

		for(int i = 0; i < backgroundStates.Count; i++)
		{
			if(oldBackgroundStates[i].State==StoreItemData.STATE.DISABLED
			   && backgroundStates[i].State == StoreItemData.STATE.ENABLED)
				newBackgrounds.Add((AllStoreItemsData.BACKGROUND)backgroundStates[i].Name);
            
		}
		
		oldBackgroundStates.Clear();
		oldBackgroundStates = Clone(backgroundStates);
		
		return newBackgrounds;
	}

	/// <summary>
	/// Makes a new StoreItemData per entry, so the snapshot shares no objects with the live list.
	/// </summary>
	protected List<StoreItemData> Clone(List<StoreItemData> oldList)
	{
		List<StoreItemData> newList = new List<StoreItemData>();
		foreach (StoreItemData o in oldList)
		{
			newList.Add(new StoreItemData(o));
		}
		return newList;
	}
}
