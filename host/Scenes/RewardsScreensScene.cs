/*
 * Builds the rewards scene in code. The camera carries a RewardsScreenSceneManager that receives
 * an achievements screen, a store screen and a back button, and both screens start inactive. Each
 * screen gets a shelf prefab and an icon prefab to instantiate, plus the single details popup
 * built by RewardsPopup, so the two screens share that popup.
 */
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
	/// <summary>The achievements and store panels (one shown by GameState.isStoreScreen), their shared details popup and the back button.</summary>
	static void RewardsScreensScene()
	{
		Singletons();
		GameObject cam = MainCamera();
		RewardsScreenSceneManager manager = Add<RewardsScreenSceneManager>(cam);
		BaseRewardsPopup popup = RewardsPopup();

		GameObject achievements = Obj("AchievementsScreen");
		AchievementsScreen achievementsScreen = Add<AchievementsScreen>(achievements);
		// Three achievement icons per shelf; the store below uses two.
		achievementsScreen.totalObjectsInOneShelf = 3;
		achievementsScreen.shelfParent = Obj("Shelves", achievements.transform, 0, 2);
		achievementsScreen.shelfPrefab = Prefab("AchievementShelf");
		AchievementShelfController achievementShelf = Add<AchievementShelfController>(achievementsScreen.shelfPrefab);
		achievementShelf.shelfImage = Picture(achievementsScreen.shelfPrefab.transform, "ShelfImage").gameObject;
		achievementShelf.iconsPanel = Obj("Icons", achievementsScreen.shelfPrefab.transform);
		achievementsScreen.iconPrefab = Prefab("Achievement");
		Add<Image>(achievementsScreen.iconPrefab);
		Add<Button>(achievementsScreen.iconPrefab);
		Add<BaseRewardsIcon>(achievementsScreen.iconPrefab);
		// The same popup object also goes to the store screen.
		achievementsScreen.detailsPopup = popup.gameObject;
		// Both screens start inactive, and the manager is handed both.
		achievements.SetActive(false);

		GameObject store = Obj("StoreScreen");
		StoreScreen storeScreen = Add<StoreScreen>(store);
		storeScreen.totalObjectsInOneShelf = 2;
		storeScreen.shelfParent = Obj("Shelves", store.transform, 0, 2);
		storeScreen.shelfPrefab = Prefab("StoreShelf");
		Add<Image>(storeScreen.shelfPrefab);
		Add<StoreShelfController>(storeScreen.shelfPrefab).iconsPanel = Obj("Icons", storeScreen.shelfPrefab.transform);
		storeScreen.iconPrefab = Prefab("StoreItem");
		Add<Button>(storeScreen.iconPrefab);
		StoreIconController storeIcon = Add<StoreIconController>(storeScreen.iconPrefab);
		storeIcon.imageObject = Picture(storeScreen.iconPrefab.transform, "Image").gameObject;
		storeIcon.textObject = Label(storeScreen.iconPrefab.transform, "Name", "", 0, -1).gameObject;
		// This is the popup the achievements screen also holds.
		storeScreen.detailsPopup = popup.gameObject;
		store.SetActive(false);

		manager.AchievementsScreen = achievements;
		manager.StoreScreen = store;
		// Has no parent and sends clicks to the manager's DisplayTitleScreen.
		Btn(null, "Back", "Back", manager.DisplayTitleScreen, -6, 9);
	}

	/// <summary>The details popup, parked below the view; showPopup slides it in over its overlay, the close button hides it.</summary>
	static BaseRewardsPopup RewardsPopup()
	{
		// y -30 parks the popup below the view.
		GameObject go = Obj("DetailsPopup", null, 0, -30);
		Add<SpriteRenderer>(go);
		BaseRewardsPopup popup = Add<BaseRewardsPopup>(go);
		popup.overlayPrefab = Prefab("Overlay");
		Add<SpriteRenderer>(popup.overlayPrefab);
		popup.headingText = Label(go.transform, "Heading", "", 0, 4).gameObject;
		popup.rewardImage = Picture(go.transform, "RewardImage", 0, 1).gameObject;
		popup.rewardDescription = Label(go.transform, "Description", "", 0, -2).gameObject;
		popup.storeButton = Btn(go.transform, "Store", "Store", null, 0, -4).gameObject;
		popup.achievementButton = Btn(go.transform, "Achievements", "Achievements", null, 0, -4).gameObject;
		Btn(go.transform, "Close", "Close", popup.hidePopup, 4, 4);
		// Lists the heading, image and description, but not the buttons.
		popup.allChildren = new[] { popup.headingText, popup.rewardImage, popup.rewardDescription };
		return popup;
	}
}
