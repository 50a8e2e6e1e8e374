using UnityEngine;
using UnityEngine.UI;
using static Kit;

/// <summary>
/// One builder per scene name that the scripts load (plus TutorialScene); each holds what the
/// scene file would: the objects, components, field values and references the scripts read.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		Engine.sceneBuilders["GameScene"] = GameScene;
		Engine.sceneBuilders["LevelMapScene"] = LevelMapScene;
		Engine.sceneBuilders["RewardsScreensScene"] = RewardsScreensScene;
		Engine.sceneBuilders["BooksSummaryScene"] = BooksSummaryScene;
		Engine.sceneBuilders["TutorialScene"] = TutorialScene;
	}

	/// <summary>Every scene: the singletons first, so their duplicates go before anything looks them up.</summary>
	static void Singletons()
	{
		Add<GameState>(Obj("GameState"));
		GameObject sound = Obj("SoundManager");
		foreach (SoundManager.SOUND_TYPE type in System.Enum.GetValues(typeof(SoundManager.SOUND_TYPE)))
			Add<AudioSource>(sound).loop = type == SoundManager.SOUND_TYPE.BACKGROUND;
		Add<SoundManager>(sound);
		GameObject loader = Obj("ResourceLoader");
		loader.tag = GameConstants.TAG_RESOURCE_LOADER;
		Add<ResourceLoader>(loader);
	}

	/// <summary>A button that plays the click sound.</summary>
	static Button Clicks(Button button)
	{
		Add<ButtonSoundScript>(button.gameObject);
		return button;
	}

	/// <summary>The main camera with its disabled "Loader" banner.</summary>
	static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		Sprite(cam.transform, "Loader", 0, 0, 1).enabled = false;
		return cam;
	}
}
