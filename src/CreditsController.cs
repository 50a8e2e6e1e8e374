/*
 * Backs a credits screen. Initialise puts the scrolling text container back at its start offset.
 * Each Open…Link method passes one fixed address to Application.OpenURL, so these methods are
 * meant to be bound to buttons.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {

	public GameObject TextContainer;

	public void Initialise() {
		// An x of 25 and a y of 0 restore the starting offset, undoing any earlier scroll.
		TextContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(25, 0);
	}

	public void OpenCalvaDexLink() {
		Application.OpenURL ("http://www.ad-partner.example");
	}

	public void OpenKickStarterLink() {
		Application.OpenURL ("https://www.kickstarter.com/projects/example-studio/example-project");
	}

	public void OpenFBLink() {
		Application.OpenURL ("http://fb.com/ExampleGamePage");
	}

	public void OpenTwitterLink() {
		Application.OpenURL ("https://twitter.com/examplegamepage");
	}

	public void OpenWebsiteLink() {
		Application.OpenURL ("http://www.game-site.example");
	}

	public void OpenGarvaRoLink() {
		Application.OpenURL ("http://www.studio.example");
	}

	public void OpenIncompetechLink() {
		Application.OpenURL ("http://incompetech.com");
	}

	public void OpenCreativeCommonsLink() {
		Application.OpenURL ("http://creativecommons.org/licenses/by/3.0/");
	}

	public void OpenObriRixLink() {
		Application.OpenURL ("http://www.partner-studio.example");
	}

	public void OpenFolio3Link() {
		Application.OpenURL ("http://www.developer.example");
	}
}
