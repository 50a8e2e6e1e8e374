using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game in-process the way the host does, from fresh saved data, with the game's
/// static state as it is when the program starts.
/// </summary>
public static class Play
{
	static Dictionary<FieldInfo, object> statics;

	/// <summary>A new run of the host on the scene, with its own data folder (kept when given).</summary>
	public static Runner Start(string scene = "GameScene", string dataPath = null)
	{
		ResetStatics();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath ?? NewDataPath());
		var runner = new Runner();
		runner.Start(scene);
		return runner;
	}

	/// <summary>
	/// A level opened as a player opens it: the title's challenge or librarian button, then its icon on the map.
	/// Levels past the first need saved progress that unlocks them (write it with a first run).
	/// </summary>
	public static Runner OpenLevel(int level, bool librarian = false, string dataPath = null)
	{
		Runner runner = Map(librarian, dataPath);
		runner.Do("click Level" + level, "wait 0.1");
		Assert.Equal("GameScene", Engine.currentScene);
		return runner;
	}

	/// <summary>
	/// The level map opened as the title's challenge or librarian button opens it
	/// (ScreenManager.displayLevelScreen / displayLevelScreenLibrarianMode) from a started GameScene.
	/// </summary>
	public static Runner Map(bool librarian = false, string dataPath = null)
	{
		Runner runner = Start("GameScene", dataPath);
		runner.Do(librarian ? "click Librarian" : "click Challenge", "wait 0.1");
		return runner;
	}

	/// <summary>
	/// A data folder whose saved progress reaches the given levels, the ones before won with the given stars:
	/// written in a first run by the game's own code that records won levels and the rewards they unlocked.
	/// </summary>
	public static string Reached(int challengeLevel, int librarianLevel = 1, int stars = 3)
	{
		string path = Play.NewDataPath();
		Runner first = Play.Start(dataPath: path);
		GameState state = GameState.Instance;
		foreach (bool librarian in new[] { false, true }) {
			state.isLibrarianMode = librarian;
			int reached = librarian ? librarianLevel : challengeLevel;
			for (int i = 1; i < reached; i++) state.setLevelState(i, true, stars);
			state.setLevelState(reached, false, 0);
		}
		state.SaveData();
		AchievementState.Instance.CheckForNewAchievements();
		StoreState.Instance.CheckForNewBackgrounds();
		first.Do("quit");
		return path;
	}

	public static string NewDataPath()
	{
		return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	}

	/// <summary>Runs the commands one a line and returns what they print together.</summary>
	public static string Do(this Runner runner, params string[] commands)
	{
		return string.Concat(commands.Select(runner.Run));
	}

	/// <summary>The live component of a type, as the player would deduce it from the screen.</summary>
	public static T Live<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	static void ResetStatics()
	{
		Assembly game = typeof(GameState).Assembly;
		if (statics == null) {
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type type in game.GetTypes().Where(t => !t.IsGenericTypeDefinition)) {
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
			}
		}
		foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
		GA_Queue.Clear();
	}
}
