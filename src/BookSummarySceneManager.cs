/*
 * Book summary scene: on start it raises the background music, and Escape shows the Loader sprite
 * and then loads GameScene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class BookSummarySceneManager : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(SoundManager.Instance.increaseBackgroundVolume(0.5f));
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            displayTitleScreen();
        }
    }

    public void displayTitleScreen()
    {
        GameObject.Find("Loader").GetComponent<SpriteRenderer>().enabled = true;
        Application.LoadLevel("GameScene");
    }
}
