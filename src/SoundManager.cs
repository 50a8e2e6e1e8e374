/*
 * Plays the game's sounds from one object that survives scene loads and is reached through the
 * static Instance. Awake on the first instance loads the music and effects on/off flags from
 * PlayerPrefs, maps each SOUND_TYPE to an AudioSource by position, and starts the background music
 * if music is on; later copies destroy themselves. playSound checks the static flags, the volume
 * coroutines fade the background source, and OnDestroy writes the flags back to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager:MonoBehaviour
{
	public enum SOUND_TYPE{
		BACKGROUND,
		BUTTON_CLICK,
		GAME_WIN,
		NOMOVES_LEFT,
		BOOKWORM_HIDE,
		BOOKWORM_ENTRY,
		BOOKS_COMING_OFF_SHELF,
		ACHIEVEMENT_EARNED,
		WHOOSH,
		CHIMES,
		YES,
		NO,
		STAR
	}

	public enum SOUND_STATE{
		STOPPED,
		PLAYING
	}
	
	private const string MUSIC_KEY = "MusicState";
	private const string SFX_KEY = "SFXState";
	
	/// <summary>
	/// Static, so the flags are shared across instances; both read as STOPPED, the enum's zero
	/// value, until getDataFromPlayerPrefs runs.
	/// </summary>
	public static SOUND_STATE MusicState;
	public static SOUND_STATE SfxState;

	private static GameObject gameObjectInstance;
	private static SoundManager instance;
	private AudioSource[] audioSources;

	private AudioSource backgroundSound;
	private AudioSource buttonClickSound;
	private AudioSource gameWinSound;
	private AudioSource noMovesLeftSound;
	private AudioSource bookwormHidingSound;
	private AudioSource bookwormEntrySound;
    private AudioSource booksComingOffShelfSound;
    private AudioSource achievementEarnedSound;
	private AudioSource whooshSound;
    private AudioSource chimesSound;
    private AudioSource yesSound;
    private AudioSource noSound;
	private AudioSource starsSound;

	public static SoundManager Instance
	{
		get{ return instance;}
	}	

	private void Awake()
	{
		if (gameObjectInstance == null)
		{
			instance = this;
			gameObjectInstance = gameObject;
			// Sources are picked by enum value, so the AudioSource components must be in
			// SOUND_TYPE order and number at least thirteen, or the indexing throws.
			audioSources = this.GetComponents<AudioSource>();
			// Loaded before the check below, so the stored music setting decides whether the
			// background starts.
			getDataFromPlayerPrefs();
			backgroundSound = audioSources[(int)SOUND_TYPE.BACKGROUND];
			buttonClickSound = audioSources[(int)SOUND_TYPE.BUTTON_CLICK];
			gameWinSound = audioSources[(int)SOUND_TYPE.GAME_WIN];
			noMovesLeftSound = audioSources[(int)SOUND_TYPE.NOMOVES_LEFT];
			bookwormHidingSound = audioSources[(int)SOUND_TYPE.BOOKWORM_HIDE];
			bookwormEntrySound = audioSources[(int)SOUND_TYPE.BOOKWORM_ENTRY];
            booksComingOffShelfSound = audioSources[(int)SOUND_TYPE.BOOKS_COMING_OFF_SHELF];
            achievementEarnedSound = audioSources[(int)SOUND_TYPE.ACHIEVEMENT_EARNED];
			whooshSound = audioSources[(int)SOUND_TYPE.WHOOSH];
            chimesSound = audioSources[(int)SOUND_TYPE.CHIMES];
            yesSound = audioSources[(int)SOUND_TYPE.YES];
            noSound = audioSources[(int)SOUND_TYPE.NO];
            starsSound = audioSources[(int)SOUND_TYPE.STAR];

			if(MusicState == SOUND_STATE.PLAYING)
			{
				playSound(SOUND_TYPE.BACKGROUND);
			}
			DontDestroyOnLoad(gameObject);
		}
		else if(gameObjectInstance != gameObject)
		{
			// A second manager, for example from reloading the scene that holds one, destroys its
			// own object, so the first one stays the only one.
			Destroy(gameObject);
		}
	}
	
	public IEnumerator reduceBackgroundVolume(float volume)
	{
		// Steps down 0.01 every 0.01 seconds while above the target, then snaps to the exact
		// target, since float steps rarely land on it; 1.0 to 0.5 takes about fifty steps. A
		// higher target skips the loop and is set at once.
		while(backgroundSound.volume != volume && backgroundSound.volume > volume)
		{
			backgroundSound.volume -= 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
		backgroundSound.volume = volume;
	}
	
	public IEnumerator increaseBackgroundVolume(float volume)
	{
		// Steps up while below the target; a lower target is set at once.
		while(backgroundSound.volume != volume && backgroundSound.volume < volume)
		{
			backgroundSound.volume += 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
		backgroundSound.volume = volume;
	}

	public void stopSound(SOUND_TYPE soundType)
	{
			// Stops regardless of MusicState or SfxState.
			getAudioSourceBySoundType(soundType).Stop();
	}

	public void playSound(SOUND_TYPE soundType)
	{
		// Background music follows MusicState alone; every other sound follows SfxState.
		if( soundType == SOUND_TYPE.BACKGROUND && MusicState == SOUND_STATE.PLAYING )
		{
			getAudioSourceBySoundType(soundType).Play();
		}
		else if(soundType != SOUND_TYPE.BACKGROUND && SfxState == SOUND_STATE.PLAYING)
		{
			getAudioSourceBySoundType(soundType).Play();
		}
	}
	
	private AudioSource getAudioSourceBySoundType(SOUND_TYPE soundType)
	{
		switch (soundType)
		{
		case SOUND_TYPE.BACKGROUND:
			return backgroundSound;
		case SOUND_TYPE.BUTTON_CLICK:
			return buttonClickSound;
		case SOUND_TYPE.GAME_WIN:
			return gameWinSound;
		case SOUND_TYPE.NOMOVES_LEFT:
			return noMovesLeftSound;
		case SOUND_TYPE.BOOKWORM_HIDE:
			return bookwormHidingSound;
		case SOUND_TYPE.BOOKWORM_ENTRY:
			return bookwormEntrySound;
        case SOUND_TYPE.BOOKS_COMING_OFF_SHELF:
            return booksComingOffShelfSound;
        case SOUND_TYPE.ACHIEVEMENT_EARNED:
            return achievementEarnedSound;
		case SOUND_TYPE.WHOOSH:
			return whooshSound;
        case SOUND_TYPE.CHIMES:
            return chimesSound;
        case SOUND_TYPE.YES:
            return yesSound;
        case SOUND_TYPE.NO:
            return noSound;
        case SOUND_TYPE.STAR:
            return starsSound;
		default:
			return null;
		}
	}

	public void disableSFX()
	{
		// Only changes the flag; sounds already playing continue, and the value is saved in
		// OnDestroy.
		SfxState = SOUND_STATE.STOPPED;
	}

	public void enableSFX()
	{	
		SfxState = SOUND_STATE.PLAYING;
	}
	
	private void getDataFromPlayerPrefs()
	{
		if(PlayerPrefs.HasKey(MUSIC_KEY))
		{
			int musicState = PlayerPrefs.GetInt(MUSIC_KEY);

			// A value other than STOPPED or PLAYING leaves the current static state unchanged.
			if (musicState == (int)SOUND_STATE.STOPPED)
			{
				MusicState = SOUND_STATE.STOPPED;
			}
			else if(musicState == (int)SOUND_STATE.PLAYING)
			{
				MusicState = SOUND_STATE.PLAYING;
			}

			// SFX_KEY has no HasKey check of its own; GetInt returns 0, which is STOPPED, when it
			// is absent.
			int sfxState = PlayerPrefs.GetInt(SFX_KEY);
			if(sfxState == (int)SOUND_STATE.STOPPED)
			{
				SfxState = SOUND_STATE.STOPPED;
			}
			else if(sfxState == (int)SOUND_STATE.PLAYING)
			{
				SfxState = SOUND_STATE.PLAYING;
			}
		}
		else
		{
			// With no music key stored, both flags are saved as PLAYING and the method calls
			// itself once; the second pass finds the key.
			PlayerPrefs.SetInt(MUSIC_KEY, (int)SOUND_STATE.PLAYING);
			PlayerPrefs.SetInt(SFX_KEY, (int)SOUND_STATE.PLAYING);
			PlayerPrefs.Save();
			
			getDataFromPlayerPrefs();
		}
	}
	
	private void saveDataToPlayerPrefs()
	{
		if (MusicState == SOUND_STATE.PLAYING )
		{
			PlayerPrefs.SetInt(MUSIC_KEY, (int)SOUND_STATE.PLAYING);
		}
		else if (MusicState == SOUND_STATE.STOPPED)
		{
			PlayerPrefs.SetInt(MUSIC_KEY, (int)SOUND_STATE.STOPPED);
		}
		
		if(SfxState == SOUND_STATE.PLAYING)
		{
			PlayerPrefs.SetInt(SFX_KEY, (int)SOUND_STATE.PLAYING);
		}
		else if(SfxState == SOUND_STATE.STOPPED)
		{
			PlayerPrefs.SetInt(SFX_KEY, (int)SOUND_STATE.STOPPED);
		}
		
		PlayerPrefs.Save();
	}
	
	void OnDestroy()
	{
		// Also runs for duplicates destroyed in Awake, which write the same static flags.
		saveDataToPlayerPrefs();
	}
}
