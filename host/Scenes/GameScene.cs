using UnityEngine;
using static Kit;

public static partial class Scenes
{
	/// <summary>The title screen with its panels and popups, the game screen and the game over screen.</summary>
	static void GameScene()
	{
		Singletons();
		GameObject cam = MainCamera();
		ScreenManager screens = Add<ScreenManager>(cam);
		TitleParts(screens);
		GameScreenParts(screens, cam);
	}
}
