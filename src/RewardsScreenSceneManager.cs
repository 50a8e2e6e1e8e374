/*
 * Raises the background volume and shows either the store or the achievements screen, based on
 * GameState.Instance.isStoreScreen. Escape or DisplayTitleScreen shows the loader and loads
 * GameScene, and both screens are deactivated when this object is destroyed.
 */
using UnityEngine;

public class RewardsScreenSceneManager : MonoBehaviour
{
    public GameObject AchievementsScreen;
    public GameObject StoreScreen;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(SoundManager.Instance.increaseBackgroundVolume(0.5f));
        if (GameState.Instance.isStoreScreen)
        {
            StoreScreen.SetActive(true);
        }
        else if (!GameState.Instance.isStoreScreen)
        {
            AchievementsScreen.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            DisplayTitleScreen();
        }
	}

    void OnDestroy()
    {
        if(AchievementsScreen != null)
            AchievementsScreen.SetActive(false);

        if(StoreScreen != null)
            StoreScreen.SetActive(false);
    }

    public void DisplayTitleScreen()
    {
        // Expects the main camera to have a child named Loader with a SpriteRenderer.
        Camera.main.transform.FindChild("Loader").GetComponent<SpriteRenderer>().enabled = true;

        Analytics.SendTitleScreen();
        Application.LoadLevel("GameScene");
    }
}
