using UnityEngine;
using static Kit;

public static partial class Scenes
{
	/// <summary>Stand-ins only, so GameScene runs in this worktree: the title screen, its panels and prefabs.</summary>
	static void TitleParts(ScreenManager screens)
	{
		screens.titleScreen = Obj("TitleScreen");
		Add<BaseScreen>(screens.titleScreen);
		screens.titleSettingsScreen = Obj("TitleSettings", null, 0, 30);
		screens.gameplaySettingsScreen = Obj("GameSettings", null, 0, 30);
		SettingsController settings = Add<SettingsController>(screens.gameplaySettingsScreen);
		settings.isGameScreen = true;
		settings.container = Sprite(screens.gameplaySettingsScreen.transform, "Container").gameObject;
		settings.objectiveText = Label(screens.gameplaySettingsScreen.transform, "Objective", "").gameObject;
		screens.overlayGame = Obj("OverlayGame");
		screens.overlayGame.SetActive(false);
		screens.overlayTitle = Obj("OverlayTitle");
		screens.overlayTitle.SetActive(false);
		screens.overlayPrefab = Prefab("Overlay");
		Add<SpriteRenderer>(screens.overlayPrefab);
	}
}
