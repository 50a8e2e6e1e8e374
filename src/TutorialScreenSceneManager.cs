using UnityEngine;

/// <summary>
/// Holds the tutorial screen reference; its lifecycle hooks do nothing.
/// </summary>
public class TutorialScreenSceneManager : ScreenManager
{
    public GameObject tutorialScreen;
    
	// Use this for initialization
	void Start ()
    {
    
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}    
}
