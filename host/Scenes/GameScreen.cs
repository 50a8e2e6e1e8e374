using UnityEngine;
using static Kit;

public static partial class Scenes
{
	static void GameScreenParts(ScreenManager screens, GameObject cam)
	{
		screens.gameScreen = Obj("GameScreen");
		screens.gameOverScreen = Obj("GameOverScreen");
	}
}
