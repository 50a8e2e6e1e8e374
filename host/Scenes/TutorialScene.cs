using UnityEngine;
using static Kit;

public static partial class Scenes
{
	/// <summary>The guided tutorial: its scene manager with the prefabs it instantiates, and the game screen with its slides.</summary>
	static void TutorialScene()
	{
		Singletons();
		TutorialScreenSceneManager screens = Add<TutorialScreenSceneManager>(MainCamera());
		ScreenManagerPrefabs(screens);
		screens.tutorialScreen = GameScreenObject(null, typeof(GameTutorialScreenScript));
	}
}
